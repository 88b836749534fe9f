// Stand-in for the report engine that renders the program's report templates: instead of a
// template it lays the tables of the DataSet out as pages, one line per row as "column: value"
// pairs, child rows under their parent row, and shows the pages in a window from which they can be
// printed. (The print preview of Windows Forms needs an installed printer even to show the pages.)
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

namespace ReportViewer
{
	public class Report
	{
		private readonly DataSet data;
		// The lines laid out, each with its indent level; 0 is a table name.
		private readonly List<KeyValuePair<int, string>> lines = new List<KeyValuePair<int, string>>();
		private int nextLine;
		private int pageNumber;

		public Report(DataSet data)
		{
			this.data = data;
		}

		// Key (Guid) columns are left out.
		public bool HideKeys { get; set; }

		public bool HideTableNames { get; set; }

		public bool HideEmptyTables { get; set; }

		// Rows of a child table are laid out under their parent row, not as a table of their own.
		public bool Nested { get; set; }

		public bool PageNumbers { get; set; }

		public bool Landscape { get; set; }

		private void Layout()
		{
			lines.Clear();
			foreach (DataTable table in data.Tables)
			{
				if ((Nested && table.ParentRelations.Count > 0) || (HideEmptyTables && table.Rows.Count == 0))
					continue;
				if (!HideTableNames)
					lines.Add(new KeyValuePair<int, string>(0, table.TableName));
				foreach (DataRow row in table.Rows)
					AddRow(row, 0);
			}
		}

		private void AddRow(DataRow row, int level)
		{
			StringBuilder text = new StringBuilder();
			foreach (DataColumn column in row.Table.Columns)
			{
				if (HideKeys && column.DataType == typeof(Guid))
					continue;
				object value = row[column];
				string shown = value is DateTime ? ((DateTime)value).ToShortDateString() : value is decimal ? ((decimal)value).ToString("N2", CultureInfo.CurrentCulture) : Convert.ToString(value, CultureInfo.CurrentCulture);
				text.Append(text.Length == 0 ? string.Empty : "   ").Append(column.Caption).Append(": ").Append(shown);
			}
			lines.Add(new KeyValuePair<int, string>(level + 1, text.ToString()));
			if (Nested)
				foreach (DataRelation relation in row.Table.ChildRelations)
					foreach (DataRow child in row.GetChildRows(relation))
						AddRow(child, level + 1);
		}

		// The pages are drawn as for the printer (A4, 1 inch margins, in hundredths of an inch) and
		// shown one under the other; the print button sends the same pages to the default printer.
		public void Show(IWin32Window owner)
		{
			Layout();
			using (PrintDocument document = new PrintDocument())
			using (Form window = new Form())
			{
				document.DocumentName = data.DataSetName;
				document.DefaultPageSettings.Landscape = Landscape;
				document.BeginPrint += (sender, e) => { nextLine = 0; pageNumber = 0; };
				document.PrintPage += PrintPage;
				FlowLayoutPanel pages = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false, BackColor = Color.Gray };
				Size size = Landscape ? new Size(1169, 827) : new Size(827, 1169);
				bool more = true;
				nextLine = 0;
				pageNumber = 0;
				while (more)
				{
					Bitmap page = new Bitmap(size.Width, size.Height);
					using (Graphics graphics = Graphics.FromImage(page))
					{
						graphics.Clear(Color.White);
						PrintPageEventArgs e = new PrintPageEventArgs(graphics, new Rectangle(100, 100, size.Width - 200, size.Height - 200), new Rectangle(Point.Empty, size), null);
						PrintPage(document, e);
						more = e.HasMorePages;
					}
					pages.Controls.Add(new PictureBox { Image = page, SizeMode = PictureBoxSizeMode.AutoSize, Margin = new Padding(12) });
				}
				ToolStrip bar = new ToolStrip();
				bar.Items.Add("Print", null, (sender, e) =>
				{
					try
					{
						document.Print();
					}
					catch (Exception ex)
					{
						MessageBox.Show(window, ex.Message, window.Text);
					}
				});
				window.Controls.Add(pages);
				window.Controls.Add(bar);
				window.Text = data.DataSetName;
				window.WindowState = FormWindowState.Maximized;
				window.ShowDialog(owner);
				foreach (Control page in pages.Controls)
					((PictureBox)page).Image.Dispose();
			}
		}

		private void PrintPage(object sender, PrintPageEventArgs e)
		{
			Rectangle area = e.MarginBounds;
			float top = area.Top;
			pageNumber++;
			using (Font font = new Font(FontFamily.GenericSansSerif, 8f))
			using (Font bold = new Font(font, FontStyle.Bold))
			{
				while (nextLine < lines.Count)
				{
					KeyValuePair<int, string> line = lines[nextLine];
					Font lineFont = line.Key == 0 ? bold : font;
					float indent = (line.Key == 0 ? 0 : line.Key - 1) * 24f;
					RectangleF box = new RectangleF(area.Left + indent, top, area.Width - indent, area.Bottom - top);
					SizeF size = e.Graphics.MeasureString(line.Value, lineFont, (int)box.Width);
					// A line that does not fit goes to the next page, unless it starts the page.
					if (top + size.Height > area.Bottom && top > area.Top)
						break;
					e.Graphics.DrawString(line.Value, lineFont, Brushes.Black, box);
					top += size.Height + (line.Key == 0 ? 6f : 2f);
					nextLine++;
				}
				if (PageNumbers)
					e.Graphics.DrawString(pageNumber.ToString(CultureInfo.CurrentCulture), font, Brushes.Black, area.Right - 30, area.Bottom + 10);
			}
			e.HasMorePages = nextLine < lines.Count;
		}
	}
}
