/*
 * Runs a per-row calculation over a table of payment slips and then lets the user review, approve
 * or print the results. On load the form shows a progress page, binds the context's table to a
 * grid and starts a BackgroundWorker on the first row. Each completion writes that row's ledger
 * figures into the row and starts the next row, until the last row switches to the list page. A
 * list of ReceivablesLedger objects is shared by the calculation chain, the detail view and the
 * report, and each row finds its ledger through an index column. Four filter flags and a sort
 * column are read from the settings store on load and written back on closing.
 */
using lcdgv;
using lcs3view;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

internal sealed class PaymentApprovalForm : Form
{
  private BindingSource bindingSource;
  /// <summary>
  /// Holds one ledger per processed row. Each row stores its ledger's position in this list, so
  /// removing entries would shift the stored positions.
  /// </summary>
  private List<ReceivablesLedger> ledgers;
  /// <summary>
  /// True while the calculation chain runs. Grid_ScrollDataChanged ignores position changes during
  /// that time, because the chain itself moves the binding source through every row.
  /// </summary>
  private bool isLoading;
  private IContainer components;
  private GuardedTabControl tabControl;
  private TabPage listPage;
  private TabPage progressPage;
  private Panel listPanel;
  private Panel detailPanel;
  private LCGrid grid;
  private LinkLabel settingsLink;
  private Label progressLabel;
  private BackgroundWorker worker;
  private Label attemptLabel;
  private ImageList statusImages;
  private Panel detailHeaderPanel;
  private PictureBox detailHeaderPicture;
  private Label detailCaptionLabel;
  private Label detailTitleLabel;
  private PictureBox statusPicture;
  private Panel listHeaderPanel;
  private PictureBox listHeaderPicture;
  private Label listHeaderLabel;
  private Label paidStatusLabel;
  private Label unpaidStatusLabel;
  private InvoiceListControl invoiceList;
  private Label statusCaptionLabel;
  private ToolStrip toolStrip;
  private ToolStripButton closeButton;
  private ToolStripButton approveButton;
  private Panel singleItemPanel;
  private Label singleItemTextLabel;
  private Label singleItemIconLabel;
  private Panel missingNumberPanel;
  private Label missingNumberTextLabel;
  private Label missingNumberIconLabel;
  private ToolStripButton printButton;
  private ProductTable context;

  public PaymentApprovalForm() => this.InitializeComponent();

  public ProductTable GetContext() => this.context;

  /// <summary>
  /// Must be set before the form loads, because InitializeData dereferences the context at once.
  /// Its nested GetContext() supplies the settings store, error display and the running flag.
  /// </summary>
  public void SetContext(ProductTable value) => this.context = value;

  private void Form_Load(object sender, EventArgs e)
  {
    this.InitializeData();
  }

  private void InitializeData()
  {
    // Stays true until the last row is calculated, and the progress page stays visible meanwhile.
    this.isLoading = true;
    this.tabControl.CurrentTab(this.progressPage);
    // The caption suffix covers only the bounds that are set: a start date alone gives "c <date>
    // ", both give "c <start> по <end>". Without defaults a fixed all-time phrase is used.
    string str = string.Empty;
    if (this.GetContext().GetSource().GetUseDefaults())
    {
      if (this.GetContext().GetSource().GetStartDate() != DateTime.MinValue)
        str = str + string.Format("c {0} ", (object) this.GetContext().GetSource().GetStartDate().ToShortDateString());
      if (this.GetContext().GetSource().GetEndDate() != DateTime.MinValue)
        str = str + string.Format("по {0}", (object) this.GetContext().GetSource().GetEndDate().ToShortDateString());
    }
    else
      str = "за все время в журнале СМС-уведомлений";
    this.detailCaptionLabel.Text = string.Format("Платежки из журнала СМС-уведомлений {0}:", (object) str);
    this.bindingSource = new BindingSource();
    this.bindingSource.DataSource = (object) this.GetContext().GetTable();
    this.bindingSource.MoveFirst();
    // The singleItemPanel hint appears only when the table has exactly one row.
    this.singleItemPanel.Visible = this.bindingSource.Count == 1;
    this.grid.InterlockingSignal = "SK_ZhurSms_ChoosePayments";
    this.grid.SetGridSimpleColors();
    this.grid.UseSimpleBackColor = true;
    this.grid.UseClasicDataGridViewMouseWheel = true;
    this.grid.AllowSelectRows = true;
    this.grid.AllowSearch = true;
    this.grid.FullText = true;
    this.grid.VisibleFullTextButton = false;
    this.grid.AllowSortColumns = true;
    this.grid.AllowSelectColumns = true;
    // The wide row headers leave room for the status icon drawn by PaintStatusIcon.
    this.grid.dgwMain.RowHeadersWidth = 88;
    // Overrides the earlier AllowSelectRows = true, so the final setting disables row selection.
    this.grid.AllowSelectRows = false;
    this.grid.ZebraGridColor = Color.FromArgb((int) byte.MaxValue, 247, 247, 247);
    this.grid.dgwMain.BorderStyle = BorderStyle.None;
    this.grid.dgwMain.Font = this.Font;
    this.grid.dgwMain.RowTemplate.Height = 22;
    this.grid.AddColumn(StringTable.bih(-389124092), "Описание платежной квитанции", true, 300);
    // In Server mode the key column gets a right-aligned text cell with a format string, matching
    // the integer key built in StartCalculation. Other modes get a plain column.
    if (this.GetContext().GetSource().GetRangeFormat() == ApprovalMode.Server)
      this.grid.AddColumn(StringTable.bih(-389123850), "Квитанция", (DataGridViewCell) new DataGridViewTextBoxCell(), DataGridViewContentAlignment.TopRight, StringTable.bih(-389122787), true, 80);
    else
      this.grid.AddColumn(StringTable.bih(-389123850), "Квитанция", true, 80);
    this.grid.dgwMain.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
    this.grid.dgwMain.CellPainting += new DataGridViewCellPaintingEventHandler(this.PaintStatusIcon);
    this.grid.dgwMain.RowHeadersDefaultCellStyle = this.grid.dgwMain.DefaultCellStyle;
    this.grid.dgwMain.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
    this.grid.dgwMain.CellBorderStyle = DataGridViewCellBorderStyle.None;
    this.grid.dgwMain.BackgroundColor = Color.White;
    // After loading, scroll and position changes drive the detail panel through this handler.
    this.grid.ScrollDataChanged += new EventHandler(this.Grid_ScrollDataChanged);
    this.grid.dgwMain.DataSource = (object) this.bindingSource;
    // Each GetValue call passes true as its default. These values replace the false flags set in
    // InitializeComponent.
    this.invoiceList.SetPaidLateFilter((bool) this.GetContext().GetContext().GetSettingsStore().GetValue("ResendMessages_SaveFailMessages", SettingKind.Boolean, (object) true));
    this.invoiceList.SetPaidOnTimeFilter((bool) this.GetContext().GetContext().GetSettingsStore().GetValue(StringTable.bih(-389122722), SettingKind.Boolean, (object) true));
    this.invoiceList.SetUnpaidLateFilter((bool) this.GetContext().GetContext().GetSettingsStore().GetValue(StringTable.bih(-389122943), SettingKind.Boolean, (object) true));
    this.invoiceList.SetUnpaidOnTimeFilter((bool) this.GetContext().GetContext().GetSettingsStore().GetValue(StringTable.bih(-389122890), SettingKind.Boolean, (object) true));
    // The sort column is stored as an integer, with DnyPoSplatnosti as the default.
    this.invoiceList.SetSortColumn((InvoiceColumn) (int) this.GetContext().GetContext().GetSettingsStore().GetValue("ResendMessages_AutoStepMode", SettingKind.Integer, (object) InvoiceColumn.DnyPoSplatnosti));
    this.ledgers = new List<ReceivablesLedger>();
    // Starts the chain on the first row, which MoveFirst selected above. Every later row is
    // started from Worker_RunWorkerCompleted.
    this.StartCalculation();
    this.UpdateMissingNumberPanel();
  }

