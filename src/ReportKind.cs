enum ReportKind
{
	rep_debts,
	rep_deposits,
}
