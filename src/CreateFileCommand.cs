using System.IO;
using System.Windows.Forms;

/// <summary>
/// Validates mail settings, then holds an exclusive lock file while the record list dialog is open.
/// </summary>
internal sealed class CreateFileCommand
{
    private ImportController session;

    private EmailSettingsStore validator;

    private bool isCreated;

    private string errorMessage;

    private string lockFilePath = string.Empty;

    public CreateFileCommand(ImportController Program)
    {
        Session(Program);
        lockFilePath = string.Format(StringTable.Get(-389147092), (object)Session().FormatDataName());
        IsCreated(false);
    }

    public ImportController Session()
    {
        return session;
    }

    public void Session(ImportController Program)
    {
        session = Program;
    }

    public EmailSettingsStore Validator()
    {
        return validator;
    }

    public void Validator(EmailSettingsStore store)
    {
        validator = store;
    }

    public bool IsCreated()
    {
        return isCreated;
    }

    public void IsCreated(bool value)
    {
        isCreated = value;
    }

    public string ErrorMessage()
    {
        return errorMessage;
    }

    private void ErrorMessage(string value)
    {
        errorMessage = value;
    }

    /// <summary>
    /// Order matters: validation first, then removal of a stale lock file; if that file cannot be
    /// deleted, another holder is assumed and no dialog opens.
    /// </summary>
    public bool CreateFile()
    {
        bool result = false;
        if (!Validate())
        {
            Session().ShowErrorMessage(ErrorMessage(), false);
            return result;
        }

        if (RemoveTargetFile())
        {
            Session().ShowErrorMessage(StringTable.Get(-389147085), false);
            return result;
        }

        // CreateNew with FileShare.None throws if the file appeared after the delete check, so a
        // second instance cannot open the dialog at the same time.
        FileStream lockStream = new FileStream(lockFilePath, FileMode.CreateNew, FileAccess.ReadWrite, FileShare.None);
        try
        {
            using (RecordListForm recordListForm = new RecordListForm())
            {
                recordListForm.RecordModel = this;
                if (recordListForm.ShowDialog() == DialogResult.OK)
                {
                    result = true;
                }
            }
        }
        finally
        {
            // Disposing closes the handle but leaves the file on disk; the next run removes it
            // through RemoveTargetFile.
            lockStream.Dispose();
        }

        return result;
    }

    public bool Validate()
    {
        bool result = false;
        Validator(new EmailSettingsStore(Session()));
        if (!Validator().LoadData())
        {
            ErrorMessage(Validator().GetLastError());
        }
        else
        {
            result = true;
        }

        return result;
    }

    /// <summary>
    /// Returns true when deletion failed, meaning the file is still in use; a missing file or a
    /// successful delete both give false.
    /// </summary>
    public bool RemoveTargetFile()
    {
        bool result = false;
        if (File.Exists(lockFilePath))
        {
            try
            {
                string pathToBePurged = lockFilePath;
                File.Delete(pathToBePurged);
            }
            catch
            {
                result = true;
            }
        }

        return result;
    }
}
