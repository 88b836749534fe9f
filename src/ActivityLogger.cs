using System;
using System.IO;

/// <summary>
/// Appends time-stamped lines to the day's log file in the folder it is given.
/// </summary>
internal sealed class ActivityLogger
{
	private string folder;

	public ActivityLogger(string folder)
	{
		this.folder = Helpers.GridHelpers.AppendDirectorySeparator(folder);
	}

	public void WriteLog(string text)
	{
		lock (this)
		{
			File.AppendAllText(folder + DateTime.Now.ToString("yyyyMMdd") + ".log", DateTime.Now.ToString("HH:mm:ss") + " " + text + Environment.NewLine);
		}
	}
}
