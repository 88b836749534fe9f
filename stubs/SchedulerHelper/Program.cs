// Stand-in for the maker's helper program that the add-on starts (ReportMailer.SendByEmail) to
// install, remove, back up or restore its automatic run in the host. It is started with the path of
// the parameter file, does what the file's mode asks and writes its result into the same file. The
// runs are kept as files in the folder "runs" beside the program: one per run, named after it and
// holding the command text it was installed with, and its backup copy (".bak").
using System;
using System.IO;
using System.Xml;

static class Program
{
	// The names the add-on gives (StringTable) to the file's section, its keys and the mode values.
	const string Section = "S389149846", Name = "S389065859", Mode = "S389066038", Text = "S389066168", Success = "S389099132", Error = "S389066118";
	const string Install = "S389066100", Remove = "S389066079", Backup = "S389066058", Restore = "S389066048";

	static int Main(string[] args)
	{
		XmlDocument file = new XmlDocument();
		file.Load(args[0]);
		XmlNode section = file.DocumentElement.SelectSingleNode(Section);
		string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "runs");
		string run = Path.Combine(folder, Value(section, Name));
		string error = string.Empty;
		try
		{
			switch (Value(section, Mode))
			{
				case Install:
					Directory.CreateDirectory(folder);
					File.WriteAllText(run, Value(section, Text));
					break;
				case Remove:
					File.Delete(Recorded(run));
					break;
				case Backup:
					File.Copy(Recorded(run), run + ".bak", true);
					Set(section, Text, File.ReadAllText(run));
					break;
				case Restore:
					File.Copy(Recorded(run + ".bak"), run, true);
					break;
				default:
					throw new ArgumentException("unknown mode: " + Value(section, Mode));
			}
		}
		catch (Exception ex)
		{
			error = ex.Message;
		}

		Set(section, Success, (error.Length == 0).ToString());
		Set(section, Error, error);
		file.Save(args[0]);
		return error.Length == 0 ? 0 : 1;
	}

	static string Recorded(string path)
	{
		if (!File.Exists(path))
		{
			throw new FileNotFoundException("no such automatic run: " + Path.GetFileName(path));
		}

		return path;
	}

	static string Value(XmlNode section, string key)
	{
		XmlNode entry = section.SelectSingleNode(key);
		return entry == null ? string.Empty : entry.InnerText;
	}

	static void Set(XmlNode section, string key, string value)
	{
		XmlNode entry = section.SelectSingleNode(key) ?? section.AppendChild(section.OwnerDocument.CreateElement(key));
		entry.InnerText = value;
	}
}
