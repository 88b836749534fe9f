using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// Mail settings and the test mail, and the unattended debtor e-mail report, on the sample agenda;
/// mail goes to the SMTP listener on 127.0.0.1 inside the test (SmtpSink).
/// </summary>
public class MailTests
{
	// An empty server is refused; the test mail reaches the server from the sender; OK saves
	// and the next start loads the values back.
	[Fact]
	public void SettingsFormRefusesSendsTestMailAndSaves()
	{
		using (TestSession session = new TestSession())
		using (SmtpSink sink = new SmtpSink())
		using (SettingsForm2 form = new SettingsForm2())
		{
			AppSettings settings = new AppSettings(session.Controller);
			Assert.True(settings.Load());
			form.SetSettings(settings);
			form.Show();
			TestSession.Field<NumericUpDown>(form, "num_Port").Value = sink.Port;
			TestSession.Field<TextBox>(form, "tb_Login").Text = "sender@example.cz";
			TestSession.Field<TextBox>(form, "tb_Recipient").Text = "office@example.cz";
			ToolStripButton ok = TestSession.Field<ToolStripButton>(form, "okToolStripButton");
			ok.PerformClick();
			Assert.Equal(DialogResult.None, form.DialogResult);
			Assert.Contains(StringTable.Get(-389149382), TestSession.Log(session));

			TestSession.Field<TextBox>(form, "tb_Server").Text = "127.0.0.1";
			// Answers the test address dialog with its default (the sender).
			TestSession.WhenShown<InputDialog>(dialog => TestSession.Field<ToolStripButton>(dialog, "okButton").PerformClick());
			TestSession.Field<Button>(form, "btnSent").PerformClick();
			Assert.True(sink.Message.Wait(10000));
			Assert.Contains("MAIL FROM:<sender@example.cz>", sink.Message.Result);
			Assert.Contains("RCPT TO:<sender@example.cz>", sink.Message.Result);
			Assert.Contains("Reply-To: office@example.cz", sink.Message.Result);
			Assert.Contains(StringTable.Get(-389152181), TestSession.Log(session));

			ok.PerformClick();
			Assert.Equal(DialogResult.OK, form.DialogResult);

			// The next start reads the agenda's settings file anew.
			session.Controller.SetSettingsStore(new SettingsStore(session.Controller, StringTable.bih(-389149846)));
			AppSettings loaded = new AppSettings(session.Controller);
			Assert.True(loaded.Load());
			Assert.Equal("127.0.0.1", loaded.GetMailServer());
			Assert.Equal(sink.Port, loaded.GetMailPort());
			Assert.Equal("sender@example.cz", loaded.GetMailLogin());
			Assert.Equal("office@example.cz", loaded.GetRecipient());
		}
	}

	// The unattended e-mail report stops before anything is sent: the debtor rows are sorted
	// by a hidden sort order (ReportExporter.cs:170-171), which names no column of the table.
	[Fact]
	public void EmailReportStopsAtTheHiddenSortOrder()
	{
		using (TestSession session = new TestSession())
		{
			PageRangeDialog criteria = new PageRangeDialog(session.Controller, DelayMode.Unpaid);
			criteria.SetDevice("boss@example.cz");
			ReportExporter exporter = new ReportExporter(session.Controller, criteria, null, false);
			Assert.Contains(StringTable.Get(-389119195), Assert.Throws<IndexOutOfRangeException>(() => exporter.RunExport()).Message);
			Assert.Contains(StringTable.Get(-389119101), TestSession.Log(session));
		}
	}

	// A server that refuses the connection gives the writer's error text, not an exception.
	[Fact]
	public void RefusedConnectionGivesTheErrorText()
	{
		int port = TestSession.FreePort();
		ExportWriter writer = new ExportWriter();
		writer.SetHost("127.0.0.1");
		writer.SetPort(port);
		writer.SetSender("sender@example.cz");
		writer.SetToAddress("boss@example.cz");
		Assert.False(writer.Send());
		Assert.NotEqual(string.Empty, writer.GetLastError());
	}

}
