enum ApprovalMode
{
	Server,
	Client,
}
