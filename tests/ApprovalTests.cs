using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// The payment-discipline analysis of the selected debtors (MainForm3.Send → ProductTable →
/// PaymentApprovalForm with InvoiceListControl → ReceivablesLedger).
/// </summary>
public class ApprovalTests
{
	// On the sample partner 1 (Alfa), step by step as Send and the form run it. The criteria
	// load once saved (a fresh store stops at the hidden scale default). AddItem stops at its hidden
	// duplicate filter (ProductTable.cs:295), so no partner reaches the table; a time-limited
	// licence without the extra flag refuses the form. The partner's ledger, run as the form runs
	// it, stops at its hidden document conditions (ReceivablesLedger.cs:689): no document is
	// computed, the rating stays 0.
	[Fact]
	public void SamplePartnerStopsAtTheHiddenFilterAndConditions()
	{
		using (TestSession session = new TestSession())
		{
			ImportController controller = session.Controller;
			PageRangeDialog criteria = TestSession.Criteria(session, DelayMode.ByDebtor);
			ProductTable table = new ProductTable(controller, criteria);
			TestSession.AssertStops(-389123880, () => table.AddItem("1", "Alfa stavby s.r.o.", true));
			Assert.Equal(0, table.GetTable().Rows.Count);

			controller.SetPendingCount(2);
			controller.SetCancelled(false);
			Assert.False(table.ShowEditor());

			controller.GetRunData().BeginAccess();
			controller.SetRunning(false);
			ReceivablesLedger ledger = new ReceivablesLedger(controller, criteria, 1, null);
			Assert.Contains(StringTable.Get(-389120455), Assert.Throws<ArgumentException>(() => ledger.RunCalculation()).Message);
			controller.GetRunData().EndAccess();
			Assert.Equal(0, ledger.GetRatingCategory());
			Assert.Equal(0, ledger.GetDataSet().Tables[StringTable.Get(-389122176)].Rows.Count);
		}
	}

	// The rating from the share of late documents, rounded half away from zero: no documents 0,
	// none late 5, up to 25 % 4, up to 50 % 3, up to 75 % 2, above 1.
	[Theory]
	[InlineData(0, 0, 0)]
	[InlineData(0, 4, 5)]
	[InlineData(1, 201, 5)]
	[InlineData(1, 200, 4)]
	[InlineData(25, 100, 4)]
	[InlineData(26, 100, 3)]
	[InlineData(50, 100, 3)]
	[InlineData(51, 100, 2)]
	[InlineData(75, 100, 2)]
	[InlineData(76, 100, 1)]
	[InlineData(3, 3, 1)]
	public void RatingFollowsTheShareOfLateDocuments(int late, int total, int rating)
	{
		ReceivablesLedger ledger = new ReceivablesLedger(new ImportController(), null, null, null);
		ledger.SetPaidLateCount(late / 2);
		ledger.SetUnpaidLateCount(late - late / 2);
		ledger.SetTotalCount(total);
		Assert.Equal(rating, ledger.GetRatingCategory());
	}

	// The status filters: each row of the partner summary counts the status its check box filters
	// (paid late, paid on time, unpaid late, unpaid on time). The filter stops at its hidden clause,
	// whose argument, the status, does not reach it (InvoiceListControl.cs:509-539); with no box
	// ticked at the hidden fallback (:536).
	[Fact]
	public void EachSummaryRowCountsItsFilterStatusAndTheFilterStopsAtItsHiddenClause()
	{
		ReceivablesLedger ledger = new ReceivablesLedger(new ImportController(), null, null, null);
		ledger.SetPaidLateCount(1);
		ledger.SetPaidOnTimeCount(2);
		ledger.SetUnpaidLateCount(3);
		ledger.SetUnpaidOnTimeCount(4);
		using (InvoiceListControl list = new InvoiceListControl())
		{
			TestSession.AssertStops(-389064849, () => list.LoadLedger(ledger));
			Assert.Equal(new[] { "1", "2", "3", "4" }, new[] { "unpaidCountLabel", "overdueCountLabel", "partialCountLabel", "paidCountLabel" }.Select(name => TestSession.Field<Label>(list, name).Text));
			TestSession.AssertStops(-389064876, () => list.SetUnpaidOnTimeFilter(true));
		}
	}
}
