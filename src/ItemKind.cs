enum ItemKind
{
	GRP,
	STD,
	STF,
	TST,
	in_office,
	in_private,
	in_department,
	in_manager_branch,
	CopyTo,
	BlindCopyTo,
	Default,
	ReplyTo,
}
