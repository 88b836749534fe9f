#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

#endregion

/// <summary>
///     Formulář nastavení MNP
/// </summary>
internal sealed class MainForm : Form
{
    #region Static

    [DllImport("user32.dll")]
    public static extern bool
        SystemParametersInfo(
            uint uiAction,
            uint uiParam,
            uint pvParam,
            uint fWinIni);

    /// <summary>
    ///     The SetForegroundWindow function puts the thread that created the specified window into the foreground and
    ///     activates the window.
    /// </summary>
    /// <remarks>
    ///     An application cannot force a window to the foreground while the user is working with another window.
    ///     Instead, Windows flashes the taskbar button of the window to notify the user.
    /// </remarks>
    [DllImport("user32.dll")]
    public static extern bool SetForegroundWindow(IntPtr hWnd);

    [DllImport("User32.dll")]
    private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

    #endregion

    #region Atributy

    /// <summary>
    ///     Probíhá načítání formuláře
    /// </summary>
    private bool mlNacitaniFormulare;

    /// <summary>
    ///     Objekt pro práci s MNP
    /// </summary>
    private ResultDialogRunner moMNP;

    /// <summary>
    ///     Objekt pro práci s MNPI
    /// </summary>
    private PageRangeDialog moMNPI;

    private IContainer components;
    private ToolStrip tlbMenu;
    private ToolStripButton btnPovel;
    private GuardedTabControl tbMNP;
    private TabPage pageNastaveni;
    private ToolStripButton btnSablony;
    private GroupBox panelDatabazeSNastavenim;
    private Label lblAktualniNastaveni;
    private Button btnVychoziNastaveni;
    private GroupBox groupBoxSKMNPtiskSablon;
    private ComboBox cmbSablonyDDKnihaIJD;
    private Panel panelAktualniNastaveniSablon;
    private Label lblAktualniVerzeSablon;
    private Label label6;
    private Button btnObnovSablony;
    private Button btnInstaluj;
    private Label lblAktualniNazevSablon;
    private GroupBox groupBox3;
    private Panel panelNeniNastavenataJD;
    private Label linkLabel1;
    private Label label2;
    private Button btnZkontrolujTiskoveSestavy;
    private Button btnStornujSablony;
    private Button btnObnova;
    private Label label5;
    private Label label9;
    private Label label10;
    private Button btnObnovaUpozorneni;
    private Label lblZalohujteNastaveni;
    private LinkLabel linkNastaveniTiskovychSestav;
    private GroupBox groupBox1;
    private Button btnAktualizujSablonyDDKnihaIJD;
    private ToolStripButton toolStripButtonSablonyDDKnihaIJD;

    #endregion

    #region Konstruktory instance

    /// <summary>
    /// Instance třídy
    /// </summary>
    public MainForm()
    {
        InitializeComponent();
    }

    #endregion

    #region Metody (veřejné)

    /// <summary>
    ///     Vrací objekt pro práci s MNP
    /// </summary>
    public ResultDialogRunner GetContext()
    {
        return moMNP;
    }

    /// <summary>
    ///     Nastavuje objekt pro práci s MNP
    /// </summary>
    /// <param name="oMNP">Objekt pro práci s MNP</param>
    public void SetContext(ResultDialogRunner oMNP)
    {
        moMNP = oMNP;
    }

    #endregion

    #region Metody (soukromé)

    /// <summary>
    ///     Obnoví formulář a přenese ho před všechny ostatní aplikace
    /// </summary>
    private void ActivateForm()
    {
        // Bringing the window forward is optional, so every error here is swallowed and never
        // stops the operation that called it.
        try
        {
            if (WindowState == FormWindowState.Minimized)
            {
                // The first call sets the system parameter to 0 so that the restore and activation
                // below can take effect. fWinIni 1 | 2 = 3 asks Windows to persist the change and
                // broadcast it.
                SystemParametersInfo(
                    0x2001u,
                    0,
                    0,
                    (uint) (1 | 2));
                ShowWindowAsync(Handle, 1);
                SetForegroundWindow(Handle);
                // This puts the parameter back to 200 * 1000 = 200000, so the change lasts only
                // for this activation. It always writes that fixed value, not whatever was there
                // before.
                SystemParametersInfo(
                    0x2001u,
                    (uint) (0 | 200 * 1000),
                    (uint) (0 | 200 * 1000),
                    (uint) (1 | 2));
            }

            // Turning TopMost on and straight off raises the form above other windows without
            // leaving it always on top.
            TopMost = true;
            TopMost = false;
        }
        catch // chyby neřeším, tato věc je nepovinná
        {
        }
    }

    /// <summary>
    /// Načte formulář
    /// </summary>
    private void MainForm_Load(object oSender, EventArgs oArgs)
    {
        ShowData();
    }

    /// <summary>
    /// Zobrazí data formuláře
    /// </summary>
    private void ShowData()
    {
        // While this flag is set, the SelectedIndexChanged handler does nothing. Setting
        // SelectedIndex below therefore skips its refresh, and ShowTemplateState runs once,
        // explicitly, at the end.
        mlNacitaniFormulare = true;

        // When UserId() is 0 no configuration is set, so the template buttons stay hidden and the
        // settings link is shown in their place.
        SetTemplatesVisible(
            moMNP.Session().GetConfigStore().UserId() != 0);

        // moMNPI must exist before ShowTemplateState and the combo handler run, because both call
        // GetDevice on it.
        moMNPI = new PageRangeDialog(moMNP.Session(), DelayMode.Unpaid);
        // A failed load does not stop the form from opening. It only reports a warning that
        // includes the cached pages.
        if (!moMNPI.LoadSettings())
        {
            moMNP.Session().ShowErrorMessage(
                string.Format(StringTable.bih(-389124719)
                    , moMNPI.GetCachedPages()),
                false);
        }

        // The combo holds two items, so index 0 or 1 maps to mode 1 or 2. Every place that uses
        // SelectedIndex + 1 depends on that.
        cmbSablonyDDKnihaIJD.SelectedIndex = 0;

        ShowTemplateState();

        mlNacitaniFormulare = false;
    }

