/*
 * Shows MainForm modally with this runner as its context, but only when the validator reports the
 * checked file as Ready. It returns true only when the form closes with OK.
 */
using System.Windows.Forms;

internal sealed class ResultDialogRunner
{
    private ImportController session;

    private string statusText;

    public ResultDialogRunner(ImportController context)
    {
        Session(context);
    }

    public ImportController Session()
    {
        return session;
    }

    public void Session(ImportController value)
    {
        session = value;
    }

    public string StatusText()
    {
        return statusText;
    }

    private void StatusText(string value)
    {
        statusText = value;
    }

    public bool ShowEditor()
    {
        bool result = false;
        // Any status other than Ready logs a message and returns false without showing the form.
        if (Session().GetValidator().GetFileStatus(StringTable.Get(-389125563)) != FileStatus.Ready)
        {
            Session().FormatAndLog(StringTable.Get(-389125548), true);
            return result;
        }

        // The extra log line is written only when the pending count is exactly 2 and the run is
        // not cancelled; the form opens in either case.
        if (Session().GetPendingCount() == 2 && !Session().IsCancelled())
        {
            Session().LogMessage(StringTable.Get(-389125510));
        }

        using (MainForm mainForm = new MainForm())
        {
            mainForm.SetContext(this);
            if (mainForm.ShowDialog() == DialogResult.OK)
            {
                result = true;
            }
        }

        return result;
    }
}
