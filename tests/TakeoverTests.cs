using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using Xunit;

/// <summary>
/// MainForm2.ImportSettings on an opened session, with the older installation's data file in the
/// session's folder and the takeover helper (stubs/TakeoverHelper) beside the program.
/// </summary>
public class TakeoverTests
{
	private static readonly string OldFile = StringTable.Get(-389095592);

	private static bool Import(TestSession session, out string error)
	{
		using (MainForm2 form = new MainForm2(session.Controller))
		{
			object[] args = { null };
			try
			{
				return (bool)typeof(MainForm2).GetMethod("ImportSettings", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
			}
			finally
			{
				error = (string)args[0];
			}
		}
	}

	private static bool Done(TestSession session)
	{
		return (bool)session.Controller.GetSettingsStore().GetValue(StringTable.Get(-389095562), SettingKind.Boolean, false);
	}

	private static void CopySampleOldFile()
	{
		File.Copy(Path.Combine(TestSession.Root, "stubs", "sample", "addon", OldFile), OldFile);
	}

	[Fact]
	public void TakeoverFillsMailAndReminderSettingsThenStopsAtTheStoresHiddenFilter()
	{
		using (TestSession session = new TestSession())
		{
			CopySampleOldFile();
			string error;

			// The five temp names are one file (hidden format), so the address lists read the
			// settings file's lines; the store's first DataTable.Select with its hidden filter throws.
			TargetInvocationException stop = Assert.Throws<TargetInvocationException>(() => Import(session, out error));
			Assert.IsType<EvaluateException>(stop.InnerException);

			AppSettings mail = new AppSettings(session.Controller);
			Assert.True(mail.Load());
			Assert.Equal(new object[] { "127.0.0.1", 2525, "novak", "heslo", false, "upominky@ukazka.example", "Ukázková firma s.r.o.", DownloadMode.Single },
				new object[] { mail.GetMailServer(), mail.GetMailPort(), mail.GetServerLogin(), mail.GetMailPassword(), mail.GetUseSsl(), mail.GetMailLogin(), mail.GetSenderName(), mail.GetServerKind() });
			PrintJob reminders = new PrintJob(session.Controller, null, null);
			Assert.True(reminders.LoadSettings());
			Assert.Equal(new object[] { "Upomínka neuhrazených dokladů", "ucetni@ukazka.example", true, false, true },
				new object[] { reminders.GetMailSubject(), reminders.GetExtraLabel(), reminders.GetIncludeSecondary(), reminders.GetIncludeSummary(), reminders.GetHasPendingRows() });
			// The line keys are one hidden format too: both lines read the first one.
			Assert.Equal("Dobrý den," + Environment.NewLine + "Dobrý den," + Environment.NewLine, reminders.GetMailBody());
			Assert.False(Done(session));
		}
	}

	[Fact]
	public void WithAnExistingStoreTheTakeoverSetsTheFlagAndIsNotRunAgain()
	{
		using (TestSession session = new TestSession())
		{
			CopySampleOldFile();
			Assert.True(new EmailSettingsStore(session.Controller).SaveData());
			string store = File.ReadAllText(session.Controller.FormatDataName());
			string error;

			Assert.True(Import(session, out error));
			Assert.True(Done(session));
			Assert.Equal(store, File.ReadAllText(session.Controller.FormatDataName()));

			// The second start: no request is written and the helper is not started.
			string request = StringTable.Get(-389120932);
			File.Delete(request);
			Assert.True(Import(session, out error));
			Assert.False(File.Exists(request));
		}
	}

	[Fact]
	public void AFailingHelperGivesItsMessageAndLeavesTheFlagUnset()
	{
		using (TestSession session = new TestSession())
		{
			File.WriteAllText(OldFile, "stray line", Encoding.GetEncoding(1250));
			string error;

			Assert.False(Import(session, out error));
			Assert.Equal("line outside a section: stray line", error);
			Assert.False(Done(session));
			AppSettings mail = new AppSettings(session.Controller);
			Assert.True(mail.Load() && mail.GetMailServer().Length == 0);
		}
	}
}