    /// <summary>
    /// Zobrazí název aktuálně používané šablony a interpretuje vybraný režim
    /// </summary>
    private void ShowTemplateState()
    {
        // When UserId() is 0 there is no stored name to show, so a fixed text is shown instead.
        lblAktualniNastaveni.Text = moMNP.Session().GetConfigStore().UserId() != 0 ? moMNP.Session().GetConfigStore().UserName() : StringTable.bih(-389124628);

        // Mode 1 shows the device name label, and mode 2 shows the print button in the same spot.
        // Exactly one of the two is visible at a time.
        lblAktualniNazevSablon.Visible = cmbSablonyDDKnihaIJD.SelectedIndex + 1 == 1;
        btnObnovSablony.Visible = cmbSablonyDDKnihaIJD.SelectedIndex + 1 == 2;
        // An empty or null device falls back to a placeholder text.
        lblAktualniNazevSablon.Text = string.Format(StringTable.bih(-389124858)
            , string.IsNullOrEmpty(moMNPI.GetDevice()) ? StringTable.bih(-389124829)
                : moMNPI.GetDevice());

        if (cmbSablonyDDKnihaIJD.SelectedIndex + 1 == 1)
        {
            lblAktualniVerzeSablon.Text = StringTable.bih(-389124783);
            return;
        }
        lblAktualniVerzeSablon.Text = StringTable.bih(-389124452);
    }

    /// <summary>
    /// Zavření formuláře
    /// </summary>
    private void btnPovel_Click(object oSender, EventArgs oArgs)
    {
        CloseForm();
    }

    /// <summary>
    /// Zavření formuláře
    /// </summary>
    private void CloseForm()
    {
        DialogResult = DialogResult.Cancel;
    }

    /// <summary>
    /// Práce se šablonami
    /// </summary>
    private void btnSablony_Click(object oSender, EventArgs oArgs)
    {
        OpenTemplates();
    }

    /// <summary>
    /// Práce se šablonami
    /// </summary>
    private void OpenTemplates()
    {
        Cursor = Cursors.WaitCursor;

        // The wait cursor is reset only if Open returns normally. An exception would leave it set.
        var templateFolder = new TemplateFolder(moMNP.Session());
        templateFolder.Open();

        Cursor = Cursors.Default;
    }

    /// <summary>
    /// Obnovení nastavení šablon podle uživatelské volby
    /// </summary>
    private void btnVychoziNastaveni_Click(object oSender, EventArgs oArgs)
    {
        ConfirmDefaultSettings();
    }

    /// <summary>
    /// Obnovení nastavení šablon podle uživatelské volby
    /// </summary>
    private void ConfirmDefaultSettings()
    {
        // Defaults are applied only on an explicit Yes. Any other answer leaves the configuration
        // unchanged.
        if (
            moMNP.Session()
                .ShowMessage(
                    string.Format(StringTable.bih(-389127929)
                        , moMNP.Session().GetValidator().GetUserName()), StringTable.bih(-389131461)
                    , MessageBoxButtons.YesNo, MessageBoxIcon.Question, false)
            != DialogResult.Yes)
            return;

        ApplyDefaultSettings();
    }

    /// <summary>
    /// Nastaví konfiguraci šablon
    /// </summary>
    private void ApplyDefaultSettings()
    {
        // The order matters. BeginAccess runs before the values are read from GetRunData(), and
        // EndAccess runs last, after GetConfigStore() has been filled.
        moMNP.Session().GetRunData().BeginAccess();
        // The user ID goes into UserId, so a non-zero UserId marks the settings as made; the
        // login is the one the unattended run logs in with.
        moMNP.Session().GetConfigStore().UserId(Convert.ToInt32(moMNP.Session().GetRunData().GetProgram().GetUserInfo().ID));
        moMNP.Session().GetConfigStore().LoginName(moMNP.Session().GetRunData().GetLoginName());
        moMNP.Session().GetConfigStore().UserName(moMNP.Session().GetRunData().GetProgram().GetUserInfo().Jmeno);

        // A failed SaveSettings only produces a warning. EndAccess and the refresh still run afterwards.
        if (!moMNP.Session().GetConfigStore().SaveSettings())
        {
            moMNP.Session()
                .ShowErrorMessage(
                    moMNP.Session().GetConfigStore().ErrorMessage(), false);
        }

        moMNP.Session().GetRunData().EndAccess();

        ShowTemplateState();
    }

    /// <summary>
    /// Nastavuje vzhled prvků podle vybraného režimu
    /// </summary>
    private void cmbSablonyDDKnihaIJD_SelectedIndexChanged(object oSender, EventArgs oArgs)
    {
        // This skips refreshes during ShowData, where ShowTemplateState is called once at the end.
        if (!mlNacitaniFormulare)
            ShowTemplateState();
    }

    /// <summary>
    /// Otevře editor
    /// </summary>
    private void btnInstaluj_Click(object oSender, EventArgs oArgs)
    {
        ShowEditor();
    }

    /// <summary>
    /// Otevře editor
    /// </summary>
    private void ShowEditor()
    {
        Cursor = Cursors.WaitCursor;

        // The state is refreshed only when the editor reports a change.
        if (moMNPI.ShowEditor())
            ShowTemplateState();

        Cursor = Cursors.Default;
    }

