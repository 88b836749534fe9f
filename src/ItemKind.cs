/// <summary>
/// The MonS3 list a ';' list of names is picked from (NameListEditor, ItemPickerForm, ReportRequest).
/// Each value's list is the one ReceivablesLedger groups the same document column by, and
/// NameListEditor's access query is the name of the debtor column filled from that document column.
/// </summary>
enum ItemKind
{
	// list of document Column07 values: PageRangeDialog page list
	in_private,
	// list of document Column08 values: PageRangeDialog footer list
	in_department,
	// list of document Column09 values: PageRangeDialog header list
	in_manager_branch,
	// the partner value list, no year: PageRangeDialog selection list
	in_office,
}
