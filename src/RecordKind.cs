/// <summary>
/// The four document agendas the ledger reads; the value is kept as int in the document rows.
/// </summary>
enum RecordKind
{
	IssuedInvoice,
	ReceivedInvoice,
	Receivable,
	Liability,
}
