/// <summary>
/// The report handed to DatabaseSync by number: 0 is the template installation and 3 the payment
/// analysis, so the two preview reports are 1 and 2.
/// </summary>
enum ReportKind
{
	rep_debts = 1,
	rep_deposits = 2,
}