    /// <summary>
    /// Instalace tiskových šablon
    /// </summary>
    private void btnObnovaUpozorneni_Click(object oSender, EventArgs oArgs)
    {
        InstallTemplates();
    }

    /// <summary>
    /// Instalace tiskových šablon
    /// </summary>
    private void InstallTemplates()
    {
        Cursor = Cursors.WaitCursor;

        // Each early return below resets the cursor itself, because the reset at the end is not
        // reached.
        if (!Helpers.GridHelpers.HasMailSettings(moMNP.Session()))
        {
            moMNP.Session().ShowErrorMessage(
                StringTable.bih(-389127960),
                false);

            Cursor = Cursors.Default;
            return;
        }

        // Mode 1 needs a device name. Without one, the user is told so and nothing is installed.
        if (cmbSablonyDDKnihaIJD.SelectedIndex + 1 == 1 && string.IsNullOrEmpty(moMNPI.GetDevice()))
        {
            moMNP.Session()
                .ShowInfoMessage(
                    StringTable.bih(-389128101),
                    false);

            Cursor = Cursors.Default;
            return;
        }

        if (
            moMNP.Session().ShowMessage(
                string.Format(StringTable.bih(-389127530)
                    , cmbSablonyDDKnihaIJD.SelectedItem.ToString()), StringTable.bih(-389131461)
                , MessageBoxButtons.YesNo, MessageBoxIcon.Question, false)
            != DialogResult.Yes)
        {
            Cursor = Cursors.Default;
            return;
        }

        // With no configuration set, defaults are applied first, so installing never runs against
        // an empty configuration.
        if (moMNP.Session().GetConfigStore().UserId() == 0)
        {
            ApplyDefaultSettings();
        }

        var oSS = new ReportOptions(moMNP.Session());
        // The mailer runs only when ShowEditor succeeds. Otherwise the method just resets the cursor.
        if (oSS.ShowEditor())
        {
            // SelectedIndex + 1 gives ReportType 1 or 2, the same mapping the other template
            // actions use.
            var oSB = new ReportMailer(moMNP.Session(), SendMode.Nacteni, (ReportType) (cmbSablonyDDKnihaIJD.SelectedIndex + 1));
            oSB.SetOptions(oSS);

            if (oSB.SendByEmail())
            {
                // After a successful install the template buttons are shown straight away, without
                // reloading the form.
                SetTemplatesVisible(true);
                moMNP.Session()
                    .ShowInfoMessage(
                        StringTable.bih(-389127425),
                        false);
            }
            else
            {
                moMNP.Session().ShowErrorMessage(oSB.GetErrorMessage(), false);
            }

            // The form is brought back to the front whether the install succeeded or failed.
            ActivateForm();
        }

        Cursor = Cursors.Default;
    }

    /// <summary>
    /// Zobrazí prvky pro práci se šablonami
    /// </summary>
    private void linkNastaveniTiskovychSestav_LinkClicked(object oSender, LinkLabelLinkClickedEventArgs oArgs)
    {
        SetTemplatesVisible(true);
    }

    /// <summary>
    /// Skryje nebo zobrazí prvky závislé na obsahu databáze
    /// </summary>
    /// <param name="olZobraz">True = šablony jsou v databázi</param>
    private void SetTemplatesVisible(bool olZobraz)
    {
        // The link and the template controls are mutually exclusive. Exactly one of the two groups
        // is visible.
        linkNastaveniTiskovychSestav.Visible = !olZobraz;
        btnZkontrolujTiskoveSestavy.Visible = olZobraz;
        label10.Visible = olZobraz;
        btnStornujSablony.Visible = olZobraz;
        lblZalohujteNastaveni.Visible = olZobraz;
        btnObnova.Visible = olZobraz;
        label5.Visible = olZobraz;
    }

    /// <summary>
    /// Kontrola nastavení
    /// </summary>
    private void btnAktualizujSablonyDDKnihaIJD_Click(object oSender, EventArgs oArgs)
    {
        CheckSettings();
    }

    /// <summary>
    /// Kontrola nastavení
    /// </summary>
    private void CheckSettings()
    {
        Cursor = Cursors.WaitCursor;

        var oSM = new AppSettings(moMNP.Session());
        oSM.Edit();

        Cursor = Cursors.Default;
    }

    /// <summary>
    /// Stornování tiskových šablon podle uživatelské volby
    /// </summary>
    private void btnZkontrolujTiskoveSestavy_Click(object oSender, EventArgs oArgs)
    {
        CancelTemplates();
    }

    /// <summary>
    /// Stornování tiskových šablon podle uživatelské volby
    /// </summary>
    private void CancelTemplates()
    {
        // Cancelling asks with an exclamation icon and proceeds only on Yes.
        if (
            moMNP.Session().ShowMessage(
                string.Format(StringTable.bih(-389127590)
                    , cmbSablonyDDKnihaIJD.SelectedItem.ToString()), StringTable.bih(-389131461)
                , MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, false)
            != DialogResult.Yes)
            return;

        var oSB = new ReportMailer(moMNP.Session(), SendMode.Odstraneni, (ReportType) (cmbSablonyDDKnihaIJD.SelectedIndex + 1));
        if (oSB.SendByEmail())
        {
            moMNP.Session()
                .ShowInfoMessage(
                    StringTable.bih(-389126689),
                    false);
        }
        else
        {
            moMNP.Session()
                .ShowErrorMessage(
                    string.Format(StringTable.bih(-389126878)
                        , oSB.GetErrorMessage()), false);
        }

        ActivateForm();
    }

