using System;
using System.Diagnostics;

/// <summary>
/// The template workspace: opens the program's template folder, where the reports and the reminder
/// mails look for their templates (ImportController.GetDatabaseFilePath), in the shell.
/// </summary>
internal class TemplateFolder
{
	private ImportController context;

	public TemplateFolder(ImportController context)
	{
		this.context = context;
	}

	public void Open()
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
