enum FileMode2
{
	Centre,
	Activity,
	Contract,
	Note,
	DelayRange,
}
