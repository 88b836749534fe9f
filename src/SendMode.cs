/// <summary>
/// What the helper program ReportMailer starts does with the automatic run in the host: install it
/// (the only mode that hands it the run's text, built from ReportOptions), remove it, back it up
/// (the only mode whose returned text is checked) or restore it.
/// </summary>
enum SendMode
{
	Nacteni,
	Odstraneni,
	Zaloha,
	Obnova,
}
