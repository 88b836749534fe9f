using System.Windows.Forms;

/// <summary>
/// A document's note edited through EditDialog; the caption names the document.
/// </summary>
internal class NoteRecord
{
	private string text;
	private string caption;

	/// <summary>
	/// The editor shows no messages, so the session is not kept.
	/// </summary>
	public NoteRecord(ImportController context, string text, string caption)
	{
		this.text = text;
		this.caption = caption;
	}

	public string GetCaption()
	{
		return caption;
	}

	public string GetText()
	{
		return text;
	}

	public void SetText(string value)
	{
		text = value;
	}

	/// <summary>
	/// Returns true only when the dialog closes with OK; the text is changed only then.
	/// </summary>
	public bool Execute()
	{
		using (EditDialog dialog = new EditDialog())
		{
			dialog.SetNote(this);
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				return true;
			}
		}
		return false;
	}
}
