using System;
using System.Diagnostics;

/// <summary>
/// The template workspace: opens the program's template folder, where the reports and the reminder
/// mails look for their templates (ImportController.GetDatabaseFilePath), in the shell.
/// </summary>
internal class aw
{
	private ImportController context;

	public aw(ImportController context)
	{
		this.context = context;
	}

	public void bze()
	{
		try
		{
			Process.Start(context.GetDatabaseFilePath());
		}
		catch (Exception ex)
		{
			context.ShowErrorMessage(ex.Message, false);
		}
	}
}
