// Stand-in for the maker's helper program that takes the settings of an older installation over for
// the add-on (MainForm2.ImportSettings starts it as AppDirectory + S389095922 with the path of its
// request file and waits for it). The request is an INI file naming the data folder and the four
// files to write. The older installation's data file is plain text in code page 1250, in sections
// named after the request keys of the files they go to: ignored addresses, excluded debtors, aliases
// (lines as the add-on reads them, written in code page 1250) and the mail and reminder settings
// (key=value lines, written as the INI file the add-on reads them from). The result (0, or -1 and
// the error text) is written back into the request file.
// A windowed program, as the add-on's WaitForInputIdle expects; it shows no window.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

static class Program
{
	// The names the add-on gives (StringTable) to the older data file (a format of the data folder),
	// the request's section and keys and the settings file's section.
	const string OldFile = "S389095592", Request = "S389095790", DataPath = "S389095771", Result = "S389099132", Error = "S389099127", Settings = "S389099102";
	static readonly string[] Outputs = { "S389095754", "S389095732", "S389095718", "S389095696" };

	static int Main(string[] args)
	{
		string error = string.Empty;
		try
		{
			// The whole request is read first: the files written below may share its path.
			Dictionary<string, string> request = ReadSection(args[0], Request);
			Dictionary<string, List<string>> parts = Outputs.ToDictionary(key => key, key => new List<string>());
			List<string> part = null;
			foreach (string line in File.ReadAllLines(string.Format(OldFile, request[DataPath]), Encoding.GetEncoding(1250)))
			{
				if (line.StartsWith("[") && line.EndsWith("]"))
				{
					if (!parts.TryGetValue(line.Substring(1, line.Length - 2), out part))
					{
						throw new InvalidDataException("unknown section: " + line);
					}
				}
				else if (part != null)
				{
					part.Add(line);
				}
				else if (line.Trim().Length > 0)
				{
					throw new InvalidDataException("line outside a section: " + line);
				}
			}

			parts[Outputs[3]].Insert(0, "[" + Settings + "]");
			foreach (string key in Outputs)
			{
				File.WriteAllLines(request[key], parts[key], key == Outputs[3] ? new UTF8Encoding() : Encoding.GetEncoding(1250));
			}
		}
		catch (Exception ex)
		{
			error = ex.Message;
		}

		Write(args[0], Result, error.Length == 0 ? "0" : "-1");
		Write(args[0], Error, error);
		return error.Length == 0 ? 0 : 1;
	}

	static Dictionary<string, string> ReadSection(string path, string section)
	{
		Dictionary<string, string> values = new Dictionary<string, string>();
		string current = null;
		foreach (string line in File.ReadAllLines(path))
		{
			if (line.StartsWith("["))
			{
				current = line.Trim('[', ']');
			}
			else if (current == section && line.Contains("="))
			{
				values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
			}
		}

		return values;
	}

	// Sets the key in the request's section, adding the section or key where missing.
	static void Write(string path, string key, string value)
	{
		List<string> lines = File.Exists(path) ? File.ReadAllLines(path).ToList() : new List<string>();
		int start = lines.IndexOf("[" + Request + "]");
		if (start < 0)
		{
			lines.Add("[" + Request + "]");
			start = lines.Count - 1;
		}

		int end = lines.FindIndex(start + 1, line => line.StartsWith("["));
		end = end < 0 ? lines.Count : end;
		int at = lines.FindIndex(start + 1, end - start - 1, line => line.StartsWith(key + "="));
		if (at < 0)
		{
			lines.Insert(end, key + "=" + value);
		}
		else
		{
			lines[at] = key + "=" + value;
		}

		File.WriteAllLines(path, lines);
	}
}
