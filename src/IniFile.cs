using System.Collections.Generic;
using System.IO;

/// <summary>
/// Reads and writes values of an INI file ([section] and key=value lines). A missing file,
/// section or key gives the default; writing creates what is missing.
/// </summary>
internal sealed class IniFile
{
	private string path;

	public IniFile(string path)
	{
		this.path = path;
	}

	public string ReadValue(string section, string key, string defaultValue)
	{
		List<string> lines = ReadLines();
		int index = FindKey(lines, section, key);
		if (index < 0)
		{
			return defaultValue;
		}

		return lines[index].Substring(lines[index].IndexOf('=') + 1).Trim();
	}

	public int ReadValue(string section, string key, int defaultValue)
	{
		int value;
		return int.TryParse(ReadValue(section, key, string.Empty), out value) ? value : defaultValue;
	}

	public void WriteValue(string section, string key, string value)
	{
		List<string> lines = ReadLines();
		int index = FindKey(lines, section, key);
		if (index >= 0)
		{
			lines[index] = key + "=" + value;
		}
		else
		{
			int start = lines.FindIndex(line => IsSection(line, section));
			if (start < 0)
			{
				lines.Add("[" + section + "]");
				start = lines.Count - 1;
			}

			lines.Insert(start + 1, key + "=" + value);
		}

		File.WriteAllLines(path, lines.ToArray());
	}

	private List<string> ReadLines()
	{
		return File.Exists(path) ? new List<string>(File.ReadAllLines(path)) : new List<string>();
	}

	private static bool IsSection(string line, string section)
	{
		return string.Equals(line.Trim(), "[" + section + "]", System.StringComparison.OrdinalIgnoreCase);
	}

	private static int FindKey(List<string> lines, string section, string key)
	{
		bool inSection = false;
		for (int i = 0; i < lines.Count; i++)
		{
			string line = lines[i].Trim();
			if (line.StartsWith("["))
			{
				inSection = IsSection(line, section);
			}
			else if (inSection && line.Contains("=") && string.Equals(line.Substring(0, line.IndexOf('=')).Trim(), key, System.StringComparison.OrdinalIgnoreCase))
			{
				return i;
			}
		}

		return -1;
	}
}