  protected void PaintStatusIcon(
    object sender,
    DataGridViewCellPaintingEventArgs e)
  {
    // Only row-header cells of data rows are painted: RowIndex -1 is the column header row and
    // ColumnIndex -1 is the row header column. All other cells keep default painting.
    if (e.RowIndex <= -1 || e.ColumnIndex >= 0)
      return;
    DataRowView dataRowView = this.grid.MainGrid.Rows[e.RowIndex].DataBoundItem as DataRowView;
    if (dataRowView == null)
      return;
    // Paints the background with selection colours, then draws the statusImages entry at the row's
    // category index, 3px right and 1px below the cell corner. Setting Handled stops the default
    // header painting.
    e.PaintBackground(e.ClipBounds, true);
    int index = (int) dataRowView[StringTable.bih(-389124057)];
    Point location = e.CellBounds.Location;
    location.X += 3;
    location.Y += 1;
    this.statusImages.Draw(e.Graphics, location, index);
    e.Handled = true;
  }

  private void StartCalculation()
  {
    // Works on the binding source's current row, so the caller must position it first.
    DataRow row = ((DataRowView) this.bindingSource.Current).Row;
    // Paired with EndAccess in Worker_RunWorkerCompleted, giving one pair per row.
    this.GetContext().GetContext().GetRunData().BeginAccess();
    object partnerKey;
    // Server mode converts the key text to an int, so "42" becomes 42. Other modes pass the text
    // unchanged.
    if (this.GetContext().GetSource().GetRangeFormat() == ApprovalMode.Server)
      partnerKey = (object) Convert.ToInt32(row[StringTable.bih(-389123850)].ToString());
    else
      partnerKey = (object) row[StringTable.bih(-389123850)].ToString();
    // Clears the shared running flag before each row. The settings link and a close attempt during
    // work set it again.
    this.GetContext().GetContext().SetRunning(false);
    ReceivablesLedger platezhka = new ReceivablesLedger(this.GetContext().GetContext(), this.GetContext().GetSource(), partnerKey, this.worker);
    this.ledgers.Add(platezhka);
    row.BeginEdit();
    // Stores the new ledger's list position (0 for the first row) so ShowCurrentInvoice and
    // PrintReport can find it. AcceptChanges leaves the row unmodified.
    row[StringTable.bih(-389124075)] = (object) (this.ledgers.Count - 1);
    row.AcceptChanges();
    // Only one row is calculated at a time, so the worker must be idle when this is called.
    this.worker.RunWorkerAsync((object) platezhka);
  }

  private void CloseButton_Click(object sender, EventArgs e)
  {
    this.CloseForm();
  }

  private void CloseForm()
  {
    // Setting DialogResult on a modal form closes it, which raises Form_FormClosing.
    this.DialogResult = DialogResult.Cancel;
  }

  private void Form_KeyDown(object sender, KeyEventArgs e)
  {
    // Enter and Escape both go through the close button. KeyPreview, set in InitializeComponent,
    // lets the form see these keys before the focused control does.
    if (e.KeyValue == (int) Keys.Enter)
      this.closeButton.PerformClick();
    if (e.KeyValue != (int) Keys.Escape)
      return;
    this.closeButton.PerformClick();
  }

  private void Worker_DoWork(object sender, DoWorkEventArgs e)
  {
    // Result is set before RunCalculation so the completion handler gets the ledger back.
    e.Result = e.Argument;
    ((ReceivablesLedger) e.Argument).RunCalculation();
  }

