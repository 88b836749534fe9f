/// <summary>
/// Where a partner's e-mail address is taken from; stored as a number, 0 by default.
/// </summary>
enum MatchMode
{
	OwnFirst,
	RelatedFirst,
	Combined,
}
