/// <summary>
/// What the documents are grouped by in the summary table; stored as a number, 0 by default.
/// </summary>
enum FileMode2
{
	Centre,
	Activity,
	Contract,
	Note,
	DelayRange,
}
