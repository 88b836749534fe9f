using System.Windows.Forms;

/// <summary>
/// One value edited through InputDialog: the value, its caption, a hint shown under it and the
/// controller that reports a rejected entry.
/// </summary>
internal class RenameDialog
{
	private ImportController controller;
	private string value;
	private string caption;
	private string header = string.Empty;

	public RenameDialog(ImportController controller, string value, string caption)
	{
		this.controller = controller;
		this.value = value;
		this.caption = caption;
	}

	public ImportController GetController()
	{
		return controller;
	}

	public string GetCaption()
	{
		return caption;
	}

	public string GetValue()
	{
		return value;
	}

	public void SetValue(string value)
	{
		this.value = value;
	}

	public string GetHeader()
	{
		return header;
	}

	public void SetHeader(string value)
	{
		header = value;
	}

	/// <summary>
	/// Returns true only when the dialog closes with OK; the value is changed only then.
	/// </summary>
	public bool Execute()
	{
		using (InputDialog dialog = new InputDialog())
		{
			dialog.Settings = this;
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				return true;
			}
		}
		return false;
	}
}
