// Stand-in for the third-party bevel control (Bevel.BevelControl): draws a lowered rectangular
// bevel, shadow colour on the top and left edges, highlight colour on the bottom and right.
using System.Drawing;
using System.Windows.Forms;

namespace Bevel
{
	public class BevelControl : Control
	{
		public BevelControl()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
		}

		public BevelStyle BevelStyle { get; set; }
		public BevelType BevelType { get; set; }
		public Color HighlightColor { get; set; } = SystemColors.ControlLightLight;
		public Color ShadowColor { get; set; } = SystemColors.ControlDark;

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			int right = Width - 1, bottom = Height - 1;
			using (var shadow = new Pen(ShadowColor))
			using (var highlight = new Pen(HighlightColor))
			{
				e.Graphics.DrawLine(shadow, 0, 0, right, 0);
				e.Graphics.DrawLine(shadow, 0, 0, 0, bottom);
				e.Graphics.DrawLine(highlight, 0, bottom, right, bottom);
				e.Graphics.DrawLine(highlight, right, 0, right, bottom);
			}
		}
	}

	public enum BevelStyle
	{
		Lowered,
	}

	public enum BevelType
	{
		Rectangular,
	}
}
