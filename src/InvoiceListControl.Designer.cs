partial class InvoiceListControl {
    /// <summary> 
    /// Vyžaduje se proměnná návrháře.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    /// <summary> 
    /// Uvolněte všechny používané prostředky.
    /// </summary>
    /// <param name="disposing">
    /// hodnota True, když by se spravované prostředky měly odstranit; jinak false.
    /// </param>
    protected override void Dispose(bool disposing) {
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    #region Kód, který vygeneroval Návrhář komponent
    /// <summary> 
    /// Metoda vyžadovaná pro podporu Návrháře - neupravovat
    /// obsah této metody v editoru kódu.
    /// </summary>
    private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InvoiceListControl));
            this.headerPanel = new System.Windows.Forms.Panel();
            this.userLabel = new System.Windows.Forms.Label();
            this.headerDaysLabel = new System.Windows.Forms.Label();
            this.headerCountLabel = new System.Windows.Forms.Label();
            this.headerTitleLabel = new System.Windows.Forms.Label();
            this.unpaidPanel = new System.Windows.Forms.Panel();
            this.unpaidAmountLabel = new System.Windows.Forms.Label();
            this.unpaidCountLabel = new System.Windows.Forms.Label();
            this.unpaidDaysLabel = new System.Windows.Forms.Label();
            this.unpaidCheckBox = new System.Windows.Forms.CheckBox();
            this.overduePanel = new System.Windows.Forms.Panel();
            this.overdueAmountLabel = new System.Windows.Forms.Label();
            this.overdueCountLabel = new System.Windows.Forms.Label();
            this.overdueDaysLabel = new System.Windows.Forms.Label();
            this.overdueCheckBox = new System.Windows.Forms.CheckBox();
            this.partialPanel = new System.Windows.Forms.Panel();
            this.partialAmountLabel = new System.Windows.Forms.Label();
            this.partialCountLabel = new System.Windows.Forms.Label();
            this.partialDaysLabel = new System.Windows.Forms.Label();
            this.partialCheckBox = new System.Windows.Forms.CheckBox();
            this.paidPanel = new System.Windows.Forms.Panel();
            this.paidAmountLabel = new System.Windows.Forms.Label();
            this.paidCountLabel = new System.Windows.Forms.Label();
            this.paidDaysLabel = new System.Windows.Forms.Label();
            this.paidCheckBox = new System.Windows.Forms.CheckBox();
            this.totalPanel = new System.Windows.Forms.Panel();
            this.totalPictureBox = new System.Windows.Forms.PictureBox();
            this.totalAmountLabel = new System.Windows.Forms.Label();
            this.totalDaysLabel = new System.Windows.Forms.Label();
            this.totalCountLabel = new System.Windows.Forms.Label();
            this.totalBevel = new Bevel.BevelControl();
            this.listHeaderPanel = new System.Windows.Forms.Panel();
            this.sortLabel = new System.Windows.Forms.Label();
            this.sortComboBox = new System.Windows.Forms.ComboBox();
            this.listTitleLabel = new System.Windows.Forms.Label();
            this.averageDelayLabel = new System.Windows.Forms.Label();
            this.maxDelayPanel = new System.Windows.Forms.Panel();
            this.lastCaseLinkLabel = new System.Windows.Forms.LinkLabel();
            this.maxDelayLabel = new System.Windows.Forms.Label();
            this.invoiceGrid = new lcdgv.LCGrid();
            this.invoiceImageList = new System.Windows.Forms.ImageList(this.components);
            this.headerPanel.SuspendLayout();
            this.unpaidPanel.SuspendLayout();
            this.overduePanel.SuspendLayout();
            this.partialPanel.SuspendLayout();
            this.paidPanel.SuspendLayout();
            this.totalPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.totalPictureBox)).BeginInit();
            this.listHeaderPanel.SuspendLayout();
            this.maxDelayPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // headerPanel
            // 
            this.headerPanel.BackColor = System.Drawing.Color.Gainsboro;
            this.headerPanel.Controls.Add(this.userLabel);
            this.headerPanel.Controls.Add(this.headerDaysLabel);
            this.headerPanel.Controls.Add(this.headerCountLabel);
            this.headerPanel.Controls.Add(this.headerTitleLabel);
            this.headerPanel.Location = new System.Drawing.Point(0, 0);
            this.headerPanel.Name = "bByw";
            this.headerPanel.Size = new System.Drawing.Size(612, 28);
            this.headerPanel.TabIndex = 0;
            // 
            // userLabel
            // 
            this.userLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.userLabel.ForeColor = System.Drawing.Color.Gray;
            this.userLabel.Location = new System.Drawing.Point(444, 7);
            this.userLabel.Name = "zbyw";
            this.userLabel.Size = new System.Drawing.Size(161, 15);
            this.userLabel.TabIndex = 3;
            this.userLabel.Text = "-";
            this.userLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // headerDaysLabel
            // 
            this.headerDaysLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.headerDaysLabel.ForeColor = System.Drawing.Color.Gray;
            this.headerDaysLabel.Location = new System.Drawing.Point(323, 7);
            this.headerDaysLabel.Name = "SbyS";
            this.headerDaysLabel.Size = new System.Drawing.Size(118, 15);
            this.headerDaysLabel.TabIndex = 2;
            this.headerDaysLabel.Text = "Vašim";
            this.headerDaysLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // headerCountLabel
            // 
            this.headerCountLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.headerCountLabel.ForeColor = System.Drawing.Color.Gray;
            this.headerCountLabel.Location = new System.Drawing.Point(247, 7);
            this.headerCountLabel.Name = "AbyAS";
            this.headerCountLabel.Size = new System.Drawing.Size(73, 15);
            this.headerCountLabel.TabIndex = 1;
            this.headerCountLabel.Text = "Váš";
            this.headerCountLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // headerTitleLabel
            // 
            this.headerTitleLabel.AutoSize = true;
            this.headerTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.headerTitleLabel.ForeColor = System.Drawing.Color.Gray;
            this.headerTitleLabel.Location = new System.Drawing.Point(7, 7);
            this.headerTitleLabel.Name = "GbyAG";
            this.headerTitleLabel.Size = new System.Drawing.Size(134, 15);
            this.headerTitleLabel.TabIndex = 0;
            this.headerTitleLabel.Text = "Pohled pracovníka";
            // 
            // unpaidPanel
            // 
            this.unpaidPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.unpaidPanel.Controls.Add(this.unpaidAmountLabel);
            this.unpaidPanel.Controls.Add(this.unpaidCountLabel);
            this.unpaidPanel.Controls.Add(this.unpaidDaysLabel);
            this.unpaidPanel.Controls.Add(this.unpaidCheckBox);
            this.unpaidPanel.Location = new System.Drawing.Point(0, 29);
            this.unpaidPanel.Name = "NzwNN";
            this.unpaidPanel.Size = new System.Drawing.Size(612, 28);
            this.unpaidPanel.TabIndex = 1;
            // 
            // unpaidAmountLabel
            // 
            this.unpaidAmountLabel.Location = new System.Drawing.Point(444, 6);
            this.unpaidAmountLabel.Name = "hbyw";
            this.unpaidAmountLabel.Size = new System.Drawing.Size(161, 13);
            this.unpaidAmountLabel.TabIndex = 3;
            this.unpaidAmountLabel.Text = "-";
            this.unpaidAmountLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // unpaidCountLabel
            // 
            this.unpaidCountLabel.Location = new System.Drawing.Point(247, 6);
            this.unpaidCountLabel.Name = "MbyMS";
            this.unpaidCountLabel.Size = new System.Drawing.Size(73, 13);
            this.unpaidCountLabel.TabIndex = 2;
            this.unpaidCountLabel.Text = "0";
            this.unpaidCountLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // unpaidDaysLabel
            // 
            this.unpaidDaysLabel.Location = new System.Drawing.Point(323, 6);
            this.unpaidDaysLabel.Name = "SbyS";
            this.unpaidDaysLabel.Size = new System.Drawing.Size(118, 13);
            this.unpaidDaysLabel.TabIndex = 1;
            this.unpaidDaysLabel.Text = "0";
            this.unpaidDaysLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // unpaidCheckBox
            // 
            this.unpaidCheckBox.AutoSize = true;
            this.unpaidCheckBox.Location = new System.Drawing.Point(10, 6);
            this.unpaidCheckBox.Name = "qwWuuu";
            this.unpaidCheckBox.Size = new System.Drawing.Size(145, 19);
            this.unpaidCheckBox.TabIndex = 0;
            this.unpaidCheckBox.Text = "Po splatnosti uhrazeno (bordeux)";
            this.unpaidCheckBox.UseVisualStyleBackColor = true;
            this.unpaidCheckBox.CheckedChanged += new System.EventHandler(this.UnpaidCheckedChanged);
            // 
            // overduePanel
            // 
            this.overduePanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.overduePanel.Controls.Add(this.overdueAmountLabel);
            this.overduePanel.Controls.Add(this.overdueCountLabel);
            this.overduePanel.Controls.Add(this.overdueDaysLabel);
            this.overduePanel.Controls.Add(this.overdueCheckBox);
            this.overduePanel.Location = new System.Drawing.Point(0, 58);
            this.overduePanel.Name = "PwwNzz";
            this.overduePanel.Size = new System.Drawing.Size(612, 28);
            this.overduePanel.TabIndex = 2;
            // 
            // overdueAmountLabel
            // 
            this.overdueAmountLabel.Location = new System.Drawing.Point(444, 6);
            this.overdueAmountLabel.Name = "wbyw";
            this.overdueAmountLabel.Size = new System.Drawing.Size(161, 13);
            this.overdueAmountLabel.TabIndex = 4;
            this.overdueAmountLabel.Text = "-";
            this.overdueAmountLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // overdueCountLabel
            // 
            this.overdueCountLabel.Location = new System.Drawing.Point(247, 6);
            this.overdueCountLabel.Name = "MbyWS";
            this.overdueCountLabel.Size = new System.Drawing.Size(73, 13);
            this.overdueCountLabel.TabIndex = 3;
            this.overdueCountLabel.Text = "0";
            this.overdueCountLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // overdueDaysLabel
            // 
            this.overdueDaysLabel.Location = new System.Drawing.Point(323, 6);
            this.overdueDaysLabel.Name = "SbyW";
            this.overdueDaysLabel.Size = new System.Drawing.Size(118, 13);
            this.overdueDaysLabel.TabIndex = 2;
            this.overdueDaysLabel.Text = "0";
            this.overdueDaysLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // overdueCheckBox
            // 
            this.overdueCheckBox.AutoSize = true;
            this.overdueCheckBox.Location = new System.Drawing.Point(10, 6);
            this.overdueCheckBox.Name = "byuuu";
            this.overdueCheckBox.Size = new System.Drawing.Size(143, 19);
            this.overdueCheckBox.TabIndex = 1;
            this.overdueCheckBox.Text = "Ve splatnosti uhrazeno (zelené)";
            this.overdueCheckBox.UseVisualStyleBackColor = true;
            this.overdueCheckBox.CheckedChanged += new System.EventHandler(this.OverdueCheckedChanged);
            // 
            // partialPanel
            // 
            this.partialPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.partialPanel.Controls.Add(this.partialAmountLabel);
            this.partialPanel.Controls.Add(this.partialCountLabel);
            this.partialPanel.Controls.Add(this.partialDaysLabel);
            this.partialPanel.Controls.Add(this.partialCheckBox);
            this.partialPanel.Location = new System.Drawing.Point(0, 87);
            this.partialPanel.Name = "MzNbMS";
            this.partialPanel.Size = new System.Drawing.Size(612, 28);
            this.partialPanel.TabIndex = 3;
            // 
            // partialAmountLabel
            // 
            this.partialAmountLabel.Location = new System.Drawing.Point(444, 6);
            this.partialAmountLabel.Name = "xbyw";
            this.partialAmountLabel.Size = new System.Drawing.Size(161, 13);
            this.partialAmountLabel.TabIndex = 5;
            this.partialAmountLabel.Text = "0";
            this.partialAmountLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // partialCountLabel
            // 
            this.partialCountLabel.Location = new System.Drawing.Point(247, 6);
            this.partialCountLabel.Name = "OQObQk";
            this.partialCountLabel.Size = new System.Drawing.Size(73, 13);
            this.partialCountLabel.TabIndex = 4;
            this.partialCountLabel.Text = "0";
            this.partialCountLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // partialDaysLabel
            // 
            this.partialDaysLabel.Location = new System.Drawing.Point(323, 6);
            this.partialDaysLabel.Name = "SbyX";
            this.partialDaysLabel.Size = new System.Drawing.Size(118, 13);
            this.partialDaysLabel.TabIndex = 3;
            this.partialDaysLabel.Text = "0";
            this.partialDaysLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // partialCheckBox
            // 
            this.partialCheckBox.AutoSize = true;
            this.partialCheckBox.Location = new System.Drawing.Point(10, 6);
            this.partialCheckBox.Name = "POPmOO";
            this.partialCheckBox.Size = new System.Drawing.Size(194, 19);
            this.partialCheckBox.TabIndex = 2;
            this.partialCheckBox.Text = "Po splatnosti neuhrazeno (červené)";
            this.partialCheckBox.UseVisualStyleBackColor = true;
            this.partialCheckBox.CheckedChanged += new System.EventHandler(this.PartialCheckedChanged);
            // 
            // paidPanel
            // 
            this.paidPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.paidPanel.Controls.Add(this.paidAmountLabel);
            this.paidPanel.Controls.Add(this.paidCountLabel);
            this.paidPanel.Controls.Add(this.paidDaysLabel);
            this.paidPanel.Controls.Add(this.paidCheckBox);
            this.paidPanel.Location = new System.Drawing.Point(0, 116);
            this.paidPanel.Name = "MzNbMC";
            this.paidPanel.Size = new System.Drawing.Size(612, 28);
            this.paidPanel.TabIndex = 4;
            // 
            // paidAmountLabel
            // 
            this.paidAmountLabel.Location = new System.Drawing.Point(444, 6);
            this.paidAmountLabel.Name = "ybyw";
            this.paidAmountLabel.Size = new System.Drawing.Size(161, 13);
            this.paidAmountLabel.TabIndex = 6;
            this.paidAmountLabel.Text = "0";
            this.paidAmountLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // paidCountLabel
            // 
            this.paidCountLabel.Location = new System.Drawing.Point(247, 6);
            this.paidCountLabel.Name = "JyJ";
            this.paidCountLabel.Size = new System.Drawing.Size(73, 13);
            this.paidCountLabel.TabIndex = 5;
            this.paidCountLabel.Text = "0";
            this.paidCountLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // paidDaysLabel
            // 
            this.paidDaysLabel.Location = new System.Drawing.Point(323, 6);
            this.paidDaysLabel.Name = "SyS";
            this.paidDaysLabel.Size = new System.Drawing.Size(118, 13);
            this.paidDaysLabel.TabIndex = 4;
            this.paidDaysLabel.Text = "0";
            this.paidDaysLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // paidCheckBox
            // 
            this.paidCheckBox.AutoSize = true;
            this.paidCheckBox.Location = new System.Drawing.Point(10, 6);
            this.paidCheckBox.Name = "PRkmsOO";
            this.paidCheckBox.Size = new System.Drawing.Size(192, 19);
            this.paidCheckBox.TabIndex = 3;
            this.paidCheckBox.Text = "Ve splatnosti neuhrazeno (modré)";
            this.paidCheckBox.UseVisualStyleBackColor = true;
            this.paidCheckBox.CheckedChanged += new System.EventHandler(this.PaidCheckedChanged);
            // 
            // totalPanel
            // 
            this.totalPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.totalPanel.Controls.Add(this.totalPictureBox);
            this.totalPanel.Controls.Add(this.totalAmountLabel);
            this.totalPanel.Controls.Add(this.totalDaysLabel);
            this.totalPanel.Controls.Add(this.totalCountLabel);
            this.totalPanel.Controls.Add(this.totalBevel);
            this.totalPanel.Location = new System.Drawing.Point(217, 145);
            this.totalPanel.Name = "ADlwww";
            this.totalPanel.Size = new System.Drawing.Size(394, 28);
            this.totalPanel.TabIndex = 5;
            // 
            // totalPictureBox
            // 
            this.totalPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("aus.Image")));
            this.totalPictureBox.Location = new System.Drawing.Point(5, 5);
            this.totalPictureBox.Name = "QlVlgg";
            this.totalPictureBox.Size = new System.Drawing.Size(16, 16);
            this.totalPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.totalPictureBox.TabIndex = 7;
            this.totalPictureBox.TabStop = false;
            // 
            // totalAmountLabel
            // 
            this.totalAmountLabel.Location = new System.Drawing.Point(227, 6);
            this.totalAmountLabel.Name = "vlpRRDwcv";
            this.totalAmountLabel.Size = new System.Drawing.Size(161, 13);
            this.totalAmountLabel.TabIndex = 6;
            this.totalAmountLabel.Text = "0";
            this.totalAmountLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // totalDaysLabel
            // 
            this.totalDaysLabel.Location = new System.Drawing.Point(106, 6);
            this.totalDaysLabel.Name = "SlubS";
            this.totalDaysLabel.Size = new System.Drawing.Size(118, 13);
            this.totalDaysLabel.TabIndex = 4;
            this.totalDaysLabel.Text = "0";
            this.totalDaysLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // totalCountLabel
            // 
            this.totalCountLabel.Location = new System.Drawing.Point(30, 6);
            this.totalCountLabel.Name = "elubGRjnjw";
            this.totalCountLabel.Size = new System.Drawing.Size(73, 13);
            this.totalCountLabel.TabIndex = 5;
            this.totalCountLabel.Text = "0";
            this.totalCountLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // totalBevel
            // 
            this.totalBevel.BevelStyle = Bevel.BevelStyle.Lowered;
            this.totalBevel.BevelType = Bevel.BevelType.Rectangular;
            this.totalBevel.HighlightColor = System.Drawing.Color.WhiteSmoke;
            this.totalBevel.Location = new System.Drawing.Point(0, 0);
            this.totalBevel.Name = "pbCaption";
            this.totalBevel.ShadowColor = System.Drawing.Color.SteelBlue;
            this.totalBevel.Size = new System.Drawing.Size(395, 29);
            this.totalBevel.TabIndex = 6;
            this.totalBevel.Text = "Celková žasnyy";
            // 
            // listHeaderPanel
            // 
            this.listHeaderPanel.BackColor = System.Drawing.Color.Gainsboro;
            this.listHeaderPanel.Controls.Add(this.sortLabel);
            this.listHeaderPanel.Controls.Add(this.sortComboBox);
            this.listHeaderPanel.Controls.Add(this.listTitleLabel);
            this.listHeaderPanel.Location = new System.Drawing.Point(0, 224);
            this.listHeaderPanel.Name = "nurLpimRR";
            this.listHeaderPanel.Size = new System.Drawing.Size(612, 28);
            this.listHeaderPanel.TabIndex = 6;
            // 
            // sortLabel
            // 
            this.sortLabel.AutoSize = true;
            this.sortLabel.Location = new System.Drawing.Point(432, 7);
            this.sortLabel.Name = "ytsf";
            this.sortLabel.Size = new System.Drawing.Size(52, 15);
            this.sortLabel.TabIndex = 2;
            this.sortLabel.Text = "Je vidět:";
            // 
            // sortComboBox
            // 
            this.sortComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sortComboBox.FormattingEnabled = true;
            this.sortComboBox.Items.AddRange(new object[] {
            "Číslo dokladu",
            "Datum vystavení",
            "Datum splatnosti",
            "Datum uhrazení",
            "Celková částka",
            "Zbývá uhraidt",
            "Dny po splatnosti"});
            this.sortComboBox.Location = new System.Drawing.Point(487, 3);
            this.sortComboBox.Name = "gdwOffset";
            this.sortComboBox.Size = new System.Drawing.Size(121, 23);
            this.sortComboBox.TabIndex = 1;
            this.sortComboBox.SelectedIndexChanged += new System.EventHandler(this.SortComboBoxSelectedIndexChanged);
            // 
            // listTitleLabel
            // 
            this.listTitleLabel.AutoSize = true;
            this.listTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.listTitleLabel.ForeColor = System.Drawing.Color.Gray;
            this.listTitleLabel.Location = new System.Drawing.Point(7, 7);
            this.listTitleLabel.Name = "CQyCN";
            this.listTitleLabel.Size = new System.Drawing.Size(356, 15);
            this.listTitleLabel.TabIndex = 0;
            this.listTitleLabel.Text = "Staré faktury s aktivní firmou nebo kontaktem (černé)";
            // 
            // averageDelayLabel
            // 
            this.averageDelayLabel.AutoSize = true;
            this.averageDelayLabel.Location = new System.Drawing.Point(6, 183);
            this.averageDelayLabel.Name = "fesrloyx";
            this.averageDelayLabel.Size = new System.Drawing.Size(15, 15);
            this.averageDelayLabel.TabIndex = 7;
            this.averageDelayLabel.Text = "-";
            // 
            // maxDelayPanel
            // 
            this.maxDelayPanel.Controls.Add(this.lastCaseLinkLabel);
            this.maxDelayPanel.Controls.Add(this.maxDelayLabel);
            this.maxDelayPanel.Location = new System.Drawing.Point(6, 201);
            this.maxDelayPanel.Name = "DJBPxTx";
            this.maxDelayPanel.Size = new System.Drawing.Size(604, 21);
            this.maxDelayPanel.TabIndex = 8;
            // 
            // lastCaseLinkLabel
            // 
            this.lastCaseLinkLabel.AutoSize = true;
            this.lastCaseLinkLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.lastCaseLinkLabel.Location = new System.Drawing.Point(15, 0);
            this.lastCaseLinkLabel.Name = "lRoxifG";
            this.lastCaseLinkLabel.Size = new System.Drawing.Size(15, 15);
            this.lastCaseLinkLabel.TabIndex = 1;
            this.lastCaseLinkLabel.TabStop = true;
            this.lastCaseLinkLabel.Text = "-";
            this.lastCaseLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LastCaseLinkClicked);
            // 
            // maxDelayLabel
            // 
            this.maxDelayLabel.AutoSize = true;
            this.maxDelayLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.maxDelayLabel.Location = new System.Drawing.Point(0, 0);
            this.maxDelayLabel.Name = "kMBGRfElfc";
            this.maxDelayLabel.Size = new System.Drawing.Size(15, 15);
            this.maxDelayLabel.TabIndex = 0;
            this.maxDelayLabel.Text = "-";
            // 
            // invoiceGrid
            // 
            this.invoiceGrid.AllowInsertKeyForSelectRows = false;
            this.invoiceGrid.AllowRowHeaderClickForSelectRows = true;
            this.invoiceGrid.AllowSearch = true;
            this.invoiceGrid.AllowSelectColumns = true;
            this.invoiceGrid.AllowSelectRows = false;
            this.invoiceGrid.AllowSortColumns = true;
            this.invoiceGrid.AllowSpaceBarKeyForSelectRows = false;
            this.invoiceGrid.AllowUserEditCells = false;
            this.invoiceGrid.AlwaysVisibleColNames = ((System.Collections.Generic.List<string>)(resources.GetObject("auz.AlwaysVisibleColNames")));
            this.invoiceGrid.CustomBackColorSelection = System.Drawing.SystemColors.AppWorkspace;
            this.invoiceGrid.FirstVisibleDisplayIndexForMoveCursor = 0;
            this.invoiceGrid.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.invoiceGrid.FullRowGridColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(196)))), ((int)(((byte)(222)))));
            this.invoiceGrid.FullText = false;
            this.invoiceGrid.InterlockingSignal = null;
            this.invoiceGrid.Location = new System.Drawing.Point(0, 254);
            this.invoiceGrid.Name = "laxheO";
            this.invoiceGrid.PrimaryGUIDKeyName = "RowGUID";
            this.invoiceGrid.SelectionGridColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(32)))), ((int)(((byte)(96)))));
            this.invoiceGrid.Size = new System.Drawing.Size(612, 355);
            this.invoiceGrid.TabIndex = 18;
            this.invoiceGrid.UseClasicDataGridViewMouseWheel = false;
            this.invoiceGrid.UseMoveCursorRightAfterEnterKeyPress = false;
            this.invoiceGrid.UseSimpleBackColor = false;
            this.invoiceGrid.VisibleFullTextButton = true;
            this.invoiceGrid.VisibleSearchColumnCaption = true;
            this.invoiceGrid.ZebraGridColor = System.Drawing.Color.WhiteSmoke;
            // 
            // invoiceImageList
            // 
            this.invoiceImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ava.ImageStream")));
            this.invoiceImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.invoiceImageList.Images.SetKeyName(0, "VIRAVAVZAU.png");
            // 
            // InvoiceListControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.invoiceGrid);
            this.Controls.Add(this.maxDelayPanel);
            this.Controls.Add(this.averageDelayLabel);
            this.Controls.Add(this.listHeaderPanel);
            this.Controls.Add(this.totalPanel);
            this.Controls.Add(this.paidPanel);
            this.Controls.Add(this.partialPanel);
            this.Controls.Add(this.overduePanel);
            this.Controls.Add(this.unpaidPanel);
            this.Controls.Add(this.headerPanel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.Name = "GktMjGk";
            this.Size = new System.Drawing.Size(612, 609);
            this.headerPanel.ResumeLayout(false);
            this.headerPanel.PerformLayout();
            this.unpaidPanel.ResumeLayout(false);
            this.unpaidPanel.PerformLayout();
            this.overduePanel.ResumeLayout(false);
            this.overduePanel.PerformLayout();
            this.partialPanel.ResumeLayout(false);
            this.partialPanel.PerformLayout();
            this.paidPanel.ResumeLayout(false);
            this.paidPanel.PerformLayout();
            this.totalPanel.ResumeLayout(false);
            this.totalPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.totalPictureBox)).EndInit();
            this.listHeaderPanel.ResumeLayout(false);
            this.listHeaderPanel.PerformLayout();
            this.maxDelayPanel.ResumeLayout(false);
            this.maxDelayPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

    }

    #endregion

    private ReceivablesLedger ledger;
    private System.Windows.Forms.BindingSource bindingSource;
    private System.Windows.Forms.Panel headerPanel;
    private System.Windows.Forms.Label userLabel;
    private System.Windows.Forms.Label headerDaysLabel;
    private System.Windows.Forms.Label headerCountLabel;
    private System.Windows.Forms.Label headerTitleLabel;
    private System.Windows.Forms.Panel unpaidPanel;
    private System.Windows.Forms.Panel overduePanel;
    private System.Windows.Forms.Panel partialPanel;
    private System.Windows.Forms.Panel paidPanel;
    private System.Windows.Forms.CheckBox unpaidCheckBox;
    private System.Windows.Forms.CheckBox overdueCheckBox;
    private System.Windows.Forms.CheckBox partialCheckBox;
    private System.Windows.Forms.CheckBox paidCheckBox;
    private System.Windows.Forms.Label unpaidDaysLabel;
    private System.Windows.Forms.Label overdueDaysLabel;
    private System.Windows.Forms.Label partialDaysLabel;
    private System.Windows.Forms.Label paidDaysLabel;
    private System.Windows.Forms.Label unpaidCountLabel;
    private System.Windows.Forms.Label overdueCountLabel;
    private System.Windows.Forms.Label partialCountLabel;
    private System.Windows.Forms.Label paidCountLabel;
    private System.Windows.Forms.Label unpaidAmountLabel;
    private System.Windows.Forms.Label overdueAmountLabel;
    private System.Windows.Forms.Label partialAmountLabel;
    private System.Windows.Forms.Label paidAmountLabel;
    private System.Windows.Forms.Panel totalPanel;
    private System.Windows.Forms.Label totalAmountLabel;
    private System.Windows.Forms.Label totalCountLabel;
    private System.Windows.Forms.Label totalDaysLabel;
    private global::Bevel.BevelControl totalBevel;
    private System.Windows.Forms.PictureBox totalPictureBox;
    private System.Windows.Forms.Panel listHeaderPanel;
    private System.Windows.Forms.Label listTitleLabel;
    private System.Windows.Forms.Label averageDelayLabel;
    private System.Windows.Forms.Panel maxDelayPanel;
    private System.Windows.Forms.LinkLabel lastCaseLinkLabel;
    private System.Windows.Forms.Label maxDelayLabel;
    private global::lcdgv.LCGrid invoiceGrid;
    private System.Windows.Forms.ImageList invoiceImageList;
    private System.Windows.Forms.Label sortLabel;
    private System.Windows.Forms.ComboBox sortComboBox;
}
