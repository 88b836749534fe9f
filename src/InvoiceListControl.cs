/*
 * Shows a receivables dashboard: four status rows of counts, days and amounts, a totals strip,
 * delay statistics, and a grid of invoices that is drawn by hand and can be filtered by status and
 * sorted. LoadLedger is the single entry point for data: it stores the ReceivablesLedger, fills
 * every label from it, and binds the ledger's invoice table to the grid through a new
 * BindingSource. The four check boxes and the sort combo each rebuild the BindingSource filter and
 * sort through ApplyFilter, but only once a ledger is loaded. Double-clicking a grid row or
 * clicking the case link opens that record through ObjectViewerLauncher.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using lcdgv;

/// <summary>
/// Control pro úvodní obrazovku telesales softwaru.
/// </summary>
internal sealed partial class InvoiceListControl : UserControl {

    #region Konstruktor

    /// <summary>
    /// Konstruktor.
    /// </summary>
    public InvoiceListControl() {
        // Order matters: SetupGrid overwrites several grid settings made by the designer (search,
        // column sorting, simple back color, mouse wheel and selection color), so it must run
        // after InitializeComponent.
        this.InitializeComponent();
        this.SetupGrid();
    }

    #endregion

    #region Controls

    /// <summary>
    /// Je checked - po splatnosti uhrazeno.
    /// </summary>
    public Boolean GetPaidLateFilter() {
        // unpaidCheckBox drives the paid-late status filter. ApplyFilter maps it to
        // PaymentStatus.UhrazenoPoSplatnosti, whatever the control's name suggests.
        return (this.unpaidCheckBox.Checked);
    }

    /// <summary>
    /// Nastavt je checked - po splatnosti uhrazeno.
    /// </summary>
    public void SetPaidLateFilter(Boolean value) {
        // Setting Checked raises CheckedChanged only when the value actually changes, and that
        // handler refilters the grid only after LoadLedger.
        this.unpaidCheckBox.Checked = value;
    }

    /// <summary>
    /// Je checked - ve splatnosti uhrazeno.
    /// </summary>
    public Boolean GetPaidOnTimeFilter() {
        return (this.overdueCheckBox.Checked);
    }

    /// <summary>
    /// Nastavt je checked - ve splatnosti uhrazeno.
    /// </summary>
    public void SetPaidOnTimeFilter(Boolean value) {
        this.overdueCheckBox.Checked = value;
    }

    /// <summary>
    /// Je checked - po splatnosti neuhrazeno.
    /// </summary>
    public Boolean GetUnpaidLateFilter() {
        return (this.partialCheckBox.Checked);
    }

    /// <summary>
    /// Nastavt je checked - po splatnosti neuhrazeno.
    /// </summary>
    public void SetUnpaidLateFilter(Boolean value) {
        this.partialCheckBox.Checked = value;
    }

    /// <summary>
    /// Je checked - ve splatnosti neuhrazeno.
    /// </summary>
    public Boolean GetUnpaidOnTimeFilter() {
        return (this.paidCheckBox.Checked);
    }

    /// <summary>
    /// Nastavt je checked - ve splatnosti neuhrazeno.
    /// </summary>
    public void SetUnpaidOnTimeFilter(Boolean value) {
        this.paidCheckBox.Checked = value;
    }

    /// <summary>
    /// Aktuálně vybrané řazení.
    /// </summary>
    public InvoiceColumn GetSortColumn() {
        // Assumes each combo item index equals the numeric InvoiceColumn value. With nothing
        // selected the index is -1, and GetSortExpression then returns an empty string.
        return (InvoiceColumn)this.sortComboBox.SelectedIndex;
    }
    /// <summary>
    /// Nastav vybrané řazení.
    /// </summary>
    public void SetSortColumn(InvoiceColumn column) {
        // Raises SelectedIndexChanged when the index changes, which re-sorts the grid once a
        // ledger is loaded.
        this.sortComboBox.SelectedIndex = (Int32)column;
    }

    #endregion

    #region Naplnění daty

    /// <summary>
    /// Načte aktuální data na dashboard.
    /// </summary>
    public void LoadLedger(ReceivablesLedger receivablesLedger) {
        // The ledger is kept for later clicks and filter changes. Its being non-null is what lets
        // the check box and combo handlers call ApplyFilter.
        ledger = receivablesLedger;

        // Inserts the run's currency name into a StringTable format string and shows the result in
        // the header.
        userLabel.Text = String.Format(StringTable.bih(-389065508), ledger.GetContext().GetRunData().GetCurrencyName());

        // Each check box is greyed when its status count is zero and black otherwise, through
        // GetValueColor.
        unpaidCheckBox.ForeColor = this.GetValueColor(ledger.GetPaidLateCount());
        overdueCheckBox.ForeColor = this.GetValueColor(ledger.GetPaidOnTimeCount());
        partialCheckBox.ForeColor = this.GetValueColor(ledger.GetUnpaidLateCount());
        paidCheckBox.ForeColor = this.GetValueColor(ledger.GetUnpaidOnTimeCount());

        unpaidCountLabel.Text = ledger.GetPaidLateCount().ToString();
        unpaidCountLabel.ForeColor = this.GetValueColor(ledger.GetPaidLateCount());
        overdueCountLabel.Text = ledger.GetPaidOnTimeCount().ToString();
        overdueCountLabel.ForeColor = this.GetValueColor(ledger.GetPaidOnTimeCount());
        partialCountLabel.Text = ledger.GetUnpaidLateCount().ToString();
        partialCountLabel.ForeColor = this.GetValueColor(ledger.GetUnpaidLateCount());
        paidCountLabel.Text = ledger.GetUnpaidOnTimeCount().ToString();
        paidCountLabel.ForeColor = this.GetValueColor(ledger.GetUnpaidOnTimeCount());

        // The days labels are coloured by the matching count, not by the day value, so a row with
        // zero invoices is greyed across the board.
        unpaidDaysLabel.Text = ledger.GetPaidLateDays().ToString();
        unpaidDaysLabel.ForeColor = this.GetValueColor(ledger.GetPaidLateCount());
        overdueDaysLabel.Text = ledger.GetPaidOnTimeDays().ToString();
        overdueDaysLabel.ForeColor = this.GetValueColor(ledger.GetPaidOnTimeCount());
        partialDaysLabel.Text = ledger.GetUnpaidLateDays().ToString();
        partialDaysLabel.ForeColor = this.GetValueColor(ledger.GetUnpaidLateCount());
        paidDaysLabel.Text = ledger.GetUnpaidOnTimeDays().ToString();
        paidDaysLabel.ForeColor = this.GetValueColor(ledger.GetUnpaidOnTimeCount());

        unpaidAmountLabel.ForeColor = this.GetValueColor(ledger.GetPaidLateCount());
        overdueAmountLabel.ForeColor = this.GetValueColor(ledger.GetPaidOnTimeCount());
        // Only the two unpaid rows and the totals get an amount text. All of them share one
        // StringTable numeric format, which the grid painter also uses for its decimals.
        partialAmountLabel.Text = ledger.GetUnpaidLateAmount().ToString(StringTable.bih(-389147240));
        partialAmountLabel.ForeColor = this.GetValueColor(ledger.GetUnpaidLateCount());
        paidAmountLabel.Text = ledger.GetUnpaidOnTimeAmount().ToString(StringTable.bih(-389147240));
        paidAmountLabel.ForeColor = this.GetValueColor(ledger.GetUnpaidOnTimeCount());

        totalCountLabel.Text = ledger.GetTotalCount().ToString();
        totalDaysLabel.Text = ledger.GetDelayDaysTotal().ToString();
        totalAmountLabel.Text = ledger.GetTotalAmount().ToString(StringTable.bih(-389147240));

        // The average, maximum and last-case controls are shown only when the maximum delay is
        // above zero. For example, a maximum of 0 hides all three even though their texts are
        // still set.
        Boolean visible = ledger.GetMaxDelay() > 0;
        averageDelayLabel.Text = String.Format(StringTable.bih(-389065482), ledger.GetAverageDelay().ToString(StringTable.bih(-389147240)));
        maxDelayLabel.Text = String.Format(StringTable.bih(-389065651), ledger.GetMaxDelay().ToString());
        lastCaseLinkLabel.Text = ledger.GetLastCaseNumber();
        averageDelayLabel.Visible = visible;
        maxDelayLabel.Visible = visible;
        lastCaseLinkLabel.Visible = visible;
        // A new BindingSource is made on every load, so filter and sort state from an earlier
        // ledger is not carried over.
        bindingSource = new BindingSource();
        // The same named table is later searched by OpenLinkedRecord, so both must refer to the
        // ledger's invoice table.
        bindingSource.DataSource = ledger.GetDataSet().Tables[StringTable.bih(-389122176)];
        // ApplyFilter needs bindingSource, so it can only run after the two lines above. Filtering
        // before binding means the grid's first display is already filtered and sorted.
        ApplyFilter();
        // The grid is bound to the BindingSource rather than the table, so Filter, Sort and
        // Current all act on what the grid shows.
        invoiceGrid.dgwMain.DataSource = bindingSource;
    }

    /// <summary>
    /// Vrací výraz řazení pro předaný sloupec. Primárně pro combo řazení.
    /// </summary>
    public String GetSortExpression(InvoiceColumn column) {
        // An unmatched column, such as the -1 from an empty combo, leaves the empty string, and
        // assigning that to BindingSource.Sort applies no ordering.
        String expression = String.Empty;
        switch (column) {
            case InvoiceColumn.CisloDokladu:
                expression = StringTable.bih(-389064758);
                break;
            case InvoiceColumn.DatumVystaveni:
                expression = StringTable.bih(-389064741);
                break;
            case InvoiceColumn.DatumSplatnosti:
                expression = StringTable.bih(-389064720);
                break;
            case InvoiceColumn.DatumUhrazeni:
                expression = StringTable.bih(-389064957);
                break;
            case InvoiceColumn.CelkovaCastka:
                expression = StringTable.bih(-389064929);
                break;
            case InvoiceColumn.CastkaZbyvaUhradit:
                expression = StringTable.bih(-389064907);
                break;
            case InvoiceColumn.DnyPoSplatnosti:
                expression = StringTable.bih(-389119385);
                break;
        }

        // The value returned is a StringTable sort expression for a BindingSource on the invoice
        // table.
        return expression;
    }

    #endregion

    #region Stylování

    /// <summary>
    /// Vrací barvu pro předanou číselnou hodnotu. Pokud se rovná nule, vrací šedou, jinak černou.
    /// </summary>
    private Color GetValueColor(Int32 value) {
        // Example: a count of 0 gives Gray, and a count of 3 gives Black. Negative values also
        // give Black.
        var color = Color.Black;
        if (value == 0) {
            color = Color.Gray;
        }

        return color;
    }

    #endregion

    #region Grids

    /// <summary>
    /// Nastavení pro datagrid.
    /// </summary>
    private void SetupGrid() {
        // Sets the grid to simple colours, classic mouse-wheel scrolling, and no row selection,
        // search or column sorting, replacing the designer values.
        this.invoiceGrid.InterlockingSignal = StringTable.bih(-389122598);
        this.invoiceGrid.SetGridSimpleColors();
        this.invoiceGrid.UseSimpleBackColor = true;
        this.invoiceGrid.UseClasicDataGridViewMouseWheel = true;
        this.invoiceGrid.AllowSelectRows = false;
        this.invoiceGrid.AllowSearch = false;
        this.invoiceGrid.AllowSortColumns = false;

        this.invoiceGrid.dgwMain.ColumnHeadersVisible = false;
        this.invoiceGrid.dgwMain.BorderStyle = BorderStyle.None;
        this.invoiceGrid.dgwMain.Font = this.Font;
        // Each row is 88 pixels high to fit the hand-drawn block. The left column's five text
        // lines start at offsets 5, 20, 35, 50 and 65 pixels.
        this.invoiceGrid.dgwMain.RowTemplate.Height = 88;
        this.invoiceGrid.SelectionGridColor = Color.FromArgb(208, 219, 234);
        this.invoiceGrid.dgwMain.BackgroundColor = Color.White;

        // Adds a single visible column, 400 wide, which is then set to fill the grid width.
        // PaintInvoiceCell draws only column 0.
        this.invoiceGrid.AddColumn(StringTable.bih(-389124092), StringTable.bih(-389129871), true, 400);
        this.invoiceGrid.dgwMain.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        this.invoiceGrid.dgwMain.RowHeadersVisible = false;
        // Double-click opens a record and CellPainting replaces the default cell drawing. Both
        // handlers are attached once, here in the constructor path.
        this.invoiceGrid.dgwMain.CellMouseDoubleClick += GridCellMouseDoubleClick;
        this.invoiceGrid.dgwMain.CellPainting += PaintInvoiceCell;
        this.invoiceGrid.dgwMain.RowHeadersDefaultCellStyle = this.invoiceGrid.dgwMain.DefaultCellStyle;
        this.invoiceGrid.dgwMain.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
        this.invoiceGrid.dgwMain.CellBorderStyle = DataGridViewCellBorderStyle.None;
    }

    /// <summary>
    /// Vykreslení buňky gridu.
    /// </summary>
    protected void PaintInvoiceCell(Object sender, DataGridViewCellPaintingEventArgs e) {
        // RowIndex -1 is the header row. Cells in other columns, and rows without a DataRowView,
        // fall through to default painting because e.Handled stays false.
        if (e.RowIndex > -1 && e.ColumnIndex == 0) {
            var row = invoiceGrid.MainGrid.Rows[e.RowIndex].DataBoundItem as DataRowView;
            if (row != null) {
                // Paints the background first so that the earlier content of the reused cell area
                // is cleared before the text is drawn over it.
                e.PaintBackground(e.ClipBounds, true);
                var point = e.CellBounds.Location;
                point.Y += 5;
                point.X += 5;
                // Vertical step in pixels between text lines in each column.
                var pluska = 15;
                // Draws image 0 from invoiceImageList at the cell's top-left corner plus (5,5).
                // Labels start 20 pixels to the right of it, and values 80 further.
                this.invoiceImageList.Draw(e.Graphics, point, 0);
                point.X += 20;
                TextRenderer.DrawText(e.Graphics, StringTable.bih(-389065087), e.CellStyle.Font, point, Color.Black, TextFormatFlags.NoPrefix);
                point.X += 80;
                var boldFont = new Font(e.CellStyle.Font, FontStyle.Bold);
                // Draws the value right-aligned in a rectangle that starts 80 pixels after its
                // label. A temporary bold font is created for it and disposed straight after.
                TextRenderer.DrawText(e.Graphics, row[StringTable.bih(-389120136)].ToString(), boldFont, new Rectangle(point.X, point.Y, e.CellBounds.Location.X + 90, e.CellBounds.Height), Color.Black, TextFormatFlags.NoPrefix | TextFormatFlags.Right);
                boldFont.Dispose();
                point.X -= 80;
                point.Y += pluska;

                TextRenderer.DrawText(e.Graphics, StringTable.bih(-389065044), e.CellStyle.Font, point, Color.Black, TextFormatFlags.NoPrefix);
                point.X += 80;
                TextRenderer.DrawText(e.Graphics, ((DateTime)row[StringTable.bih(-389094486)]).ToShortDateString(), e.CellStyle.Font, new Rectangle(point.X, point.Y, e.CellBounds.Location.X + 90, e.CellBounds.Height), Color.Black, TextFormatFlags.NoPrefix | TextFormatFlags.Right);
                point.X -= 80;
                point.Y += pluska;
                TextRenderer.DrawText(e.Graphics, StringTable.bih(-389065029), e.CellStyle.Font, point, Color.Black, TextFormatFlags.NoPrefix);
                point.X += 80;
                TextRenderer.DrawText(e.Graphics, ((DateTime)row[StringTable.bih(-389094429)]).ToShortDateString(), e.CellStyle.Font, new Rectangle(point.X, point.Y, e.CellBounds.Location.X + 90, e.CellBounds.Height), Color.Black, TextFormatFlags.NoPrefix | TextFormatFlags.Right);
                point.X -= 80;
                point.Y += pluska;
                TextRenderer.DrawText(e.Graphics, StringTable.bih(-389065005), e.CellStyle.Font, point, Color.Black, TextFormatFlags.NoPrefix);
                point.X += 80;
                // The third date is drawn only when the column is neither DBNull nor
                // DateTime.MinValue. Otherwise its slot stays blank under the label.
                if (row[StringTable.bih(-389094415)] != DBNull.Value) {
                    if ((DateTime)row[StringTable.bih(-389094415)] != DateTime.MinValue) {
                        TextRenderer.DrawText(e.Graphics, ((DateTime)row[StringTable.bih(-389094415)]).ToShortDateString(), e.CellStyle.Font, new Rectangle(point.X, point.Y, e.CellBounds.Location.X + 90, e.CellBounds.Height), Color.Black, TextFormatFlags.NoPrefix | TextFormatFlags.Right);
                    }
                }
                point.X -= 80;
                point.Y += pluska;
                // Four row columns are combined into one line through a StringTable format string.
                // ToString on each one avoids casting DBNull.
                TextRenderer.DrawText(e.Graphics, String.Format(StringTable.bih(-389064983), row[StringTable.bih(-389124092)].ToString(), row[StringTable.bih(-389093480)].ToString(), row[StringTable.bih(-389093463)].ToString(), row[StringTable.bih(-389093448)].ToString()), e.CellStyle.Font, point, Color.Black, TextFormatFlags.NoPrefix);

                // Resets to the top of the cell and moves to the second column, 205 pixels in,
                // whose values sit 40 pixels after their labels.
                point.Y = e.CellBounds.Location.Y + 5;
                point.X = e.CellBounds.Location.X + 205;
                TextRenderer.DrawText(e.Graphics, StringTable.bih(-389065215), e.CellStyle.Font, point, Color.Black, TextFormatFlags.NoPrefix);
                point.X += 40;
                TextRenderer.DrawText(e.Graphics, row[StringTable.bih(-389099666)].ToString(), e.CellStyle.Font, point, Color.Black, TextFormatFlags.NoPrefix);
                point.X -= 40;
                point.Y += pluska;
                TextRenderer.DrawText(e.Graphics, StringTable.bih(-389065194), e.CellStyle.Font, point, Color.Black, TextFormatFlags.NoPrefix);
                point.X += 40;

                var text = String.Empty;
                var color = Color.Black;
                // The status column must unbox as Int32. Any value outside the four listed
                // statuses leaves the text empty and the colour black.
                switch ((PaymentStatus)(Int32)row[StringTable.bih(-389122154)]) {
                    case PaymentStatus.NeuhrazenoPoSplatnosti:
                        text = StringTable.bih(-389065190);
                        color = Color.Red;
                        break;
                    case PaymentStatus.NeuhrazenoVeSplatnosti:
                        text = StringTable.bih(-389065145);
                        color = Color.Navy;
                        break;
                    case PaymentStatus.UhrazenoPoSplatnosti:
                        text = StringTable.bih(-389065108);
                        color = Color.Maroon;
                        break;
                    case PaymentStatus.UhrazenoVeSplatnosti:
                        text = StringTable.bih(-389068415);
                        color = Color.Green;
                        break;
                }

                TextRenderer.DrawText(e.Graphics, text, e.CellStyle.Font, point, color, TextFormatFlags.NoPrefix);
                point.X -= 40;
                point.Y += pluska;
                TextRenderer.DrawText(e.Graphics, StringTable.bih(-389068378), e.CellStyle.Font, point, Color.Black, TextFormatFlags.NoPrefix);
                point.X += 40;
                // Each amount is right-aligned using the shared numeric format and followed by
                // another row column 127 pixels later. point.X -= 167 then undoes the +40 and +127
                // shifts.
                TextRenderer.DrawText(e.Graphics, ((Decimal)row[StringTable.bih(-389093431)]).ToString(StringTable.bih(-389147240)), e.CellStyle.Font, new Rectangle(point.X, point.Y, e.CellBounds.Location.X + 130, e.CellBounds.Height), Color.Black, TextFormatFlags.NoPrefix | TextFormatFlags.Right);
                point.X += 127;
                TextRenderer.DrawText(e.Graphics, row[StringTable.bih(-389094440)].ToString(), e.CellStyle.Font, point, Color.Black, TextFormatFlags.NoPrefix);
                point.X -= 167;
                point.Y += pluska;
                TextRenderer.DrawText(e.Graphics, StringTable.bih(-389068366), e.CellStyle.Font, point, Color.Black, TextFormatFlags.NoPrefix);
                point.X += 40;
                TextRenderer.DrawText(e.Graphics, ((Decimal)row[StringTable.bih(-389093414)]).ToString(StringTable.bih(-389147240)), e.CellStyle.Font, new Rectangle(point.X, point.Y, e.CellBounds.Location.X + 130, e.CellBounds.Height), Color.Black, TextFormatFlags.NoPrefix | TextFormatFlags.Right);
                point.X += 127;
                TextRenderer.DrawText(e.Graphics, row[StringTable.bih(-389094440)].ToString(), e.CellStyle.Font, point, Color.Black, TextFormatFlags.NoPrefix);
                point.X -= 167;
                point.Y = e.CellBounds.Location.Y + 5;
                // The third column starts 430 pixels in. The Y step just below skips its first
                // text line.
                point.X = e.CellBounds.Location.X + 430;

                point.Y += pluska;
                TextRenderer.DrawText(e.Graphics, StringTable.bih(-389068337), e.CellStyle.Font, point, Color.Black, TextFormatFlags.NoPrefix);
                point.X += 10;
                TextRenderer.DrawText(e.Graphics, row[StringTable.bih(-389087567)].ToString(), e.CellStyle.Font, new Rectangle(point.X, point.Y, 150, e.CellBounds.Height), Color.Black, TextFormatFlags.NoPrefix | TextFormatFlags.Right);
                point.X -= 10;
                point.Y += pluska;
                point.X += 3;

                // The day count is capped at 365 for the bar. Example: 500 becomes 365, which is a
                // full bar.
                var rest = (Int32)row[StringTable.bih(-389087567)];
                if (rest > 365) {
                    rest = 365;
                }
                // Example: 73 days gives 73/365*100 = 20.00 percent, rounded to two decimals away
                // from zero.
                var restPercent = Math.Round(Convert.ToDecimal(rest) / 365 * 100, 2, MidpointRounding.AwayFromZero);
                // The bar is scaled to 155 pixels at 100 percent. Example: 20.00 percent gives
                // 1.55*20 = 31 pixels, and 27.40 percent gives 42.47, which Convert.ToInt32 rounds
                // to 42.
                var width = Convert.ToInt32(Convert.ToDecimal(155) / 100 * restPercent);
                var barva = Color.SteelBlue;
                // Both brushes use alpha 155, so the fill is partly transparent. They are disposed
                // at the end of this branch.
                var barBrush = new SolidBrush(Color.FromArgb(155, barva));
                var grayBrush = new SolidBrush(Color.FromArgb(155, Color.Gray));
                point.Y += 5;
                e.Graphics.FillRectangle(barBrush, point.X, point.Y, width, 10);
                point.Y += pluska;
                e.Graphics.FillRectangle(grayBrush, point.X, point.Y, 1, 13);
                point.X += 2;
                TextRenderer.DrawText(e.Graphics, StringTable.bih(-389129735), e.CellStyle.Font, point, Color.Gray, TextFormatFlags.NoPrefix);
                e.Graphics.FillRectangle(grayBrush, point.X + 25, point.Y + 8, 1, 5);
                e.Graphics.FillRectangle(grayBrush, point.X + 50, point.Y + 8, 1, 5);
                e.Graphics.FillRectangle(grayBrush, point.X + 100, point.Y + 8, 1, 5);
                e.Graphics.FillRectangle(grayBrush, point.X + 125, point.Y + 8, 1, 5);
                point.X += 63;
                TextRenderer.DrawText(e.Graphics, StringTable.bih(-389068302), e.CellStyle.Font, point, Color.Gray, TextFormatFlags.NoPrefix);
                point.X += 65;
                TextRenderer.DrawText(e.Graphics, StringTable.bih(-389068540), e.CellStyle.Font, point, Color.Gray, TextFormatFlags.NoPrefix);
                point.X += 24;
                e.Graphics.FillRectangle(grayBrush, point.X, point.Y, 1, 13);
                barBrush.Dispose();
                grayBrush.Dispose();
                // Marks the cell as painted so that the grid does not draw its default content
                // over this block.
                e.Handled = true;
            }
        }
    }

    /// <summary>
    /// Po kliknutí na link editace.
    /// </summary>
    private void LastCaseLinkClicked(Object sender, LinkLabelLinkClickedEventArgs e) {
        this.OpenLinkedRecord();
    }

    /// <summary>
    /// Otevře co je vybráno v editaci linkem.
    /// </summary>
    private void OpenLinkedRecord() {
        // Looks up the invoice table with a StringTable filter built from the link's current text.
        // When nothing matches, no record is opened, and when several match, only the first is
        // opened.
        var rows = ledger.GetDataSet().Tables[StringTable.bih(-389122176)].Select(String.Format(StringTable.bih(-389068530), lastCaseLinkLabel.Text));
        if (rows.Length > 0) {
            OpenRecord(rows[0]);
        }
    }

    /// <summary>
    /// Po kliknutí na grid.
    /// </summary>
    private void GridCellMouseDoubleClick(Object sender, DataGridViewCellMouseEventArgs e) {
        // A double-click on the header row is ignored.
        if (e.RowIndex == -1) {
            return;
        }
        // Opens the BindingSource's current row, which is the row the grid has as current after
        // the click. It is not looked up from e.RowIndex.
        if (bindingSource.Current != null) {
            DataRow r = ((DataRowView)bindingSource.Current).Row;
            this.OpenRecord(r);
        }
    }

    /// <summary>
    /// Otevřění editace dat v gridu.
    /// </summary>
    private void OpenRecord(DataRow row) {
        // The wait cursor covers the launcher's setup and Launch call. The cursor goes back to
        // Default after Launch returns.
        this.Cursor = Cursors.WaitCursor;
        // Three row columns must unbox as Int32. The first is cast to RecordKind and the second is
        // boxed again as Object, and this control is passed as the last argument.
        ObjectViewerLauncher launcher = new ObjectViewerLauncher(ledger.GetContext(), (RecordKind)(Int32)row[StringTable.bih(-389120194)], (Object)(Int32)row[StringTable.bih(-389120145)], (Int32)row[StringTable.bih(-389120184)], this);
        launcher.Launch();
        this.Cursor = Cursors.Default;
    }

    #endregion

    #region CheckBox

    /// <summary>
    /// Po kliknutí na check box - po splatnosti uhrazeno.
    /// </summary>
    private void UnpaidCheckedChanged(Object sender, EventArgs e) {
        // The guard matters because the Set...Filter methods can fire CheckedChanged before
        // LoadLedger. At that point ledger and bindingSource are both still null.
        if (ledger != null) {
            this.ApplyFilter();
        }
    }

    /// <summary>
    /// Po kliknutí na check box - ve splatnosti uhrazeno.
    /// </summary>
    private void OverdueCheckedChanged(Object sender, EventArgs e) {
        // Like the other three check box handlers, this one refilters only after LoadLedger has
        // set ledger and bindingSource.
        if (ledger != null) {
            this.ApplyFilter();
        }
    }

    /// <summary>
    /// Po kliknutí na check box - po splatnosti neuhrazeno.
    /// </summary>
    private void PartialCheckedChanged(Object sender, EventArgs e) {
        if (ledger != null) {
            this.ApplyFilter();
        }
    }

    /// <summary>
    /// Po kliknutí na check box - ve splatnosti neuhrazeno.
    /// </summary>
    private void PaidCheckedChanged(Object sender, EventArgs e) {
        if (ledger != null) {
            this.ApplyFilter();
        }
    }

    #endregion

    #region Filtrování

    /// <summary>
    /// Nastav filtr.
    /// </summary>
    private void ApplyFilter() {
        // Builds the filter from the checked boxes in a fixed order, joining the parts with a
        // StringTable separator. Example: with the paid-late and unpaid-late boxes checked, the
        // result is the format for UhrazenoPoSplatnosti, then the separator, then the format for
        // NeuhrazenoPoSplatnosti.
        var filter = String.Empty;
        if (this.unpaidCheckBox.Checked) {
            if (!String.IsNullOrEmpty(filter)) {
                filter += StringTable.bih(-389064895);
            }
            // Each part is the same StringTable format string filled with the numeric
            // PaymentStatus value.
            filter += String.Format(StringTable.bih(-389064876), (Int32)PaymentStatus.UhrazenoPoSplatnosti);
        }

        if (this.overdueCheckBox.Checked) {
            if (!String.IsNullOrEmpty(filter)) {
                filter += StringTable.bih(-389064895);
            }
            filter += String.Format(StringTable.bih(-389064876), (Int32)PaymentStatus.UhrazenoVeSplatnosti);
        }

        if (this.partialCheckBox.Checked) {
            if (!String.IsNullOrEmpty(filter)) {
                filter += StringTable.bih(-389064895);
            }
            filter += String.Format(StringTable.bih(-389064876), (Int32)PaymentStatus.NeuhrazenoPoSplatnosti);
        }

        if (this.paidCheckBox.Checked) {
            if (!String.IsNullOrEmpty(filter)) {
                filter += StringTable.bih(-389064895);
            }
            filter += String.Format(StringTable.bih(-389064876), (Int32)PaymentStatus.NeuhrazenoVeSplatnosti);
        }

        // With no box checked, a fixed StringTable fallback expression is used in place of an
        // empty filter.
        if (String.IsNullOrEmpty(filter)) {
            filter = StringTable.bih(-389064849);
        }

        // Setting Filter and Sort makes the BindingSource re-evaluate its view, and the grid
        // follows because it is bound to it.
        this.bindingSource.Filter = filter;
        // The sort is read again from the combo on every refilter, so filter changes keep the
        // chosen ordering.
        this.bindingSource.Sort = this.GetSortExpression((InvoiceColumn)sortComboBox.SelectedIndex);
        // Resets the current position to the first visible row, because the old current row may
        // have been filtered out.
        this.bindingSource.MoveFirst();
    }

    #endregion

    #region ComboBox

    /// <summary>
    /// Po změně řazení.
    /// </summary>
    private void SortComboBoxSelectedIndexChanged(Object sender, EventArgs e) {
        // Same guard as for the check boxes: SetSortColumn before LoadLedger must not reach
        // ApplyFilter.
        if (ledger != null) {
            this.ApplyFilter();
        }
    }

    #endregion
}
