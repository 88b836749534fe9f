using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

/// <summary>
/// The summary chart of the preview: one bar per group of the ledger, as long as the group's share
/// of the total amount, under the group's name, amount and share. It scrolls when the groups do
/// not fit.
/// </summary>
internal class SummaryChartControl : UserControl
{
	private DataTable groups;
	private string currency = string.Empty;

	public SummaryChartControl()
	{
		DoubleBuffered = true;
		ResizeRedraw = true;
		AutoScroll = true;
		BackColor = Color.White;
	}

	public void LoadReport(ReceivablesLedger ledger)
	{
		groups = ledger.GetDataSet().Tables[StringTable.bih(-389095299)];
		currency = ledger.GetContext().GetRunData().GetCurrencyName();
		AutoScrollMinSize = new Size(0, groups.Rows.Count * GetRowHeight() + 8);
		Invalidate();
	}

	private int GetRowHeight()
	{
		return Font.Height * 2 + 10;
	}

	protected override void OnPaint(PaintEventArgs e)
	{
		base.OnPaint(e);
		if (groups == null)
		{
			return;
		}

		int width = ClientSize.Width - 16;
		int top = 8 + AutoScrollPosition.Y;
		foreach (DataRow row in groups.Rows)
		{
			decimal share = (decimal)row[StringTable.bih(-389113452)];
			string amount = string.Format(CultureInfo.CurrentCulture, "{0:N2} {1}  {2:N2} %", (decimal)row[StringTable.bih(-389087552)], currency, share);
			SizeF amountSize = e.Graphics.MeasureString(amount, Font);
			e.Graphics.DrawString(row[StringTable.bih(-389099686)].ToString(), Font, Brushes.Black, new RectangleF(8, top, width - amountSize.Width - 8, Font.Height));
			e.Graphics.DrawString(amount, Font, Brushes.Black, 8 + width - amountSize.Width, top);
			// A negative share (credit notes) draws no bar; a share over 100 % fills the width.
			int length = (int)(width * Math.Min(Math.Max(share, 0m), 100m) / 100m);
			e.Graphics.FillRectangle(Brushes.SteelBlue, 8, top + Font.Height + 2, length, Font.Height - 4);
			e.Graphics.DrawRectangle(Pens.LightGray, 8, top + Font.Height + 2, width, Font.Height - 4);
			top += GetRowHeight();
		}
	}
}
