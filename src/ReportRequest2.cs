/// <summary>
/// Request data for a report: the session, a title and a number of days overdue, edited through
/// ConfigForm.
/// </summary>
sealed class ReportRequest2
{
    private ImportController context = null;
    private string title = null;
    /// <summary>
    /// Zero until set through the constructor or SetDaysOverdue.
    /// </summary>
    private int daysOverdue = 0;
    private string note = null;

    /// <summary>
    /// Routes each argument through its setter; note is not a parameter and stays null here.
    /// </summary>
    public ReportRequest2(ImportController context, string title, int daysOverdue)
    {
        this.SetContext(context);
        this.SetTitle(title);
        this.SetDaysOverdue(daysOverdue);
    }

    public ImportController GetContext()
    {
        return context;
    }

    public void SetContext(ImportController value)
    {
        this.context = value;
    }

    public string GetTitle()
    {
        return title;
    }

    public void SetTitle(string value)
    {
        this.title = value;
    }

    public int GetDaysOverdue()
    {
        return daysOverdue;
    }

    public void SetDaysOverdue(int value)
    {
        this.daysOverdue = value;
    }

    public string GetNote()
    {
        return note;
    }

    private void SetNote(string value)
    {
        this.note = value;
    }

    /// <summary>
    /// Hands this instance to a new ConfigForm as its Settings and shows it modally; returns true
    /// only for DialogResult.OK and false for any other result. The using block disposes the form
    /// once the dialog returns.
    /// </summary>
    public bool ShowParametersDialog()
    {
        using (ConfigForm form = new ConfigForm())
        {
            form.Settings = this;
            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                return true;
            }
        }

        return false;
    }
}
