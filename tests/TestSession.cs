using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MonS3API;

// The program resolves the paths it builds from hidden formats against the current folder, and a
// session makes its own folder the current one: the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A session opened as ImportController.InitializeSession leaves it, through the program's own
/// setters, on a copy of the sample data (stubs/sample/data) in a temporary folder that is the
/// current folder while the session lives: user novak, agenda DEMO, the year holding today, data
/// connected. Messages go to the log in the session's folder, not to message boxes.
/// </summary>
internal sealed class TestSession : IDisposable
{
	/// <summary>
	/// The checkout the tests were built in (the folder that holds stubs/start.sh).
	/// </summary>
	public static readonly string Root = FindRoot();

	private readonly string previousFolder;

	public TestSession()
	{
		Folder = Path.Combine(Path.GetTempPath(), "session" + Guid.NewGuid().ToString("N"));
		CopyFolder(Path.Combine(Root, "stubs", "sample", "data"), Path.Combine(Folder, "data"));
		previousFolder = Environment.CurrentDirectory;
		Environment.CurrentDirectory = Folder;

		Controller = new ImportController();
		Controller.SetInteractive(true);
		ImportController.RunData run = Controller.GetRunData();
		run.SetDataPath(Helpers.GridHelpers.AppendDirectorySeparator(Path.Combine(Folder, "data")));
		run.SetAgendaKey("DEMO");
		run.SetAgendaPath(string.Format(StringTable.bih(-389110314), run.GetDataPath(), run.GetAgendaKey()));
		run.SetVersionText("21");
		run.SetVersion(21m);
		Controller.EnsureDirectory(Controller.GetBackupFolder());
		Controller.SetLogger(new ActivityLogger(Controller.GetBackupFolder()));
		run.SetLibrary(new MonS3APIDataMain());
		run.GetLibrary().LoadDLL(typeof(MonS3APIDataMain).Assembly.Location, StringTable.bih(-389110176));
		run.GetLibrary().SetDataPath(run.GetDataPath());
		run.SetProgram(run.GetLibrary().GetProgramInstance());
		run.GetProgram().SettingErrorIfColNotFound = true;
		run.GetProgram().ConnectData();
		run.SetLoginName("novak");
		if (!run.GetProgram().Login(run.GetLoginName()))
		{
			throw new InvalidOperationException("sample login refused");
		}

		run.SetAgenda(run.GetLibrary().GetAgendaInstance());
		run.GetAgenda().SetAgenda(run.GetAgendaKey());
		run.GetAgenda().SettingErrorIfColNotFound = true;
		run.GetAgenda().ConnectData();
		run.SetConfigName(run.GetProgram().GetUserInfo().ConfigName);
		foreach (MonS3APIYear year in run.GetAgenda().GetYearList())
		{
			if (DateTime.Today >= year.DateFrom && DateTime.Today <= year.DateTo)
			{
				run.SetYear(year);
			}
		}

		run.SetYearExt(run.GetYear().Ext);
		run.SetCurrencyName(new AgendaQuery(run.GetAgenda(), StringTable.bih(-389064167), run.GetYear().Year).ReadValue(StringTable.bih(-389064157), StringTable.bih(-389064144), string.Empty));
		run.SetCompanyName(run.GetAgenda().GetAgendaInfo().Name);
		run.SetCompanyId(run.GetAgenda().GetAgendaInfo().IC);
		Controller.SetSettingsStore(new SettingsStore(Controller, StringTable.bih(-389149846)));
		Controller.SetValidator(new DataValidator(run.GetProgram()));
		Controller.GetValidator().LoadRights();
	}

	public ImportController Controller { get; }

	public string Folder { get; }

	/// <summary>
	/// The folder of the agenda's tables (one .csv file per table).
	/// </summary>
	public string AgendaFolder
	{
		get { return Path.Combine(Folder, "data", "DEMO"); }
	}

	public void Dispose()
	{
		Environment.CurrentDirectory = previousFolder;
		try
		{
			Directory.Delete(Folder, true);
		}
		catch (IOException)
		{
		}
	}

	private static string FindRoot()
	{
		string folder = AppDomain.CurrentDomain.BaseDirectory;
		while (!File.Exists(Path.Combine(folder, "stubs", "start.sh")))
		{
			folder = Path.GetDirectoryName(folder.TrimEnd(Path.DirectorySeparatorChar));
		}

		return folder;
	}

	private static void CopyFolder(string from, string to)
	{
		Directory.CreateDirectory(to);
		foreach (string file in Directory.GetFiles(from))
		{
			File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
		}

		foreach (string folder in Directory.GetDirectories(from))
		{
			CopyFolder(folder, Path.Combine(to, Path.GetFileName(folder)));
		}
	}

	public static T Field<T>(object owner, string name)
	{
		return (T)owner.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(owner);
	}

	/// <summary>
	/// The action stops at a DataTable filter whose hidden text names no column.
	/// </summary>
	public static void AssertStops(int filter, Action action)
	{
		Xunit.Assert.Contains(StringTable.Get(filter), Xunit.Assert.Throws<System.Data.EvaluateException>(action).Message);
	}

	public static string Log(TestSession session)
	{
		return string.Concat(Directory.GetFiles(session.Folder, "*.log", SearchOption.AllDirectories).Select(File.ReadAllText));
	}

	/// <summary>
	/// Runs the step on the form once it is shown (modal forms block the test until closed).
	/// </summary>
	public static void WhenShown<T>(Action<T> step) where T : Form
	{
		Timer timer = new Timer { Interval = 100 };
		timer.Tick += (sender, e) =>
		{
			T form = Application.OpenForms.OfType<T>().FirstOrDefault(open => open.Visible);
			if (form != null)
			{
				timer.Dispose();
				step(form);
			}
		};
		timer.Start();
	}

	/// <summary>
	/// The criteria of the mode as after they were saved once with the defaults.
	/// </summary>
	public static PageRangeDialog Criteria(TestSession session, DelayMode mode)
	{
		Xunit.Assert.True(new PageRangeDialog(session.Controller, mode).SaveSettings());
		PageRangeDialog criteria = new PageRangeDialog(session.Controller, mode);
		Xunit.Assert.True(criteria.LoadSettings());
		return criteria;
	}

	/// <summary>
	/// A local port that nothing listens on.
	/// </summary>
	public static int FreePort()
	{
		System.Net.Sockets.TcpListener listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
		listener.Start();
		int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}
}
