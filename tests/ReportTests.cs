using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using MonS3API;
using Xunit;

public class ReportTests
{
	// Criteria never saved do not load (the scale's default is a hidden text). Saved ones do,
	// and then every run stops at its first read of the agenda, whose where list is made of hidden
	// conditions (the year, document number and period of ReceivablesLedger.ProcessAgenda; the
	// address-book filter of LoadDebtorRecords). Up to there the ledger has set the column map of
	// the issued invoices and its tables stay empty.
	[Theory]
	[InlineData(0, -389120279, -389120455)]
	[InlineData(1, -389120279, -389120455)]
	[InlineData(2, -389120811, -389095248)]
	public void J5RunStopsAtTheFirstReadOfTheAgenda(int mode, int table, int condition)
	{
		using (TestSession session = new TestSession())
		{
			Assert.Throws<FormatException>(() => new PageRangeDialog(session.Controller, (DelayMode)mode).LoadSettings());
			PageRangeDialog settings = TestSession.Criteria(session, (DelayMode)mode);
			ReportExporter exporter = new ReportExporter(session.Controller, settings, null, false);
			string message = Assert.Throws<ArgumentException>(() => exporter.FinishRun()).Message;
			Assert.Contains(StringTable.Get(table) + " [", message);
			Assert.Contains(StringTable.Get(condition), message);
			Assert.Equal((DelayMode)mode == DelayMode.ByDebtor ? null : StringTable.Get(-389094486), exporter.Job().GetColumnMap().Column04);
			foreach (DataTable ledgerTable in exporter.Job().GetDataSet().Tables)
			{
				Assert.Equal(0, ledgerTable.Rows.Count);
			}
		}
	}

	// A ledger that fails hands its message on to the one MainForm2 shows (here the notes store
	// cannot be read).
	[Fact]
	public void LedgerErrorReachesTheRunMessage()
	{
		using (TestSession session = new TestSession())
		{
			File.WriteAllText(session.Controller.FormatDataName(), "not xml");
			PageRangeDialog settings = TestSession.Criteria(session, DelayMode.Unpaid);
			ReportExporter exporter = new ReportExporter(session.Controller, settings, null, false);
			exporter.FinishRun();
			Assert.True(exporter.HasFailed());
			Assert.Equal(StringTable.Get(-389137493), exporter.LastMessage());
		}
	}

