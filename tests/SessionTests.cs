using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MonS3API;
using Xunit;

public class SessionTests
{
	// Runs stubs/start.sh as the host would; returns the exit code and the session log lines.
	private static int StartUnattended(string installation, out string[] log)
	{
		ProcessStartInfo start = new ProcessStartInfo("sh", "\"" + Path.Combine(TestSession.Root, "stubs", "start.sh") + "\" unattended email \"" + installation + "\"");
		start.UseShellExecute = false;
		start.RedirectStandardError = true;
		using (Process process = Process.Start(start))
		{
			process.StandardError.ReadToEnd();
			Assert.True(process.WaitForExit(120000));
			string logFolder = Path.Combine(installation, "data", StringTable.Get(-389111022) + StringTable.Get(-389110995));
			log = Directory.Exists(logFolder) ? Directory.GetFiles(logFolder).SelectMany(File.ReadAllLines).Select(line => line.Substring(line.IndexOf(' ') + 1)).ToArray() : new string[0];
			return process.ExitCode;
		}
	}

	private static string NewFolder()
	{
		string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		return folder;
	}

	[Fact]
	public void UnattendedStartOpensTheSessionInstallsTemplatesOnceAndStopsAtTheLicence()
	{
		string installation = NewFolder();
		string versionFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), StringTable.Get(-389110848));
		File.Delete(versionFile);
		string templates = Path.Combine(installation, "program", "DebtorOverview", StringTable.Get(-389110870));

		string licence = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), StringTable.Get(-389111048), "11912.lic");
		string[] log;

		Assert.Equal(1, StartUnattended(installation, out log));
		Assert.Equal(new[] { StringTable.Get(-389109843), StringTable.Get(-389063211), licence }, log.Take(3));
		Assert.Equal(new[] { StringTable.Get(-389088911), StringTable.Get(-389089139), StringTable.Get(-389119298) }, Directory.GetFiles(templates).Select(Path.GetFileName).OrderBy(name => name).ToArray());
		Assert.True(File.Exists(versionFile));

		int lines = log.Length;
		Directory.Delete(templates, true);
		Assert.Equal(1, StartUnattended(installation, out log));
		Assert.Equal(2 * lines, log.Length);
		Assert.False(Directory.Exists(templates));
	}

	[Fact]
	public void UnattendedStartWithAWrongStoredLoginStopsAtTheLogin()
	{
		string installation = NewFolder();
		string[] log;
		StartUnattended(installation, out log);
		int lines = log.Length;
		string store = Path.Combine(installation, "program", "DebtorOverview", StringTable.Get(-389110906));
		File.WriteAllText(store, File.ReadAllText(store).Replace(">novak<", ">nobody<"));

		Assert.Equal(1, StartUnattended(installation, out log));
		Assert.Equal(new[] { StringTable.Get(-389109843), StringTable.Get(-389064343) + StringTable.Get(-389064490) }, log.Skip(lines));
	}

	[Fact]
	public void CleanupUnloadsTheLibraryAndDeletesTheTempFiles()
	{
		ImportController controller = new ImportController();
		MonS3APIDataMain library = new MonS3APIDataMain();
		library.LoadDLL(typeof(MonS3APIDataMain).Assembly.Location, string.Empty);
		library.SetDataPath(Path.GetTempPath());
		controller.GetRunData().SetLibrary(library);
		string[] files = { Path.GetTempFileName(), Path.GetTempFileName() };
		controller.GetMessages().Add(Path.Combine(NewFolder(), "missing", "file"));
		controller.GetMessages().AddRange(files);

		using (MainForm2 form = new MainForm2(controller))
		{
			typeof(MainForm2).GetMethod("Cleanup", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
		}

		Assert.DoesNotContain(files, File.Exists);
		Assert.Throws<InvalidOperationException>(() => library.GetProgramInstance().ConnectData());
	}

	[Fact]
	public void HelpButtonOpensTheHelpFileAtItsKeyword()
	{
		string folder = NewFolder();
		string viewer = Path.Combine(folder, "viewer"), record = Path.Combine(folder, "record");
		File.WriteAllText(viewer, "#!/bin/sh\necho \"$@\" > \"" + record + "\"\n");
		Process.Start("chmod", "+x \"" + viewer + "\"").WaitForExit();
		Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", viewer);
		ImportController controller = new ImportController();

		using (MainForm2 form = new MainForm2(controller))
		{
			typeof(MainForm2).GetMethod("helpButton_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
		}

		for (int i = 0; i < 100 && !File.Exists(record); i++)
		{
			System.Threading.Thread.Sleep(100);
		}
		Assert.Equal(controller.GetSettingsFilePath() + "::/" + StringTable.Get(-389098464), File.ReadAllText(record).Trim());
	}

	// The main window's gradient panel paints when it is collapsed to no width.
	[Fact]
	public void CollapsedGradientPanelPaints()
	{
		using (galrano.GradientPanel panel = new galrano.GradientPanel())
		using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(10, 10))
		using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
		{
			panel.Size = new System.Drawing.Size(0, 42);
			typeof(galrano.GradientPanel).GetMethod("OnPaint", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(panel, new object[] { new PaintEventArgs(graphics, System.Drawing.Rectangle.Empty) });
		}
	}

	// An error thrown while the main window's tab control handles a message reaches the
	// application's thread exception handling.
	[Fact]
	public void TabControlErrorReachesTheApplication()
	{
		Exception seen = null;
		System.Threading.ThreadExceptionEventHandler handler = (sender, e) => seen = e.Exception;
		Application.ThreadException += handler;
		try
		{
			using (GuardedTabControl tabs = new GuardedTabControl())
			{
				tabs.MouseDown += (sender, e) => { throw new InvalidOperationException("handler"); };
				object[] message = { Message.Create(tabs.Handle, 0x201, IntPtr.Zero, IntPtr.Zero) };
				typeof(GuardedTabControl).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tabs, message);
			}
		}
		finally
		{
			Application.ThreadException -= handler;
		}

		Assert.Equal("handler", seen?.Message);
	}

	[Theory]
	[InlineData("ab/cd", "/", 2)]
	[InlineData("a/b/cde", "/", 3)]
	[InlineData("ab/", "/", 0)]
	[InlineData("abcd", "/", -1)]
	[InlineData("", "/", -1)]
	public void FindLastFromEndCountsTheCharactersAfterTheLastOccurrence(string text, string what, int expected)
	{
		MethodInfo method = typeof(ImportController).GetMethod("FindLastFromEnd", BindingFlags.Instance | BindingFlags.NonPublic);
		Assert.Equal(expected, method.Invoke(new ImportController(), new object[] { text, what }));
	}

	[Theory]
	[InlineData("12-3,5 kg", "123,5")]
	[InlineData("a1.2/3", "1.23")]
	[InlineData(" 12", "")]
	[InlineData(null, "")]
	public void ExtractNumericKeepsDigitsAndSeparatorsUpToTheFirstSpace(string text, string expected)
	{
		Assert.Equal(expected, new ImportController().ExtractNumeric(text));
	}

	[Fact]
	public void YearsAreFoundByExtensionAndNumberAndFilteredByTheirEnd()
	{
		MonS3APIDataMain library = new MonS3APIDataMain();
		library.LoadDLL(typeof(MonS3APIDataMain).Assembly.Location, string.Empty);
		library.SetDataPath(Path.Combine(TestSession.Root, "stubs", "sample", "data"));
		MonS3APIDataAgenda agenda = library.GetAgendaInstance();
		agenda.SetAgenda("DEMO");
		agenda.ConnectData();

		Assert.Equal(2026, MonS3DataHelper.FindYearByExt(agenda, "26").Year);
		Assert.Null(MonS3DataHelper.FindYearByExt(agenda, "24"));
		Assert.Equal("27", MonS3DataHelper.FindYearByNumber(agenda, 2027).Ext);
		Assert.Null(MonS3DataHelper.FindYearByNumber(agenda, 2024));
		Assert.Equal(new[] { 2025, 2026, 2027 }, MonS3DataHelper.FilterYearsFrom(agenda, false, new DateTime(2027, 6, 1)).Select(year => year.Year));
		Assert.Equal(new[] { 2025, 2026, 2027 }, MonS3DataHelper.FilterYearsFrom(agenda, true, new DateTime(2025, 12, 31)).Select(year => year.Year));
		Assert.Equal(new[] { 2026, 2027 }, MonS3DataHelper.FilterYearsFrom(agenda, true, new DateTime(2026, 1, 1)).Select(year => year.Year));
	}
}
