using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// The automatic-run settings dialog (the results link opens MainForm); the automatic run
/// installed, backed up, removed and restored by the helper program ReportMailer starts.
/// </summary>
public class AutomaticTests
{
	// "This user runs it" stores the user's id, login and name through ConfigStore; the dialog
	// shows the name, also when it opens again on the stored file, and the stored login is what the
	// unattended start logs in with (ImportController.InitializeSession reads ConfigStore.FilePath).
	[Fact]
	public void TheDefaultUserIsStoredAndIsTheLoginOfTheUnattendedRun()
	{
		using (TestSession session = Opened())
		{
			Assert.Equal(StringTable.Get(-389124628), ShowDialog(session, form => Invoke(form, "ApplyDefaultSettings")));

			session.Controller.SetConfigStore(new ConfigStore(session.Controller));
			Assert.True(session.Controller.GetConfigStore().LoadSettings());
			Assert.Equal("novak", session.Controller.GetConfigStore().LoginName());
			Assert.Equal(1, session.Controller.GetConfigStore().UserId());
			Assert.Equal("Jan Novák", ShowDialog(session, form => { }));
		}
	}

	// Install hands the helper the run's name, the mode and the text in the parameter file, and
	// the helper records the run; backup copies it, remove takes it out, restore brings it back. The
	// name is a hidden format (ReportMailer.cs:87), one for every report type and agenda, and the
	// text with the unattended command line comes from resources without text (ReportMailer.cs:116),
	// so the run is recorded with an empty command line.
	[Fact]
	public void InstallRecordsTheRunAndRemoveTakesItOut()
	{
		using (TestSession session = Opened())
		{
			string run = Path.Combine(session.Folder, "runs", StringTable.Get(-389065881));
			ReportMailer install = Mailer(session, SendMode.Nacteni);
			install.SetOptions(new ReportOptions(session.Controller));
			Assert.True(install.SendByEmail(), install.GetErrorMessage());
			XmlSettings file = new XmlSettings(StringTable.Get(-389120932), true);
			Assert.Equal(StringTable.Get(-389065881), file.GetValue(StringTable.Get(-389149846), StringTable.Get(-389065859), null));
			Assert.Equal(StringTable.Get(-389066100), file.GetValue(StringTable.Get(-389149846), StringTable.Get(-389066038), null));
			Assert.Equal(string.Empty, File.ReadAllText(run));

			Assert.True(Mailer(session, SendMode.Zaloha).SendByEmail());
			Assert.True(File.Exists(run + ".bak"));
			Assert.True(Mailer(session, SendMode.Odstraneni).SendByEmail());
			Assert.False(File.Exists(run));
			Assert.True(Mailer(session, SendMode.Obnova).SendByEmail());
			Assert.True(File.Exists(run));
		}
	}

	// A helper that reports failure: ReportMailer hands on its error, and the dialog's backup shows
	// it as an error, whose hidden format leaves the helper's text out (MainForm.cs:567).
	[Fact]
	public void AFailureOfTheHelperIsShownAsAnError()
	{
		using (TestSession session = Opened())
		{
			ReportMailer remove = Mailer(session, SendMode.Odstraneni);
			Assert.False(remove.SendByEmail());
			Assert.Contains(StringTable.Get(-389065881), remove.GetErrorMessage());

			ShowDialog(session, form => Invoke(form, "BackupTemplates"));
			Assert.Contains(StringTable.Get(-389127138), TestSession.Log(session));
		}
	}

	// A session as the program has it when the dialog opens (its ConfigStore loaded, the criteria
	// saved once: on an agenda without them the dialog's load stops at the criteria's hidden default
	// amount, PageRangeDialog.cs:879), with the helper program laid out where ReportMailer starts
	// it: the add-on's folder, the current one.
	static TestSession Opened()
	{
		TestSession session = new TestSession();
		new PageRangeDialog(session.Controller, DelayMode.Unpaid).SaveSettings();
		session.Controller.SetConfigStore(new ConfigStore(session.Controller));
		session.Controller.GetConfigStore().LoadSettings();
		File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SchedulerHelper.exe"), StringTable.Get(-389066146));
		return session;
	}

	static ReportMailer Mailer(TestSession session, SendMode mode)
	{
		return new ReportMailer(session.Controller, mode, ReportType.AktualniDluzniciEmailovyReport);
	}

	// Opens the dialog through the results link's runner, does the step and closes it; returns the
	// stored user's label as it was when the dialog opened.
	static string ShowDialog(TestSession session, Action<MainForm> step)
	{
		string shown = null;
		TestSession.WhenShown<MainForm>(form =>
		{
			shown = TestSession.Field<Label>(form, "lblAktualniNastaveni").Text;
			step(form);
			form.DialogResult = DialogResult.Cancel;
		});
		Assert.False(new ResultDialogRunner(session.Controller).ShowEditor());
		return shown;
	}

	static void Invoke(MainForm form, string method)
	{
		typeof(MainForm).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
	}
}
