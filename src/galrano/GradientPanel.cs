/*
 * Panel that fills its whole area with a linear gradient from a start colour to an end colour
 * along a chosen direction, then lets the base painting run. Defaults are sky blue to blue in
 * Horizontal mode (the enum's zero value); the setters only store values, so a change appears at
 * the next repaint.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace galrano
{
  public sealed class GradientPanel : Panel
  {
    private LinearGradientMode gradientMode;
    private Pen pen = new Pen(Color.Black);
    private Color startColor = Color.SkyBlue;
    private Color endColor = Color.Blue;

    public Color GetStartColor()
    {
      return this.startColor;
    }

    public void SetStartColor(Color value)
    {
      this.startColor = value;
    }

    public Color GetEndColor()
    {
      return this.endColor;
    }

    public void SetEndColor(Color value)
    {
      this.endColor = value;
    }

    public LinearGradientMode GetGradientMode()
    {
      return this.gradientMode;
    }

    public void SetGradientMode(LinearGradientMode value)
    {
      this.gradientMode = value;
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      Graphics graphics = e.Graphics;
      // Zero width or height makes the LinearGradientBrush constructor throw, so a collapsed panel
      // skips the fill.
      Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
      if (rect.Width > 0 && rect.Height > 0)
      {
        using (LinearGradientBrush linearGradientBrush = new LinearGradientBrush(rect, this.GetStartColor(), this.GetEndColor(), this.GetGradientMode()))
        {
          graphics.FillRectangle(linearGradientBrush, rect);
        }
      }
      // Base painting runs after the fill, so Paint event handlers draw on top of the gradient.
      base.OnPaint(e);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // The pen is released only on an explicit dispose, not on the finalizer path where
        // disposing is false.
        this.pen.Dispose();
      }
      base.Dispose(disposing);
    }
  }
}