  private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
  {
    // Releases the access taken in StartCalculation before any branch runs, so an error does not
    // leave it held.
    this.GetContext().GetContext().GetRunData().EndAccess();
    // An exception or a ledger error ends the whole chain and closes the dialog, and the remaining
    // rows are not calculated.
    if (e.Error != null)
    {
      this.GetContext().GetContext().ShowErrorMessage(e.Error.ToString(), false);
      this.CloseForm();
    }
    else if (((ReceivablesLedger) e.Result).GetHasErrors())
    {
      // The ledger's message is shown only when IsRunning() returns false.
      if (!this.GetContext().GetContext().IsRunning())
        this.GetContext().GetContext().ShowErrorMessage(((ReceivablesLedger) e.Result).GetErrorMessage(), false);
      this.CloseForm();
    }
    else
    {
      // This is still the row started in StartCalculation, because the position changes only after
      // the row is filled.
      DataRow row = ((DataRowView) this.bindingSource.Current).Row;
      ReceivablesLedger platezhka = (ReceivablesLedger) e.Result;
      row.BeginEdit();
      row[StringTable.bih(-389124057)] = (object) platezhka.GetRatingCategory();
      row[StringTable.bih(-389124036)] = (object) platezhka.CalculatePercentLate();
      row[StringTable.bih(-389124022)] = (object) platezhka.GetPaidLateCount();
      row[StringTable.bih(-389123981)] = (object) platezhka.GetPaidOnTimeCount();
      row[StringTable.bih(-389123164)] = (object) platezhka.GetUnpaidLateCount();
      row[StringTable.bih(-389123121)] = (object) platezhka.GetUnpaidOnTimeCount();
      // Combines both descriptions, with the unpaid one in parentheses.
      row[StringTable.bih(-389123086)] = (object) string.Format("{0:F2}({1})", (object) platezhka.DescribePaidStatus(), (object) platezhka.DescribeUnpaidStatus());
      row[StringTable.bih(-389123316)] = (object) platezhka.GetPaidLateDays();
      row[StringTable.bih(-389123274)] = (object) platezhka.GetPaidOnTimeDays();
      row[StringTable.bih(-389123240)] = (object) platezhka.GetUnpaidLateDays();
      row[StringTable.bih(-389123444)] = (object) platezhka.GetUnpaidOnTimeDays();
      row[StringTable.bih(-389123408)] = (object) platezhka.GetUnpaidLateAmount();
      row[StringTable.bih(-389123371)] = (object) platezhka.GetUnpaidOnTimeAmount();
      row[StringTable.bih(-389123350)] = (object) platezhka.GetAverageDelay();
      row[StringTable.bih(-389123570)] = (object) platezhka.GetMaxDelay();
      row[StringTable.bih(-389123550)] = (object) platezhka.GetTotalAmount();
      row[StringTable.bih(-389123525)] = (object) platezhka.GetLastCaseNumber();
      row.AcceptChanges();
      // On the last row the form rewinds, shows the list page and clears isLoading, so later
      // scroll events refresh the detail.
      if (this.bindingSource.Position == this.bindingSource.Count - 1)
      {
        this.bindingSource.MoveFirst();
        this.tabControl.CurrentTab(this.listPage);
        this.isLoading = false;
        this.ShowCurrentInvoice();
        // A failing focus call is ignored, since the list is already shown.
        try
        {
          ((Control) this.grid).Select();
        }
        catch
        {
        }
      }
      else
      {
        // Otherwise the next row is started, chaining the calculation across every row.
        this.bindingSource.MoveNext();
        this.StartCalculation();
      }
    }
  }

  private void Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
  {
    // Shows the text the worker passes as user state.
    this.progressLabel.Text = e.UserState.ToString();
  }

  private void SettingsLink_LinkClicked(
    object sender,
    LinkLabelLinkClickedEventArgs e)
  {
    // Only sets the shared running flag. A ledger that then fails closes the form without showing
    // its error message.
    this.GetContext().GetContext().SetRunning(true);
  }

  private void Grid_ScrollDataChanged(object sender, EventArgs e)
  {
    if (this.isLoading)
      return;
    this.UpdateMissingNumberPanel();
    this.ShowCurrentInvoice();
  }

  private void UpdateMissingNumberPanel()
  {
    // Hidden by default. It is shown only in Client mode when the current row's key text is empty.
    this.missingNumberPanel.Visible = false;
    if (this.bindingSource.Current == null || this.GetContext().GetSource().GetRangeFormat() != ApprovalMode.Client)
      return;
    this.missingNumberPanel.Visible = string.IsNullOrEmpty(((DataRowView) this.bindingSource.Current).Row[StringTable.bih(-389123850)].ToString());
  }

  private void ShowCurrentInvoice()
  {
    DataRow row = ((DataRowView) this.bindingSource.Current).Row;
    // Finds the ledger through the index stored in StartCalculation.
    ReceivablesLedger platezhka = this.ledgers[(int) row[StringTable.bih(-389124075)]];
    this.detailTitleLabel.Text = row[StringTable.bih(-389124092)].ToString();
    this.statusPicture.Image = this.statusImages.Images[(int) row[StringTable.bih(-389124057)]];
    // Category 0 hides the attempt text (the percent late) and status caption.
    this.attemptLabel.Visible = platezhka.GetRatingCategory() != 0;
    this.statusCaptionLabel.Visible = platezhka.GetRatingCategory() != 0;
    this.attemptLabel.Text = string.Format("(при попытке выгрузки было предпринято: {0})", (object) platezhka.CalculatePercentLate());
    this.paidStatusLabel.Text = platezhka.DescribePaidStatus();
    // Paid label colour is black with no paid items, green with only on-time items, and red with
    // any late item. For example, 0 late and 3 on time gives green. The unpaid label below follows
    // the same pattern with black, navy and red.
    if (platezhka.GetPaidLateCount() == 0 && platezhka.GetPaidOnTimeCount() == 0)
      this.paidStatusLabel.ForeColor = Color.Black;
    if (platezhka.GetPaidLateCount() == 0 && platezhka.GetPaidOnTimeCount() > 0)
      this.paidStatusLabel.ForeColor = Color.Green;
    if (platezhka.GetPaidLateCount() > 0)
      this.paidStatusLabel.ForeColor = Color.Red;
    this.unpaidStatusLabel.Text = platezhka.DescribeUnpaidStatus();
    if (platezhka.GetUnpaidLateCount() == 0 && platezhka.GetUnpaidOnTimeCount() == 0)
      this.unpaidStatusLabel.ForeColor = Color.Black;
    if (platezhka.GetUnpaidLateCount() == 0 && platezhka.GetUnpaidOnTimeCount() > 0)
      this.unpaidStatusLabel.ForeColor = Color.Navy;
    if (platezhka.GetUnpaidLateCount() > 0)
      this.unpaidStatusLabel.ForeColor = Color.Red;
    // Hands the ledger to the invoice list, whose filters and sort are also used by PrintReport.
    this.invoiceList.LoadLedger(platezhka);
  }

