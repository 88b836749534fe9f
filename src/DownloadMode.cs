/// <summary>
/// The kind of account the mail login belongs to, in the order of SettingsForm2's server-kind list:
/// None an SMTP account, which signs in on the SMTP connection itself; Single a POP and Multiple
/// an IMAP account, whose server lets mail through after the mailbox has been read, so no sign-in
/// is sent with the message.
/// </summary>
enum DownloadMode
{
	None,
	Single,
	Multiple,
}