    /// <summary>
    /// Záloha tiskových šablon
    /// </summary>
    private void btnStornujSablony_Click(object oSender, EventArgs oArgs)
    {
        BackupTemplates();
    }

    /// <summary>
    /// Záloha tiskových šablon
    /// </summary>
    private void BackupTemplates()
    {
        // Backup is the only template action that runs without asking the user first.
        var oSB = new ReportMailer(moMNP.Session(), SendMode.Zaloha, (ReportType) (cmbSablonyDDKnihaIJD.SelectedIndex + 1));
        if (oSB.SendByEmail())
        {
            moMNP.Session()
                .ShowInfoMessage(
                    string.Format(StringTable.bih(-389127037)
                        , cmbSablonyDDKnihaIJD.SelectedItem.ToString()), false);
        }
        else
        {
            moMNP.Session()
                .ShowErrorMessage(
                    string.Format(StringTable.bih(-389127138)
                        , cmbSablonyDDKnihaIJD.SelectedItem.ToString(), oSB.GetErrorMessage()), false);
        }

        ActivateForm();
    }

    /// <summary>
    /// Obnova tiskových šablon podle uživatelské volby
    /// </summary>
    private void btnObnova_Click(object oSender, EventArgs oArgs)
    {
        RestoreTemplates();
    }

    /// <summary>
    /// Obnova tiskových šablon podle uživatelské volby
    /// </summary>
    private void RestoreTemplates()
    {
        if (
            moMNP.Session().ShowMessage(
                string.Format(StringTable.bih(-389126191)
                    , cmbSablonyDDKnihaIJD.SelectedItem.ToString()), StringTable.bih(-389131461)
                , MessageBoxButtons.YesNo, MessageBoxIcon.Question, false)
            != DialogResult.Yes)
            return;

        var oSB = new ReportMailer(moMNP.Session(), SendMode.Obnova, (ReportType) (cmbSablonyDDKnihaIJD.SelectedIndex + 1));
        if (oSB.SendByEmail())
        {
            // The message is chosen by mode, with one text for mode 2 and another for mode 1.
            var sZprava = string.Format(StringTable.bih(-389126316)
                , cmbSablonyDDKnihaIJD.SelectedIndex + 1 == 2 ? StringTable.bih(-389126570) : StringTable.bih(-389126407));
            moMNP.Session()
                .ShowInfoMessage(
                    sZprava, false);
        }
        else
        {
            moMNP.Session()
                .ShowErrorMessage(
                    string.Format(StringTable.bih(-389146285)
                        , oSB.GetErrorMessage()), false);
        }

        ActivateForm();
    }

    /// <summary>
    /// Spuštění tisku
    /// </summary>
    private void btnObnovSablony_Click(object oSender, EventArgs oArgs)
    {
        RunPrintJob();
    }

    /// <summary>
    /// Spuštění tisku
    /// </summary>
    private void RunPrintJob()
    {
        Cursor = Cursors.WaitCursor;

        // The job is created with both optional arguments set to null and is run interactively.
        var oSN = new PrintJob(
            moMNP.Session(), null, null);
        oSN.RunInteractive();

        Cursor = Cursors.Default;
    }

    /// <summary>
    /// Zobrazí nápovědu
    /// </summary>
    private void toolStripButtonSablonyDDKnihaIJD_Click(object oSender, EventArgs oArgs)
    {
        ShowHelpFile();
    }

    /// <summary>
    /// Zobrazí nápovědu
    /// </summary>
    private void ShowHelpFile()
    {
        Help.ShowHelp(this, moMNP.Session().GetSettingsFilePath(),
            StringTable.bih(-389146448));
    }

