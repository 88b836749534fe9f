/// <summary>
/// How a partner is keyed: Server (0) by its number, Client by its text key.
/// </summary>
enum ApprovalMode
{
	Server,
	Client,
}
