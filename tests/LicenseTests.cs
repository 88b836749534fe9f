using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using MonS3API;
using Xunit;

// The licence and update checks. No test makes a valid licence or key: the state behind
// the check is set with the controller's own setters, as LoadSettings does after a valid licence.
// Run alone: one test changes the current folder and dialogs are answered by whatever is open.
public class LicenseTests : IDisposable
{
	readonly string folder = Path.Combine(Path.GetTempPath(), "LicenseTests" + Guid.NewGuid().ToString("N"));
	Form answered;

	public LicenseTests()
	{
		Directory.CreateDirectory(folder);
	}

	public void Dispose()
	{
		Directory.Delete(folder, true);
	}

	// ProductLicense

	[Fact]
	public void MissingAndInvalidLicenceAreRefused()
	{
		ProductLicense license = new ProductLicense(11912, 20, "app", "1.0.0", "a", "b", folder, false, string.Empty);
		Assert.False(license.gf(false));
		Assert.Contains(folder, license.GetErrorMessage());

		File.WriteAllLines(Path.Combine(folder, "11912.lic"), new[] { "Name/1", "2", "20991231", "1", "1" });
		Assert.False(license.gf());
		Assert.Contains(folder, license.GetErrorMessage());
	}

	// LicenseChecker

	[Fact]
	public void StoredDateAfterTheExpiryStopsOnlyALicenceThatIsNotTimeLimited()
	{
		// CheckExpiry's file name is a format whose argument, the folder, vanishes with the hidden
		// text: the stored date is read from the current folder.
		string current = Environment.CurrentDirectory;
		Environment.CurrentDirectory = folder;
		try
		{
			new IniFile(StringTable.Get(-389136692)).WriteValue(StringTable.Get(-389137904), StringTable.Get(-389136674), "20300102");
			LicenseChecker full = new LicenseChecker(StringTable.Get(-389096518), "1.0.0", new DateTime(2030, 1, 1), folder, "key", true, null, true);
			Assert.False(full.Check());
			Assert.Equal(StringTable.Get(-389136658), full.GetErrorMessage());
			// The hidden update address cannot be read: the start goes on.
			Assert.True(new LicenseChecker(StringTable.Get(-389096518), "1.0.0", new DateTime(2030, 1, 1), folder, "key", false, null, false).Check());
		}
		finally
		{
			Environment.CurrentDirectory = current;
		}
	}

	[Fact]
	public void NewerVersionIsOfferedAndNoStopsTheStart()
	{
		int port = TestSession.FreePort();
		HttpListener server = new HttpListener();
		server.Prefixes.Add("http://127.0.0.1:" + port + "/");
		server.Start();
		new Thread(() =>
		{
			for (int i = 0; i < 3; i++)
			{
				HttpListenerContext request = server.GetContext();
				byte[] body = System.Text.Encoding.UTF8.GetBytes((i == 0 ? "1.0.0" : "9.1.0") + "\nhttp://127.0.0.1/download\nnewer");
				request.Response.OutputStream.Write(body, 0, body.Length);
				request.Response.Close();
			}
		}) { IsBackground = true }.Start();
		string url = "http://127.0.0.1:" + port + "/version";
		try
		{
			Assert.True(new LicenseChecker(url, "1.0.0", DateTime.MaxValue, folder, "key", true, null, false).Check());
			Assert.Null(answered);

			AnswerNextDialog(DialogResult.No);
			Assert.False(new LicenseChecker(url, "1.0.0", DateTime.MaxValue, folder, "key", true, null, false).Check());
			ConfirmDialog dialog = Assert.IsType<ConfirmDialog>(answered);
			Assert.Equal("http://127.0.0.1/download", dialog.LinkUrl);
			Assert.Equal("newer", dialog.Message);

			AnswerNextDialog(DialogResult.Yes);
			Assert.True(new LicenseChecker(url, "1.0.0", DateTime.MaxValue, folder, "key", true, null, false).Check());
		}
		finally
		{
			server.Close();
		}
	}

	// The trial rules of MainForm2.ValidateRun (unattended, so that messages only go to the log)

	[Fact]
	public void TimeLimitedLicenceFollowsTheTrialRules()
	{
		bool limited;
		// Expiry before the release date.
		using (MainForm2 form = NewForm(2, new DateTime(2025, 10, 19), true))
		{
			Assert.False(ValidateRun(form, out limited));
		}

		// Without the flag a time-limited licence runs neither unattended nor delayed nor manual
		// (unattended, the three refusals can't be told apart: their log texts vanish in one hidden
		// format).
		using (MainForm2 form = NewForm(2, new DateTime(2099, 1, 1), false))
		{
			Assert.False(ValidateRun(form, out limited));
			TestSession.Field<RadioButton>(form, "delayedRadioButton").Checked = true;
			Assert.False(ValidateRun(form, out limited));
			TestSession.Field<RadioButton>(form, "manualRadioButton").Checked = true;
			Assert.False(ValidateRun(form, out limited));
		}

		using (MainForm2 form = NewForm(2, new DateTime(2099, 1, 1), true))
		{
			TestSession.Field<RadioButton>(form, "delayedRadioButton").Checked = true;
			Assert.True(ValidateRun(form, out limited));
			Assert.False(limited);
		}
	}

