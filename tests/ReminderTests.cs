using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// Payment reminders from the preview and the unattended reminders, on the sample agenda with
/// the mail settings pointing at a listener on 127.0.0.1. Every path stops at a hidden string before
/// a message goes out or a reminder date is written.
/// </summary>
public class ReminderTests
{
	// Test send: the dialog takes the test address and the count from ConfigForm into the job
	// and runs ExportRows on its worker, which stops at the document XML's declaration, whose
	// version is a hidden string (PrintJob.cs:620); the results page shows the failure, nothing
	// reaches the listener and the invoices keep their reminder dates.
	[Fact]
	public void TestSendStopsAtTheHiddenXmlVersion()
	{
		using (TestSession session = new TestSession())
		using (SmtpSink sink = new SmtpSink())
		{
			PrintJob job = NewJob(session, sink.Port);
			DataRow debtor = AddDebtor(job.GetDataSet().Tables[StringTable.Get(-389122948)]);
			job.LoadSettings();
			string invoicesFile = Path.Combine(session.AgendaFolder, StringTable.Get(-389120279) + ".csv");
			string invoices = File.ReadAllText(invoicesFile);
			using (SettingsForm3 form = new SettingsForm3())
			{
				form.Profile = job;
				form.Show();
				Assert.Equal("1", TestSession.Field<Button>(form, "receiversButton").Text);
				AnswerConfigFormWhenShown("office@example.cz", "2");
				TestSession.Field<ToolStripButton>(form, "headerToolStripButton").PerformClick();
				GuardedTabControl tabs = TestSession.Field<GuardedTabControl>(form, "actionTabControl");
				for (DateTime end = DateTime.Now.AddSeconds(20); tabs.CurrentTab() != TestSession.Field<TabPage>(form, "resultsTab") && DateTime.Now < end;)
				{
					Application.DoEvents();
				}
				Assert.Equal(StringTable.Get(-389089653), TestSession.Field<Label>(form, "resultsMessageLabel").Text);
			}
			Assert.Equal("office@example.cz", job.GetRowFilter());
			Assert.Equal(2, job.GetMaxRows());
			Assert.Equal(0, job.GetSuccessCount() + job.GetSkipCount());
			Assert.Contains("at PrintJob.BuildDocument", TestSession.Log(session));
			Assert.False(sink.Message.Wait(500));
			Assert.Equal(invoices, File.ReadAllText(invoicesFile));
		}
	}

	// Reminders: unattended, PrintJob.Run shows no dialog and goes to the preparation of the
	// rows, which stops at the hidden filter over the ledger's documents (PrintJob.cs:795), before
	// the debtor's address is checked or any mail setting is read.
	[Fact]
	public void UnattendedRunStopsAtTheHiddenDocumentFilter()
	{
		using (TestSession session = new TestSession())
		{
			ReceivablesLedger ledger = new ReceivablesLedger(session.Controller, new PageRangeDialog(session.Controller, DelayMode.Unpaid), null, null);
			DataTable debtors = ledger.GetDataSet().Tables[StringTable.Get(-389122948)];
			AddDebtor(debtors)[StringTable.Get(-389088068)] = false;
			PrintJob job = new PrintJob(session.Controller, debtors.Select(), ledger);
			TestSession.AssertStops(-389088049, () => job.Run());
			Assert.False(Application.OpenForms.OfType<SettingsForm3>().Any());
		}
	}

	// After the sends: the note per document stops at the notes store's hidden filter
	// (EmailSettingsStore.cs:124), the reminder date at the stand-in, which cannot evaluate the
	// hidden where list (RecordBatch.cs:166); the invoice keeps its dates.
	[Theory]
	[InlineData(true, false, -389137715)]
	[InlineData(false, true, -389120455)]
	public void WriteBackStopsAtTheHiddenConditions(bool notes, bool dates, int condition)
	{
		using (TestSession session = new TestSession())
		{
			string invoices = Path.Combine(session.AgendaFolder, StringTable.Get(-389120279) + ".csv");
			string before = File.ReadAllText(invoices);
			RecordBatch batch = new RecordBatch(session.Controller);
			batch.AddRecord(RecordKind.IssuedInvoice, 2026, "26", 2, "FV26002", "uctarna@alfa-stavby.example", DateTime.Now);
			Assert.Contains(StringTable.Get(condition), Record.Exception(() => batch.SaveRecords(notes, dates)).Message);
			Assert.Equal(before, File.ReadAllText(invoices));
		}
	}

	// A job over an empty ledger of the session, the agenda's mail settings sending to the listener.
	static PrintJob NewJob(TestSession session, int port)
	{
		AppSettings mail = new AppSettings(session.Controller);
		Assert.True(mail.Load());
		mail.SetMailServer("127.0.0.1");
		mail.SetMailPort(port);
		mail.SetMailLogin("sender@example.cz");
		Assert.True(mail.SaveMailSettings());
		ReceivablesLedger ledger = new ReceivablesLedger(session.Controller, new PageRangeDialog(session.Controller, DelayMode.Unpaid), null, null);
		return new PrintJob(session.Controller, new DataRow[0], ledger);
	}

	// The sample partner ALFA as a debtor row.
	static DataRow AddDebtor(DataTable debtors)
	{
		DataRow row = debtors.NewRow();
		row[StringTable.Get(-389129542)] = Guid.NewGuid();
		row[StringTable.Get(-389124092)] = "Alfa stavby s.r.o.";
		row[StringTable.Get(-389102908)] = "uctarna@alfa-stavby.example";
		debtors.Rows.Add(row);
		return row;
	}

	// Fills in ConfigForm's test address and count as soon as it is open and confirms it.
	static void AnswerConfigFormWhenShown(string address, string count)
	{
		Timer timer = new Timer { Interval = 100 };
		timer.Tick += (sender, e) =>
		{
			ConfigForm dialog = Application.OpenForms.OfType<ConfigForm>().FirstOrDefault(form => form.Visible);
			if (dialog != null)
			{
				timer.Dispose();
				TestSession.Field<TextBox>(dialog, "titleTextBox").Text = address;
				TestSession.Field<CountSpinner>(dialog, "daysSpinner").Text = count;
				TestSession.Field<ToolStripButton>(dialog, "okButton").PerformClick();
			}
		};
		timer.Start();
	}
}
