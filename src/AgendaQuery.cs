using MonS3API;

/// <summary>
/// Reads configuration values of the agenda from its table of the given name: one row per year
/// (year 0 for the agenda-wide values), the section column holding the row's year and each key a
/// column of its own.
/// </summary>
internal sealed class AgendaQuery
{
	private MonS3APIDataAgenda agenda;

	private string name;

	private int year;

	public AgendaQuery(MonS3APIDataAgenda agenda, string name, int year)
	{
		this.agenda = agenda;
		this.name = name;
		this.year = year;
	}

	/// <summary>
	/// A section or key the table does not have, or no row for the year, gives the default.
	/// </summary>
	public string ReadValue(string section, string key, string defaultValue)
	{
		MonS3APITableColumnList columns = agenda.GetTableColumns(name);
		if (columns.GetByName(section) == null || columns.GetByName(key) == null)
		{
			return defaultValue;
		}

		MonS3APIDataSelectResult row = MonS3DataHelper.GetFirstRow(agenda, name, null, null, null, 0, -1);
		if (row != null)
		{
			do
			{
				if (row.GetColByName(section).AsInt == year)
				{
					return row.GetColByName(key).AsString;
				}
			}
			while (row.Next());
		}

		return defaultValue;
	}
}
