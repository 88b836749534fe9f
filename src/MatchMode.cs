enum MatchMode
{
	OwnFirst,
	RelatedFirst,
	Combined,
}