    /// <summary>
    /// Uvolnění prostředků používaných formulářem
    /// </summary>
    /// <param name="olDisposing">True = Prostředky se uvolňují</param>
    protected override void Dispose(bool olDisposing)
    {
        // components may be null when the designer created no components.
        if (olDisposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(olDisposing);
    }

    #endregion

    private void InitializeComponent()
    {
        var resources = new ComponentResourceManager(typeof(MainForm));
        tlbMenu = new ToolStrip();
        btnPovel = new ToolStripButton();
        btnSablony = new ToolStripButton();
        toolStripButtonSablonyDDKnihaIJD = new ToolStripButton();
        tbMNP = new GuardedTabControl();
        pageNastaveni = new TabPage();
        groupBox1 = new GroupBox();
        btnAktualizujSablonyDDKnihaIJD = new Button();
        groupBox3 = new GroupBox();
        linkNastaveniTiskovychSestav = new LinkLabel();
        panelNeniNastavenataJD = new Panel();
        linkLabel1 = new Label();
        label2 = new Label();
        btnZkontrolujTiskoveSestavy = new Button();
        btnStornujSablony = new Button();
        btnObnova = new Button();
        label5 = new Label();
        label9 = new Label();
        label10 = new Label();
        btnObnovaUpozorneni = new Button();
        lblZalohujteNastaveni = new Label();
        groupBoxSKMNPtiskSablon = new GroupBox();
        lblAktualniNazevSablon = new Label();
        btnObnovSablony = new Button();
        btnInstaluj = new Button();
        panelAktualniNastaveniSablon = new Panel();
        lblAktualniVerzeSablon = new Label();
        label6 = new Label();
        cmbSablonyDDKnihaIJD = new ComboBox();
        panelDatabazeSNastavenim = new GroupBox();
        btnVychoziNastaveni = new Button();
        lblAktualniNastaveni = new Label();
        tlbMenu.SuspendLayout();
        tbMNP.SuspendLayout();
        pageNastaveni.SuspendLayout();
        groupBox1.SuspendLayout();
        groupBox3.SuspendLayout();
        panelNeniNastavenataJD.SuspendLayout();
        groupBoxSKMNPtiskSablon.SuspendLayout();
        panelAktualniNastaveniSablon.SuspendLayout();
        panelDatabazeSNastavenim.SuspendLayout();
        SuspendLayout();
        tlbMenu.Items.AddRange(new ToolStripItem[] {btnPovel, btnSablony, toolStripButtonSablonyDDKnihaIJD});
        tlbMenu.Location = new System.Drawing.Point(0, 0);
        tlbMenu.Name = StringTable.bih(-389131146);
        tlbMenu.ShowItemToolTips = false;
        tlbMenu.Size = new System.Drawing.Size(826, 25);
        tlbMenu.TabIndex = 6;
        tlbMenu.Text = StringTable.bih(-389131141);
        btnPovel.AutoToolTip = false;
        btnPovel.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.bih(-389130371))));
        btnPovel.ImageTransparentColor = System.Drawing.Color.Magenta;
        btnPovel.Name = StringTable.bih(-389130613);
        btnPovel.Size = new System.Drawing.Size(108, 22);
        btnPovel.Text = StringTable.bih(-389146419);
        btnPovel.Click += new EventHandler(this.btnPovel_Click);
        btnSablony.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.bih(-389146390))));
        btnSablony.ImageTransparentColor = System.Drawing.Color.Magenta;
        btnSablony.Name = StringTable.bih(-389146618);
        btnSablony.Size = new System.Drawing.Size(113, 22);
        btnSablony.Text = StringTable.bih(-389146604);
        btnSablony.Click += new EventHandler(this.btnSablony_Click);
        toolStripButtonSablonyDDKnihaIJD.Image = (System.Drawing.Image)(resources.GetObject(StringTable.bih(-389146580)));
        toolStripButtonSablonyDDKnihaIJD.ImageTransparentColor = System.Drawing.Color.Magenta;
        toolStripButtonSablonyDDKnihaIJD.Name = StringTable.bih(-389146568);
        toolStripButtonSablonyDDKnihaIJD.Size = new System.Drawing.Size(81, 22);
        toolStripButtonSablonyDDKnihaIJD.Text = StringTable.bih(-389146546);
        toolStripButtonSablonyDDKnihaIJD.Click += new EventHandler(this.toolStripButtonSablonyDDKnihaIJD_Click);
        tbMNP.Controls.Add(this.pageNastaveni);
        tbMNP.Dock = DockStyle.Fill;
        tbMNP.ItemSize = new System.Drawing.Size(65, 1);
        tbMNP.Location = new System.Drawing.Point(0, 25);
        tbMNP.Name = StringTable.bih(-389122218);
        tbMNP.CurrentIndex(0);
        tbMNP.SelectionEnabled(false);
        tbMNP.Size = new System.Drawing.Size(826, 537);
        tbMNP.TabIndex = 7;
        pageNastaveni.BackColor = System.Drawing.SystemColors.Control;
        pageNastaveni.Controls.Add(this.groupBox1);
        pageNastaveni.Controls.Add(this.groupBox3);
        pageNastaveni.Controls.Add(this.groupBoxSKMNPtiskSablon);
        pageNastaveni.Controls.Add(this.panelDatabazeSNastavenim);
        pageNastaveni.Location = new System.Drawing.Point(4, 5);
        pageNastaveni.Name = StringTable.bih(-389146523);
        pageNastaveni.Padding = new Padding(3);
        pageNastaveni.Size = new System.Drawing.Size(818, 528);
        pageNastaveni.TabIndex = 0;
        pageNastaveni.Text = StringTable.bih(-389146523);
        groupBox1.Controls.Add(this.btnAktualizujSablonyDDKnihaIJD);
        groupBox1.Font = new System.Drawing.Font(StringTable.bih(-389129856), 9f, System.Drawing.FontStyle.Bold);
        groupBox1.Location = new System.Drawing.Point(523, 4);
        groupBox1.Name = StringTable.bih(-389146506);
        groupBox1.Size = new System.Drawing.Size(291, 55);
        groupBox1.TabIndex = 14;
        groupBox1.TabStop = false;
        groupBox1.Text = StringTable.bih(-389145722);
        btnAktualizujSablonyDDKnihaIJD.Font = new System.Drawing.Font(StringTable.bih(-389129856), 9f);
        btnAktualizujSablonyDDKnihaIJD.Location = new System.Drawing.Point(8, 22);
        btnAktualizujSablonyDDKnihaIJD.Name = StringTable.bih(-389145681);
        btnAktualizujSablonyDDKnihaIJD.Size = new System.Drawing.Size(276, 23);
        btnAktualizujSablonyDDKnihaIJD.TabIndex = 2;
        btnAktualizujSablonyDDKnihaIJD.Text = StringTable.bih(-389145652);
        btnAktualizujSablonyDDKnihaIJD.UseVisualStyleBackColor = true;
        btnAktualizujSablonyDDKnihaIJD.Click += new EventHandler(this.btnAktualizujSablonyDDKnihaIJD_Click);
        groupBox3.Controls.Add(this.linkNastaveniTiskovychSestav);
        groupBox3.Controls.Add(this.panelNeniNastavenataJD);
        groupBox3.Controls.Add(this.btnZkontrolujTiskoveSestavy);
        groupBox3.Controls.Add(this.btnStornujSablony);
        groupBox3.Controls.Add(this.btnObnova);
        groupBox3.Controls.Add(this.label5);
        groupBox3.Controls.Add(this.label9);
        groupBox3.Controls.Add(this.label10);
        groupBox3.Controls.Add(this.btnObnovaUpozorneni);
        groupBox3.Controls.Add(this.lblZalohujteNastaveni);
        groupBox3.Font = new System.Drawing.Font(StringTable.bih(-389129856), 9f, System.Drawing.FontStyle.Bold);
        groupBox3.Location = new System.Drawing.Point(12, 197);
        groupBox3.Name = StringTable.bih(-389145845);
        groupBox3.Size = new System.Drawing.Size(802, 329);
        groupBox3.TabIndex = 13;
        groupBox3.TabStop = false;
        groupBox3.Text = StringTable.bih(-389145817);
        linkNastaveniTiskovychSestav.AutoSize = true;
        linkNastaveniTiskovychSestav.Font = new System.Drawing.Font(StringTable.bih(-389129856), 9f);
        linkNastaveniTiskovychSestav.Location = new System.Drawing.Point(712, 59);
        linkNastaveniTiskovychSestav.Name = StringTable.bih(-389145750);
        linkNastaveniTiskovychSestav.Size = new System.Drawing.Size(83, 15);
        linkNastaveniTiskovychSestav.TabIndex = 28;
        linkNastaveniTiskovychSestav.TabStop = true;
        linkNastaveniTiskovychSestav.Text = StringTable.bih(-389145977);
        linkNastaveniTiskovychSestav.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkNastaveniTiskovychSestav_LinkClicked);
        panelNeniNastavenataJD.BackColor = System.Drawing.Color.Wheat;
        panelNeniNastavenataJD.Controls.Add(this.linkLabel1);
        panelNeniNastavenataJD.Controls.Add(this.label2);
        panelNeniNastavenataJD.Dock = DockStyle.Bottom;
        panelNeniNastavenataJD.Location = new System.Drawing.Point(3, 150);
        panelNeniNastavenataJD.Name = StringTable.bih(-389145950);
        panelNeniNastavenataJD.Size = new System.Drawing.Size(796, 176);
        panelNeniNastavenataJD.TabIndex = 27;
        linkLabel1.Dock = DockStyle.Fill;
        linkLabel1.Font = new System.Drawing.Font(StringTable.bih(-389129856), 9f);
        linkLabel1.Location = new System.Drawing.Point(40, 0);
        linkLabel1.Name = StringTable.bih(-389130526);
        linkLabel1.Padding = new Padding(0, 5, 0, 0);
        linkLabel1.Size = new System.Drawing.Size(756, 176);
        linkLabel1.TabIndex = 0;
        linkLabel1.Text = (resources.GetString(StringTable.bih(-389145929)));
        label2.AutoSize = true;
        label2.Dock = DockStyle.Left;
        label2.Font = new System.Drawing.Font(StringTable.bih(-389129856), 9f, System.Drawing.FontStyle.Bold);
        label2.ForeColor = System.Drawing.Color.SteelBlue;
        label2.Location = new System.Drawing.Point(0, 0);
        label2.Name = StringTable.bih(-389145919);
        label2.Padding = new Padding(3, 5, 0, 0);
        label2.Size = new System.Drawing.Size(40, 20);
        label2.TabIndex = 15;
        label2.Text = StringTable.bih(-389133948);
        btnZkontrolujTiskoveSestavy.Font = new System.Drawing.Font(StringTable.bih(-389129856), 9f);
        btnZkontrolujTiskoveSestavy.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
        btnZkontrolujTiskoveSestavy.Location = new System.Drawing.Point(8, 54);
        btnZkontrolujTiskoveSestavy.Name = StringTable.bih(-389145898);
        btnZkontrolujTiskoveSestavy.Size = new System.Drawing.Size(280, 25);
        btnZkontrolujTiskoveSestavy.TabIndex = 8;
        btnZkontrolujTiskoveSestavy.Text = StringTable.bih(-389145886);
        btnZkontrolujTiskoveSestavy.UseVisualStyleBackColor = true;
        btnZkontrolujTiskoveSestavy.Click += new EventHandler(this.btnZkontrolujTiskoveSestavy_Click);
        btnStornujSablony.Font = new System.Drawing.Font(StringTable.bih(-389129856), 9f);
        btnStornujSablony.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
        btnStornujSablony.Location = new System.Drawing.Point(8, 84);
        btnStornujSablony.Name = StringTable.bih(-389146061);
        btnStornujSablony.Size = new System.Drawing.Size(280, 25);
        btnStornujSablony.TabIndex = 9;
        btnStornujSablony.Text = StringTable.bih(-389146028);
        btnStornujSablony.UseVisualStyleBackColor = true;
        btnStornujSablony.Click += new EventHandler(this.btnStornujSablony_Click);
        btnObnova.Font = new System.Drawing.Font(StringTable.bih(-389129856), 9f);
        btnObnova.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
        btnObnova.Location = new System.Drawing.Point(8, 114);
        btnObnova.Name = StringTable.bih(-389145179);
        btnObnova.Size = new System.Drawing.Size(280, 25);
        btnObnova.TabIndex = 10;
        btnObnova.Text = StringTable.bih(-389145162);
        btnObnova.UseVisualStyleBackColor = true;
        btnObnova.Click += new EventHandler(this.btnObnova_Click);
        label5.AutoSize = true;
        label5.Font = new System.Drawing.Font(StringTable.bih(-389129856), 9f);
        label5.Location = new System.Drawing.Point(291, 119);
        label5.Name = StringTable.bih(-389145343);
        label5.Size = new System.Drawing.Size(290, 15);
        label5.TabIndex = 14;
        label5.Text = StringTable.bih(-389145314);
        label9.AutoSize = true;
        label9.Font = new System.Drawing.Font(StringTable.bih(-389129856), 9f);
        label9.Location = new System.Drawing.Point(291, 29);
        label9.Name = StringTable.bih(-389145469);
        label9.Size = new System.Drawing.Size(495, 15);
        label9.TabIndex = 11;
        label9.Text = StringTable.bih(-389145437);
        label10.AutoSize = true;
        label10.Font = new System.Drawing.Font(StringTable.bih(-389129856), 9f);
        label10.Location = new System.Drawing.Point(291, 59);
        label10.Name = StringTable.bih(-389145498);
        label10.Size = new System.Drawing.Size(257, 15);
        label10.TabIndex = 12;
        label10.Text = StringTable.bih(-389145474);
        btnObnovaUpozorneni.Font = new System.Drawing.Font(StringTable.bih(-389129856), 9f);
        btnObnovaUpozorneni.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
        btnObnovaUpozorneni.Location = new System.Drawing.Point(8, 24);
        btnObnovaUpozorneni.Name = StringTable.bih(-389144615);
        btnObnovaUpozorneni.Size = new System.Drawing.Size(281, 25);
        btnObnovaUpozorneni.TabIndex = 7;
        btnObnovaUpozorneni.Text = StringTable.bih(-389144579);
        btnObnovaUpozorneni.UseVisualStyleBackColor = true;
        btnObnovaUpozorneni.Click += new EventHandler(this.btnObnovaUpozorneni_Click);
        lblZalohujteNastaveni.AutoSize = true;
        lblZalohujteNastaveni.Font = new System.Drawing.Font(StringTable.bih(-389129856), 9f);
        lblZalohujteNastaveni.Location = new System.Drawing.Point(291, 89);
        lblZalohujteNastaveni.Name = StringTable.bih(-389144730);
        lblZalohujteNastaveni.Size = new System.Drawing.Size(365, 15);
        lblZalohujteNastaveni.TabIndex = 13;
        lblZalohujteNastaveni.Text = StringTable.bih(-389144709);
        groupBoxSKMNPtiskSablon.Controls.Add(this.lblAktualniNazevSablon);
        groupBoxSKMNPtiskSablon.Controls.Add(this.btnObnovSablony);
        groupBoxSKMNPtiskSablon.Controls.Add(this.btnInstaluj);
        groupBoxSKMNPtiskSablon.Controls.Add(this.panelAktualniNastaveniSablon);
        groupBoxSKMNPtiskSablon.Controls.Add(this.cmbSablonyDDKnihaIJD);
        groupBoxSKMNPtiskSablon.Font = new System.Drawing.Font(StringTable.bih(-389129856), 9f, System.Drawing.FontStyle.Bold);
        groupBoxSKMNPtiskSablon.Location = new System.Drawing.Point(12, 69);
        groupBoxSKMNPtiskSablon.Name = StringTable.bih(-389145074);
        groupBoxSKMNPtiskSablon.Size = new System.Drawing.Size(802, 118);
        groupBoxSKMNPtiskSablon.TabIndex = 1;
        groupBoxSKMNPtiskSablon.TabStop = false;
        groupBoxSKMNPtiskSablon.Text = StringTable.bih(-389145054);
        lblAktualniNazevSablon.AutoSize = true;
        lblAktualniNazevSablon.Font = new System.Drawing.Font(StringTable.bih(-389129856), 9f);
        lblAktualniNazevSablon.Location = new System.Drawing.Point(519, 28);
        lblAktualniNazevSablon.Name = StringTable.bih(-389145019);
        lblAktualniNazevSablon.Size = new System.Drawing.Size(15, 15);
        lblAktualniNazevSablon.TabIndex = 29;
        lblAktualniNazevSablon.Text = StringTable.bih(-389129871);
        btnObnovSablony.Font = new System.Drawing.Font(StringTable.bih(-389129856), 9f);
        btnObnovSablony.Location = new System.Drawing.Point(519, 24);
        btnObnovSablony.Name = StringTable.bih(-389144978);
        btnObnovSablony.Size = new System.Drawing.Size(141, 23);
        btnObnovSablony.TabIndex = 28;
        btnObnovSablony.Text = StringTable.bih(-389148284);
        btnObnovSablony.UseVisualStyleBackColor = true;
        btnObnovSablony.Click += new EventHandler(this.btnObnovSablony_Click);
        btnInstaluj.Font = new System.Drawing.Font(StringTable.bih(-389129856), 9f);
        btnInstaluj.Location = new System.Drawing.Point(381, 24);
        btnInstaluj.Name = StringTable.bih(-389148263);
        btnInstaluj.Size = new System.Drawing.Size(117, 23);
        btnInstaluj.TabIndex = 27;
        btnInstaluj.Text = StringTable.bih(-389148247);
        btnInstaluj.UseVisualStyleBackColor = true;
        btnInstaluj.Click += new EventHandler(this.btnInstaluj_Click);
        panelAktualniNastaveniSablon.BackColor = System.Drawing.Color.Wheat;
        panelAktualniNastaveniSablon.Controls.Add(this.lblAktualniVerzeSablon);
        panelAktualniNastaveniSablon.Controls.Add(this.label6);
        panelAktualniNastaveniSablon.Dock = DockStyle.Bottom;
        panelAktualniNastaveniSablon.Location = new System.Drawing.Point(3, 58);
        panelAktualniNastaveniSablon.Name = StringTable.bih(-389122526);
        panelAktualniNastaveniSablon.Size = new System.Drawing.Size(796, 57);
        panelAktualniNastaveniSablon.TabIndex = 26;
        lblAktualniVerzeSablon.Dock = DockStyle.Fill;
        lblAktualniVerzeSablon.Font = new System.Drawing.Font(StringTable.bih(-389129856), 9f);
        lblAktualniVerzeSablon.Location = new System.Drawing.Point(40, 0);
        lblAktualniVerzeSablon.Name = StringTable.bih(-389122511);
        lblAktualniVerzeSablon.Padding = new Padding(0, 5, 0, 0);
        lblAktualniVerzeSablon.Size = new System.Drawing.Size(756, 57);
        lblAktualniVerzeSablon.TabIndex = 0;
        lblAktualniVerzeSablon.Text = StringTable.bih(-389129871);
        label6.AutoSize = true;
        label6.Dock = DockStyle.Left;
        label6.Font = new System.Drawing.Font(StringTable.bih(-389129856), 9f, System.Drawing.FontStyle.Bold);
        label6.ForeColor = System.Drawing.Color.SteelBlue;
        label6.Location = new System.Drawing.Point(0, 0);
        label6.Name = StringTable.bih(-389125799);
        label6.Padding = new Padding(3, 5, 0, 0);
        label6.Size = new System.Drawing.Size(40, 20);
        label6.TabIndex = 15;
        label6.Text = StringTable.bih(-389133948);
        cmbSablonyDDKnihaIJD.DropDownStyle = ComboBoxStyle.DropDownList;
        cmbSablonyDDKnihaIJD.Font = new System.Drawing.Font(StringTable.bih(-389129856), 9f);
        cmbSablonyDDKnihaIJD.FormattingEnabled = true;
        cmbSablonyDDKnihaIJD.Items.AddRange(new object[] {StringTable.bih(-389148218), StringTable.bih(-389148349)});
        cmbSablonyDDKnihaIJD.Location = new System.Drawing.Point(8, 24);
        cmbSablonyDDKnihaIJD.Name = StringTable.bih(-389148474);
        cmbSablonyDDKnihaIJD.Size = new System.Drawing.Size(367, 23);
        cmbSablonyDDKnihaIJD.TabIndex = 0;
        cmbSablonyDDKnihaIJD.SelectedIndexChanged += new EventHandler(this.cmbSablonyDDKnihaIJD_SelectedIndexChanged);
        panelDatabazeSNastavenim.Controls.Add(this.btnVychoziNastaveni);
        panelDatabazeSNastavenim.Controls.Add(this.lblAktualniNastaveni);
        panelDatabazeSNastavenim.Font = new System.Drawing.Font(StringTable.bih(-389129856), 9f, System.Drawing.FontStyle.Bold);
        panelDatabazeSNastavenim.Location = new System.Drawing.Point(12, 4);
        panelDatabazeSNastavenim.Name = StringTable.bih(-389148454);
        panelDatabazeSNastavenim.Size = new System.Drawing.Size(505, 55);
        panelDatabazeSNastavenim.TabIndex = 0;
        panelDatabazeSNastavenim.TabStop = false;
        panelDatabazeSNastavenim.Text = StringTable.bih(-389148423);
        btnVychoziNastaveni.Font = new System.Drawing.Font(StringTable.bih(-389129856), 9f);
        btnVychoziNastaveni.Location = new System.Drawing.Point(381, 22);
        btnVychoziNastaveni.Name = StringTable.bih(-389147760);
        btnVychoziNastaveni.Size = new System.Drawing.Size(117, 23);
        btnVychoziNastaveni.TabIndex = 1;
        btnVychoziNastaveni.Text = StringTable.bih(-389147720);
        btnVychoziNastaveni.UseVisualStyleBackColor = true;
        btnVychoziNastaveni.Click += new EventHandler(this.btnVychoziNastaveni_Click);
        lblAktualniNastaveni.AutoSize = true;
        lblAktualniNastaveni.ForeColor = System.Drawing.Color.Green;
        lblAktualniNastaveni.Location = new System.Drawing.Point(8, 24);
        lblAktualniNastaveni.Name = StringTable.bih(-389147694);
        lblAktualniNastaveni.Size = new System.Drawing.Size(15, 15);
        lblAktualniNastaveni.TabIndex = 0;
        lblAktualniNastaveni.Text = StringTable.bih(-389129871);
        AutoScaleDimensions = new System.Drawing.SizeF(7f, 15f);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(826, 562);
        Controls.Add(this.tbMNP);
        Controls.Add(this.tlbMenu);
        Font = new System.Drawing.Font(StringTable.bih(-389129856), 9f);
        FormBorderStyle = FormBorderStyle.FixedSingle;
        Icon = (System.Drawing.Icon)(resources.GetObject(StringTable.bih(-389133159)));
        MaximizeBox = false;
        MinimizeBox = false;
        Name = StringTable.bih(-389147652);
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = StringTable.bih(-389147887);
        Load += new EventHandler(this.MainForm_Load);
        tlbMenu.ResumeLayout(false);
        tlbMenu.PerformLayout();
        tbMNP.ResumeLayout(false);
        pageNastaveni.ResumeLayout(false);
        groupBox1.ResumeLayout(false);
        groupBox3.ResumeLayout(false);
        groupBox3.PerformLayout();
        panelNeniNastavenataJD.ResumeLayout(false);
        panelNeniNastavenataJD.PerformLayout();
        groupBoxSKMNPtiskSablon.ResumeLayout(false);
        groupBoxSKMNPtiskSablon.PerformLayout();
        panelAktualniNastaveniSablon.ResumeLayout(false);
        panelAktualniNastaveniSablon.PerformLayout();
        panelDatabazeSNastavenim.ResumeLayout(false);
        panelDatabazeSNastavenim.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }
}
