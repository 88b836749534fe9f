using System.IO;

/// <summary>
/// Whole-file text reads and writes that report failure instead of throwing.
/// </summary>
internal static class FileHelper
{
	public static bool TryReadText(string path, out string text)
	{
		try
		{
			text = File.ReadAllText(path);
			return true;
		}
		catch (IOException)
		{
			text = string.Empty;
			return false;
		}
		catch (System.UnauthorizedAccessException)
		{
			text = string.Empty;
			return false;
		}
	}

	public static bool WriteText(string path, string text)
	{
		try
		{
			File.WriteAllText(path, text);
			return true;
		}
		catch (IOException)
		{
			return false;
		}
		catch (System.UnauthorizedAccessException)
		{
			return false;
		}
	}
}
