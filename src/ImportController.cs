/*
 * Sets up and holds one run of a tool that works against MonS3API data. InitializeSession reads
 * mode flags, paths and options from the command line and ini files, loads the library, connects
 * its program and agenda objects, logs in, picks a fiscal year and fills a RunData instance with
 * the results. The path and message builders, UpdateDatabase and ValidateSession then read that
 * shared RunData, so they depend on InitializeSession having run first. All user-facing messages
 * pass through ShowMessage, which uses the interactive flag to choose between writing to the
 * logger and showing a dialog. RunData also keeps the library objects and offers paired
 * BeginAccess and EndAccess calls around work on the data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using MonS3API;

internal sealed partial class ImportController
{
	// Fields
	private ProgressForm progressForm;

	private VoidCallback config;

	private ToolStrip toolStrip;

	private ActivityLogger logger;

	private bool verbose;

	/// <summary>
	/// When true, ShowMessage writes text only to the logger and answers OK without a dialog; when
	/// false, it hides the progress window and shows a MessageBox. InitializeSession sets it once
	/// from the command line.
	/// </summary>
	private bool interactive;

	private ReportType reportType;

	private bool running;

	/// <summary>
	/// Shared session state filled step by step by InitializeSession; the builders below format
	/// null values until the fields they read have been set.
	/// </summary>
	private RunData runData;

	private DataValidator validator;

	private SettingsStore settingsStore;

	private ConfigStore configStore;

	/// <summary>
	/// This and the four fields below are set together only by a successful LoadSettings, copied
	/// from the license object; otherwise they keep their defaults.
	/// </summary>
	private string environmentTag;

	private int pendingCount;

	private DateTime startedAt;

	private bool completed;

	private bool cancelled;

	private List<string> messages;
	// Constructors
	public ImportController()
	{
		// The progress form is created once, given this controller, and reused by every
		// ShowProgress and HideProgress call.
		progressForm = new ProgressForm(this);
		// RunData exists from construction so getters never return null, but its fields stay null
		// until InitializeSession sets them.
		runData = new RunData();
		messages = new List<string>();
	}

	// Methods
	public VoidCallback GetConfig()
	{
		return config;
	}

	public void SetConfig(VoidCallback value)
	{
		config = value;
	}

	public ToolStrip GetToolStrip()
	{
		return toolStrip;
	}

	public void SetToolStrip(ToolStrip value)
	{
		toolStrip = value;
	}

	public string GetAppDirectory()
	{
		string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
		return Helpers.GridHelpers.AppendDirectorySeparator(baseDirectory);
	}

	public string GetTempFilePath()
	{
		// Appends one name from the string table to the system temp folder, with a separator
		// placed between them by the helper.
		string polzakladKonfigurace = Helpers.GridHelpers.AppendDirectorySeparator(Path.GetTempPath()) + StringTable.bih(-389111764);
		return polzakladKonfigurace;
	}

	public string GetSettingsFilePath()
	{
		string polzakladKonfigurace = GetAppDirectory() + StringTable.bih(-389111726);
		return polzakladKonfigurace;
	}

	public string BuildStatusMessage()
	{
		// Reads AgendaPath and SafeUserName, which InitializeSession sets only near its end, so
		// calling this earlier formats null values.
		string strCestaProLogy = string.Format(StringTable.bih(-389111699), runData.GetAgendaPath(), runData.GetSafeUserName());
		return strCestaProLogy;
	}

	public string FormatCompanyName()
	{
		string cestaDataMain = string.Format(StringTable.bih(-389110906), runData.GetAgendaPath());
		return cestaDataMain;
	}

	public string FormatDataName()
	{
		string strCestaDataMain = string.Format(StringTable.bih(-389110884), runData.GetAgendaPath());
		return strCestaDataMain;
	}

	public string FormatDataPath()
	{
		string strCestaData = string.Format(StringTable.bih(-389110870), runData.GetDataPath());
		return strCestaData;
	}

	public string GetCommonDataDirectory()
	{
		// UpdateDatabase opens this result as an ini file, so the appended name is a file inside
		// the common application data folder, not a folder.
		string strCest = Helpers.GridHelpers.AppendDirectorySeparator(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)) + StringTable.bih(-389110848);
		return strCest;
	}

	public string GetVersionFilePath()
	{
		string strCesta = string.Format(StringTable.bih(-389110803), GetAppDirectory());
		return strCesta;
	}

	public string GetDatabaseFilePath()
	{
		string polzakla = GetAppDirectory() + StringTable.bih(-389111039);
		return polzakla;
	}

	public string GetDataFolder()
	{
		// Depends on DataPath; GetBackupFolder extends this path, and InitializeSession creates
		// the logger in that backup folder.
		string strCesta = Helpers.GridHelpers.AppendDirectorySeparator(runData.GetDataPath()) + StringTable.bih(-389111022);
		return strCesta;
	}

	public string GetBackupFolder()
	{
		string strCesta = GetDataFolder() + StringTable.bih(-389110995);
		return strCesta;
	}

	public ActivityLogger GetLogger()
	{
		return logger;
	}

	public void SetLogger(ActivityLogger value)
	{
		logger = value;
	}

	public bool IsVerbose()
	{
		return verbose;
	}

	public void SetVerbose(bool value)
	{
		verbose = value;
	}

	public bool IsInteractive()
	{
		return interactive;
	}

	public void SetInteractive(bool value)
	{
		interactive = value;
	}

	public ReportType GetReportType()
	{
		return reportType;
	}

	public void SetReportType(ReportType value)
	{
		reportType = value;
	}

	public bool IsRunning()
	{
		return running;
	}

	public void SetRunning(bool value)
	{
		running = value;
	}

	public string GetProductVersion()
	{
		string strVerze = Application.ProductVersion;
		return strVerze;
	}

	public string FormatVersionNumber()
	{
		string strNovaVerze = Application.ProductVersion;
		string[] polVerzeKteraRozdelena = strNovaVerze.Split('.');
		strNovaVerze = string.Format(StringTable.bih(-389110991), polVerzeKteraRozdelena[0], polVerzeKteraRozdelena[1], polVerzeKteraRozdelena[2]);
		return strNovaVerze;
	}

	public DateTime GetReleaseDate()
	{
		DateTime datPredbezneUkonceni = new DateTime(2025, 10, 20);
		return datPredbezneUkonceni;
	}

	public string GetAppName()
	{
		string data = StringTable.bih(-389100679);
		return data;
	}

	public RunData GetRunData()
	{
		return runData;
	}

	public void SetRunData(RunData value)
	{
		runData = value;
	}

	public DataValidator GetValidator()
	{
		return validator;
	}

	public void SetValidator(DataValidator value)
	{
		validator = value;
	}

	public SettingsStore GetSettingsStore()
	{
		return settingsStore;
	}

	public void SetSettingsStore(SettingsStore value)
	{
		settingsStore = value;
	}

	public ConfigStore GetConfigStore()
	{
		return configStore;
	}

	public void SetConfigStore(ConfigStore value)
	{
		configStore = value;
	}

	public string GetEnvironmentTag()
	{
		return environmentTag;
	}

	public void SetEnvironmentTag(string value)
	{
		environmentTag = value;
	}

	public int GetPendingCount()
	{
		return pendingCount;
	}

	public void SetPendingCount(int value)
	{
		pendingCount = value;
	}

	public DateTime GetStartedAt()
	{
		return startedAt;
	}

	public void SetStartedAt(DateTime value)
	{
		startedAt = value;
	}

	public bool IsCompleted()
	{
		return completed;
	}

	public void SetCompleted(bool value)
	{
		completed = value;
	}

	public bool IsCancelled()
	{
		return cancelled;
	}

	public void SetCancelled(bool value)
	{
		cancelled = value;
	}

	public List<string> GetMessages()
	{
		return messages;
	}

	public void SetMessages(List<string> value)
	{
		messages = value;
	}

	public void ShowProgress(string text, bool zobrazitProcenta)
	{
		progressForm.Show();
		// Setting TopMost and then clearing it after DoEvents lifts the window above others once
		// without pinning it on top.
		progressForm.TopMost = true;
		// DoEvents lets the form paint, because the caller's work runs on the UI thread and would
		// otherwise block repainting until it returns.
		Application.DoEvents();
		progressForm.TopMost = false;
		progressForm.SetStatusText(text);
		progressForm.SetProgressBarVisible(zobrazitProcenta);
		Application.DoEvents();
	}

	public void HideProgress()
	{
		progressForm.Hide();
		Application.DoEvents();
	}

	public DialogResult ShowMessage(string text, string popisek, MessageBoxButtons tlacitka, MessageBoxIcon ikona, bool forceLog)
	{
		// Text is logged when the interactive flag is set or the caller forces it, and only if a
		// logger already exists; before one is created, such text is not written.
		if (IsInteractive() || forceLog)
		{
			if (GetLogger() != null)
			{
				GetLogger().WriteLog(text);
			}
		}

		// In this mode no dialog appears, so callers that test the result always see OK whatever
		// buttons were requested.
		if (IsInteractive())
		{
			return DialogResult.OK;
		}

		// The progress window is hidden first so it cannot cover the modal message box.
		HideProgress();
		DialogResult odpoved = MessageBox.Show(text, popisek, tlacitka, ikona);
		return odpoved;
	}

	public DialogResult ShowInfoMessage(string text, bool forceLog)
	{
		DialogResult odpoved = ShowMessage(text, StringTable.bih(-389128450), MessageBoxButtons.OK, MessageBoxIcon.Information, forceLog);
		return odpoved;
	}

	public DialogResult ShowErrorMessage(string text, bool forceLog)
	{
		DialogResult odpoved = ShowMessage(text, StringTable.bih(-389130198), MessageBoxButtons.OK, MessageBoxIcon.Error, forceLog);
		return odpoved;
	}

	public bool EnsureDirectory(string cesta)
	{
		// An existing folder counts as success without any write; only creation can fail.
		if (!Directory.Exists(cesta))
		{
			try
			{
				Directory.CreateDirectory(cesta);
			}
			catch (Exception ex)
			{
				// The failure is reported with forceLog false, so outside interactive mode it
				// appears as a dialog but is not logged.
				ShowErrorMessage(string.Format(StringTable.bih(-389110974), cesta, ex.Message), false);
				return false;
			}
		}

		return true;
	}

	public bool LoadSettings(bool aktualizacniSablona, bool testovaciRezim)
	{
		bool vysledek = false;
		string text = string.Empty;
		// The license object receives the app name and the three-part version from
		// FormatVersionNumber; the other constructor arguments are passed through unchanged.
		ProductLicense cInstaluj = new ProductLicense(11912, 20, GetAppName(), FormatVersionNumber(), StringTable.bih(-389111109), StringTable.bih(-389111083), Helpers.GridHelpers.AppendDirectorySeparator(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)) + StringTable.bih(-389111048), false, text);

		// Both branches copy the same five values into the fields; they differ only in which gf
		// call decides success, and the second passes testovaciRezim.
		if (aktualizacniSablona)
		{
			if (cInstaluj.gf())
			{
				SetEnvironmentTag(cInstaluj.buk());
				SetPendingCount(cInstaluj.bub());
				SetStartedAt(cInstaluj.bts());
				SetCompleted(cInstaluj.bul());
				SetCancelled(cInstaluj.bum());
				vysledek = true;
			}
		}
		else if (cInstaluj.gf(testovaciRezim))
		{
			SetEnvironmentTag(cInstaluj.buk());
			SetPendingCount(cInstaluj.bub());
			SetStartedAt(cInstaluj.bts());
			SetCompleted(cInstaluj.bul());
			SetCancelled(cInstaluj.bum());
			vysledek = true;
		}

		// On any failure the error text comes from the license object itself.
		if (!vysledek)
		{
			ShowErrorMessage(cInstaluj.GetErrorMessage(), false);
		}

		return vysledek;
	}

	/// <summary>
	/// Builds the whole session in a fixed order: mode flags, paths and logger, data version,
	/// configuration, data connection, login, agenda, fiscal year, then agenda details. Each step relies
	/// on values set by earlier ones. Any failure shows an error and returns false, leaving the
	/// session half built.
	/// </summary>
	public bool InitializeSession()
	{
		string strIcoPomDat;
		string polKeStazeni;
		AgendaQuery agendaQuery;

		// Verbose mode depends only on whether a certain file exists in the application folder;
		// UpdateDatabase later passes this flag to DatabaseSync.
		if (File.Exists(string.Format(StringTable.bih(-389111247), GetAppDirectory())))
		{
			SetVerbose(true);
		}
		else
		{
			SetVerbose(false);
		}

		// The whole command line is upper-cased, so the token is found whatever its case; its
		// presence clears the interactive flag.
		if (Environment.CommandLine.ToUpper().Contains(StringTable.bih(-389111218)))
		{
			SetInteractive(false);
		}
		else
		{
			SetInteractive(true);
		}

		if (IsInteractive())
		{
			// Program path is the application folder cut back by one path element, as computed by
			// GetParentDirectory.
			runData.SetProgramPath(GetParentDirectory());
			string iniPath = runData.GetProgramPath() + StringTable.bih(-389111203);
			// Without this ini file the data path cannot be found, so start-up stops here.
			if (!File.Exists(iniPath))
			{
				ShowErrorMessage(string.Format(StringTable.bih(-389111187), iniPath), false);
				return false;
			}

			IniFile obj = new IniFile(iniPath);
			runData.SetDataPath(Helpers.GridHelpers.AppendDirectorySeparator(obj.ReadValue(StringTable.bih(-389110387), StringTable.bih(-389110371), string.Empty)));
			IniFile obj2 = new IniFile(runData.GetDataPath() + StringTable.bih(-389110356));
			// Version text is read from a second ini file under the data path, with a default from
			// the string table when the key is missing.
			runData.SetVersionText(obj2.ReadValue(StringTable.bih(-389137904), StringTable.bih(-389110349), StringTable.bih(-389129735)));
			// The backup folder must exist before the logger, which writes into it, is created on
			// the next line.
			if (!EnsureDirectory(GetBackupFolder()))
			{
				return false;
			}

			SetLogger(new ActivityLogger(GetBackupFolder()));
			// TryGetArgument matches this key as a case-insensitive prefix of one argument; the
			// rest of that argument becomes the agenda key.
			if (TryGetArgument(StringTable.bih(-389110323), out strIcoPomDat))
			{
				runData.SetAgendaKey(strIcoPomDat);
				// Agenda path is formatted from the data path and the agenda key just read.
				runData.SetAgendaPath(string.Format(StringTable.bih(-389110314), runData.GetDataPath(), runData.GetAgendaKey()));
			}
			else
			{
				ShowErrorMessage(StringTable.bih(-389110301), true);
				return false;
			}

			// Report type starts as None and changes only if the mode argument, upper-cased,
			// equals one of two table strings; anything else leaves None and stops start-up below.
			SetReportType(ReportType.None);
			if (TryGetArgument(StringTable.bih(-389110404), out strIcoPomDat))
			{
				string polREZIM = strIcoPomDat.ToUpper();
				if (polREZIM == StringTable.bih(-389134758))
				{
					SetReportType(ReportType.AktualniDluzniciEmailovyReport);
				}
				else if (polREZIM == StringTable.bih(-389093689))
				{
					SetReportType(ReportType.OdeslaniUpominek);
				}
			}

			if (GetReportType() == ReportType.None)
			{
				ShowErrorMessage(StringTable.bih(-389110651), true);
				return false;
			}
		}
		else
		{
			// Outside interactive mode a progress window without a percentage bar is shown while
			// start-up runs.
			ShowProgress(StringTable.bih(-389097398), false);
			if (TryGetCommandLineValue(StringTable.bih(-389110768), Environment.CommandLine, out strIcoPomDat))
			{
				runData.SetYearPath(Helpers.GridHelpers.AppendDirectorySeparator(strIcoPomDat));
			}

			// The year path is required here, because the agenda path, data path, agenda key and
			// year extension are all derived from it.
			if (string.IsNullOrEmpty(runData.GetYearPath()))
			{
				ShowErrorMessage(StringTable.bih(-389110747), false);
				return false;
			}

			// ResolveDataPath gives the folder one level above the year folder for the agenda and
			// two levels above for the data, each after checking folder names; a failed check
			// yields an empty string.
			runData.SetAgendaPath(ResolveDataPath(runData.GetYearPath(), true));
			runData.SetDataPath(ResolveDataPath(runData.GetYearPath(), false));
			// The following keys are optional; a missing key leaves the earlier value, which is
			// null for fields not set yet.
			if (TryGetCommandLineValue(StringTable.bih(-389110664), Environment.CommandLine, out strIcoPomDat))
			{
				runData.SetLoginName(strIcoPomDat);
			}

			if (TryGetCommandLineValue(StringTable.bih(-389109873), Environment.CommandLine, out strIcoPomDat))
			{
				runData.SetConfigName(strIcoPomDat);
			}

			if (TryGetCommandLineValue(StringTable.bih(-389095790), Environment.CommandLine, out strIcoPomDat))
			{
				runData.SetProgramPath(Helpers.GridHelpers.AppendDirectorySeparator(strIcoPomDat));
			}

			if (TryGetCommandLineValue(StringTable.bih(-389109864), Environment.CommandLine, out strIcoPomDat))
			{
				runData.SetVersionText(strIcoPomDat);
			}

			// Agenda key and year extension are the last path elements of the agenda and year
			// paths, with one table string removed from each.
			runData.SetAgendaKey(Helpers.GridHelpers.GetLastPathElement(Helpers.GridHelpers.RemoveDirectorySeparator(runData.GetAgendaPath())).Replace(StringTable.bih(-389147981), string.Empty));
			runData.SetYearExt(Helpers.GridHelpers.GetLastPathElement(Helpers.GridHelpers.RemoveDirectorySeparator(runData.GetYearPath())).Replace(StringTable.bih(-389147981), string.Empty));
			if (!EnsureDirectory(GetBackupFolder()))
			{
				return false;
			}

			SetLogger(new ActivityLogger(GetBackupFolder()));
		}

		if (IsInteractive())
		{
			// Both branches created the logger before this point, so it is never null here.
			GetLogger().WriteLog(StringTable.bih(-389109843));
		}

		decimal p;

		// The table string is replaced by the current culture's currency decimal separator so
		// decimal.TryParse reads the version with the separator it expects.
		if (decimal.TryParse(runData.GetVersionText().Replace(StringTable.bih(-389147981), System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator), out p))
		{
			runData.SetVersion(p);
		}
		else
		{
			ShowErrorMessage(StringTable.bih(-389109786), false);
			return false;
		}

		// Versions below 20 are rejected; for example 19.5 stops start-up while 20 or 20.1
		// continues.
		if (runData.GetVersion() < 20m)
		{
			ShowErrorMessage(string.Format(StringTable.bih(-389109953), runData.GetVersion().ToString()), false);
			return false;
		}

		// ConfigStore receives this controller, so it can read the run data and paths set up so
		// far.
		SetConfigStore(new ConfigStore(this));
		if (!GetConfigStore().LoadSettings())
		{
			ShowErrorMessage(GetConfigStore().ErrorMessage(), false);
			return false;
		}

		if (IsInteractive())
		{
			// Interactive mode takes the login name from the configuration store; the other mode
			// keeps the value from the command line.
			runData.SetLoginName(GetConfigStore().LoginName());
		}

		try
		{
			// The library is loaded from a file in the application folder and pointed at the data
			// path; any exception ends start-up with its message.
			runData.SetLibrary(new MonS3APIDataMain());
			runData.GetLibrary().LoadDLL(string.Format(StringTable.bih(-389110193), GetAppDirectory()), StringTable.bih(-389110176));
			runData.GetLibrary().SetDataPath(runData.GetDataPath());
		}
		catch (Exception ex)
		{
			ShowErrorMessage(string.Format(StringTable.bih(-389110153), ex.Message), false);
			return false;
		}

		try
		{
			runData.SetProgram(runData.GetLibrary().GetProgramInstance());
			// The program object is configured before ConnectData, in the same way as the agenda
			// object below.
			runData.GetProgram().SettingErrorIfColNotFound = true;
			runData.GetProgram().ConnectData();
		}
		catch (Exception ex)
		{
			ShowErrorMessage(string.Format(StringTable.bih(-389064448), runData.GetDataPath(), ex.Message), false);
			return false;
		}

		// Login uses the value from the command line, or in interactive mode the configuration's
		// file path set just above. The interactive message gets extra text appended.
		if (!runData.GetProgram().Login(runData.GetLoginName()))
		{
			string polAutorizace = StringTable.bih(-389064343);
			if (IsInteractive())
			{
				polAutorizace += StringTable.bih(-389064490);
			}

			ShowErrorMessage(polAutorizace, false);
			return false;
		}

		try
		{
			// The agenda object is bound to the agenda key before it connects.
			runData.SetAgenda(runData.GetLibrary().GetAgendaInstance());
			runData.GetAgenda().SetAgenda(runData.GetAgendaKey());
			runData.GetAgenda().SettingErrorIfColNotFound = true;
			runData.GetAgenda().ConnectData();
		}
		catch (Exception ex)
		{
			ShowErrorMessage(string.Format(StringTable.bih(-389063931), runData.GetAgendaKey(), ex.Message), false);
			return false;
		}

		// The config name is replaced by the logged-in user's, overwriting any command-line value;
		// a blank result falls back to a table default.
		runData.SetConfigName(runData.GetProgram().GetUserInfo().ConfigName);
		if (string.IsNullOrEmpty(runData.GetConfigName().Trim()))
		{
			runData.SetConfigName(StringTable.bih(-389063842));
		}

		runData.SetEncodedUserName(XmlConvert.EncodeName(runData.GetConfigName()));
		// Besides this masked form, an XML-name-encoded form is stored; BuildStatusMessage uses
		// the masked one.
		runData.SetSafeUserName(MaskDigits(runData.GetConfigName(), '_'));
		if (IsInteractive())
		{
			runData.SetYear(null);
			// Picks the first year, in the order FilterYearsFrom returns them, whose range
			// contains today's date with both ends inclusive.
			foreach (MonS3APIYear binRok in MonS3DataHelper.FilterYearsFrom(runData.GetAgenda(), false, DateTime.MinValue))
			{
				if (DateTime.Now.Date >= binRok.DateFrom)
				{
					if (DateTime.Now.Date <= binRok.DateTo)
					{
						runData.SetYear(binRok);
						break;
					}
				}
			}

			if (runData.GetYear() == null)
			{
				ShowErrorMessage(StringTable.bih(-389063828), true);
				return false;
			}

			runData.SetYearExt(runData.GetYear().Ext);
			// The year path is rebuilt from the agenda path and the chosen year's extension,
			// because this mode received no year path.
			runData.SetYearPath(string.Format(StringTable.bih(-389064177), runData.GetAgendaPath(), runData.GetYearExt()));
		}
		else
		{
			// The other mode looks up the year by the extension taken from the command-line year
			// path; no match stops start-up.
			runData.SetYear(MonS3DataHelper.FindYearByExt(runData.GetAgenda(), runData.GetYearExt()));
			if (runData.GetYear() == null)
			{
				ShowErrorMessage(StringTable.bih(-389063828), true);
				return false;
			}
		}

		// This section name is the same table string that ResolveDataPath checks in folder names,
		// keyed here by the chosen year's number.
		agendaQuery = new AgendaQuery(runData.GetAgenda(), StringTable.bih(-389064167), runData.GetYear().Year);
		runData.SetCurrencyName(agendaQuery.ReadValue(StringTable.bih(-389064157), StringTable.bih(-389064144), string.Empty));
		// IsYearOpen issues its own query against the agenda connected above.
		runData.SetYearOpen(IsYearOpen(runData.GetYear().Year));
		runData.SetCompanyName(runData.GetAgenda().GetAgendaInfo().Name);
		runData.SetCompanyId(runData.GetAgenda().GetAgendaInfo().IC);
		// A second query on another section, using 0 as its year, supplies the user name and the
		// workstation parts.
		agendaQuery = new AgendaQuery(runData.GetAgenda(), StringTable.bih(-389064107), 0);
		runData.SetUserName(agendaQuery.ReadValue(StringTable.bih(-389064102), StringTable.bih(-389102908), string.Empty));
		polKeStazeni = agendaQuery.ReadValue(StringTable.bih(-389064102), StringTable.bih(-389064069), string.Empty);
		runData.SetWorkstation(agendaQuery.ReadValue(StringTable.bih(-389064102), StringTable.bih(-389063256), string.Empty));
		// When the second value is non-empty it is combined with the workstation by a table
		// format; otherwise the workstation stays as read.
		if (!string.IsNullOrEmpty(polKeStazeni))
		{
			runData.SetWorkstation(string.Format(StringTable.bih(-389123066), polKeStazeni, runData.GetWorkstation()));
		}

		if (IsInteractive())
		{
			GetLogger().WriteLog(string.Format(StringTable.bih(-389063211), runData.GetCompanyName(), runData.GetAgendaKey()));
		}

		// The settings store is created last, so it sees fully populated run data.
		SetSettingsStore(new SettingsStore(this, StringTable.bih(-389149846)));

		return true;
	}

	public string FormatAndLog(string text, bool messageBox)
	{
		// Only formats the text and optionally shows it as an error; the formatted text is
		// returned in either case.
		string polText = string.Format(StringTable.bih(-389063408), text);
		if (messageBox)
		{
			ShowErrorMessage(polText, false);
		}

		return polText;
	}

	public void LogMessage(string text)
	{
		ShowInfoMessage(FormatLogLine(text, true), false);
	}

	public string FormatLogLine(string text, bool enter)
	{
		// With enter set a newline follows the text; otherwise a table string does.
		string polText = string.Format(StringTable.bih(-389063615), text, enter ? Environment.NewLine : StringTable.bih(-389129751));
		return polText;
	}

	public bool UpdateDatabase()
	{
		// The version file must exist, because its value decides whether templates need
		// installing.
		if (!File.Exists(GetVersionFilePath()))
		{
			ShowErrorMessage(string.Format(StringTable.bih(-389062930), GetVersionFilePath()), false);
			return false;
		}

		string verzeLbl = string.Empty;
		IniFile cLbl = new IniFile(GetVersionFilePath());
		string cestaRootAcc = StringTable.bih(-389063061);
		{
			verzeLbl = cLbl.ReadValue(cestaRootAcc, StringTable.bih(-389063047), string.Empty);
			string polVerze = string.Empty;
			// The common-data path is read as an ini file with the same section and key; equal
			// values, including both empty, mean the templates are current, so nothing is done.
			cLbl = new IniFile(GetCommonDataDirectory());
			polVerze = cLbl.ReadValue(cestaRootAcc, StringTable.bih(-389063047), string.Empty);
			if (verzeLbl == polVerze)
			{
				return true;
			}
		}

		string strCesta = string.Format(StringTable.bih(-389066356), GetDatabaseFilePath());
		// The template file is looked for under the application folder and must exist before any
		// install begins.
		if (!File.Exists(strCesta))
		{
			ShowErrorMessage(string.Format(StringTable.bih(-389062930), strCesta), false);
			return false;
		}

		DataTable dtbSablona = new DataTable(StringTable.bih(-389128673));
		try
		{
			// Any read failure, such as a missing file or malformed XML, is reported with the file
			// path and stops the update.
			dtbSablona.ReadXml(strCesta);
		}
		catch (Exception ex)
		{
			ShowErrorMessage(string.Format(StringTable.bih(-389130178), strCesta, ex.Message), false);
			return false;
		}

		// The sync works on the application folder and the formatted data path, and takes the
		// verbose flag set by InitializeSession.
		DatabaseSync sync = new DatabaseSync(0, null, GetAppDirectory(), FormatDataPath(), true);
		sync.SetVerbose(IsVerbose());
		if (!sync.InstallTemplates(dtbSablona))
		{
			ShowErrorMessage(string.Format(StringTable.bih(-389066343), sync.GetErrorMessage()), false);
			// ReleaseData is called on both the failure and success paths, so the sync never keeps
			// its data open after this method returns.
			sync.ReleaseData();
			return false;
		}

		sync.ReleaseData();
		// The new version is written only after a successful install, so a failed install is tried
		// again on the next run; for example version file 7 against stored 6 installs and then
		// stores 7.
		cLbl = new IniFile(GetCommonDataDirectory());
		{
			cestaRootAcc = StringTable.bih(-389063061);
			cLbl.WriteValue(cestaRootAcc, StringTable.bih(-389063047), verzeLbl);
		}
		return true;
	}

	public bool ValidateSession()
	{
		bool vysledek = false;
		// Requires the connected program object from InitializeSession; a failed rights load is
		// reported with the validator's error text.
		SetValidator(new DataValidator(runData.GetProgram()));
		vysledek = GetValidator().LoadRights();
		if (!vysledek)
		{
			ShowErrorMessage(string.Format(StringTable.bih(-389066488), GetValidator().GetErrorMessage()), false);
		}

		return vysledek;
	}

	public bool IsYearOpen(int rok)
	{
		bool vysledek = false;
		AgendaQuery roRok = new AgendaQuery(runData.GetAgenda(), StringTable.bih(-389064167), rok);
		// Plain case-sensitive string equality; a missing value or any other text gives false.
		if (roRok.ReadValue(StringTable.bih(-389064157), StringTable.bih(-389066405), string.Empty) == StringTable.bih(-389066616))
		{
			vysledek = true;
		}

		return vysledek;
	}

	public string MaskDigits(string text, char znak)
	{
		int a = default;
		string polText = text;
		if (string.IsNullOrEmpty(text))
		{
			return polText;
		}

		StringBuilder sb = new StringBuilder();
		// Each character is compared as a one-character string with nine table strings; a match is
		// replaced by znak and everything else is copied, so the length never changes. Null or
		// empty input is returned unchanged.
		for (a = 0; a <= text.Length - 1; a++)
		{
			string current = text[a].ToString();
			if (current == StringTable.bih(-389147951)
				|| current == StringTable.bih(-389121108)
				|| current == StringTable.bih(-389121116)
				|| current == StringTable.bih(-389133263)
				|| current == StringTable.bih(-389147943)
				|| current == StringTable.bih(-389147935)
				|| current == StringTable.bih(-389121632)
				|| current == StringTable.bih(-389121640)
				|| current == StringTable.bih(-389147927))
			{
				sb.Append(znak);
			}
			else
			{
				sb.Append(text[a]);
			}
		}

		polText = sb.ToString();
		return polText;
	}

	public string ExtractNumeric(string cislo)
	{
		string polText = string.Empty;
		if (string.IsNullOrEmpty(cislo))
		{
			return polText;
		}

		char znak = default;
		// Keeps digits, commas and periods, skips hyphens and slashes, drops any other character,
		// and stops at the first space; for example "12-34 5" yields "1234" and "1/2.5a" yields
		// "12.5".
		for (int i = 0; i < cislo.Length; i++)
		{
			znak = cislo[i];
			switch (znak)
			{
				// A space ends the scan at once, so text after it is ignored even if numeric.
				case ' ':
					{
						return polText;
					}

				case '-':
				case '/':
					{
						break;
					}

				case ',':
				case '.':
				case '0':
				case '1':
				case '2':
				case '3':
				case '4':
				case '5':
				case '6':
				case '7':
				case '8':
				case '9':
					{
						polText += znak;
						break;
					}
			}
		}

		return polText;
	}

	private string GetParentDirectory()
	{
		string parentDirectory = string.Empty;
		// The app folder loses its trailing separator, then is cut just after the last marker
		// character; for "abXcd" with marker X, FindLastFromEnd gives 2 and Substring keeps "abX".
		// No marker returns an empty string.
		string cestaExecutable = Helpers.GridHelpers.RemoveDirectorySeparator(GetAppDirectory());
		int poZpet = FindLastFromEnd(cestaExecutable, StringTable.bih(-389147951));
		if (poZpet == -1)
		{
			return parentDirectory;
		}

		parentDirectory = Helpers.GridHelpers.AppendDirectorySeparator(cestaExecutable.Substring(0, cestaExecutable.Length - poZpet));
		return parentDirectory;
	}

	private bool TryGetCommandLineValue(string s3KeyStart, string s3Parameters, out string s3Value)
	{
		int a = default;
		s3Value = string.Empty;
		// The key is searched in the upper-cased command line, so only an upper-case key can
		// match; the start pattern is built from the key by a table format.
		a = s3Parameters.ToUpper().IndexOf(string.Format(StringTable.bih(-389066608), s3KeyStart));
		if (a < 0)
		{
			return false;
		}

		// The value starts the key's length plus two characters after the match.
		string S3val1 = s3Parameters.Substring(a + s3KeyStart.Length + 2);
		// The end pattern is also built from the key, and without it no value is returned.
		a = S3val1.ToUpper().IndexOf(string.Format(StringTable.bih(-389066588), s3KeyStart));
		if (a < 0)
		{
			return false;
		}

		S3val1 = S3val1.Substring(0, a);
		// A value both starting and ending with a certain table character has that first and last
		// character removed.
		if (S3val1.StartsWith(StringTable.bih(-389147935)) && S3val1.EndsWith(StringTable.bih(-389147935)))
		{
			s3Value = S3val1.Substring(1, S3val1.Length - 2);
		}
		else
		{
			s3Value = S3val1;
		}

		return true;
	}

	private bool TryGetArgument(string key, out string value)
	{
		bool vysledek = false;
		value = string.Empty;
		// GetCommandLineArgs includes the executable path as its first element, so it is tested
		// too; the first matching argument wins.
		foreach (string arg in Environment.GetCommandLineArgs())
		{
			if (arg.ToLower().StartsWith(key.ToLower()))
			{
				// The value is everything after the key; for key "x=" and argument "X=abc" it is
				// "abc".
				value = arg.Substring(key.Length);
				vysledek = true;
				break;
			}
		}

		return vysledek;
	}

	private string ResolveDataPath(string tblNvRk, bool vcNv)
	{
		int a = default;
		string zpracovana = string.Empty;
		if (string.IsNullOrEmpty(tblNvRk))
		{
			return zpracovana;
		}

		// The input is trimmed and its trailing separator removed before the last element is
		// examined.
		string polZach = Helpers.GridHelpers.RemoveDirectorySeparator(tblNvRk.Trim());
		a = FindLastFromEnd(polZach, StringTable.bih(-389147951));
		if (a == -1)
		{
			return zpracovana;
		}

		// The last element, the text after the final marker, must start with the table string when
		// upper-cased; otherwise an empty string is returned.
		if (!polZach.Substring(polZach.Length - a).ToUpper().StartsWith(StringTable.bih(-389064167)))
		{
			return zpracovana;
		}

		string polZk = Helpers.GridHelpers.AppendDirectorySeparator(polZach.Substring(0, polZach.Length - a));
		// With vcNv set the parent folder is returned; otherwise the same check runs one level
		// higher against a second table string.
		if (vcNv)
		{
			zpracovana = polZk;
			return zpracovana;
		}

		polZk = Helpers.GridHelpers.RemoveDirectorySeparator(polZk.Trim());
		a = FindLastFromEnd(polZk, StringTable.bih(-389147951));
		if (a == -1)
		{
			return zpracovana;
		}

		if (!polZk.Substring(polZk.Length - a).ToUpper().StartsWith(StringTable.bih(-389064107)))
		{
			return zpracovana;
		}

		string polNazev = Helpers.GridHelpers.AppendDirectorySeparator(polZk.Substring(0, polZk.Length - a));
		zpracovana = polNazev;
		return zpracovana;
	}

	private int FindLastFromEnd(string vcNvRkOdkud, string znakAbyByl)
	{
		int a = default;
		int polPvyskyt = -1;
		if (string.IsNullOrEmpty(vcNvRkOdkud))
		{
			return polPvyskyt;
		}

		// Scans from the end and returns how many characters follow the last match; for "abXcd"
		// and "X" the match is at index 2, giving 5 - 2 - 1 = 2. No match, empty input or a search
		// string longer than one character gives -1.
		for (a = vcNvRkOdkud.Length - 1; a >= 0; a += -1)
		{
			if (vcNvRkOdkud[a].ToString() == znakAbyByl)
			{
				polPvyskyt = vcNvRkOdkud.Length - a - 1;
				break;
			}
		}

		return polPvyskyt;
	}

	// Nested Types
	internal sealed partial class RunData
	{
		// Fields
		private string agendaPath;

		private string yearPath;

		private string loginName;

		private string configName;

		private string versionText;

		/// <summary>
		/// Parsed from versionText by InitializeSession, which rejects values below 20.
		/// </summary>
		private decimal version;

		private string programPath;

		private string dataPath;

		private string encodedUserName;

		private string safeUserName;

		private string agendaKey;

		private string yearExt;

		private string companyId;

		private string companyName;

		private string userName;

		private string workstation;

		private string currencyName;

		/// <summary>
		/// These three library objects come from InitializeSession: the loaded library, then the
		/// program and agenda instances it hands out.
		/// </summary>
		private MonS3APIDataMain dataMain;

		private MonS3APIDataProgram dataProgram;

		private MonS3APIDataAgenda dataAgenda;

		private MonS3APIYear year;

		private bool yearOpen;

		// Methods
		public string GetAgendaPath()
		{
			return agendaPath;
		}

		public void SetAgendaPath(string value)
		{
			agendaPath = value;
		}

		public string GetYearPath()
		{
			return yearPath;
		}

		public void SetYearPath(string value)
		{
			yearPath = value;
		}

		public string GetLoginName()
		{
			return loginName;
		}

		public void SetLoginName(string value)
		{
			loginName = value;
		}

		public string GetConfigName()
		{
			return configName;
		}

		public void SetConfigName(string value)
		{
			configName = value;
		}

		public string GetVersionText()
		{
			return versionText;
		}

		public void SetVersionText(string value)
		{
			versionText = value;
		}

		public decimal GetVersion()
		{
			return version;
		}

		public void SetVersion(decimal value)
		{
			version = value;
		}

		public string GetProgramPath()
		{
			return programPath;
		}

		public void SetProgramPath(string value)
		{
			programPath = value;
		}

		public string GetDataPath()
		{
			return dataPath;
		}

		public void SetDataPath(string value)
		{
			dataPath = value;
		}

		public void SetEncodedUserName(string value)
		{
			encodedUserName = value;
		}

		public string GetSafeUserName()
		{
			return safeUserName;
		}

		public void SetSafeUserName(string value)
		{
			safeUserName = value;
		}

		public string GetAgendaKey()
		{
			return agendaKey;
		}

		public void SetAgendaKey(string value)
		{
			agendaKey = value;
		}

		public string GetYearExt()
		{
			return yearExt;
		}

		public void SetYearExt(string value)
		{
			yearExt = value;
		}

		public string GetCompanyId()
		{
			return companyId;
		}

		public void SetCompanyId(string value)
		{
			companyId = value;
		}

		public string GetCompanyName()
		{
			return companyName;
		}

		public void SetCompanyName(string value)
		{
			companyName = value;
		}

		public string GetUserName()
		{
			return userName;
		}

		public void SetUserName(string value)
		{
			userName = value;
		}

		public string GetWorkstation()
		{
			return workstation;
		}

		public void SetWorkstation(string value)
		{
			workstation = value;
		}

		public string GetCurrencyName()
		{
			return currencyName;
		}

		public void SetCurrencyName(string value)
		{
			currencyName = value;
		}

		public MonS3APIDataMain GetLibrary()
		{
			return dataMain;
		}

		public void SetLibrary(MonS3APIDataMain value)
		{
			dataMain = value;
		}

		public MonS3APIDataProgram GetProgram()
		{
			return dataProgram;
		}

		public void SetProgram(MonS3APIDataProgram value)
		{
			dataProgram = value;
		}

		public MonS3APIDataAgenda GetAgenda()
		{
			return dataAgenda;
		}

		public void SetAgenda(MonS3APIDataAgenda value)
		{
			dataAgenda = value;
		}

		public MonS3APIYear GetYear()
		{
			return year;
		}

		public void SetYear(MonS3APIYear value)
		{
			year = value;
		}

		public void SetYearOpen(bool value)
		{
			yearOpen = value;
		}

		/// <summary>
		/// The session is opened connected; once start-up is done the data is let go, so the host
		/// can work with it while the window waits. Each unit of work takes it again between
		/// BeginAccess and EndAccess.
		/// </summary>
		public void Prepare()
		{
			EndAccess();
		}

		public void BeginAccess()
		{
			// The program connection is opened before the agenda's, and EndAccess closes them in
			// the opposite order.
			dataProgram.ConnectData();
			dataAgenda.ConnectData();
		}

		public void EndAccess()
		{
			dataAgenda.DisconnectData();
			dataProgram.DisconnectData();
		}

		/// <summary>
		/// A data path on a network share (a UNC path) is not local.
		/// </summary>
		public bool IsLocal()
		{
			return !dataPath.StartsWith(@"\\");
		}
	}
	// End of Nested Type
}
