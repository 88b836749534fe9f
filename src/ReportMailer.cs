/*
 * Hands one report-mail job to an external application and reads its answer back from a shared
 * parameter file. SendByEmail writes a uniquely named XML file in the temporary folder holding the
 * report name, the send mode and, for Nacteni, a text built from a localized template. It then
 * starts the application with that file as its argument, waits for it to exit, and reopens the
 * same file to read a success flag and an error text. Failures return false with the reason kept
 * in errorMessage.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

#pragma warning disable 219

internal sealed class ReportMailer
{
    public ReportMailer(ImportController context, SendMode sendMode, ReportType reportKind)
    {
        SetContext(context);
        SetSendMode(sendMode);
        SetReportKind(reportKind);
    }

    ImportController context;
    public ImportController GetContext()
    {
        return context;
    }

    public void SetContext(ImportController value)
    {
        context = value;
    }

    SendMode sendMode;
    public SendMode GetSendMode()
    {
        return sendMode;
    }

    public void SetSendMode(SendMode value)
    {
        sendMode = value;
    }

    ReportOptions options;
    public ReportOptions GetOptions()
    {
        return options;
    }

    public void SetOptions(ReportOptions value)
    {
        options = value;
    }

    // the report type
    ReportType reportKind;
    public ReportType GetReportKind()
    {
        return reportKind;
    }

    public void SetReportKind(ReportType value)
    {
        reportKind = value;
    }

    string errorMessage;
    public string GetErrorMessage()
    {
        return errorMessage;
    }

    void SetErrorMessage(string value)
    {
        errorMessage = value;
    }

    // create the parameter file for the report application, run it and check its result
    public bool SendByEmail()
    {
        string fileFormat = StringTable.Get(-389120932);
        string tempPath = GetContext().GetTempFilePath();
        Guid fileId = Guid.NewGuid();
        // The Guid gives each call its own file name, so repeated sends never share a parameter
        // file; the path is also added to the context's message list.
        string parameterFile = string.Format(fileFormat, tempPath, fileId.ToString());
        GetContext().GetMessages().Add(parameterFile);
        string reportName = string.Format(StringTable.Get(-389065881), GetReportKind().ToString(), GetContext().GetRunData().GetAgendaKey().ToLower());
        XmlSettings settings = new XmlSettings(parameterFile, true);
        settings.SetValue(StringTable.Get(-389149846), StringTable.Get(-389065859), reportName, false);
        string mode = string.Empty;
        // A mode outside the four cases leaves the value empty.
        switch (GetSendMode())
        {
            case SendMode.Nacteni:
                mode = StringTable.Get(-389066100);
                break;
            case SendMode.Odstraneni:
                mode = StringTable.Get(-389066079);
                break;
            case SendMode.Zaloha:
                mode = StringTable.Get(-389066058);
                break;
            case SendMode.Obnova:
                mode = StringTable.Get(-389066048);
                break;
        }
        settings.SetValue(StringTable.Get(-389149846), StringTable.Get(-389066038), mode, false);
        // Nacteni requires SetOptions to have been called first, because the options are read here
        // and the constructor does not set them. A format outside the three cases leaves the
        // template empty, so the replacements below produce an empty text.
        if (GetSendMode() == SendMode.Nacteni)
        {
            string text = string.Empty;
            switch (GetOptions().GetFormat())
            {
                case OutputFormat.Direktor:
                    text = LocalizedText.GetString4();
                    break;
                case OutputFormat.GlavenCexnoker:
                    text = LocalizedText.GetString2();
                    break;
                case OutputFormat.OsnovenCexnoker:
                    text = LocalizedText.GetString3();
                    break;
                default:
                    break;
            }
            // Placeholders in the template are replaced with the amount formatted with a fixed
            // pattern, with a path built from the application directory, and with a link whose
            // last part depends on whether the report kind is AktualniDluzniciEmailovyReport.
            text = text.Replace(StringTable.Get(-389066010), GetOptions().GetAmount().ToString(StringTable.Get(-389066005)));
            text = text.Replace(StringTable.Get(-389065990), string.Format(StringTable.Get(-389066218), GetContext().GetAppDirectory()));
            string link = string.Format(StringTable.Get(-389066196), GetContext().GetRunData().GetAgendaKey(), (GetReportKind() == ReportType.AktualniDluzniciEmailovyReport ? StringTable.Get(-389134758) : StringTable.Get(-389093689)));
            text = text.Replace(StringTable.Get(-389066178), link);
            settings.SetValue(StringTable.Get(-389149846), StringTable.Get(-389066168), text, false);
        }
        // The file is saved and released before the application starts, and it is reopened only
        // after the application exits, so the two sides use it in turn.
        settings.Save();
        settings.Release();
        settings = null;
        try
        {
            string application = string.Format(StringTable.Get(-389066146), GetContext().GetAppDirectory());
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.FileName = application;
            startInfo.Arguments = parameterFile;
            startInfo.UseShellExecute = true;
            startInfo.Verb = StringTable.Get(-389066122);
            using (System.Diagnostics.Process process = System.Diagnostics.Process.Start(startInfo))
            {
                // Blocks the calling thread until the application ends. A failure to start, or any
                // exception in this block, becomes the error message.
                process.WaitForExit();
            }
        }
        catch (Exception ex)
        {
            SetErrorMessage(ex.Message);
            return false;
        }
        settings = new XmlSettings(parameterFile, true);
        // A missing or false result flag counts as failure, and the application's error text,
        // empty if absent, becomes the message.
        if (!settings.GetBool(StringTable.Get(-389149846), StringTable.Get(-389099132), false))
        {
            SetErrorMessage(settings.GetValue(StringTable.Get(-389149846), StringTable.Get(-389066118), string.Empty));
            settings.Release();
            settings = null;
            return false;
        }
        // For Zaloha a success flag is not enough: if the returned text contains the marker after
        // lowercasing, the send fails with a fixed message.
        if (GetSendMode() == SendMode.Zaloha && settings.GetValue(StringTable.Get(-389149846), StringTable.Get(-389066168), string.Empty).ToLower().Contains(StringTable.Get(-389065323)))
        {
            SetErrorMessage(StringTable.Get(-389065292));
            settings.Release();
            settings = null;
            return false;
        }
        settings.Release();
        settings = null;
        return true;
    }
}
