/// <summary>
/// How the e-mailed report is sent: as the HTML body (0) or as an attachment.
/// </summary>
enum PageLayout
{
	HtmlBody,
	Attachment,
}