	// The document rules before the debtor lookup: sign, paid, grace days and the mode decide which
	// documents go on to their debtor; a kept one stops there, at the lookup's hidden filter. Rows:
	// 1 paid on time, 2 paid 3 days late, 3 paid 10 days late, 4 unpaid 3 days overdue, 5 unpaid 30
	// days overdue, 6 partly paid 30 days overdue, 7 not yet due, 8 credit note, 9 zero total.
	[Theory]
	[InlineData(0, false, "5 6")]
	[InlineData(0, true, "4 5 6 7")]
	[InlineData(1, false, "3 5 6")]
	[InlineData(2, false, "1 2 3 4 5 6 7 8")]
	public void DocumentsGoOnToTheirDebtorByModeAndGraceDays(int mode, bool preview, string kept)
	{
		using (TestSession session = new TestSession())
		{
			DateTime today = DateTime.Today;
			File.WriteAllText(Path.Combine(session.AgendaFolder, StringTable.Get(-389120279) + ".csv"), string.Join("\n",
				"S389120136:varchar;S389094501:bool;S389094440:varchar;S389094429:date;S389094415:date;S389094656:decimal;S389094640:decimal;S389094533:decimal;S389094764:decimal;S389094456:int",
				Row("1", false, today.AddDays(-10), today.AddDays(-12), 0, 100),
				Row("2", false, today.AddDays(-10), today.AddDays(-7), 0, 100),
				Row("3", false, today.AddDays(-20), today.AddDays(-10), 0, 100),
				Row("4", false, today.AddDays(-3), null, 100, 100),
				Row("5", false, today.AddDays(-30), null, 100, 100),
				Row("6", false, today.AddDays(-30), null, 100, 300),
				Row("7", false, today.AddDays(10), null, 100, 100),
				Row("8", true, today.AddDays(-30), null, 100, 100),
				Row("9", false, today.AddDays(-30), null, 0, 0)));
			PageRangeDialog settings = TestSession.Criteria(session, (DelayMode)mode);
			settings.SetCopies(5);
			settings.SetPreview(preview);
			ReceivablesLedger ledger = new ReceivablesLedger(session.Controller, settings, null, null);
			// The calculation sets the column map of the issued invoices before it stops.
			Assert.Throws<ArgumentException>(() => ledger.RunCalculation());
			MethodInfo processDocument = typeof(ReceivablesLedger).GetMethod("ProcessDocument", BindingFlags.NonPublic | BindingFlags.Instance);
			MonS3APIDataSelectResult record = MonS3DataHelper.GetFirstRow(session.Controller.GetRunData().GetAgenda(), StringTable.Get(-389120279), null, null, null, 0, -1);
			List<string> goesOn = new List<string>();
			do
			{
				try
				{
					Assert.True((bool)processDocument.Invoke(ledger, new object[] { record, RecordKind.IssuedInvoice, session.Controller.GetRunData().GetYear() }));
				}
				catch (TargetInvocationException ex)
				{
					Assert.Contains(StringTable.Get(-389093782), Assert.IsType<EvaluateException>(ex.InnerException).Message);
					goesOn.Add(record.GetColByName(StringTable.Get(-389120136)).AsString);
				}
			}
			while (record.Next());
			Assert.Equal(kept, string.Join(" ", goesOn));
		}
	}

	private static string Row(string number, bool credit, DateTime due, DateTime? paid, decimal remaining, decimal total)
	{
		return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0};{1};;{2:yyyy-MM-dd};{3:yyyy-MM-dd};{4};0;0;{5};1", number, credit ? 1 : 0, due, paid, remaining, total);
	}

	// The report's data is a header row of the session, then the shown debtors in the order of
	// the view; their documents would follow, but the copy stops at its hidden filter.
	[Fact]
	public void J12ReportHoldsTheHeaderAndTheShownDebtors()
	{
		using (TestSession session = new TestSession())
		{
			ReceivablesLedger ledger = new ReceivablesLedger(session.Controller, new PageRangeDialog(session.Controller, DelayMode.Unpaid), null, null);
			DataTable debtors = ledger.GetDataSet().Tables[StringTable.Get(-389122948)];
			foreach (decimal amount in new[] { 100m, 300m })
			{
				DataRow row = debtors.NewRow();
				row[StringTable.Get(-389129542)] = Guid.NewGuid();
				row[StringTable.Get(-389087579)] = amount;
				debtors.Rows.Add(row);
			}

			BindingSource shown = new BindingSource(ledger.GetDataSet(), StringTable.Get(-389122948));
			shown.Sort = StringTable.Get(-389087579) + " DESC";
			TableExporter exporter = new TableExporter(session.Controller, "title");
			DataRow header = exporter.BuildSummaryDataSet().Tables[StringTable.Get(-389137630)].Rows[0];
			Assert.Equal(new object[] { "Ukázková firma s.r.o.", "12345678", "CZK", DateTime.Today.Year, "title" }, header.ItemArray);
			DataTable copy = exporter.CopyRows(shown, StringTable.Get(-389122948), false, ledger.GetDataSet(), null);
			Assert.Equal(new[] { 300m, 100m }, new[] { (decimal)copy.Rows[0][StringTable.Get(-389087579)], (decimal)copy.Rows[1][StringTable.Get(-389087579)] });
			TestSession.AssertStops(-389094307, () => exporter.CopyChildRows(copy, StringTable.Get(-389129542), ledger.GetDataSet(), StringTable.Get(-389122176), StringTable.Get(-389122141)));
		}
	}
}
