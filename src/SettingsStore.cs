using System;

/// <summary>
/// The session's typed settings of the agenda, kept under one section of an XML file in the
/// program's folder of the data. Every change is written at once.
/// </summary>
internal sealed class SettingsStore
{
	private string section;

	private XmlSettings settings;

	public SettingsStore(ImportController context, string section)
	{
		this.section = section;
		string path = Helpers.GridHelpers.AppendDirectorySeparator(context.GetBackupFolder()) + section + "_" + context.GetRunData().GetAgendaKey() + ".xml";
		settings = new XmlSettings(path, true);
	}

	/// <summary>
	/// Boolean and Integer values come back boxed as bool and int, the others as string.
	/// </summary>
	public object GetValue(string key, SettingKind kind, object defaultValue)
	{
		switch (kind)
		{
			case SettingKind.Boolean:
				return settings.GetBool(section, key, (bool)defaultValue);
			case SettingKind.Integer:
				return settings.GetInt(section, key, Convert.ToInt32(defaultValue));
			default:
				return settings.GetValue(section, key, Convert.ToString(defaultValue));
		}
	}

	public void SetValue(string key, SettingKind kind, object value)
	{
		settings.SetValue(section, key, kind == SettingKind.Integer ? Convert.ToInt32(value).ToString() : Convert.ToString(value), true);
	}
}
