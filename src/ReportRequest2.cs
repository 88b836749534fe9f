/// <summary>
/// Request data for a report: a customer, a title and a number of days overdue, edited through
/// ConfigForm.
/// </summary>
sealed class ReportRequest2
{
    private ImportController customer = null;
    private string title = null;
    private int daysOverdue = 0;
    private string note = null;

    public ReportRequest2(ImportController drad, string f_ID_PARAM, int f_ID_ROC)
    {
        this.SetCustomer(drad);
        this.SetTitle(f_ID_PARAM);
        this.SetDaysOverdue(f_ID_ROC);
    }

    public ImportController GetCustomer()
    {
        return customer;
    }

    public void SetCustomer(ImportController value)
    {
        this.customer = value;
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

    /// <summary>
    /// The note can only be set from inside this class.
    /// </summary>
    private void SetNote(string value)
    {
        this.note = value;
    }

    /// <summary>
    /// Returns true only when the dialog closes with OK; the form is disposed either way.
    /// </summary>
    public bool ShowParametersDialog()
    {
        bool ue_vysl = false;

        using (ConfigForm f_okf = new ConfigForm())
        {
            f_okf.Settings = this;
            if (f_okf.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                ue_vysl = true;
            }
        }

        return ue_vysl;
    }
}
