/// <summary>
/// Which of the three texts (LocalizedText.GetString4, 2, 3) ReportMailer hands to the helper
/// program when it installs the automatic run; chosen in ReportOptionsForm.
/// </summary>
enum OutputFormat
{
	Direktor,
	GlavenCexnoker,
	OsnovenCexnoker,
}
