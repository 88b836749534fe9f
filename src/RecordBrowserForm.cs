/*
 * Shows two linked grids over the host's data set: the upper grid lists the rows of one table, and
 * the lower grid lists the rows tied to the upper grid's current row through a binding source
 * chained to the first. All setup runs on Load in AfterInit. AfterInit needs the host passed to
 * Repository beforehand, because it reads the data set, the source and the currency name from it.
 * The toolbar buttons act on the current rows: one removes the upper row, one rewrites a field of
 * it through a dialog, one opens a viewer for the lower row, and one closes the form with Cancel.
 * A single method sets which buttons are enabled from the row counts. It runs at the end of setup
 * and whenever either grid reports a scroll data change.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using galrano;
using lcdgv;

    internal sealed partial class RecordBrowserForm : Form
    {
        #region design
        /// <summary>
        /// Binding for the upper grid over one table of the host's data set; its Current row is
        /// what delete and modify act on.
        /// </summary>
        private BindingSource bsChoice;
        /// <summary>
        /// Binding for the lower grid, created on top of bsChoice, so its rows depend on bsChoice's
        /// current row.
        /// </summary>
        private BindingSource bsCharge;
        /// <summary>
        /// True only while AfterInit runs, so grid events raised during setup do not touch the
        /// buttons before both bindings exist.
        /// </summary>
        private Boolean isLoading;
        private System.ComponentModel.IContainer components;
        private ToolStrip toolStrip1;
        private ToolStripButton bbtCancel;
        private ToolStripButton bbtOutDelete;
        private ToolStripButton bbtOutModify;
        private ToolStripButton bbtOutPrint;
        private GuardedTabControl tabControl1;
        private TabPage tp1;
        private Panel panel3;
        private Label lb_sErr;
        private Label lbErr;
        private Panel panelMain;
        private LCGrid LGrid;
        private Panel panTop1;
        private PictureBox pbT_tgmslq_Choice;
        private Label lbT_tgmslq_Choice;
        private Splitter splitter1;
        private Panel panel2;
        private LCGrid lcdgv_charge;
        private Panel panel1;
        private Label lbPeriodAll;
        private Label lbPeriod;
        private PictureBox pictureBox1;
        /// <summary>
        /// Set only through Repository(oHost); null until then, and AfterInit dereferences it.
        /// </summary>
        private DataSetEditorHost host;

        #endregion


        public RecordBrowserForm()
        {
            // Builds the controls and hooks Load to RecordBrowserForm_Load; grid columns and data
            // bindings are added later, at load time.
            InitializeComponent(); 
        }


        #region form                  
        /// <summary>
        /// The getter and setter share one name; the setter has to run before the form is shown, or
        /// AfterInit throws a NullReferenceException on the first Repository() call.
        /// </summary>
        public DataSetEditorHost Repository(){  return host;} // НЕ УДАЛЯТЬ
        public void Repository(DataSetEditorHost oHost) //НЕ УДАЛЯТЬ
        {
            host = oHost;
        }       
        #endregion

        private void RecordBrowserForm_Load(object sender, EventArgs e)
        {
            AfterInit();
        }

        void AfterInit()
        {
            // The guard is raised before any DataSource assignment, because binding can fire
            // ScrollDataChanged while bsCharge is still null.
            isLoading = true;

            LGrid.InterlockingSignal = "N3333322222aaa3393"; 

            LGrid.SetGridSimpleColors();
            LGrid.UseSimpleBackColor = true;
            LGrid.UseClasicDataGridViewMouseWheel = true;
            LGrid.AllowSelectRows = false;

            LGrid.AllowSearch = true;
            LGrid.FullText = true;
            LGrid.VisibleFullTextButton = false;
            LGrid.AllowSortColumns = true;
            LGrid.AllowSelectColumns = false;

            LGrid.dgwMain.RowHeadersVisible = false; 

            LGrid.ZebraGridColor = Color.FromArgb(247, 247, 247);
            LGrid.dgwMain.BorderStyle = BorderStyle.None;
            LGrid.dgwMain.Font = this.Font;

            // The row template is set before the DataSource is assigned, so the bound rows are
            // created with this height.
            LGrid.dgwMain.RowTemplate.Height = 22; 
            
            //add columns

            LGrid.AddColumn(StringTable.bih(-389102908), "№", true, 180);
            LGrid.AddColumn(StringTable.bih(-389124092), "Наименование", true, 300);
            
            // The heading is built from the host's currency name, for example "Сумма, {0}" with
            // the name X becomes "Сумма, X"; this is the first point where a missing host fails.
            LGrid.AddColumn(StringTable.bih(-389087579), String.Format("Сумма, {0}", Repository().GetSource().GetRunData().GetCurrencyName()),
               new DataGridViewTextBoxCell(),
               DataGridViewContentAlignment.TopRight,
               "",
               true, 170
               );

            LGrid.AddColumn("AMOUNT_DUTY", "Переполнение долга",
               new DataGridViewTextBoxCell(),
               DataGridViewContentAlignment.TopRight,
               "",
               true, 120
               );

            LGrid.AddColumn("AMOUNT_LGOTA", "Сумма льгот",
                new DataGridViewTextBoxCell(),
                DataGridViewContentAlignment.TopRight,
                "",
                true, 130
                );


            LGrid.AddColumn("AMOUNT_TO_PAY", "Сумма к оплате",
                new DataGridViewTextBoxCell(),
                DataGridViewContentAlignment.TopRight,
                "",
                true, 100
                );
 

            // A double-click on the upper grid is routed to the modify button.
            LGrid.dgwMain.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(dgwMain_CellMouseDoubleClick);

            LGrid.dgwMain.RowHeadersDefaultCellStyle = LGrid.dgwMain.DefaultCellStyle;
            LGrid.dgwMain.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            LGrid.dgwMain.CellBorderStyle = DataGridViewCellBorderStyle.None;
            LGrid.dgwMain.BackgroundColor = Color.White;

            // The upper grid's scroll data event also refreshes the button state, which includes
            // the print button that depends on the lower grid.
            LGrid.ScrollDataChanged += new EventHandler(dgw_ScrollDataChanged);

            // connect data
            this.bsChoice = new BindingSource();
            // The main grid shows the recipients (the reminder job's debtor table); deleting and
            // editing the address act on its current row.
            this.bsChoice.DataSource = Repository().GetDataSet();
            this.bsChoice.DataMember = StringTable.bih(-389122948);
            LGrid.dgwMain.DataSource = bsChoice;
            // Places the cursor on the first row so the lower grid and the header label start from
            // it; on an empty table there is no current row.
            bsChoice.MoveFirst();

            lcdgv_charge.InterlockingSignal = "N3333322222aaa3393";

            lcdgv_charge.SetGridSimpleColors();
            lcdgv_charge.UseSimpleBackColor = true;
            lcdgv_charge.UseClasicDataGridViewMouseWheel = true;
            lcdgv_charge.AllowSelectRows = false;

            lcdgv_charge.AllowSearch = true;
            lcdgv_charge.FullText = true;
            lcdgv_charge.VisibleFullTextButton = false;
            lcdgv_charge.AllowSortColumns = true;
            lcdgv_charge.AllowSelectColumns = false;

            lcdgv_charge.dgwMain.RowHeadersVisible = false;
            
            lcdgv_charge.ZebraGridColor = Color.FromArgb(247, 247, 247);

            lcdgv_charge.dgwMain.BorderStyle = BorderStyle.None;
            lcdgv_charge.dgwMain.Font = this.Font;

            lcdgv_charge.dgwMain.RowTemplate.Height = 22;
            // add columns 

             
            lcdgv_charge.AddColumn(StringTable.bih(-389120145), "№",
                new DataGridViewTextBoxCell(),
                DataGridViewContentAlignment.TopRight,
                "",
                true, 140
                );

            lcdgv_charge.AddColumn("DATE_DOC", "DATE_DOC", true, 100);
            lcdgv_charge.AddColumn("DATE_D", "DATE_D", true, 90);
            lcdgv_charge.AddColumn("DATE_Y", "DATE_Y", true, 90);
               
            lcdgv_charge.AddColumn("AMOUNT_CHARGE", "Сумма по начислению",
               new DataGridViewTextBoxCell(),
               DataGridViewContentAlignment.TopRight,
               "",
               true, 90
               );


            lcdgv_charge.AddColumn("AMOUNT_RATING", "Сумма",
                new DataGridViewTextBoxCell(),
                DataGridViewContentAlignment.TopRight,
                "",
                true, 120
                );


            lcdgv_charge.AddColumn("PRIORITY", "Приоритет", true, 50);

            lcdgv_charge.AddColumn(StringTable.bih(-389124092), "Наименование", true, 300);
            
            lcdgv_charge.AddColumn("NAME_SMETA", "Смета расходов", true, 300);

            lcdgv_charge.AddColumn("AMOUNT_DUTY", "Переполнение долга",
                new DataGridViewTextBoxCell(),
                DataGridViewContentAlignment.TopRight,
                "",
                true, 110
                );

            lcdgv_charge.AddColumn("AMOUNT_LGOTA_ID", "Вид и размер льгот по дому",true, 90);
            lcdgv_charge.AddColumn("AMOUNT_LGOTA_ID_CH", "Вид и размер льгот по квартире", true, 90);

            lcdgv_charge.AddColumn("CHARGE_DOC_GUID", "Основание",   true, 130 );

            
            // A double-click on the lower grid opens the same viewer as the print button.
            lcdgv_charge.dgwMain.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(bCharge_CellMouseDoubleClick);

            lcdgv_charge.dgwMain.RowHeadersDefaultCellStyle = lcdgv_charge.dgwMain.DefaultCellStyle;
            lcdgv_charge.dgwMain.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            lcdgv_charge.dgwMain.CellBorderStyle = DataGridViewCellBorderStyle.None;
            lcdgv_charge.dgwMain.BackgroundColor = Color.White;

            lcdgv_charge.ScrollDataChanged += new EventHandler(lcdgv_charge_ScrollDataChanged);


            // The document binding source is chained to bsChoice through the debtor-document relation
            // the preview adds, so the lower grid shows only the documents of the current
            // recipient and refreshes when the current recipient changes.
            this.bsCharge = new BindingSource();
            this.bsCharge.DataSource = bsChoice;
            this.bsCharge.DataMember = StringTable.bih(-389104659);
            lcdgv_charge.dgwMain.DataSource = bsCharge;

            
            lbPeriodAll.Text = String.Empty;
            // The header label follows the name of the current recipient; the text is cleared
            // first so an empty table leaves no placeholder.
            lbPeriodAll.DataBindings.Add("Text", this.bsChoice, StringTable.bih(-389124092));

             

            // The events raised during setup were skipped by the guard, so the button state is
            // computed here once, after both bindings are in place.
            lcdgv_charge_ScrollDataChanged();
            
            isLoading = false;

        }
                         
        private void dgwMain_CellMouseDoubleClick(Object sender, DataGridViewCellMouseEventArgs e)
        {
            // A row index of -1 is the column header row, so header double-clicks do nothing.
            if (e.RowIndex == -1)
                return;

            if (this.bsChoice.Current == null)
                return;

            // PerformClick goes through the toolbar button, so the action does not run while that
            // button is disabled.
            bbtOutModify.PerformClick();
        }

        private void lcdgv_charge_ScrollDataChanged(Object sender, EventArgs e)
        {
            // Both grids' events lead to the same state update, suppressed while loading.
            if (!isLoading)
                lcdgv_charge_ScrollDataChanged();
        }

        private void dgw_ScrollDataChanged(Object sender, EventArgs e)
        {
            if (!isLoading)
                lcdgv_charge_ScrollDataChanged();
        }
               
        private void bCharge_CellMouseDoubleClick(Object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex == -1)
                return;

            if (this.bsChoice.Current != null)
                bCharge_Click();
        }

        private void lcdgv_charge_ScrollDataChanged()
        {
            // Example: with 3 upper rows and 0 lower rows, delete and modify are enabled and print
            // is disabled. With no upper rows, the lower binding also has nothing to show.
            bool fl = bsChoice.Count > 0;

            bbtOutDelete.Enabled = fl;
            bbtOutModify.Enabled = fl;
            
            fl = bsCharge.Count > 0;
            bbtOutPrint.Enabled = fl;
        }

        private void bCancel_Click(object sender, EventArgs e)
        {
            bCancel_Click();
        }

        /// <summary>
        /// On a form shown modally, setting DialogResult closes it with Cancel.
        /// </summary>
        private void bCancel_Click()
        {
            DialogResult = DialogResult.Cancel;
        }

        private void bbtOutDelete_Click(object sender, EventArgs e)
        {
            bbtOutDelete_Click();
        }

        private void bbtOutDelete_Click()
        {
            // Current is cast straight to DataRowView; the disabled buttons keep this from running
            // on an empty binding.
            DataRow r = ((DataRowView)this.bsChoice.Current).Row;
            // Rows.Remove takes the row out of the table at once, and the grid bound through
            // bsChoice drops it.
            Repository().GetDataSet().Tables[StringTable.bih(-389122948)].Rows.Remove(r);
            // AcceptChanges on the whole table commits every pending change in it, not only this
            // removal.
            Repository().GetDataSet().Tables[StringTable.bih(-389122948)].AcceptChanges();
        }

        private void bbtOutPrint_Click(object sender, EventArgs e)
        {
            bCharge_Click();
        }
        
        private void bbtOutModify_Click(object sender, EventArgs e)
        {
            bbtOutModify_Click();
        }

        private void bbtOutModify_Click()
        {
            // The cursor returns to Default only after the dialog returns normally.
            this.Cursor = Cursors.WaitCursor;

            DataRow r = ((DataRowView)this.bsChoice.Current).Row;

            // The dialog starts with the current text of the edited column, and its caption
            // carries the row's name, for example a row named A gets "Изменить: A".
            RenameDialog dlg = new RenameDialog(Repository().GetSource(), r[StringTable.bih(-389102908)].ToString(), String.Format("Изменить: {0}", r[StringTable.bih(-389124092)].ToString()));
            dlg.SetHeader("НОМЕР");
            
            if (dlg.Execute())
            {
                // The new address is committed at once with AcceptChanges, so the edit is not kept
                // as a pending change. The row is left unchanged if the dialog is cancelled.
                r.BeginEdit();
                r[StringTable.bih(-389102908)] = dlg.GetValue();
                // AcceptChanges also ends the edit opened by BeginEdit, so no separate EndEdit is
                // needed.
                r.AcceptChanges();
            }

            this.Cursor = Cursors.Default;
        }

        private void bCharge_Click()
        {
            this.Cursor = Cursors.WaitCursor;

            // The row comes from the lower binding's current row, which the print button's enabled
            // state ties to a non-empty lower grid.
            DataRow r = ((DataRowView)bsCharge.Current).Row;

            // The kind, document ID and year are cast straight to int, so a DBNull or
            // non-integer value in any of them throws here, and the cursor then stays as the wait
            // cursor.
            ObjectViewerLauncher launcher = new ObjectViewerLauncher(Repository().GetSource(), (RecordKind)(int)r[StringTable.bih(-389120194)], (int)r[StringTable.bih(-389120145)], (int)r[StringTable.bih(-389120184)], this);
            // Launch runs between the cursor changes, so the wait cursor is shown while the viewer
            // starts.
            launcher.Launch();
            
            Cursor = Cursors.Default;
        }        
    }