  private void Form_FormClosing(object sender, FormClosingEventArgs e)
  {
    // While the worker is busy, the close is cancelled and the running flag is set. The settings
    // below are still written on this attempt.
    if (this.worker.IsBusy)
    {
      this.GetContext().GetContext().SetRunning(true);
      e.Cancel = true;
    }
    // Saves the invoice list's current filters and sort column under the same keys InitializeData
    // reads.
    this.GetContext().GetContext().GetSettingsStore().SetValue("ResendMessages_SaveFailMessages", SettingKind.Boolean, (object) this.invoiceList.GetPaidLateFilter());
    this.GetContext().GetContext().GetSettingsStore().SetValue(StringTable.bih(-389122722), SettingKind.Boolean, (object) this.invoiceList.GetPaidOnTimeFilter());
    this.GetContext().GetContext().GetSettingsStore().SetValue(StringTable.bih(-389122943), SettingKind.Boolean, (object) this.invoiceList.GetUnpaidLateFilter());
    this.GetContext().GetContext().GetSettingsStore().SetValue(StringTable.bih(-389122890), SettingKind.Boolean, (object) this.invoiceList.GetUnpaidOnTimeFilter());
    this.GetContext().GetContext().GetSettingsStore().SetValue("ResendMessages_AutoStepMode", SettingKind.Integer, (object) (int) this.invoiceList.GetSortColumn());
  }

  private void ApproveButton_Click(object sender, EventArgs e)
  {
    this.Approve();
  }

  /// <summary>
  /// The dialog closes only when ShowEditor() returns true. CloseForm always sets DialogResult to
  /// Cancel, so the caller learns of approval through SetIsModified(true).
  /// </summary>
  private void Approve()
  {
    this.Cursor = Cursors.WaitCursor;
    if (this.GetContext().GetSource().ShowEditor())
    {
      this.GetContext().SetIsModified(true);
      this.CloseForm();
    }
    this.Cursor = Cursors.Default;
  }

  private void PrintButton_Click(object sender, EventArgs e)
  {
    this.PrintReport();
  }

  private void PrintReport()
  {
    this.Cursor = Cursors.WaitCursor;
    // The title is the StringTable text plus the same date suffix InitializeData builds, or the
    // all-time phrase.
    string title = StringTable.bih(-389122977);
    if (this.GetContext().GetSource().GetUseDefaults())
    {
      if (this.GetContext().GetSource().GetStartDate() != DateTime.MinValue)
        title = title + string.Format("c {0} ", (object) this.GetContext().GetSource().GetStartDate().ToShortDateString());
      if (this.GetContext().GetSource().GetEndDate() != DateTime.MinValue)
        title = title + string.Format("по {0}", (object) this.GetContext().GetSource().GetEndDate().ToShortDateString());
    }
    else
      title += "за все время в журнале СМС-уведомлений";
    TableExporter exporter = new TableExporter(this.GetContext().GetContext(), title);
    DataSet dataSet = exporter.BuildSummaryDataSet();
    string str = "ZHPLT";
    // Copies the grid's rows into a master table named ZHPLT. Its index and Guid columns are used
    // below to reach each row's ledger and to link items.
    DataTable masterTable = exporter.CopyRows(this.bindingSource, str, false, (DataSet) null, (DataRow[]) null);
    dataSet.Tables.Add(masterTable);
    DataRow row = ((DataRowView) this.bindingSource.Current).Row;
    ReceivablesLedger ledger = this.ledgers[(int) row[StringTable.bih(-389124075)]];
    // The items table takes its schema from the current row's ledger, and rows of every ledger are
    // imported into it.
    DataTable table = ledger.GetDataSet().Tables[StringTable.bih(-389122176)].Clone();
    dataSet.Tables.Add(table);
    foreach (DataRow slipRow in masterTable.Rows)
    {
      // Each master row uses its own ledger, found through the same index column.
      ledger = this.ledgers[(int) slipRow[StringTable.bih(-389124075)]];
      // Items come in the invoice list's current sort order and pass through the four filter
      // checks below.
      foreach (DataRow itemRow in ledger.GetDataSet().Tables[StringTable.bih(-389122176)].Select(string.Empty, this.invoiceList.GetSortExpression(this.invoiceList.GetSortColumn())))
      {
        // Each filter flag keeps one TYPE: paid late keeps 0, paid on time keeps 2, unpaid late
        // keeps 1, unpaid on time keeps 3. A cleared flag drops that TYPE; other TYPE values always
        // pass.
        if (this.invoiceList.GetPaidLateFilter() || (int) itemRow[StringTable.bih(-389122154)] != (int) PaymentStatus.UhrazenoPoSplatnosti)
        {
          if (this.invoiceList.GetPaidOnTimeFilter() || (int) itemRow[StringTable.bih(-389122154)] != (int) PaymentStatus.UhrazenoVeSplatnosti)
          {
            if (this.invoiceList.GetUnpaidLateFilter() || (int) itemRow[StringTable.bih(-389122154)] != (int) PaymentStatus.NeuhrazenoPoSplatnosti)
            {
              if (this.invoiceList.GetUnpaidOnTimeFilter() || (int) itemRow[StringTable.bih(-389122154)] != (int) PaymentStatus.NeuhrazenoVeSplatnosti)
              {
                table.ImportRow(itemRow);
                // The imported copy is found by its Guid, and its link column is set to the master
                // row's Guid so each item points at its slip.
                DataRow itemCopy = table.Select(string.Format("{0}='{1}'", (object) StringTable.bih(-389129542), (object) ((Guid) itemRow[StringTable.bih(-389129542)]).ToString()))[0];
                itemCopy.BeginEdit();
                itemCopy[StringTable.bih(-389122141)] = slipRow[StringTable.bih(-389129542)];
                itemCopy.AcceptChanges();
              }
            }
          }
        }
      }
    }
    // relFull ties each master row's Guid to the items' link column, which the nested report
    // relies on.
    DataRelation relation = new DataRelation("relFull", new DataColumn[1]
    {
      masterTable.Columns[StringTable.bih(-389129542)]
    }, new DataColumn[1]
    {
      table.Columns[StringTable.bih(-389122141)]
    });
    dataSet.Relations.Add(relation);
    // Keys, table names and empty tables are hidden unless the application is in verbose mode.
    DatabaseSync report = new DatabaseSync(3, dataSet, this.GetContext().GetContext().GetAppDirectory(), this.GetContext().GetContext().FormatDataPath(), true);
    report.SetHideKeys(!this.GetContext().GetContext().IsVerbose());
    report.SetHideTableNames(!this.GetContext().GetContext().IsVerbose());
    report.SetHideEmptyTables(!this.GetContext().GetContext().IsVerbose());
    report.SetNested(true);
    report.SetPageNumbers(true);
    report.SetLandscape(true);
    report.SetVerbose(this.GetContext().GetContext().IsVerbose());
    report.ShowReport();
    this.Cursor = Cursors.Default;
  }

