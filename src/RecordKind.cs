enum RecordKind
{
	IssuedInvoice,
	ReceivedInvoice,
	Receivable,
	Liability,
	Standard,
	Extended,
	Detail,
	Summary,
	Account,
	MSASF,
	MSCTF,
	MSSPF,
}
