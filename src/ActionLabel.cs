using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// A link-like caption with an arrow that shows whether the part it opens is collapsed (arrow
/// down) or expanded (arrow up). A click, Enter or Space runs the action; the owner sets the new
/// state through SetCollapsed.
/// </summary>
internal class ActionLabel : UserControl
{
	private bool collapsed = true;
	private bool hover;
	private string caption = string.Empty;
	private EventHandler action;
	private readonly ToolTip toolTip = new ToolTip();

	public ActionLabel()
	{
		SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
	}

	public void SetCollapsed(bool value)
	{
		collapsed = value;
		Invalidate();
	}

	public void SetCaption(string value)
	{
		caption = value;
		Invalidate();
	}

	public void SetToolTip(string value)
	{
		toolTip.SetToolTip(this, value);
	}

	public void SetAction(EventHandler handler)
	{
		action = handler;
	}

	protected override void OnClick(EventArgs e)
	{
		base.OnClick(e);
		if (action != null)
		{
			action(this, e);
		}
	}

	protected override void OnKeyDown(KeyEventArgs e)
	{
		base.OnKeyDown(e);
		if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Space)
		{
			OnClick(EventArgs.Empty);
		}
	}

	protected override void OnMouseEnter(EventArgs e)
	{
		hover = true;
		Invalidate();
		base.OnMouseEnter(e);
	}

	protected override void OnMouseLeave(EventArgs e)
	{
		hover = false;
		Invalidate();
		base.OnMouseLeave(e);
	}

	protected override void OnPaint(PaintEventArgs e)
	{
		base.OnPaint(e);
		int size = Math.Min(8, Height / 2);
		int middle = Height / 2;
		int tip = collapsed ? middle + size / 4 : middle - size / 4;
		int side = collapsed ? middle - size / 4 : middle + size / 4;
		using (Brush brush = new SolidBrush(Color.SteelBlue))
		{
			e.Graphics.FillPolygon(brush, new Point[] { new Point(2, side), new Point(2 + size, side), new Point(2 + size / 2, tip) });
		}
		using (Font font = new Font(Font, hover ? FontStyle.Underline : FontStyle.Regular))
		{
			TextRenderer.DrawText(e.Graphics, caption, font, new Rectangle(size + 6, 0, Width - size - 6, Height), Color.SteelBlue, TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
		}
		if (Focused)
		{
			ControlPaint.DrawFocusRectangle(e.Graphics, ClientRectangle);
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			toolTip.Dispose();
		}
		base.Dispose(disposing);
	}
}
