/*
 * Validates the email settings, then opens a marker file with exclusive access and keeps it open
 * for as long as RecordListForm is shown. The marker path is built once from the session's data
 * name. A marker left on disk by an earlier run is deleted first. If that deletion fails, the
 * command reports an error and does not open the form.
 */
using System.IO;
using System.Windows.Forms;

internal sealed class CreateFileCommand
{
    private ImportController session;

    private EmailSettingsStore validator;

    private bool isCreated;

    private string errorMessage;

    private string lockFilePath = string.Empty;

    public CreateFileCommand(ImportController session)
    {
        Session(session);
        // The path is fixed at construction; replacing Session later does not change it.
        lockFilePath = string.Format(StringTable.Get(-389147092), Session().FormatDataName());
        IsCreated(false);
    }

    public ImportController Session()
    {
        return session;
    }

    public void Session(ImportController value)
    {
        session = value;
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

    public bool CreateFile()
    {
        // Validate puts a fresh EmailSettingsStore into Validator on each call, so the form sees
        // the store loaded here.
        if (!Validate())
        {
            Session().ShowErrorMessage(ErrorMessage(), false);
            return false;
        }

        // RemoveTargetFile returns true only when an existing file could not be deleted.
        if (RemoveTargetFile())
        {
            Session().ShowErrorMessage(StringTable.Get(-389147085), false);
            return false;
        }

        // CreateNew with FileShare.None throws if the file exists again by now, and no other
        // handle can open it while the dialog is up.
        FileStream lockStream = new FileStream(lockFilePath, FileMode.CreateNew, FileAccess.ReadWrite, FileShare.None);
        try
        {
            using (RecordListForm recordListForm = new RecordListForm())
            {
                // The form receives this command as its model.
                recordListForm.RecordModel = this;
                if (recordListForm.ShowDialog() == DialogResult.OK)
                {
                    return true;
                }
            }
        }
        finally
        {
            // Disposing only closes the handle; the file stays on disk until the next
            // RemoveTargetFile deletes it.
            lockStream.Dispose();
        }

        return false;
    }

    public bool Validate()
    {
        Validator(new EmailSettingsStore(Session()));
        if (!Validator().LoadData())
        {
            ErrorMessage(Validator().GetLastError());
            return false;
        }

        return true;
    }

    public bool RemoveTargetFile()
    {
        if (File.Exists(lockFilePath))
        {
            try
            {
                File.Delete(lockFilePath);
            }
            catch
            {
                // Any exception from the delete counts as the file being held.
                return true;
            }
        }

        return false;
    }
}
