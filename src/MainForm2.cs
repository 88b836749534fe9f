/*
 * Hosts the main window of a report run and carries it from startup to output through the
 * ImportController kept in context. On Load, StartApplication runs a fixed chain of checks, and
 * the process exits with code 1 if any of them fails. Pages are switched only through ShowPage,
 * which also decides which toolbar buttons show. From the main page, the start button validates
 * the run, loads a PageRangeDialog and hands a ReportExporter to the BackgroundWorker; when the
 * worker finishes, the preview or the main page is shown. When IsInteractive() is true, startup
 * arms callTimer instead, and RunAutomatically does one synchronous run and then closes the form.
 * Temp files registered in GetMessages() are deleted by Cleanup when the form closes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using galrano;

/// <summary>
/// Must be constructed with its controller, because the Load handler calls StartApplication, which
/// uses GetContext() at every step.
/// </summary>
internal sealed class MainForm2 : Form
{
    /// <summary>
    /// Set in ToggleRun and non-null while a worker run or its preview is open. ShowPage (main
    /// page), ToggleRun and Cleanup close it and set it back to null.
    /// </summary>
    private ReportExporter exporter;
    /// <summary>
    /// Set once the user has left a preview. From then on ToggleRun passes false, not true, as the
    /// second LoadSettings argument.
    /// </summary>
    private bool previewClosed;
    /// <summary>
    /// Together with previousHeight, holds the form size captured in StartApplication before any
    /// page change. ShowPage restores it when returning to the main page from the maximized
    /// preview.
    /// </summary>
    private int previousWidth;
    private int previousHeight;
    /// <summary>
    /// True while PrepareMainPage selects the default radio button, so the three CheckedChanged
    /// handlers skip UpdateOutButton during that change.
    /// </summary>
    private bool isInitializing;
    private IContainer components;
    private GradientPanel panel;
    private ToolStrip mainToolStrip;
    private ToolStripButton closeButton;
    private ToolStripButton helpButton;
    private ToolStripButton settingsButton;
    private ToolStripButton startButton;
    private ToolStripSeparator backupSeparator;
    /// <summary>
    /// One-shot 2000 ms timer started from the Shown handler; its tick disables itself and brings
    /// the window forward.
    /// </summary>
    private Timer activateTimer;
    private GuardedTabControl pages;
    private TabPage mainTabPage;
    private TabPage progressTabPage;
    private TabPage previewTabPage;
    private Label welcomeLabel;
    private PictureBox logoPictureBox;
    private Label descriptionLabel;
    private Label expiryCaptionLabel;
    private Label noticeLabel;
    private Label modeCaptionLabel;
    private GroupBox modeGroup;
    private Label modeHintLabel;
    private Label statusLabel;
    private LinkLabel cancelLinkLabel;
    private BackgroundWorker worker;
    private StatusStrip statusStrip;
    private ToolStripStatusLabel versionToolStripStatusLabel;
    private ToolStripStatusLabel springToolStripStatusLabel;
    private ToolStripStatusLabel companyToolStripStatusLabel;
    private Panel statusBackgroundPanel;
    private Label expiryDateLabel;
    private Label environmentLabel;
    private LinkLabel refreshLinkLabel;
    private GuardedTabControl noticeTabs;
    private TabPage noticeTabPage;
    private TabPage warningTabPage;
    private LinkLabel hideWarningLinkLabel;
    private Label warningLabel;
    private Panel optionsPanel;
    private RadioButton immediateRadioButton;
    private Label immediateLabel;
    private ToolStripButton helpButton2;
    private Label delayedLabel;
    private RadioButton delayedRadioButton;
    private ToolStripButton createButton;
    private ToolStripButton sendButton;
    private ToolStripButton manualSendButton;
    private Label manualLabel;
    private RadioButton manualRadioButton;
    private Label immediateBackgroundLabel;
    private Label delayedBackgroundLabel;
    private Label manualBackgroundLabel;
    private ToolStripButton outButton;
    /// <summary>
    /// One-shot 2000 ms timer armed at the end of StartApplication on the IsInteractive path; its
    /// tick starts RunAutomatically.
    /// </summary>
    private Timer callTimer;
    private LinkLabel resultsLinkLabel;
    private ImportController context;

    /// <summary>
    /// Within this class, these three native calls are used only by ActivateWindow to restore a
    /// minimized window and bring it to the foreground.
    /// </summary>
    [DllImport("user32.dll")]
    public static extern bool SystemParametersInfo(uint uiAction, uint uiParam, uint pvParam, uint fWinIni);

    [DllImport("user32.dll")]
    public static extern bool SetForegroundWindow(IntPtr hWnd);

    [DllImport("User32.dll")]
    static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

    /// <summary>
    /// The controller is stored before InitializeComponent so that every later handler finds it in
    /// place. The custom renderer then replaces the tool strip's default drawing.
    /// </summary>
    public MainForm2(ImportController app)
    {
        this.SetContext(app);
        InitializeComponent();
        mainToolStrip.Renderer = new CustomToolStripRenderer();
    }

    public ImportController GetContext()
    {
        return this.context;
    }

    public void SetContext(ImportController app)
    {
        this.context = app;
    }

    /// <summary>
    /// Runs the startup steps in this order: session, temp directory, database, settings, license,
    /// session validation, labels and main page, run data. Each step that returns false stops the
    /// chain and makes this method return false, which ends the process in the Load handler. Only
    /// the license failure is logged from here, and only on the IsInteractive path. The true result
    /// is reached only after every step has passed.
    /// </summary>
    private bool StartApplication()
    {
        bool ret = false;

        GetContext().ShowProgress(StringTable.Get(-389097398), false);
        // Hands CloseForm to the controller as a callback so the controller can close this form.
        GetContext().SetConfig(new VoidCallback(CloseForm));
        GetContext().SetToolStrip(mainToolStrip);

        Text = GetContext().GetAppName();

        // Captured while the form still has its designer size, before the progress page or a
        // preview can change it.
        previousHeight = Height;
        previousWidth = Width;

        ShowPage(progressTabPage, StringTable.Get(-389097398), false);

        if (!GetContext().InitializeSession())
        {
            return ret;
        }

        // The temp directory must exist before ImportSettings writes its parameter files into it.
        if (!GetContext().EnsureDirectory(GetContext().GetTempFilePath()))
        {
            return ret;
        }

        if (!GetContext().UpdateDatabase())
        {
            return ret;
        }

        if (!GetContext().LoadSettings(false, false))
        {
            return ret;
        }

        string progressText = StringTable.Get(-389097357);
        // On the IsInteractive path progress text goes to the log; otherwise it goes to the
        // progress display.
        if (GetContext().IsInteractive())
        {
            GetContext().GetLogger().WriteLog(progressText);
        }
        else
        {
            GetContext().ShowProgress(progressText, false);
        }

        // The sixth argument is true unless GetPendingCount() is 2, the same value that
        // UpdateMainForm and ValidateRun treat as the limited case.
        LicenseChecker upd = new LicenseChecker(StringTable.Get(-389096518), GetContext().GetProductVersion(), GetContext().GetStartedAt(), GetContext().GetCommonDataDirectory(), GetContext().GetRunData().GetAgendaKey(), !(GetContext().GetPendingCount() == 2), this, GetContext().IsInteractive());
        if (!upd.Check())
        {
            if (GetContext().IsInteractive())
            {
                GetContext().GetLogger().WriteLog(upd.GetErrorMessage());
            }

            return ret;
        }

        // Restores the first progress text after the license step on the non-IsInteractive path.
        if (!GetContext().IsInteractive())
        {
            GetContext().ShowProgress(StringTable.Get(-389097398), false);
        }

        if (!GetContext().ValidateSession())
        {
            return ret;
        }

        // Labels are filled before PrepareMainPage, which may show the main page.
        UpdateMainForm();
        if (!PrepareMainPage())
        {
            return ret;
        }

        GetContext().GetRunData().Prepare();
        GetContext().HideProgress();

        // On the IsInteractive path the form returns to the progress page, and callTimer starts
        // the automatic run about 2 seconds later. Otherwise the main page shown by
        // PrepareMainPage stays up.
        if (GetContext().IsInteractive())
        {
            ShowPage(progressTabPage, StringTable.Get(-389096502), false);
            callTimer.Enabled = true;
        }

        ret = true;
        return ret;
    }

    /// <summary>
    /// Fills the status strip, the title, the environment label and the expiry labels from the
    /// controller, then picks the notice tab. It runs at startup and again from RefreshStatus after
    /// a settings reload.
    /// </summary>
    private void UpdateMainForm()
    {
        companyToolStripStatusLabel.Text = string.Format(StringTable.Get(-389096471), GetContext().GetRunData().GetCompanyName(), GetContext().GetRunData().GetYear().Year);
        versionToolStripStatusLabel.Text = string.Format(StringTable.Get(-389096455), GetContext().FormatVersionNumber());
        Text = string.Format(StringTable.Get(-389096679), GetContext().GetAppName(), GetContext().GetEnvironmentTag());
        environmentLabel.Text = GetContext().GetEnvironmentTag();
        // GetPendingCount() == 2 is the limited case. Only then are the expiry caption and date
        // visible and the expiry warning considered.
        bool isLimited = GetContext().GetPendingCount() == 2;
        expiryCaptionLabel.Visible = isLimited;
        expiryDateLabel.Visible = isLimited;
        expiryDateLabel.Text = GetContext().GetStartedAt().ToShortDateString();
        // Red once the GetStartedAt date is before today; green when it is today or later.
        expiryDateLabel.ForeColor = GetContext().GetStartedAt() < DateTime.Now.Date ? Color.Red : Color.Green;
        // Resets to the plain notice first, so a warning left from an earlier call disappears when
        // its condition no longer holds.
        noticeTabs.CurrentTab(noticeTabPage);

        if (isLimited)
        {
            DateTime today = DateTime.Now.Date;
            // The warning shows when the date is less than 30 days ahead or already past. A date
            // 10 days ahead gives today+30 > date, so the second text and its background are used.
            // A date 40 days ahead shows nothing. A date 2 days ago takes the first text and its
            // background.
            if (today.AddDays(30d) > GetContext().GetStartedAt())
            {
                if (DateTime.Now.Date > GetContext().GetStartedAt())
                {
                    warningLabel.Text = StringTable.Get(-389096663);
                    warningTabPage.BackColor = Color.FromArgb(251, 191, 194);
                }
                else
                {
                    warningLabel.Text = StringTable.Get(-389096189);
                    warningTabPage.BackColor = Color.FromArgb(255, 222, 108);
                }

                noticeTabs.CurrentTab(warningTabPage);
            }
        }
    }

    /// <summary>
    /// Imports settings from an older installation, then selects immediate mode and shows the main
    /// page. UpdateOutButton is called once explicitly, because isInitializing suppresses the
    /// handler calls. An import failure shows the formatted error and returns false, which ends
    /// startup.
    /// </summary>
    private bool PrepareMainPage()
    {
        isInitializing = true;
        string errorMessage = string.Empty;
        if (!ImportSettings(out errorMessage))
        {
            GetContext().ShowErrorMessage(string.Format(StringTable.Get(-389095435), errorMessage), false);
            return false;
        }

        immediateRadioButton.Checked = true;
        ShowPage(mainTabPage, string.Empty, false);
        UpdateOutButton();
        isInitializing = false;
        return true;
    }

    /// <summary>
    /// This takes over settings from an older installation once. It returns true straight away when
    /// there is no older data file, or when the settings store already holds the "done" flag. The
    /// flag is only written at the end, so a failure at any step leaves it unset and the whole
    /// import runs again on the next start.
    /// </summary>
    private bool ImportSettings(out string errorMessage)
    {
        IniFile iniFile;
        errorMessage = string.Empty;

        // With no older data file in the data path there is nothing to take over.
        if (!File.Exists(string.Format(StringTable.Get(-389095592), GetContext().GetRunData().GetDataPath())))
        {
            return true;
        }

        if ((bool)GetContext().GetSettingsStore().GetValue(StringTable.Get(-389095562), SettingKind.Boolean, false))
        {
            return true;
        }

        // Five unique temp paths. The first is the parameter file for the helper; the other four
        // are output paths that the helper may fill. All five are registered in GetMessages() so
        // Cleanup deletes them on close whatever the outcome.
        string fileName1 = string.Format(StringTable.Get(-389120932), GetContext().GetTempFilePath(), Guid.NewGuid().ToString());
        string fileName2 = string.Format(StringTable.Get(-389120932), GetContext().GetTempFilePath(), Guid.NewGuid().ToString());
        string fileName3 = string.Format(StringTable.Get(-389120932), GetContext().GetTempFilePath(), Guid.NewGuid().ToString());
        string fileName4 = string.Format(StringTable.Get(-389120932), GetContext().GetTempFilePath(), Guid.NewGuid().ToString());
        string fileName5 = string.Format(StringTable.Get(-389120932), GetContext().GetTempFilePath(), Guid.NewGuid().ToString());
        GetContext().GetMessages().Add(fileName1);
        GetContext().GetMessages().Add(fileName2);
        GetContext().GetMessages().Add(fileName3);
        GetContext().GetMessages().Add(fileName4);
        GetContext().GetMessages().Add(fileName5);
        // The parameter file records the data path and the four output paths under one section.
        iniFile = new IniFile(fileName1);
        iniFile.WriteValue(StringTable.Get(-389095790), StringTable.Get(-389095771), GetContext().GetRunData().GetDataPath());
        iniFile.WriteValue(StringTable.Get(-389095790), StringTable.Get(-389095754), fileName2);
        iniFile.WriteValue(StringTable.Get(-389095790), StringTable.Get(-389095732), fileName3);
        iniFile.WriteValue(StringTable.Get(-389095790), StringTable.Get(-389095718), fileName4);
        iniFile.WriteValue(StringTable.Get(-389095790), StringTable.Get(-389095696), fileName5);

        // Starts the helper from the application directory with the parameter file as its only
        // argument, and blocks the UI thread until the helper exits. Any exception from starting
        // or waiting becomes an error message that names the helper path.
        ProcessStartInfo pinf = new ProcessStartInfo();
        pinf.FileName = GetContext().GetAppDirectory() + StringTable.Get(-389095922);
        pinf.Arguments = fileName1;
        try
        {
            using (Process helper = Process.Start(pinf))
            {
                helper.WaitForInputIdle();
                helper.WaitForExit();
            }
        }
        catch (Exception ex)
        {
            errorMessage = string.Format(StringTable.Get(-389095911), pinf.FileName, Environment.NewLine + Environment.NewLine + ex.Message);
            return false;
        }

        // Re-read after the helper exits. A status key still at -1 (also the default when the key
        // is missing) means failure, and a second key then holds the error text.
        iniFile = new IniFile(fileName1);

        if (iniFile.ReadValue(StringTable.Get(-389095790), StringTable.Get(-389099132), -1) == -1)
        {
            errorMessage = iniFile.ReadValue(StringTable.Get(-389095790), StringTable.Get(-389099127), string.Empty);
            return false;
        }

        iniFile = null;

        // Mail and print settings are taken over only if the helper produced the fifth file.
        if (File.Exists(fileName5))
        {
            iniFile = new IniFile(fileName5);
            AppSettings settings = new AppSettings(this.GetContext());
            if (!settings.Load())
            {
                errorMessage = settings.GetMailError();
                return false;
            }

            settings.SetMailServer(iniFile.ReadValue(StringTable.Get(-389099102), StringTable.Get(-389149827), string.Empty));
            settings.SetMailPort(iniFile.ReadValue(StringTable.Get(-389099102), StringTable.Get(-389150068), 0));
            settings.SetServerLogin(iniFile.ReadValue(StringTable.Get(-389099102), StringTable.Get(-389099080), string.Empty));
            settings.SetMailPassword(iniFile.ReadValue(StringTable.Get(-389099102), StringTable.Get(-389099050), string.Empty));
            // Flags are stored as strings: any value different from the given default string
            // counts as true, so a missing key reads as false.
            settings.SetUseSsl(iniFile.ReadValue(StringTable.Get(-389099102), StringTable.Get(-389099037), StringTable.Get(-389129735)) != StringTable.Get(-389129735));
            settings.SetMailLogin(iniFile.ReadValue(StringTable.Get(-389099102), StringTable.Get(-389099022), string.Empty));
            settings.SetSenderName(iniFile.ReadValue(StringTable.Get(-389099102), StringTable.Get(-389099251), string.Empty));

            // Maps the count to a mode: 0 gives None, 1 gives Single, and anything else, negatives
            // included, gives Multiple.
            int downloadCount = iniFile.ReadValue(StringTable.Get(-389099102), StringTable.Get(-389099233), 0);

            if (downloadCount == 0)
            {
                settings.SetServerKind(DownloadMode.None);
            }
            else if (downloadCount == 1)
            {
                settings.SetServerKind(DownloadMode.Single);
            }
            else
            {
                settings.SetServerKind(DownloadMode.Multiple);
            }
            settings.SetEnabled(true);

            if (!settings.SaveMailSettings())
            {
                errorMessage = settings.GetMailError();
                return false;
            }

            // Created without rows or a job, only to load, change and save its settings.
            PrintJob printJob = new PrintJob(this.GetContext(), null, null);
            if (!printJob.LoadSettings())
            {
                errorMessage = printJob.GetErrorMessage();
                return false;
            }

            printJob.SetMailSubject(iniFile.ReadValue(StringTable.Get(-389099102), StringTable.Get(-389099210), string.Empty));
            printJob.SetExtraLabel(iniFile.ReadValue(StringTable.Get(-389099102), StringTable.Get(-389099196), string.Empty));
            printJob.SetIncludeSecondary(iniFile.ReadValue(StringTable.Get(-389099102), StringTable.Get(-389099179), StringTable.Get(-389129735)) != StringTable.Get(-389129735));
            printJob.SetIncludeSummary(iniFile.ReadValue(StringTable.Get(-389099102), StringTable.Get(-389099167), StringTable.Get(-389129735)) != StringTable.Get(-389129735));
            printJob.SetHasPendingRows(iniFile.ReadValue(StringTable.Get(-389099102), StringTable.Get(-389099387), StringTable.Get(-389129735)) != StringTable.Get(-389129735));

            // Reads body lines from keys numbered 1 through poc. One leading and one trailing
            // marker string are stripped from each line, and each line ends with a newline. With
            // poc = 2 the two keys formatted with 1 and 2 are read; a poc of 0 or below gives an
            // empty body.
            StringBuilder s = new StringBuilder();
            int poc = iniFile.ReadValue(StringTable.Get(-389099102), StringTable.Get(-389099374), 0);
            if (poc > 0)
            {
                for (int i = 1; i <= poc; i++)
                {
                    string txt = iniFile.ReadValue(StringTable.Get(-389099102), string.Format(StringTable.Get(-389099345), i), string.Empty);
                    if (txt.StartsWith(StringTable.Get(-389147935)))
                    {
                        txt = txt.Substring(1);
                    }
                    if (txt.EndsWith(StringTable.Get(-389147935)))
                    {
                        txt = txt.Substring(0, txt.Length - 1);
                    }
                    s.AppendLine(txt);
                }
            }

            printJob.SetMailBody(s.ToString());
            if (!printJob.SaveSettings())
            {
                errorMessage = printJob.GetErrorMessage();
                return false;
            }
            iniFile = null;
        }

        // Address data is imported only while the target data file does not exist yet, so an
        // existing store is never written from here.
        if (!File.Exists(GetContext().FormatDataName()))
        {
            EmailSettingsStore store = new EmailSettingsStore(this.GetContext());
            if (!store.LoadData())
            {
                errorMessage = store.GetLastError();
                return false;
            }

            // Files are read with code page 1250. Each line of the second file goes through
            // ValidateEmailList, and each line of the third marks that debtor as excluded.
            if (File.Exists(fileName2))
            {
                string[] lines = null;
                try
                {
                    lines = File.ReadAllLines(fileName2, Encoding.GetEncoding(1250));
                }
                catch (Exception ex)
                {
                    errorMessage = ex.Message;
                    return false;
                }
                foreach (string val in lines)
                {
                    store.ValidateEmailList(val);
                }
            }

            if (File.Exists(fileName3))
            {
                string[] lines = null;
                try
                {
                    lines = File.ReadAllLines(fileName3, Encoding.GetEncoding(1250));
                }
                catch (Exception ex)
                {
                    errorMessage = ex.Message;
                    return false;
                }
                foreach (string val in lines)
                {
                    store.SetExcludedDebtor(val, true);
                }
            }

            if (File.Exists(fileName4))
            {
                string[] all = null;
                try
                {
                    all = File.ReadAllLines(fileName4, Encoding.GetEncoding(1250));
                }
                catch (Exception ex)
                {
                    errorMessage = ex.Message;
                    return false;
                }

                if (all.Length > 0)
                {
                    // A line starting with the marker opens an alias whose name is the rest of the
                    // line from index 9. GetRegistrValue gathers the following lines up to the
                    // next marker as its value; lines before the first marker are ignored.
                    for (int k = 0; k < all.Length; k++)
                    {
                        if (all[k].StartsWith(StringTable.Get(-389099331)))
                        {
                            string aliasName = all[k].Substring(9);

                            string value = GetRegistrValue(all, k);

                            store.SetAlias(aliasName, value);
                        }
                    }
                }
            }

            if (!store.SaveData())
            {
                errorMessage = store.GetLastError();
                return false;
            }
        }

        GetContext().GetSettingsStore().SetValue(StringTable.Get(-389095562), SettingKind.Boolean, true);

        return true;
    }

    /// <summary>
    /// Collects the lines after index i, each followed by a newline, stopping before the next
    /// marker line or at the end of the array. An alias directly followed by another marker gets an
    /// empty string.
    /// </summary>
    private string GetRegistrValue(string[] all, int i)
    {
        StringBuilder sb = new StringBuilder();
        for (int j = i + 1; j < all.Length; j++)
        {
            if (all[j].StartsWith(StringTable.Get(-389099331)))
            {
                break;
            }

            sb.AppendLine(all[j]);
        }

        return sb.ToString();
    }

    /// <summary>
    /// Hides every toolbar button and resets the colors of the four buttons never shown here, then
    /// shows the buttons for the target page. The main page closes any preview and restores the
    /// fixed-size window at the saved size. The progress page sets the status text and the cancel
    /// link. The preview page maximizes a sizable window and lets the exporter draw into the page,
    /// so exporter must be set before it is shown.
    /// </summary>
    private void ShowPage(TabPage page, string text, bool showCancel)
    {
        closeButton.Visible = false;
        startButton.Visible = false;
        backupSeparator.Visible = false;
        helpButton2.Visible = false;
        helpButton2.BackColor = mainToolStrip.BackColor;
        createButton.Visible = false;
        createButton.BackColor = mainToolStrip.BackColor;
        sendButton.Visible = false;
        sendButton.BackColor = mainToolStrip.BackColor;
        manualSendButton.Visible = false;
        manualSendButton.BackColor = mainToolStrip.BackColor;
        outButton.Visible = false;
        settingsButton.Visible = false;
        helpButton.Visible = false;

        // Together with the DoEvents at the end, lets the hidden buttons and the new page repaint
        // before the caller continues, for example before the synchronous steps of
        // StartApplication.
        Application.DoEvents();
        pages.CurrentTab(page);

        if (page == this.mainTabPage)
        {
            if (exporter != null)
            {
                exporter.ClosePreview();
                exporter = null;
            }

            WindowState = FormWindowState.Normal;
            MaximizeBox = false;
            Width = previousWidth;
            Height = previousHeight;
            FormBorderStyle = FormBorderStyle.FixedSingle;

            closeButton.Visible = true;
            startButton.Text = StringTable.Get(-389099315);
            startButton.Visible = true;
            backupSeparator.Visible = true;
            // The page range button is offered only when manual mode is not selected.
            outButton.Visible = !manualRadioButton.Checked;
            helpButton.Visible = true;
            settingsButton.Visible = true;
        }
        else if (page == this.progressTabPage)
        {
            statusLabel.Text = text;
            cancelLinkLabel.Visible = showCancel;
            pages.CurrentTab(progressTabPage);
        }
        else if (page == this.previewTabPage)
        {
            closeButton.Visible = true;
            // Gives the start button the text for leaving the preview; ToggleRun closes the
            // preview when it is pressed on this page.
            startButton.Text = StringTable.Get(-389099309);
            startButton.Visible = true;
            backupSeparator.Visible = true;
            FormBorderStyle = FormBorderStyle.Sizable;
            MaximizeBox = true;

            WindowState = FormWindowState.Maximized;

            exporter.ShowPreview(previewTabPage);
        }
        Application.DoEvents();
    }

    private void OnFormClosed(object sender, FormClosedEventArgs e)
    {
        Cleanup();
    }

    private void CloseForm()
    {
        Close();
    }

    /// <summary>
    /// Closes any preview, unloads the library and deletes each registered temp file. Errors from
    /// unloading or deleting are swallowed, so every file is still attempted.
    /// </summary>
    private void Cleanup()
    {
        if (exporter != null)
        {
            exporter.ClosePreview();
            exporter = null;
        }

        try
        {
            GetContext().GetRunData().GetLibrary().UnLoadDLL();
        }
        catch
        {
        }

        foreach (string fileName in GetContext().GetMessages())
        {
            try
            {
                File.Delete(fileName);
            }
            catch
            {
            }
        }
    }

    private void closeButton_Click(object sender, EventArgs e)
    {
        CloseApplication();
    }

    private void CloseApplication()
    {
        StopActivation();
        CloseForm();
    }

    /// <summary>
    /// Raises the controller's running flag, which worker_RunWorkerCompleted reads to leave out the
    /// failure message.
    /// </summary>
    private void cancelLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        StopActivation();
        GetContext().SetRunning(true);
    }

    private void settingsButton_Click(object sender, EventArgs e)
    {
        ShowSettings();
    }

    private void ShowSettings()
    {
        StopActivation();
        Cursor = Cursors.WaitCursor;
        AppSettings settings = new AppSettings(this.GetContext());
        settings.Edit();
        Cursor = Cursors.Default;
    }

    /// <summary>
    /// For a minimized window, restores it and brings it to the foreground between two
    /// SystemParametersInfo calls with fixed arguments. Setting TopMost on and then off raises the
    /// window above others without leaving it topmost. Any exception is ignored.
    /// </summary>
    private void ActivateWindow()
    {
        try
        {
            if (WindowState == FormWindowState.Minimized)
            {
                SystemParametersInfo(8193u, 0u, 0u, 3u);
                ShowWindowAsync(Handle, 1);
                SetForegroundWindow(Handle);
                SystemParametersInfo(8193u, 200000u, 200000u, 3u);
            }

            TopMost = true;
            TopMost = false;
        }
        catch
        {
        }
    }

    private void EnableActivationTimer()
    {
        activateTimer.Enabled = true;
    }

    /// <summary>
    /// Stops a pending activation and clears TopMost, which InitializeComponent sets to true. Each
    /// user action calls this first, so the window no longer forces itself in front.
    /// </summary>
    private void StopActivation()
    {
        activateTimer.Enabled = false;
        TopMost = false;
    }

    /// <summary>
    /// A failed startup ends the process with exit code 1 instead of showing the form.
    /// </summary>
    private void MainForm2_Load(object sender, EventArgs e)
    {
        if (!StartApplication())
        {
            Environment.Exit(1);
        }
    }

    /// <summary>
    /// Disables the timer before activating, so the activation happens only once per start of the
    /// timer.
    /// </summary>
    private void activateTimer_Tick(object sender, EventArgs e)
    {
        StopActivation();
        ActivateWindow();
    }

    /// <summary>
    /// The activation timer starts only once the form is first shown, so the forward push comes
    /// about 2 seconds later.
    /// </summary>
    private void MainForm2_Shown(object sender, EventArgs e)
    {
        EnableActivationTimer();
        Application.DoEvents();
    }

    /// <summary>
    /// Runs on the worker thread. The exporter is passed through as Result so the completed handler
    /// gets the same instance; an exception thrown here arrives there as e.Error.
    /// </summary>
    private void worker_DoWork(object sender, DoWorkEventArgs e)
    {
        e.Result = e.Argument;
        ((ReportExporter)e.Argument).FinishRun();
    }

    /// <summary>
    /// Runs on the UI thread. A worker exception shows its full text and returns to the main page;
    /// a run that succeeded opens the preview.
    /// </summary>
    private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        if (e.Error != null)
        {
            GetContext().ShowErrorMessage(e.Error.ToString(), false);
            ShowPage(mainTabPage, string.Empty, false);
            return;
        }

        ReportExporter reportExporter = (ReportExporter)e.Result;

        // HasFailed after the run marks an unfinished or failed run. The message is left out when
        // IsRunning was set, which is what the cancel link does.
        if (reportExporter.HasFailed())
        {
            if (!GetContext().IsRunning())
            {
                GetContext().ShowErrorMessage(reportExporter.LastMessage(), false);
            }

            ShowPage(mainTabPage, string.Empty, false);
            return;
        }

        ShowPage(previewTabPage, string.Empty, false);
    }

    private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
    {
        // The exporter receives the worker, and its progress reports carry the status text as user
        // state.
        statusLabel.Text = e.UserState.ToString();
    }

    private void startButton_Click(object sender, EventArgs e)
    {
        ToggleRun();
    }

    /// <summary>
    /// The start button toggles. On the preview page it closes the preview and returns to the main
    /// page. Elsewhere it reloads settings, validates, loads the page range settings for the
    /// selected mode and starts the worker with a new exporter. A failing step leaves the current
    /// page unchanged, and only the PageRangeDialog failure shows a message here.
    /// </summary>
    private void ToggleRun()
    {
        StopActivation();

        if (pages.CurrentTab() == previewTabPage)
        {
            previewClosed = true;
            exporter.ClosePreview();
            exporter = null;
            ShowPage(mainTabPage, string.Empty, false);
            return;
        }

        // The second argument is true until a preview has been closed once.
        if (!GetContext().LoadSettings(false, !previewClosed))
        {
            return;
        }

        bool limited = false;
        if (!ValidateRun(out limited))
        {
            return;
        }

        Cursor = Cursors.WaitCursor;
        PageRangeDialog dialog = new PageRangeDialog(this.GetContext(), GetDelayMode());
        if (!dialog.LoadSettings())
        {
            Cursor = Cursors.Default;
            GetContext().ShowErrorMessage(dialog.GetCachedPages(), false);
            return;
        }

        Cursor = Cursors.Default;
        // The progress page shows the cancel link only for this worker run.
        ShowPage(progressTabPage, StringTable.Get(-389097398), true);

        exporter = new ReportExporter(this.GetContext(), dialog, worker, limited);
        worker.RunWorkerAsync(exporter);
    }

    /// <summary>
    /// Checks run in order, and the first failure shows or logs its message and returns false.
    /// limited is set when GetPendingCount() is 1, after an info message, or in the count-2 case
    /// off the IsInteractive path when the usage count fails; a true limited alone never fails
    /// validation.
    /// </summary>
    private bool ValidateRun(out bool limited)
    {
        bool isGood = false;
        limited = false;
        string message = string.Empty;
        bool fileExists = false;
        string fileName = StringTable.Get(-389099506);
        // The file checked depends on IsLocal(), and only the Missing status counts as absent.
        if (GetContext().GetRunData().IsLocal())
        {
            fileExists = !(GetContext().GetValidator().GetFileStatus(StringTable.Get(-389098674)) == FileStatus.Missing);
        }
        else
        {
            fileExists = !(GetContext().GetValidator().GetFileStatus(StringTable.Get(-389098657)) == FileStatus.Missing);
        }

        if (!fileExists)
        {
            GetContext().ShowErrorMessage(string.Format(StringTable.Get(-389098646), fileName), false);
            return isGood;
        }

        // Manual mode is refused off the IsInteractive path when the validator mode is 0.
        if (!GetContext().IsInteractive() && manualRadioButton.Checked && (int)GetContext().GetValidator().GetMode() == 0)
        {
            GetContext().ShowErrorMessage(string.Format(StringTable.Get(-389098809), fileName), false);
            return isGood;
        }

        if (GetContext().GetPendingCount() == 2 && !LicenseChecker2.CheckStartDate(GetContext().GetStartedAt(), GetContext().GetReleaseDate(), out message))
        {
            GetContext().ShowInfoMessage(string.Format(StringTable.Get(-389099002), Environment.NewLine, message), false);
            return isGood;
        }

        // The second license check is skipped once IsCompleted() is true.
        if (GetContext().GetPendingCount() == 2 && !GetContext().IsCompleted() && !LicenseChecker2.CheckBuildTag(StringTable.Get(-389137070) + GetContext().GetEnvironmentTag(), GetContext().GetRunData().GetCompanyId(), out message))
        {
            GetContext().ShowInfoMessage(string.Format(StringTable.Get(-389099002), Environment.NewLine, message), false);
            return isGood;
        }

        if (GetContext().GetPendingCount() == 1)
        {
            GetContext().ShowInfoMessage(string.Format(StringTable.Get(-389098974), Environment.NewLine), false);
            limited = true;
        }

        // Counts usage against a file under the common application data folder with a limit of 30;
        // a failure only limits the run.
        if (!GetContext().IsInteractive() && GetContext().GetPendingCount() == 2 && !LicenseChecker2.TryCountUsage(GetContext().GetEnvironmentTag(), Helpers.GridHelpers.AppendDirectorySeparator(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)) + StringTable.Get(-389098359), 30))
        {
            limited = true;
        }

        // In the count-2 case, unless IsCancelled(), only immediate mode off the IsInteractive
        // path passes. These messages go to LogMessage, not to a dialog.
        if (GetContext().GetPendingCount() == 2 && !GetContext().IsCancelled())
        {
            if (delayedRadioButton.Checked || manualRadioButton.Checked)
            {
                GetContext().LogMessage(StringTable.Get(-389098302));
                return isGood;
            }

            if (GetContext().IsInteractive())
            {
                GetContext().LogMessage(StringTable.Get(-389125510));
                return isGood;
            }
        }

        isGood = true;
        return isGood;
    }

    /// <summary>
    /// Pumps pending messages so the radio change has settled before the button's visibility is
    /// updated.
    /// </summary>
    private void UpdateOutButton()
    {
        Application.DoEvents();
        outButton.Visible = !manualRadioButton.Checked;
    }

    /// <summary>
    /// Immediate gives Unpaid, delayed gives Overdue, and anything else, manual or no selection,
    /// gives ByDebtor.
    /// </summary>
    private DelayMode GetDelayMode()
    {
        DelayMode mode = DelayMode.Unpaid;

        if (immediateRadioButton.Checked)
        {
            mode = DelayMode.Unpaid;
        }
        else if (delayedRadioButton.Checked)
        {
            mode = DelayMode.Overdue;
        }
        else
        {
            mode = DelayMode.ByDebtor;
        }

        return mode;
    }

    private void refreshLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        RefreshStatus();
    }

    /// <summary>
    /// Reloads settings with both arguments true, then refills the labels; a failed reload leaves
    /// them as they were.
    /// </summary>
    private void RefreshStatus()
    {
        StopActivation();

        if (!GetContext().LoadSettings(true, true))
        {
            return;
        }

        UpdateMainForm();
    }

    private void hideWarningLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        noticeTabs.CurrentTab(noticeTabPage);
    }

    private void ShowResults()
    {
        StopActivation();
        this.Cursor = Cursors.WaitCursor;
        ResultDialogRunner runner = new ResultDialogRunner(this.GetContext());
        runner.ShowEditor();
        this.Cursor = Cursors.Default;
    }

    /// <summary>
    /// Keeps the page range button in step with the manual option once startup has finished.
    /// </summary>
    private void manualRadioButton_CheckedChanged(object sender, EventArgs e)
    {
        if (!isInitializing)
        {
            UpdateOutButton();
        }
    }

    private void outButton_Click(object sender, EventArgs e)
    {
        ShowPageRange();
    }

    /// <summary>
    /// Opens the page range editor for the currently selected mode.
    /// </summary>
    private void ShowPageRange()
    {
        StopActivation();
        this.Cursor = Cursors.WaitCursor;
        PageRangeDialog dialog = new PageRangeDialog(this.GetContext(), GetDelayMode());
        dialog.ShowEditor();
        this.Cursor = Cursors.Default;
    }

    private void immediateRadioButton_CheckedChanged(object sender, EventArgs e)
    {
        if (!isInitializing)
        {
            UpdateOutButton();
        }
    }

    private void delayedRadioButton_CheckedChanged(object sender, EventArgs e)
    {
        if (!isInitializing)
        {
            UpdateOutButton();
        }
    }

    /// <summary>
    /// Disabled before running, so the automatic run starts only once.
    /// </summary>
    private void callTimer_Tick(object sender, EventArgs e)
    {
        callTimer.Enabled = false;
        RunAutomatically();
    }

    /// <summary>
    /// Runs synchronously on the UI thread without the worker and always uses Unpaid mode. The form
    /// closes on every path, including when validation only sets limited. Depending on the report
    /// type, the rows of one named table go through a PrintJob, or the export runs and its outcome
    /// is shown.
    /// </summary>
    private void RunAutomatically()
    {
        bool limited = false;
        if (!ValidateRun(out limited))
        {
            CloseForm();
            return;
        }

        if (limited)
        {
            CloseForm();
            return;
        }

        PageRangeDialog dialog = new PageRangeDialog(this.GetContext(), DelayMode.Unpaid);
        if (!dialog.LoadSettings())
        {
            GetContext().ShowErrorMessage(dialog.GetCachedPages(), false);
            CloseForm();
            return;
        }

        // A null worker and limited = false; FinishRun then runs in the calling thread.
        ReportExporter reportExporter = new ReportExporter(this.GetContext(), dialog, null, false);
        reportExporter.FinishRun();
        if (reportExporter.HasFailed())
        {
            GetContext().ShowErrorMessage(reportExporter.LastMessage(), false);
            CloseForm();
            return;
        }

        if (GetContext().GetReportType() == ReportType.OdeslaniUpominek)
        {
            PrintJob printJob = new PrintJob(this.GetContext(), reportExporter.Job().GetDataSet().Tables[StringTable.Get(-389122948)].Select(), reportExporter.Job());
            if (!printJob.Run())
            {
                CloseForm();
            }
        }
        else if (reportExporter.RunExport())
        {
            GetContext().ShowInfoMessage(StringTable.Get(-389098259), true);
        }
        else
        {
            GetContext().ShowErrorMessage(reportExporter.LastMessage(), true);
            CloseForm();
        }

        CloseForm();
    }

    private void resultsLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        ShowResults();
    }

    private void helpButton_Click(object sender, EventArgs e)
    {
        ShowHelp();
    }

    /// <summary>
    /// Opens the help file from GetSettingsFilePath() at a fixed topic.
    /// </summary>
    private void ShowHelp()
    {
        StopActivation();
        Help.ShowHelp(this, this.GetContext().GetSettingsFilePath(), StringTable.Get(-389098464));
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the control tree. pages holds the main, progress and preview pages, and noticeTabs
    /// holds the notice and warning pages; both are switched in code through CurrentTab. The form
    /// starts with TopMost true, both timers use 2000 ms intervals, and the worker reports progress
    /// to the handlers above.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm2));
        activateTimer = new Timer(components);
        worker = new BackgroundWorker();
        statusStrip = new StatusStrip();
        companyToolStripStatusLabel = new ToolStripStatusLabel();
        springToolStripStatusLabel = new ToolStripStatusLabel();
        versionToolStripStatusLabel = new ToolStripStatusLabel();
        pages = new GuardedTabControl();
        mainTabPage = new TabPage();
        noticeTabs = new GuardedTabControl();
        noticeTabPage = new TabPage();
        resultsLinkLabel = new LinkLabel();
        noticeLabel = new Label();
        warningTabPage = new TabPage();
        hideWarningLinkLabel = new LinkLabel();
        warningLabel = new Label();
        statusBackgroundPanel = new Panel();
        refreshLinkLabel = new LinkLabel();
        environmentLabel = new Label();
        expiryDateLabel = new Label();
        expiryCaptionLabel = new Label();
        modeHintLabel = new Label();
        modeGroup = new GroupBox();
        optionsPanel = new Panel();
        delayedLabel = new Label();
        delayedRadioButton = new RadioButton();
        immediateRadioButton = new RadioButton();
        immediateLabel = new Label();
        manualLabel = new Label();
        manualRadioButton = new RadioButton();
        immediateBackgroundLabel = new Label();
        delayedBackgroundLabel = new Label();
        manualBackgroundLabel = new Label();
        modeCaptionLabel = new Label();
        descriptionLabel = new Label();
        welcomeLabel = new Label();
        logoPictureBox = new PictureBox();
        progressTabPage = new TabPage();
        cancelLinkLabel = new LinkLabel();
        statusLabel = new Label();
        previewTabPage = new TabPage();
        panel = new GradientPanel();
        mainToolStrip = new ToolStrip();
        closeButton = new ToolStripButton();
        startButton = new ToolStripButton();
        helpButton = new ToolStripButton();
        settingsButton = new ToolStripButton();
        backupSeparator = new ToolStripSeparator();
        helpButton2 = new ToolStripButton();
        createButton = new ToolStripButton();
        sendButton = new ToolStripButton();
        manualSendButton = new ToolStripButton();
        outButton = new ToolStripButton();
        callTimer = new Timer(components);
        statusStrip.SuspendLayout();
        pages.SuspendLayout();
        mainTabPage.SuspendLayout();
        noticeTabs.SuspendLayout();
        noticeTabPage.SuspendLayout();
        warningTabPage.SuspendLayout();
        statusBackgroundPanel.SuspendLayout();
        modeGroup.SuspendLayout();
        optionsPanel.SuspendLayout();
        ((ISupportInitialize)logoPictureBox).BeginInit();
        progressTabPage.SuspendLayout();
        panel.SuspendLayout();
        mainToolStrip.SuspendLayout();
        SuspendLayout();
        // 
        // activateTimer
        // 
        activateTimer.Interval = 2000;
        activateTimer.Tick += new EventHandler(activateTimer_Tick);
        // 
        // worker
        // 
        worker.WorkerReportsProgress = true;
        worker.WorkerSupportsCancellation = true;
        worker.DoWork += new DoWorkEventHandler(worker_DoWork);
        worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);
        worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
        // 
        // statusStrip
        // 
        statusStrip.Items.AddRange(new ToolStripItem[] {
            companyToolStripStatusLabel,
            springToolStripStatusLabel,
            versionToolStripStatusLabel});
        statusStrip.Location = new Point(0, 492);
        statusStrip.Name = StringTable.Get(-389098447);
        statusStrip.Size = new Size(798, 22);
        statusStrip.TabIndex = 5;
        statusStrip.Text = StringTable.Get(-389098432);
        // 
        // companyToolStripStatusLabel
        // 
        companyToolStripStatusLabel.BackColor = SystemColors.Control;
        companyToolStripStatusLabel.Name = StringTable.Get(-389098413);
        companyToolStripStatusLabel.Size = new Size(15, 17);
        companyToolStripStatusLabel.Text = StringTable.Get(-389129871);
        // 
        // springToolStripStatusLabel
        // 
        springToolStripStatusLabel.BackColor = SystemColors.Control;
        springToolStripStatusLabel.Name = StringTable.Get(-389098389);
        springToolStripStatusLabel.Size = new Size(753, 17);
        springToolStripStatusLabel.Spring = true;
        // 
        // versionToolStripStatusLabel
        // 
        versionToolStripStatusLabel.BackColor = SystemColors.Control;
        versionToolStripStatusLabel.Name = StringTable.Get(-389098374);
        versionToolStripStatusLabel.Size = new Size(15, 17);
        versionToolStripStatusLabel.Text = StringTable.Get(-389129871);
        // 
        // pages
        // 
        pages.Controls.Add(mainTabPage);
        pages.Controls.Add(progressTabPage);
        pages.Controls.Add(previewTabPage);
        pages.Dock = DockStyle.Fill;
        pages.ItemSize = new Size(49, 1);
        pages.Location = new Point(0, 42);
        pages.Name = StringTable.Get(-389122218);
        pages.CurrentIndex(0);
        pages.SelectionEnabled(false);
        pages.Size = new Size(798, 450);
        pages.TabIndex = 4;
        // 
        // mainTabPage
        // 
        mainTabPage.BackColor = SystemColors.Control;
        mainTabPage.Controls.Add(noticeTabs);
        mainTabPage.Controls.Add(statusBackgroundPanel);
        mainTabPage.Controls.Add(modeHintLabel);
        mainTabPage.Controls.Add(modeGroup);
        mainTabPage.Controls.Add(modeCaptionLabel);
        mainTabPage.Controls.Add(descriptionLabel);
        mainTabPage.Controls.Add(welcomeLabel);
        mainTabPage.Controls.Add(logoPictureBox);
        mainTabPage.Location = new Point(4, 5);
        mainTabPage.Name = StringTable.Get(-389097582);
        mainTabPage.Size = new Size(790, 441);
        mainTabPage.TabIndex = 0;
        mainTabPage.Text = StringTable.Get(-389097582);
        // 
        // noticeTabs
        // 
        noticeTabs.Controls.Add(noticeTabPage);
        noticeTabs.Controls.Add(warningTabPage);
        noticeTabs.ItemSize = new Size(94, 1);
        noticeTabs.Location = new Point(64, 60);
        noticeTabs.Name = StringTable.Get(-389097567);
        noticeTabs.CurrentIndex(0);
        noticeTabs.SelectionEnabled(false);
        noticeTabs.Size = new Size(708, 55);
        noticeTabs.TabIndex = 17;
        // 
        // noticeTabPage
        // 
        noticeTabPage.BackColor = SystemColors.Control;
        noticeTabPage.Controls.Add(resultsLinkLabel);
        noticeTabPage.Controls.Add(noticeLabel);
        noticeTabPage.Location = new Point(4, 5);
        noticeTabPage.Name = StringTable.Get(-389097550);
        noticeTabPage.Padding = new Padding(3);
        noticeTabPage.Size = new Size(700, 46);
        noticeTabPage.TabIndex = 0;
        noticeTabPage.Text = StringTable.Get(-389097550);
        // 
        // resultsLinkLabel
        // 
        resultsLinkLabel.AutoSize = true;
        resultsLinkLabel.Location = new Point(595, 30);
        resultsLinkLabel.Name = StringTable.Get(-389097522);
        resultsLinkLabel.Size = new Size(85, 15);
        resultsLinkLabel.TabIndex = 9;
        resultsLinkLabel.TabStop = true;
        resultsLinkLabel.Text = StringTable.Get(-389097501);
        resultsLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(resultsLinkLabel_LinkClicked);
        // 
        // noticeLabel
        // 
        noticeLabel.Font = new Font(StringTable.Get(-389129856), 9f);
        noticeLabel.Location = new Point(0, 0);
        noticeLabel.Name = StringTable.Get(-389138005);
        noticeLabel.Size = new Size(696, 51);
        noticeLabel.TabIndex = 8;
        noticeLabel.Text = resources.GetString(StringTable.Get(-389097480));
        // 
        // warningTabPage
        // 
        warningTabPage.BackColor = SystemColors.Control;
        warningTabPage.Controls.Add(hideWarningLinkLabel);
        warningTabPage.Controls.Add(warningLabel);
        warningTabPage.Location = new Point(4, 5);
        warningTabPage.Name = StringTable.Get(-389097718);
        warningTabPage.Padding = new Padding(3);
        warningTabPage.Size = new Size(700, 46);
        warningTabPage.TabIndex = 1;
        warningTabPage.Text = StringTable.Get(-389097718);
        // 
        // hideWarningLinkLabel
        // 
        hideWarningLinkLabel.AutoSize = true;
        hideWarningLinkLabel.Font = new Font(StringTable.Get(-389129856), 9f);
        hideWarningLinkLabel.Location = new Point(610, 30);
        hideWarningLinkLabel.Name = StringTable.Get(-389097673);
        hideWarningLinkLabel.Size = new Size(95, 15);
        hideWarningLinkLabel.TabIndex = 26;
        hideWarningLinkLabel.TabStop = true;
        hideWarningLinkLabel.Text = StringTable.Get(-389097634);
        hideWarningLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(hideWarningLinkLabel_LinkClicked);
        // 
        // warningLabel
        // 
        warningLabel.Font = new Font(StringTable.Get(-389129856), 9f);
        warningLabel.Location = new Point(0, 0);
        warningLabel.Name = StringTable.Get(-389097851);
        warningLabel.Size = new Size(690, 51);
        warningLabel.TabIndex = 9;
        warningLabel.Text = StringTable.Get(-389129871);
        // 
        // statusBackgroundPanel
        // 
        statusBackgroundPanel.BackColor = Color.WhiteSmoke;
        statusBackgroundPanel.Controls.Add(refreshLinkLabel);
        statusBackgroundPanel.Controls.Add(environmentLabel);
        statusBackgroundPanel.Controls.Add(expiryDateLabel);
        statusBackgroundPanel.Controls.Add(expiryCaptionLabel);
        statusBackgroundPanel.Dock = DockStyle.Bottom;
        statusBackgroundPanel.Location = new Point(0, 417);
        statusBackgroundPanel.Name = StringTable.Get(-389097821);
        statusBackgroundPanel.Size = new Size(790, 24);
        statusBackgroundPanel.TabIndex = 16;
        // 
        // refreshLinkLabel
        // 
        refreshLinkLabel.AutoSize = true;
        refreshLinkLabel.Font = new Font(StringTable.Get(-389129856), 9f);
        refreshLinkLabel.Location = new Point(705, 4);
        refreshLinkLabel.Name = StringTable.Get(-389097800);
        refreshLinkLabel.Size = new Size(80, 15);
        refreshLinkLabel.TabIndex = 25;
        refreshLinkLabel.TabStop = true;
        refreshLinkLabel.Text = StringTable.Get(-389097776);
        refreshLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(refreshLinkLabel_LinkClicked);
        // 
        // environmentLabel
        // 
        environmentLabel.Font = new Font(StringTable.Get(-389129856), 9f);
        environmentLabel.Location = new Point(409, 4);
        environmentLabel.Name = StringTable.Get(-389097741);
        environmentLabel.Size = new Size(292, 15);
        environmentLabel.TabIndex = 18;
        environmentLabel.Text = StringTable.Get(-389129871);
        environmentLabel.TextAlign = ContentAlignment.TopRight;
        // 
        // expiryDateLabel
        // 
        expiryDateLabel.AutoSize = true;
        expiryDateLabel.Font = new Font(StringTable.Get(-389129856), 9f);
        expiryDateLabel.Location = new Point(338, 4);
        expiryDateLabel.Name = StringTable.Get(-389097973);
        expiryDateLabel.Size = new Size(15, 15);
        expiryDateLabel.TabIndex = 17;
        expiryDateLabel.Text = StringTable.Get(-389129871);
        // 
        // expiryCaptionLabel
        // 
        expiryCaptionLabel.AutoSize = true;
        expiryCaptionLabel.Font = new Font(StringTable.Get(-389129856), 9f);
        expiryCaptionLabel.Location = new Point(4, 4);
        expiryCaptionLabel.Name = StringTable.Get(-389097942);
        expiryCaptionLabel.Size = new Size(337, 15);
        expiryCaptionLabel.TabIndex = 7;
        expiryCaptionLabel.Text = StringTable.Get(-389097904);
        // 
        // modeHintLabel
        // 
        modeHintLabel.AutoSize = true;
        modeHintLabel.Font = new Font(StringTable.Get(-389129856), 9f, FontStyle.Bold);
        modeHintLabel.ForeColor = Color.Peru;
        modeHintLabel.Location = new Point(370, 122);
        modeHintLabel.Name = StringTable.Get(-389143204);
        modeHintLabel.Size = new Size(54, 15);
        modeHintLabel.TabIndex = 14;
        modeHintLabel.Text = StringTable.Get(-389101097);
        // 
        // modeGroup
        // 
        modeGroup.Controls.Add(optionsPanel);
        modeGroup.Font = new Font(StringTable.Get(-389129856), 9f, FontStyle.Bold);
        modeGroup.Location = new Point(64, 145);
        modeGroup.Name = StringTable.Get(-389101081);
        modeGroup.Size = new Size(708, 266);
        modeGroup.TabIndex = 11;
        modeGroup.TabStop = false;
        // 
        // optionsPanel
        // 
        optionsPanel.AutoScroll = true;
        optionsPanel.Controls.Add(delayedLabel);
        optionsPanel.Controls.Add(delayedRadioButton);
        optionsPanel.Controls.Add(immediateRadioButton);
        optionsPanel.Controls.Add(immediateLabel);
        optionsPanel.Controls.Add(manualLabel);
        optionsPanel.Controls.Add(manualRadioButton);
        optionsPanel.Controls.Add(immediateBackgroundLabel);
        optionsPanel.Controls.Add(delayedBackgroundLabel);
        optionsPanel.Controls.Add(manualBackgroundLabel);
        optionsPanel.Location = new Point(1, 9);
        optionsPanel.Name = StringTable.Get(-389101059);
        optionsPanel.Size = new Size(706, 255);
        optionsPanel.TabIndex = 0;
        // 
        // delayedLabel
        // 
        delayedLabel.BackColor = Color.FromArgb(234, 234, 234);
        delayedLabel.Font = new Font(StringTable.Get(-389129856), 9f);
        delayedLabel.Location = new Point(28, 107);
        delayedLabel.Name = StringTable.Get(-389151218);
        delayedLabel.Size = new Size(673, 61);
        delayedLabel.TabIndex = 3;
        delayedLabel.Text = resources.GetString(StringTable.Get(-389101301));
        // 
        // delayedRadioButton
        // 
        delayedRadioButton.AutoSize = true;
        delayedRadioButton.BackColor = Color.FromArgb(234, 234, 234);
        delayedRadioButton.Location = new Point(12, 89);
        delayedRadioButton.Name = StringTable.Get(-389101275);
        delayedRadioButton.Size = new Size(276, 19);
        delayedRadioButton.TabIndex = 2;
        delayedRadioButton.TabStop = true;
        delayedRadioButton.Text = StringTable.Get(-389101261);
        delayedRadioButton.UseVisualStyleBackColor = false;
        delayedRadioButton.CheckedChanged += new EventHandler(delayedRadioButton_CheckedChanged);
        // 
        // immediateRadioButton
        // 
        immediateRadioButton.AutoSize = true;
        immediateRadioButton.BackColor = Color.WhiteSmoke;
        immediateRadioButton.Location = new Point(12, 4);
        immediateRadioButton.Name = StringTable.Get(-389101412);
        immediateRadioButton.Size = new Size(166, 19);
        immediateRadioButton.TabIndex = 0;
        immediateRadioButton.TabStop = true;
        immediateRadioButton.Text = StringTable.Get(-389101395);
        immediateRadioButton.UseVisualStyleBackColor = false;
        immediateRadioButton.CheckedChanged += new EventHandler(immediateRadioButton_CheckedChanged);
        // 
        // immediateLabel
        // 
        immediateLabel.BackColor = Color.WhiteSmoke;
        immediateLabel.Font = new Font(StringTable.Get(-389129856), 9f);
        immediateLabel.Location = new Point(28, 22);
        immediateLabel.Name = StringTable.Get(-389150385);
        immediateLabel.Size = new Size(673, 61);
        immediateLabel.TabIndex = 1;
        immediateLabel.Text = resources.GetString(StringTable.Get(-389101344));
        // 
        // manualLabel
        // 
        manualLabel.BackColor = Color.WhiteSmoke;
        manualLabel.Font = new Font(StringTable.Get(-389129856), 9f);
        manualLabel.Location = new Point(28, 191);
        manualLabel.Name = StringTable.Get(-389151179);
        manualLabel.Size = new Size(673, 61);
        manualLabel.TabIndex = 5;
        manualLabel.Text = resources.GetString(StringTable.Get(-389101326));
        // 
        // manualRadioButton
        // 
        manualRadioButton.AutoSize = true;
        manualRadioButton.BackColor = Color.WhiteSmoke;
        manualRadioButton.Location = new Point(12, 173);
        manualRadioButton.Name = StringTable.Get(-389101556);
        manualRadioButton.Size = new Size(259, 19);
        manualRadioButton.TabIndex = 4;
        manualRadioButton.TabStop = true;
        manualRadioButton.Text = StringTable.Get(-389101543);
        manualRadioButton.UseVisualStyleBackColor = false;
        manualRadioButton.CheckedChanged += new EventHandler(manualRadioButton_CheckedChanged);
        // 
        // immediateBackgroundLabel
        // 
        immediateBackgroundLabel.BackColor = Color.WhiteSmoke;
        immediateBackgroundLabel.Location = new Point(0, 0);
        immediateBackgroundLabel.Name = StringTable.Get(-389101454);
        immediateBackgroundLabel.Size = new Size(706, 86);
        immediateBackgroundLabel.TabIndex = 12;
        // 
        // delayedBackgroundLabel
        // 
        delayedBackgroundLabel.BackColor = Color.FromArgb(234, 234, 234);
        delayedBackgroundLabel.Location = new Point(0, 85);
        delayedBackgroundLabel.Name = StringTable.Get(-389100650);
        delayedBackgroundLabel.Size = new Size(706, 85);
        delayedBackgroundLabel.TabIndex = 13;
        // 
        // manualBackgroundLabel
        // 
        manualBackgroundLabel.BackColor = Color.WhiteSmoke;
        manualBackgroundLabel.Location = new Point(0, 170);
        manualBackgroundLabel.Name = StringTable.Get(-389100617);
        manualBackgroundLabel.Size = new Size(706, 85);
        manualBackgroundLabel.TabIndex = 14;
        // 
        // modeCaptionLabel
        // 
        modeCaptionLabel.AutoSize = true;
        modeCaptionLabel.Font = new Font(StringTable.Get(-389129856), 9f);
        modeCaptionLabel.ForeColor = SystemColors.ControlText;
        modeCaptionLabel.Location = new Point(64, 122);
        modeCaptionLabel.Name = StringTable.Get(-389137938);
        modeCaptionLabel.Size = new Size(310, 15);
        modeCaptionLabel.TabIndex = 9;
        modeCaptionLabel.Text = StringTable.Get(-389100585);
        // 
        // descriptionLabel
        // 
        descriptionLabel.AutoSize = true;
        descriptionLabel.Font = new Font(StringTable.Get(-389129856), 9f);
        descriptionLabel.Location = new Point(64, 38);
        descriptionLabel.Name = StringTable.Get(-389145919);
        descriptionLabel.Size = new Size(271, 15);
        descriptionLabel.TabIndex = 2;
        descriptionLabel.Text = StringTable.Get(-389100722);
        // 
        // welcomeLabel
        // 
        welcomeLabel.AutoSize = true;
        welcomeLabel.Font = new Font(StringTable.Get(-389129856), 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)238);
        welcomeLabel.ForeColor = Color.SteelBlue;
        welcomeLabel.Location = new Point(64, 12);
        welcomeLabel.Name = StringTable.Get(-389130526);
        welcomeLabel.Size = new Size(201, 21);
        welcomeLabel.TabIndex = 1;
        welcomeLabel.Text = StringTable.Get(-389100679);
        // 
        // logoPictureBox
        // 
        logoPictureBox.Image = (Image)resources.GetObject(StringTable.Get(-389100878));
        logoPictureBox.Location = new Point(12, 12);
        logoPictureBox.Name = StringTable.Get(-389100851);
        logoPictureBox.Size = new Size(48, 48);
        logoPictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
        logoPictureBox.TabIndex = 0;
        logoPictureBox.TabStop = false;
        // 
        // progressTabPage
        // 
        progressTabPage.Controls.Add(cancelLinkLabel);
        progressTabPage.Controls.Add(statusLabel);
        progressTabPage.Location = new Point(4, 5);
        progressTabPage.Name = StringTable.Get(-389125415);
        progressTabPage.Size = new Size(790, 441);
        progressTabPage.TabIndex = 1;
        progressTabPage.Text = StringTable.Get(-389125415);
        progressTabPage.UseVisualStyleBackColor = true;
        // 
        // cancelLinkLabel
        // 
        cancelLinkLabel.AutoSize = true;
        cancelLinkLabel.Font = new Font(StringTable.Get(-389129856), 12f, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
        cancelLinkLabel.LinkColor = Color.DodgerBlue;
        cancelLinkLabel.Location = new Point(355, 218);
        cancelLinkLabel.Name = StringTable.Get(-389125399);
        cancelLinkLabel.Size = new Size(64, 21);
        cancelLinkLabel.TabIndex = 1;
        cancelLinkLabel.TabStop = true;
        cancelLinkLabel.Text = StringTable.Get(-389125382);
        cancelLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(cancelLinkLabel_LinkClicked);
        // 
        // statusLabel
        // 
        statusLabel.Font = new Font(StringTable.Get(-389129856), 18f, FontStyle.Bold, GraphicsUnit.Point, (byte)238);
        statusLabel.ForeColor = Color.Gray;
        statusLabel.Location = new Point(8, 183);
        statusLabel.Name = StringTable.Get(-389125615);
        statusLabel.Size = new Size(774, 32);
        statusLabel.TabIndex = 0;
        statusLabel.Text = StringTable.Get(-389133892);
        statusLabel.TextAlign = ContentAlignment.MiddleCenter;
        // 
        // previewTabPage
        // 
        previewTabPage.Location = new Point(4, 5);
        previewTabPage.Name = StringTable.Get(-389100846);
        previewTabPage.Size = new Size(790, 441);
        previewTabPage.TabIndex = 2;
        previewTabPage.Text = StringTable.Get(-389100846);
        previewTabPage.UseVisualStyleBackColor = true;
        // 
        // panel
        // 
        panel.Controls.Add(mainToolStrip);
        panel.Dock = DockStyle.Top;
        panel.SetEndColor(SystemColors.Control);
        panel.SetGradientMode(System.Drawing.Drawing2D.LinearGradientMode.Vertical);
        panel.SetStartColor(SystemColors.Control);
        panel.Location = new Point(0, 0);
        panel.Name = StringTable.Get(-389141075);
        panel.Size = new Size(798, 42);
        panel.TabIndex = 3;
        // 
        // mainToolStrip
        // 
        mainToolStrip.AutoSize = false;
        mainToolStrip.BackColor = Color.FromArgb(56, 105, 146);
        mainToolStrip.GripStyle = ToolStripGripStyle.Hidden;
        mainToolStrip.ImageScalingSize = new Size(32, 32);
        mainToolStrip.Items.AddRange(new ToolStripItem[] {
            closeButton,
            startButton,
            helpButton,
            settingsButton,
            backupSeparator,
            helpButton2,
            createButton,
            sendButton,
            manualSendButton,
            outButton});
        mainToolStrip.Location = new Point(0, 0);
        mainToolStrip.Name = StringTable.Get(-389131146);
        mainToolStrip.ShowItemToolTips = false;
        mainToolStrip.Size = new Size(798, 42);
        mainToolStrip.TabIndex = 3;
        // 
        // closeButton
        // 
        closeButton.BackColor = Color.FromArgb(56, 105, 146);
        closeButton.Font = new Font(StringTable.Get(-389129856), 9f, FontStyle.Bold);
        closeButton.ForeColor = Color.White;
        closeButton.ImageTransparentColor = Color.Magenta;
        closeButton.Name = StringTable.Get(-389100831);
        closeButton.Size = new Size(46, 39);
        closeButton.Text = StringTable.Get(-389100809);
        closeButton.TextImageRelation = TextImageRelation.ImageAboveText;
        closeButton.Click += new EventHandler(closeButton_Click);
        // 
        // startButton
        // 
        startButton.BackColor = Color.FromArgb(56, 105, 146);
        startButton.Font = new Font(StringTable.Get(-389129856), 9f, FontStyle.Bold);
        startButton.ForeColor = Color.White;
        startButton.ImageTransparentColor = Color.Magenta;
        startButton.Name = StringTable.Get(-389100805);
        startButton.Size = new Size(23, 39);
        startButton.Text = StringTable.Get(-389129871);
        startButton.TextImageRelation = TextImageRelation.ImageAboveText;
        startButton.Click += new EventHandler(startButton_Click);
        // 
        // helpButton
        // 
        helpButton.Alignment = ToolStripItemAlignment.Right;
        helpButton.BackColor = Color.FromArgb(56, 105, 146);
        helpButton.Font = new Font(StringTable.Get(-389129856), 9f, FontStyle.Bold);
        helpButton.ForeColor = Color.White;
        helpButton.ImageTransparentColor = Color.Magenta;
        helpButton.Name = StringTable.Get(-389146568);
        helpButton.Size = new Size(67, 39);
        helpButton.Text = StringTable.Get(-389146546);
        helpButton.TextImageRelation = TextImageRelation.ImageAboveText;
        helpButton.Click += new EventHandler(helpButton_Click);
        // 
        // settingsButton
        // 
        settingsButton.Alignment = ToolStripItemAlignment.Right;
        settingsButton.BackColor = Color.FromArgb(56, 105, 146);
        settingsButton.Font = new Font(StringTable.Get(-389129856), 9f, FontStyle.Bold);
        settingsButton.ForeColor = Color.White;
        settingsButton.ImageTransparentColor = Color.Magenta;
        settingsButton.Name = StringTable.Get(-389101048);
        settingsButton.Size = new Size(64, 39);
        settingsButton.Text = StringTable.Get(-389120828);
        settingsButton.TextImageRelation = TextImageRelation.ImageAboveText;
        settingsButton.Click += new EventHandler(settingsButton_Click);
        // 
        // backupSeparator
        // 
        backupSeparator.Margin = new Padding(1, 0, 3, 0);
        backupSeparator.Name = StringTable.Get(-389101025);
        backupSeparator.Size = new Size(6, 42);
        // 
        // helpButton2
        // 
        helpButton2.BackColor = Color.FromArgb(56, 105, 146);
        helpButton2.Font = new Font(StringTable.Get(-389129856), 9f, FontStyle.Bold);
        helpButton2.ForeColor = Color.White;
        helpButton2.ImageTransparentColor = Color.Magenta;
        helpButton2.Name = StringTable.Get(-389101011);
        helpButton2.Size = new Size(23, 39);
        helpButton2.Text = StringTable.Get(-389129871);
        helpButton2.TextImageRelation = TextImageRelation.ImageAboveText;
        // 
        // createButton
        // 
        createButton.BackColor = Color.FromArgb(56, 105, 146);
        createButton.Font = new Font(StringTable.Get(-389129856), 9f, FontStyle.Bold);
        createButton.ForeColor = Color.White;
        createButton.ImageTransparentColor = Color.Magenta;
        createButton.Name = StringTable.Get(-389100988);
        createButton.Size = new Size(23, 39);
        createButton.Text = StringTable.Get(-389129871);
        createButton.TextImageRelation = TextImageRelation.ImageAboveText;
        // 
        // sendButton
        // 
        sendButton.BackColor = Color.FromArgb(56, 105, 146);
        sendButton.Font = new Font(StringTable.Get(-389129856), 9f, FontStyle.Bold);
        sendButton.ForeColor = Color.White;
        sendButton.ImageTransparentColor = Color.Magenta;
        sendButton.Name = StringTable.Get(-389100973);
        sendButton.Size = new Size(23, 39);
        sendButton.Text = StringTable.Get(-389129871);
        sendButton.TextImageRelation = TextImageRelation.ImageAboveText;
        // 
        // manualSendButton
        // 
        manualSendButton.BackColor = Color.FromArgb(56, 105, 146);
        manualSendButton.Font = new Font(StringTable.Get(-389129856), 9f, FontStyle.Bold);
        manualSendButton.ForeColor = Color.White;
        manualSendButton.ImageTransparentColor = Color.Magenta;
        manualSendButton.Name = StringTable.Get(-389100950);
        manualSendButton.Size = new Size(23, 39);
        manualSendButton.Text = StringTable.Get(-389129871);
        manualSendButton.TextImageRelation = TextImageRelation.ImageAboveText;
        // 
        // outButton
        // 
        outButton.Alignment = ToolStripItemAlignment.Right;
        outButton.BackColor = Color.FromArgb(56, 105, 146);
        outButton.Font = new Font(StringTable.Get(-389129856), 9f, FontStyle.Bold);
        outButton.ForeColor = Color.White;
        outButton.ImageTransparentColor = Color.Magenta;
        outButton.Name = StringTable.Get(-389125485);
        outButton.Size = new Size(81, 39);
        outButton.Text = StringTable.Get(-389148247);
        outButton.TextImageRelation = TextImageRelation.ImageAboveText;
        outButton.Click += new EventHandler(outButton_Click);
        // 
        // callTimer
        // 
        callTimer.Interval = 2000;
        callTimer.Tick += new EventHandler(callTimer_Tick);
        // 
        // MainForm2
        // 
        AutoScaleDimensions = new SizeF(7f, 15f);
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = Color.White;
        ClientSize = new Size(798, 514);
        Controls.Add(pages);
        Controls.Add(statusStrip);
        Controls.Add(panel);
        Font = new Font(StringTable.Get(-389129856), 9f);
        Icon = (Icon)resources.GetObject(StringTable.Get(-389133159));
        MaximizeBox = false;
        Name = StringTable.Get(-389100159);
        StartPosition = FormStartPosition.CenterScreen;
        Text = StringTable.Get(-389129871);
        TopMost = true;
        FormClosed += new FormClosedEventHandler(OnFormClosed);
        Load += new EventHandler(MainForm2_Load);
        Shown += new EventHandler(MainForm2_Shown);
        statusStrip.ResumeLayout(false);
        statusStrip.PerformLayout();
        pages.ResumeLayout(false);
        mainTabPage.ResumeLayout(false);
        mainTabPage.PerformLayout();
        noticeTabs.ResumeLayout(false);
        noticeTabPage.ResumeLayout(false);
        noticeTabPage.PerformLayout();
        warningTabPage.ResumeLayout(false);
        warningTabPage.PerformLayout();
        statusBackgroundPanel.ResumeLayout(false);
        statusBackgroundPanel.PerformLayout();
        modeGroup.ResumeLayout(false);
        optionsPanel.ResumeLayout(false);
        optionsPanel.PerformLayout();
        ((ISupportInitialize)logoPictureBox).EndInit();
        progressTabPage.ResumeLayout(false);
        progressTabPage.PerformLayout();
        panel.ResumeLayout(false);
        mainToolStrip.ResumeLayout(false);
        mainToolStrip.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }
}
