// Stand-in for the third-party grid control lcdgv.LCGrid: a UserControl wrapping a DataGridView,
// with the members the program calls (bound columns, sorting, row marking, type-ahead search).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace lcdgv
{
	public class LCGrid : UserControl
	{
		public DataGridView dgwMain;
		private readonly HashSet<DataRow> marked = new HashSet<DataRow>();
		private BindingSource source;
		private bool allowSortColumns = true;
		private Color selectionGridColor;
		private string search = string.Empty;
		private DateTime searchTime;

		public LCGrid()
		{
			dgwMain = new DataGridView();
			dgwMain.Dock = DockStyle.Fill;
			dgwMain.AutoGenerateColumns = false;
			dgwMain.AllowUserToAddRows = false;
			dgwMain.AllowUserToDeleteRows = false;
			dgwMain.AllowUserToResizeRows = false;
			dgwMain.ReadOnly = true;
			dgwMain.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			dgwMain.MultiSelect = false;
			dgwMain.DataSourceChanged += Grid_DataSourceChanged;
			dgwMain.CellFormatting += Grid_CellFormatting;
			dgwMain.MouseClick += Grid_MouseClick;
			dgwMain.KeyDown += Grid_KeyDown;
			dgwMain.KeyPress += Grid_KeyPress;
			Controls.Add(dgwMain);
			FullRowGridColor = Color.FromArgb(176, 196, 222);
			SelectionGridColor = SystemColors.Highlight;
		}

		public DataGridView MainGrid { get { return dgwMain; } }

		public void AddColumn(string name, string caption, bool visible, int width)
		{
			AddColumn(name, caption, new DataGridViewTextBoxCell(), DataGridViewContentAlignment.NotSet, string.Empty, visible, width);
		}

		public void AddColumn(string name, string caption, DataGridViewCell cellTemplate, DataGridViewContentAlignment alignment, string format, bool visible, int width)
		{
			var col = new DataGridViewColumn(cellTemplate);
			col.Name = name;
			col.DataPropertyName = name;
			col.HeaderText = caption;
			col.DefaultCellStyle.Alignment = alignment;
			col.DefaultCellStyle.Format = format;
			col.SortMode = allowSortColumns ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
			col.Visible = visible;
			col.Width = width;
			dgwMain.Columns.Add(col);
		}

		// Plain scheme: white rows, light zebra, flat headers, dark text.
		public void SetGridSimpleColors()
		{
			dgwMain.BackgroundColor = Color.White;
			dgwMain.GridColor = Color.Gainsboro;
			dgwMain.EnableHeadersVisualStyles = false;
			dgwMain.ColumnHeadersDefaultCellStyle.BackColor = SystemColors.Control;
			dgwMain.DefaultCellStyle.BackColor = Color.White;
			dgwMain.DefaultCellStyle.ForeColor = Color.Black;
			ZebraGridColor = Color.WhiteSmoke;
			SelectionGridColor = Color.FromArgb(176, 196, 222);
			FullRowGridColor = Color.FromArgb(255, 236, 170);
		}

		public void SortColumn(string columnName, ListSortDirection direction)
		{
			if (dgwMain.Columns.Contains(columnName))
				dgwMain.Sort(dgwMain.Columns[columnName], direction);
		}

		public string SortedColumnName { get { return dgwMain.SortedColumn == null ? string.Empty : dgwMain.SortedColumn.Name; } }

		public ListSortDirection SortStyle { get { return dgwMain.SortOrder == SortOrder.Descending ? ListSortDirection.Descending : ListSortDirection.Ascending; } }

		public int SelectedCount { get { return SelectedRows.Length; } }

		// Marked rows still in the bound list, in the grid's display order.
		public DataRow[] SelectedRows
		{
			get
			{
				var rows = new List<DataRow>();
				foreach (DataGridViewRow row in dgwMain.Rows)
				{
					var item = row.DataBoundItem as DataRowView;
					if (item != null && marked.Contains(item.Row))
						rows.Add(item.Row);
				}
				return rows.ToArray();
			}
		}

		public void SelectAll()
		{
			foreach (DataGridViewRow row in dgwMain.Rows)
			{
				var item = row.DataBoundItem as DataRowView;
				if (item != null)
					marked.Add(item.Row);
			}
			dgwMain.Invalidate();
		}

		public void UnSelectAll()
		{
			marked.Clear();
			dgwMain.Invalidate();
		}

		// Raised when the current row of the bound list changes, and when rows come or go.
		public event EventHandler ScrollDataChanged;

		public bool AllowInsertKeyForSelectRows { get; set; }
		public bool AllowRowHeaderClickForSelectRows { get; set; }
		public bool AllowSearch { get; set; }
		public bool AllowSelectColumns { get; set; }
		public bool AllowSelectRows { get; set; }

		public bool AllowSortColumns
		{
			get { return allowSortColumns; }
			set
			{
				allowSortColumns = value;
				foreach (DataGridViewColumn col in dgwMain.Columns)
					col.SortMode = value ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
			}
		}

		public bool AllowSpaceBarKeyForSelectRows { get; set; }

		public bool AllowUserEditCells
		{
			get { return !dgwMain.ReadOnly; }
			set { dgwMain.ReadOnly = !value; }
		}

		public List<string> AlwaysVisibleColNames { get; set; }
		public Color CustomBackColorSelection { get; set; }
		public int FirstVisibleDisplayIndexForMoveCursor { get; set; }

		// Back colour of marked rows.
		public Color FullRowGridColor { get; set; }

		// With FullText the search looks for the typed text anywhere in a visible cell, otherwise at
		// the start of the sorted (or first) column.
		public bool FullText { get; set; }
		public string InterlockingSignal { get; set; }
		public string PrimaryGUIDKeyName { get; set; }

		// Back colour of the current row.
		public Color SelectionGridColor
		{
			get { return selectionGridColor; }
			set
			{
				selectionGridColor = value;
				dgwMain.DefaultCellStyle.SelectionBackColor = value;
				dgwMain.DefaultCellStyle.SelectionForeColor = value.GetBrightness() < 0.5f ? Color.White : Color.Black;
			}
		}

		public bool UseClasicDataGridViewMouseWheel { get; set; }
		public bool UseMoveCursorRightAfterEnterKeyPress { get; set; }
		public bool UseSimpleBackColor { get; set; }
		public bool VisibleFullTextButton { get; set; }
		public bool VisibleSearchColumnCaption { get; set; }

		public Color ZebraGridColor
		{
			get { return dgwMain.AlternatingRowsDefaultCellStyle.BackColor; }
			set { dgwMain.AlternatingRowsDefaultCellStyle.BackColor = value; }
		}

		private void Grid_DataSourceChanged(object sender, EventArgs e)
		{
			if (source != null)
			{
				source.CurrentChanged -= Source_CurrentChanged;
				source.ListChanged -= Source_ListChanged;
			}
			marked.Clear();
			source = dgwMain.DataSource as BindingSource;
			if (source != null)
			{
				source.CurrentChanged += Source_CurrentChanged;
				source.ListChanged += Source_ListChanged;
			}
		}

		private void Source_CurrentChanged(object sender, EventArgs e)
		{
			ScrollDataChanged?.Invoke(this, EventArgs.Empty);
		}

		private void Source_ListChanged(object sender, ListChangedEventArgs e)
		{
			if (e.ListChangedType != ListChangedType.ItemChanged)
				ScrollDataChanged?.Invoke(this, EventArgs.Empty);
		}

		private void Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			var item = e.RowIndex < 0 ? null : dgwMain.Rows[e.RowIndex].DataBoundItem as DataRowView;
			if (item != null && marked.Contains(item.Row))
				e.CellStyle.BackColor = FullRowGridColor;
		}

		private void ToggleMark(int rowIndex)
		{
			var item = dgwMain.Rows[rowIndex].DataBoundItem as DataRowView;
			if (item == null)
				return;
			if (!marked.Remove(item.Row))
				marked.Add(item.Row);
			dgwMain.InvalidateRow(rowIndex);
		}

		// A left click on a row header marks or unmarks that row. Mono raises no RowHeaderMouseClick
		// for it, so the grid's own mouse click is hit-tested.
		private void Grid_MouseClick(object sender, MouseEventArgs e)
		{
			var hit = dgwMain.HitTest(e.X, e.Y);
			if (AllowSelectRows && AllowRowHeaderClickForSelectRows && e.Button == MouseButtons.Left && hit.Type == DataGridViewHitTestType.RowHeader && hit.RowIndex >= 0)
				ToggleMark(hit.RowIndex);
		}

		// Insert marks or unmarks the current row and moves to the next one; space only toggles.
		private void Grid_KeyDown(object sender, KeyEventArgs e)
		{
			var cell = dgwMain.CurrentCell;
			if (!AllowSelectRows || cell == null || e.Modifiers != Keys.None)
				return;
			if ((e.KeyCode == Keys.Insert && AllowInsertKeyForSelectRows) || (e.KeyCode == Keys.Space && AllowSpaceBarKeyForSelectRows))
			{
				ToggleMark(cell.RowIndex);
				if (e.KeyCode == Keys.Insert && cell.RowIndex + 1 < dgwMain.Rows.Count)
					dgwMain.CurrentCell = dgwMain.Rows[cell.RowIndex + 1].Cells[cell.ColumnIndex];
				e.Handled = true;
				e.SuppressKeyPress = true;
			}
		}

		// Type-ahead search: typed characters (reset after a one-second pause) move the current row
		// to the first row that matches.
		private void Grid_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (!AllowSearch || char.IsControl(e.KeyChar))
				return;
			search = (DateTime.Now - searchTime).TotalSeconds > 1 ? e.KeyChar.ToString() : search + e.KeyChar;
			searchTime = DateTime.Now;
			e.Handled = true;
			var column = dgwMain.SortedColumn ?? dgwMain.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
			foreach (DataGridViewRow row in dgwMain.Rows)
			{
				foreach (DataGridViewCell cell in row.Cells)
				{
					if (!cell.Visible || (!FullText && cell.OwningColumn != column) || cell.Value == null)
						continue;
					var text = cell.Value.ToString();
					if (FullText ? text.IndexOf(search, StringComparison.CurrentCultureIgnoreCase) >= 0 : text.StartsWith(search, StringComparison.CurrentCultureIgnoreCase))
					{
						dgwMain.CurrentCell = cell;
						return;
					}
				}
			}
		}
	}
}