  protected override void Dispose(bool disposing)
  {
    // Disposes designer components such as the image list before the base form cleans up.
    if (disposing && this.components != null)
      this.components.Dispose();
    base.Dispose(disposing);
  }

  /// <summary>
  /// Builds the designer layout. The tab control has 1px tabs and selection disabled, so pages
  /// change only through CurrentTab calls in code. The worker reports progress and supports
  /// cancellation. statusImages holds six images indexed by rating category. The invoice filters
  /// start false and are replaced on load.
  /// </summary>
  private void InitializeComponent()
  {
    this.components = (IContainer) new Container();
    ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof (PaymentApprovalForm));
    this.worker = new BackgroundWorker();
    this.statusImages = new ImageList(this.components);
    this.tabControl = new GuardedTabControl();
    this.listPage = new TabPage();
    this.listPanel = new Panel();
    this.grid = new LCGrid();
    this.missingNumberPanel = new Panel();
    this.missingNumberTextLabel = new Label();
    this.missingNumberIconLabel = new Label();
    this.singleItemPanel = new Panel();
    this.singleItemTextLabel = new Label();
    this.singleItemIconLabel = new Label();
    this.listHeaderPanel = new Panel();
    this.listHeaderPicture = new PictureBox();
    this.listHeaderLabel = new Label();
    this.detailPanel = new Panel();
    this.statusCaptionLabel = new Label();
    this.invoiceList = new InvoiceListControl();
    this.unpaidStatusLabel = new Label();
    this.paidStatusLabel = new Label();
    this.statusPicture = new PictureBox();
    this.detailHeaderPanel = new Panel();
    this.detailTitleLabel = new Label();
    this.detailCaptionLabel = new Label();
    this.detailHeaderPicture = new PictureBox();
    this.attemptLabel = new Label();
    this.toolStrip = new ToolStrip();
    this.closeButton = new ToolStripButton();
    this.approveButton = new ToolStripButton();
    this.printButton = new ToolStripButton();
    this.progressPage = new TabPage();
    this.settingsLink = new LinkLabel();
    this.progressLabel = new Label();
    this.tabControl.SuspendLayout();
    this.listPage.SuspendLayout();
    this.listPanel.SuspendLayout();
    this.missingNumberPanel.SuspendLayout();
    this.singleItemPanel.SuspendLayout();
    this.listHeaderPanel.SuspendLayout();
    ((ISupportInitialize) this.listHeaderPicture).BeginInit();
    this.detailPanel.SuspendLayout();
    ((ISupportInitialize) this.statusPicture).BeginInit();
    this.detailHeaderPanel.SuspendLayout();
    ((ISupportInitialize) this.detailHeaderPicture).BeginInit();
    this.toolStrip.SuspendLayout();
    this.progressPage.SuspendLayout();
    this.SuspendLayout();
    this.worker.WorkerReportsProgress = true;
    this.worker.WorkerSupportsCancellation = true;
    this.worker.DoWork += new DoWorkEventHandler(this.Worker_DoWork);
    this.worker.ProgressChanged += new ProgressChangedEventHandler(this.Worker_ProgressChanged);
    this.worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.Worker_RunWorkerCompleted);
    this.statusImages.ImageStream = (ImageListStreamer) componentResourceManager.GetObject("imageList1.ImageStream");
    this.statusImages.TransparentColor = Color.Transparent;
    this.statusImages.Images.SetKeyName(0, "error");
    this.statusImages.Images.SetKeyName(1, "document_empty1");
    this.statusImages.Images.SetKeyName(2, "document_empty");
    this.statusImages.Images.SetKeyName(3, "disc_blue");
    this.statusImages.Images.SetKeyName(4, "document_upload1");
    this.statusImages.Images.SetKeyName(5, "document_upload");
    this.tabControl.Controls.Add((Control) this.listPage);
    this.tabControl.Controls.Add((Control) this.progressPage);
    this.tabControl.Dock = DockStyle.Fill;
    this.tabControl.ItemSize = new Size(65, 1);
    this.tabControl.Location = new Point(0, 0);
    this.tabControl.Name = "tabControl1";
    this.tabControl.CurrentIndex(0);
    this.tabControl.SelectionEnabled(false);
    this.tabControl.Size = new Size(984, 725);
    this.tabControl.TabIndex = 6;
    this.listPage.BackColor = SystemColors.Control;
    this.listPage.Controls.Add((Control) this.listPanel);
    this.listPage.Controls.Add((Control) this.detailPanel);
    this.listPage.Controls.Add((Control) this.toolStrip);
    this.listPage.Location = new Point(4, 5);
    this.listPage.Margin = new Padding(0);
    this.listPage.Name = "tabPage2";
    this.listPage.Size = new Size(976, 716);
    this.listPage.TabIndex = 0;
    this.listPage.Text = "tabPage2";
    this.listPanel.Controls.Add((Control) this.grid);
    this.listPanel.Controls.Add((Control) this.missingNumberPanel);
    this.listPanel.Controls.Add((Control) this.singleItemPanel);
    this.listPanel.Controls.Add((Control) this.listHeaderPanel);
    this.listPanel.Dock = DockStyle.Fill;
    this.listPanel.Location = new Point(0, 25);
    this.listPanel.Name = "panel1";
    this.listPanel.Size = new Size(357, 691);
    this.listPanel.TabIndex = 0;
    this.grid.AllowInsertKeyForSelectRows = false;
    this.grid.AllowRowHeaderClickForSelectRows = true;
    this.grid.AllowSearch = true;
    this.grid.AllowSelectColumns = true;
    this.grid.AllowSelectRows = false;
    this.grid.AllowSortColumns = true;
    this.grid.AllowSpaceBarKeyForSelectRows = false;
    this.grid.AllowUserEditCells = false;
    this.grid.AlwaysVisibleColNames = (List<string>) componentResourceManager.GetObject("grFullGrid.AlwaysVisibleColNames");
    this.grid.CustomBackColorSelection = SystemColors.AppWorkspace;
    this.grid.Dock = DockStyle.Fill;
    this.grid.FirstVisibleDisplayIndexForMoveCursor = 0;
    this.grid.Font = new Font("Verdana", 9f);
    this.grid.FullRowGridColor = Color.FromArgb(176, 196, 222);
    this.grid.FullText = false;
    this.grid.InterlockingSignal = (string) null;
    this.grid.Location = new Point(0, 32);
    this.grid.Name = "grFullGrid";
    this.grid.PrimaryGUIDKeyName = "GUID";
    this.grid.SelectionGridColor = Color.FromArgb(0, 32, 96);
    this.grid.Size = new Size(357, 516);
    this.grid.TabIndex = 17;
    this.grid.UseClasicDataGridViewMouseWheel = false;
    this.grid.UseMoveCursorRightAfterEnterKeyPress = false;
    this.grid.UseSimpleBackColor = false;
    this.grid.VisibleFullTextButton = true;
    this.grid.VisibleSearchColumnCaption = true;
    this.grid.ZebraGridColor = Color.WhiteSmoke;
    this.missingNumberPanel.BackColor = Color.PowderBlue;
    this.missingNumberPanel.Controls.Add((Control) this.missingNumberTextLabel);
    this.missingNumberPanel.Controls.Add((Control) this.missingNumberIconLabel);
    this.missingNumberPanel.Dock = DockStyle.Bottom;
    this.missingNumberPanel.Location = new Point(0, 548);
    this.missingNumberPanel.Name = "panel11";
    this.missingNumberPanel.Size = new Size(357, 87);
    this.missingNumberPanel.TabIndex = 26;
    this.missingNumberTextLabel.Dock = DockStyle.Fill;
    this.missingNumberTextLabel.Font = new Font("Verdana", 9f);
    this.missingNumberTextLabel.Location = new Point(40, 0);
    this.missingNumberTextLabel.Name = StringTable.bih(-389122365);
    this.missingNumberTextLabel.Padding = new Padding(0, 5, 0, 0);
    this.missingNumberTextLabel.Size = new Size(317, 87);
    this.missingNumberTextLabel.TabIndex = 0;
    this.missingNumberTextLabel.Text = componentResourceManager.GetString("label26.Text");
    this.missingNumberIconLabel.AutoSize = true;
    this.missingNumberIconLabel.Dock = DockStyle.Left;
    this.missingNumberIconLabel.Font = new Font("Verdana", 9f, FontStyle.Bold);
    this.missingNumberIconLabel.ForeColor = Color.OrangeRed;
    this.missingNumberIconLabel.Location = new Point(0, 0);
    this.missingNumberIconLabel.Name = StringTable.bih(-389122558);
    this.missingNumberIconLabel.Padding = new Padding(3, 5, 0, 0);
    this.missingNumberIconLabel.Size = new Size(40, 20);
    this.missingNumberIconLabel.TabIndex = 15;
    this.missingNumberIconLabel.Text = "label27";
    this.singleItemPanel.BackColor = Color.Wheat;
    this.singleItemPanel.Controls.Add((Control) this.singleItemTextLabel);
    this.singleItemPanel.Controls.Add((Control) this.singleItemIconLabel);
    this.singleItemPanel.Dock = DockStyle.Bottom;
    this.singleItemPanel.Location = new Point(0, 635);
    this.singleItemPanel.Name = "panel12";
    this.singleItemPanel.Size = new Size(357, 56);
    this.singleItemPanel.TabIndex = 25;
    this.singleItemTextLabel.Dock = DockStyle.Fill;
    this.singleItemTextLabel.Font = new Font("Verdana", 9f);
    this.singleItemTextLabel.Location = new Point(40, 0);
    this.singleItemTextLabel.Name = "label29";
    this.singleItemTextLabel.Padding = new Padding(0, 5, 0, 0);
    this.singleItemTextLabel.Size = new Size(317, 56);
    this.singleItemTextLabel.TabIndex = 0;
    this.singleItemTextLabel.Text = "Для разрешения влючения в тарификацию электронный платежей по маске  укажите маску тарификации в \"Параметры» –\"Центральный расчетный центр».";
    this.singleItemIconLabel.AutoSize = true;
    this.singleItemIconLabel.Dock = DockStyle.Left;
    this.singleItemIconLabel.Font = new Font("Verdana", 9f, FontStyle.Bold);
    this.singleItemIconLabel.ForeColor = Color.SteelBlue;
    this.singleItemIconLabel.Location = new Point(0, 0);
    this.singleItemIconLabel.Name = "label35";
    this.singleItemIconLabel.Padding = new Padding(3, 5, 0, 0);
    this.singleItemIconLabel.Size = new Size(40, 20);
    this.singleItemIconLabel.TabIndex = 15;
    this.singleItemIconLabel.Text = "label27";
    this.listHeaderPanel.BackColor = SystemColors.Control;
    this.listHeaderPanel.Controls.Add((Control) this.listHeaderPicture);
    this.listHeaderPanel.Controls.Add((Control) this.listHeaderLabel);
    this.listHeaderPanel.Dock = DockStyle.Top;
    this.listHeaderPanel.Location = new Point(0, 0);
    this.listHeaderPanel.Name = "panel7";
    this.listHeaderPanel.Size = new Size(357, 32);
    this.listHeaderPanel.TabIndex = 18;
    this.listHeaderPicture.Image = (Image) componentResourceManager.GetObject("pictureBox1.Image");
    this.listHeaderPicture.Location = new Point(3, 9);
    this.listHeaderPicture.Name = "pictureBox1";
    this.listHeaderPicture.Size = new Size(16, 16);
    this.listHeaderPicture.SizeMode = PictureBoxSizeMode.AutoSize;
    this.listHeaderPicture.TabIndex = 1;
    this.listHeaderPicture.TabStop = false;
    this.listHeaderLabel.AutoSize = true;
    this.listHeaderLabel.Font = new Font("Verdana", 9f, FontStyle.Bold);
    this.listHeaderLabel.ForeColor = Color.SteelBlue;
    this.listHeaderLabel.Location = new Point(22, 9);
    this.listHeaderLabel.Name = StringTable.bih(-389125958);
    this.listHeaderLabel.Size = new Size(145, 15);
    this.listHeaderLabel.TabIndex = 0;
    this.listHeaderLabel.Text = StringTable.bih(-389125922);
    this.detailPanel.BackColor = Color.White;
    this.detailPanel.Controls.Add((Control) this.statusCaptionLabel);
    this.detailPanel.Controls.Add((Control) this.invoiceList);
    this.detailPanel.Controls.Add((Control) this.unpaidStatusLabel);
    this.detailPanel.Controls.Add((Control) this.paidStatusLabel);
    this.detailPanel.Controls.Add((Control) this.statusPicture);
    this.detailPanel.Controls.Add((Control) this.detailHeaderPanel);
    this.detailPanel.Controls.Add((Control) this.attemptLabel);
    this.detailPanel.Dock = DockStyle.Right;
    this.detailPanel.Location = new Point(357, 25);
    this.detailPanel.Name = StringTable.bih(-389125901);
    this.detailPanel.Size = new Size(619, 691);
    this.detailPanel.TabIndex = 1;
    this.statusCaptionLabel.AutoSize = true;
    this.statusCaptionLabel.Location = new Point(390, 41);
    this.statusCaptionLabel.Name = StringTable.bih(-389126132);
    this.statusCaptionLabel.Size = new Size(69, 15);
    this.statusCaptionLabel.TabIndex = 8;
    this.statusCaptionLabel.Text = StringTable.bih(-389126111);
    this.invoiceList.BackColor = Color.White;
    this.invoiceList.Font = new Font("Verdana", 9f);
    this.invoiceList.Location = new Point(4, 86);
    this.invoiceList.Name = StringTable.bih(-389126094);
    this.invoiceList.Size = new Size(611, 606);
    this.invoiceList.TabIndex = 7;
    this.invoiceList.SetUnpaidLateFilter(false);
    this.invoiceList.SetUnpaidOnTimeFilter(false);
    this.invoiceList.SetPaidLateFilter(false);
    this.invoiceList.SetPaidOnTimeFilter(false);
    this.unpaidStatusLabel.AutoSize = true;
    this.unpaidStatusLabel.Font = new Font("Verdana", 9f, FontStyle.Bold);
    this.unpaidStatusLabel.Location = new Point(11, 60);
    this.unpaidStatusLabel.Name = StringTable.bih(-389126059);
    this.unpaidStatusLabel.Size = new Size(15, 15);
    this.unpaidStatusLabel.TabIndex = 6;
    this.unpaidStatusLabel.Text = StringTable.bih(-389129871);
    this.paidStatusLabel.AutoSize = true;
    this.paidStatusLabel.Font = new Font("Verdana", 9f, FontStyle.Bold);
    this.paidStatusLabel.Location = new Point(11, 41);
    this.paidStatusLabel.Name = StringTable.bih(-389126034);
    this.paidStatusLabel.Size = new Size(15, 15);
    this.paidStatusLabel.TabIndex = 5;
    this.paidStatusLabel.Text = StringTable.bih(-389129871);
    this.statusPicture.Location = new Point(461, 38);
    this.statusPicture.Name = StringTable.bih(-389125241);
    this.statusPicture.Size = new Size(81, 19);
    this.statusPicture.TabIndex = 4;
    this.statusPicture.TabStop = false;
    this.detailHeaderPanel.BackColor = SystemColors.Control;
    this.detailHeaderPanel.Controls.Add((Control) this.detailTitleLabel);
    this.detailHeaderPanel.Controls.Add((Control) this.detailCaptionLabel);
    this.detailHeaderPanel.Controls.Add((Control) this.detailHeaderPicture);
    this.detailHeaderPanel.Dock = DockStyle.Top;
    this.detailHeaderPanel.Location = new Point(0, 0);
    this.detailHeaderPanel.Name = StringTable.bih(-389125220);
    this.detailHeaderPanel.Size = new Size(619, 32);
    this.detailHeaderPanel.TabIndex = 3;
    this.detailTitleLabel.AutoSize = true;
    this.detailTitleLabel.Dock = DockStyle.Left;
    this.detailTitleLabel.Font = new Font("Verdana", 9f, FontStyle.Bold);
    this.detailTitleLabel.ForeColor = Color.Sienna;
    this.detailTitleLabel.Location = new Point(188, 0);
    this.detailTitleLabel.Name = StringTable.bih(-389125205);
    this.detailTitleLabel.Padding = new Padding(0, 9, 0, 0);
    this.detailTitleLabel.Size = new Size(15, 24);
    this.detailTitleLabel.TabIndex = 2;
    this.detailTitleLabel.Text = StringTable.bih(-389129871);
    this.detailCaptionLabel.AutoSize = true;
    this.detailCaptionLabel.Dock = DockStyle.Left;
    this.detailCaptionLabel.Font = new Font("Verdana", 9f, FontStyle.Bold);
    this.detailCaptionLabel.ForeColor = Color.SteelBlue;
    this.detailCaptionLabel.Location = new Point(19, 0);
    this.detailCaptionLabel.Name = StringTable.bih(-389125164);
    this.detailCaptionLabel.Padding = new Padding(3, 9, 0, 0);
    this.detailCaptionLabel.Size = new Size(169, 24);
    this.detailCaptionLabel.TabIndex = 0;
    this.detailCaptionLabel.Text = StringTable.bih(-389125142);
    this.detailHeaderPicture.Dock = DockStyle.Left;
    this.detailHeaderPicture.Image = (Image) componentResourceManager.GetObject(StringTable.bih(-389125335));
    this.detailHeaderPicture.Location = new Point(0, 0);
    this.detailHeaderPicture.Name = StringTable.bih(-389125303);
    this.detailHeaderPicture.Padding = new Padding(3, 9, 0, 0);
    this.detailHeaderPicture.Size = new Size(19, 32);
    this.detailHeaderPicture.SizeMode = PictureBoxSizeMode.AutoSize;
    this.detailHeaderPicture.TabIndex = 1;
    this.detailHeaderPicture.TabStop = false;
    this.attemptLabel.AutoSize = true;
    this.attemptLabel.Location = new Point(461, 60);
    this.attemptLabel.Name = StringTable.bih(-389125277);
    this.attemptLabel.Size = new Size(15, 15);
    this.attemptLabel.TabIndex = 1;
    this.attemptLabel.Text = StringTable.bih(-389129871);
    this.toolStrip.Items.AddRange(new ToolStripItem[3]
    {
      (ToolStripItem) this.closeButton,
      (ToolStripItem) this.approveButton,
      (ToolStripItem) this.printButton
    });
    this.toolStrip.Location = new Point(0, 0);
    this.toolStrip.Name = StringTable.bih(-389131146);
    this.toolStrip.ShowItemToolTips = false;
    this.toolStrip.Size = new Size(976, 25);
    this.toolStrip.TabIndex = 6;
    this.toolStrip.Text = StringTable.bih(-389131141);
    this.closeButton.AutoToolTip = false;
    this.closeButton.Image = (Image) componentResourceManager.GetObject(StringTable.bih(-389130371));
    this.closeButton.ImageTransparentColor = Color.Magenta;
    this.closeButton.Name = StringTable.bih(-389130613);
    this.closeButton.Size = new Size(57, 22);
    this.closeButton.Text = StringTable.bih(-389130597);
    this.closeButton.Click += new EventHandler(this.CloseButton_Click);
    this.approveButton.Image = (Image) componentResourceManager.GetObject(StringTable.bih(-389125499));
    this.approveButton.ImageTransparentColor = Color.Magenta;
    this.approveButton.Name = StringTable.bih(-389125485);
    this.approveButton.Size = new Size(133, 22);
    this.approveButton.Text = StringTable.bih(-389125469);
    this.approveButton.Click += new EventHandler(this.ApproveButton_Click);
    this.printButton.Image = (Image) componentResourceManager.GetObject(StringTable.bih(-389130348));
    this.printButton.ImageTransparentColor = Color.Magenta;
    this.printButton.Name = StringTable.bih(-389130335);
    this.printButton.Size = new Size(126, 22);
    this.printButton.Text = StringTable.bih(-389125440);
    this.printButton.Click += new EventHandler(this.PrintButton_Click);
    this.progressPage.BackColor = Color.White;
    this.progressPage.Controls.Add((Control) this.settingsLink);
    this.progressPage.Controls.Add((Control) this.progressLabel);
    this.progressPage.Location = new Point(4, 5);
    this.progressPage.Margin = new Padding(0);
    this.progressPage.Name = StringTable.bih(-389125415);
    this.progressPage.Size = new Size(976, 716);
    this.progressPage.TabIndex = 1;
    this.progressPage.Text = StringTable.bih(-389125415);
    this.settingsLink.Dock = DockStyle.Top;
    this.settingsLink.Font = new Font("Verdana", 12f, FontStyle.Regular, GraphicsUnit.Point, (byte) 238);
    this.settingsLink.LinkColor = Color.DodgerBlue;
    this.settingsLink.Location = new Point(0, 211);
    this.settingsLink.Name = StringTable.bih(-389125399);
    this.settingsLink.Size = new Size(976, 21);
    this.settingsLink.TabIndex = 3;
    this.settingsLink.TabStop = true;
    this.settingsLink.Text = StringTable.bih(-389125382);
    this.settingsLink.TextAlign = ContentAlignment.MiddleCenter;
    this.settingsLink.LinkClicked += new LinkLabelLinkClickedEventHandler(this.SettingsLink_LinkClicked);
    this.progressLabel.Dock = DockStyle.Top;
    this.progressLabel.Font = new Font("Verdana", 18f, FontStyle.Bold, GraphicsUnit.Point, (byte) 238);
    this.progressLabel.ForeColor = Color.Gray;
    this.progressLabel.Location = new Point(0, 0);
    this.progressLabel.Name = StringTable.bih(-389125615);
    this.progressLabel.Size = new Size(976, 211);
    this.progressLabel.TabIndex = 2;
    this.progressLabel.Text = StringTable.bih(-389133892);
    this.progressLabel.TextAlign = ContentAlignment.BottomCenter;
    this.AutoScaleDimensions = new SizeF(7f, 15f);
    this.AutoScaleMode = AutoScaleMode.Font;
    this.ClientSize = new Size(984, 725);
    this.Controls.Add((Control) this.tabControl);
    this.Font = new Font("Verdana", 9f);
    this.FormBorderStyle = FormBorderStyle.FixedSingle;
    this.Icon = (Icon) componentResourceManager.GetObject(StringTable.bih(-389133159));
    this.KeyPreview = true;
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.Name = StringTable.bih(-389125586);
    this.ShowInTaskbar = false;
    this.StartPosition = FormStartPosition.CenterParent;
    this.Text = StringTable.bih(-389123646);
    this.FormClosing += new FormClosingEventHandler(this.Form_FormClosing);
    this.Load += new EventHandler(this.Form_Load);
    this.KeyDown += new KeyEventHandler(this.Form_KeyDown);
    this.tabControl.ResumeLayout(false);
    this.listPage.ResumeLayout(false);
    this.listPage.PerformLayout();
    this.listPanel.ResumeLayout(false);
    this.missingNumberPanel.ResumeLayout(false);
    this.missingNumberPanel.PerformLayout();
    this.singleItemPanel.ResumeLayout(false);
    this.singleItemPanel.PerformLayout();
    this.listHeaderPanel.ResumeLayout(false);
    this.listHeaderPanel.PerformLayout();
    ((ISupportInitialize) this.listHeaderPicture).EndInit();
    this.detailPanel.ResumeLayout(false);
    this.detailPanel.PerformLayout();
    ((ISupportInitialize) this.statusPicture).EndInit();
    this.detailHeaderPanel.ResumeLayout(false);
    this.detailHeaderPanel.PerformLayout();
    ((ISupportInitialize) this.detailHeaderPicture).EndInit();
    this.toolStrip.ResumeLayout(false);
    this.toolStrip.PerformLayout();
    this.progressPage.ResumeLayout(false);
    this.ResumeLayout(false);
  }
}