	[Fact]
	public void LimitedLicenceRunsLimited()
	{
		bool limited;
		using (MainForm2 form = NewForm(1, DateTime.MinValue, false))
		{
			Assert.True(ValidateRun(form, out limited));
			Assert.True(limited);
		}
	}

	[Fact]
	public void UsagePast30WithoutAValidKeyLimitsTheRun()
	{
		// ValidateRun counts in CommonApplicationData; the rule itself is run on a counter of its own.
		string counter = Path.Combine(folder, "count");
		File.WriteAllText(counter, "29");
		Assert.True(LicenseChecker2.TryCountUsage("Name/1", counter, 30));
		Assert.Equal("30", File.ReadAllText(counter));

		AnswerNextDialog(DialogResult.OK);
		Assert.False(LicenseChecker2.TryCountUsage("Name/1", counter, 30));
		Assert.NotNull(answered);
	}

	// MainForm2.UpdateMainForm

	[Fact]
	public void ExpiryAndWarningAreShownInTheirColours()
	{
		using (MainForm2 form = NewForm(2, DateTime.Now.Date.AddDays(20), false))
		{
			AssertExpiryShown(form, Color.Green, Color.FromArgb(255, 222, 108));
		}

		using (MainForm2 form = NewForm(2, DateTime.Now.Date.AddDays(-1), false))
		{
			AssertExpiryShown(form, Color.Red, Color.FromArgb(251, 191, 194));
		}
	}

	static void AssertExpiryShown(MainForm2 form, Color labelColour, Color tabColour)
	{
		form.GetType().GetMethod("UpdateMainForm", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
		Label expiry = TestSession.Field<Label>(form, "expiryDateLabel");
		// A control of a form never shown reads as hidden; on its own it gives its own flag.
		expiry.Parent = null;
		Assert.True(expiry.Visible);
		Assert.Equal(labelColour, expiry.ForeColor);
		Assert.Same(TestSession.Field<TabPage>(form, "warningTabPage"), TestSession.Field<GuardedTabControl>(form, "noticeTabs").CurrentTab());
		Assert.Equal(tabColour, TestSession.Field<TabPage>(form, "warningTabPage").BackColor);
	}

	// A controller in the state a valid licence would give, with a MonS3 user holding the rights
	// ValidateRun asks for; MainForm2 is built but not shown.
	MainForm2 NewForm(int state, DateTime expiry, bool cancelled)
	{
		string data = Path.Combine(folder, "data" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(data);
		File.WriteAllText(Path.Combine(data, "api"), string.Empty);
		File.WriteAllText(Path.Combine(data, "users.csv"), "Login:varchar;ID:varchar;Jmeno:varchar;ConfigName:varchar\nu;1;U;rights\n");
		File.WriteAllText(Path.Combine(data, "rights.csv"), StringTable.Get(-389098674) + ":int;" + StringTable.Get(-389098657) + ":int\n2;2\n");
		MonS3APIDataMain main = new MonS3APIDataMain();
		main.LoadDLL(Path.Combine(data, "api"), string.Empty);
		main.SetDataPath(data);
		MonS3APIDataProgram program = main.GetProgramInstance();
		program.ConnectData();
		Assert.True(program.Login("u"));

		ImportController controller = new ImportController();
		controller.SetInteractive(true);
		controller.GetRunData().SetDataPath(data);
		controller.GetRunData().SetYear((MonS3APIYear)FormatterServices.GetUninitializedObject(typeof(MonS3APIYear)));
		controller.SetValidator(new DataValidator(program));
		Assert.True(controller.GetValidator().LoadRights());
		controller.SetEnvironmentTag("Name/1");
		controller.SetPendingCount(state);
		controller.SetStartedAt(expiry);
		controller.SetCompleted(true);
		controller.SetCancelled(cancelled);
		return new MainForm2(controller);
	}

	static bool ValidateRun(MainForm2 form, out bool limited)
	{
		object[] args = { false };
		bool result = (bool)form.GetType().GetMethod("ValidateRun", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
		limited = (bool)args[0];
		return result;
	}

	// Answers the next modal dialog (a message box or ConfirmDialog) as the user would.
	void AnswerNextDialog(DialogResult answer)
	{
		System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
		timer.Tick += (sender, e) =>
		{
			foreach (Form form in Application.OpenForms)
			{
				if (form.Modal)
				{
					timer.Stop();
					answered = form;
					form.DialogResult = answer;
					return;
				}
			}
		};
		timer.Start();
	}

}
