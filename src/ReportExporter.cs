/*
 * Prepares a receivables ledger, writes its rows to an XML file, runs that file through an XSLT
 * stylesheet into a report file, and mails the report using the application's mail settings. The
 * constructor builds the ledger from the controller, the settings and the worker. FinishRun
 * prepares the data through ApplyRules while the run data is held between BeginAccess and
 * EndAccess. RunExport then reads the ledger's tables to build and send the report. The
 * controller's running flag is shared state: FinishRun clears it, ClosePreview sets it, and
 * ApplyRules stops when it finds it set.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Xsl;
using lcdgv;
using lcs3view;
/// <summary>
///     Generates the xml export.
/// </summary>
internal sealed class ReportExporter
{
    /// <summary>
    ///     Stores the preview form.
    /// </summary>
    private MainForm3 previewForm;
    /// <summary>
    ///     Stores the controller of the run.
    /// </summary>
    private ImportController context;
    /// <summary>
    ///     Stores the ledger holding the data.
    /// </summary>
    private ReceivablesLedger job;
    /// <summary>
    ///     Stores the background worker.
    /// </summary>
    private System.ComponentModel.BackgroundWorker worker;
    /// <summary>
    ///     Stores a value indicating that the data could not be prepared.
    /// </summary>
    private bool failed;
    /// <summary>
    ///     Stores a value indicating whether the tables are reset after the calculation.
    /// </summary>
    private bool silent;
    /// <summary>
    ///     Stores the last message.
    /// </summary>
    private string lastMessage;
    /// <summary>
    ///     Create a new instance of the exporter.
    /// </summary>
    /// <param name="context">The controller of the run.</param>
    /// <param name="settings">The settings of the export.</param>
    /// <param name="worker">The <c>background worker</c> object.</param>
    /// <param name="silent">Flag to reset the tables after the calculation.</param>
    public ReportExporter(ImportController context, PageRangeDialog settings, System.ComponentModel.BackgroundWorker worker, bool silent)
    {
        Context(context);
        Worker(worker);
        IsSilent(silent);
        // Built once per exporter; every later call reads settings, tables and totals through this
        // one ledger instance, which gets null for its third parameter.
        Job(new ReceivablesLedger(context, settings, null, worker));
    }
    public ImportController Context()
    {
        return this.context;
    }
    public void Context(ImportController value)
    {
        context = value;
    }
    public ReceivablesLedger Job()
    {
        return this.job;
    }
    public void Job(ReceivablesLedger value)
    {
        job = value;
    }
    public System.ComponentModel.BackgroundWorker Worker()
    {
        return this.worker;
    }
    public void Worker(System.ComponentModel.BackgroundWorker value)
    {
        worker = value;
    }
    public bool HasFailed()
    {
        return this.failed;
    }
    /// <summary>
    /// Only FinishRun writes this flag.
    /// </summary>
    private void HasFailed(bool value)
    {
        failed = value;
    }
    public bool IsSilent()
    {
        return this.silent;
    }
    public void IsSilent(bool value)
    {
        silent = value;
    }
    public string LastMessage()
    {
        return this.lastMessage;
    }
    private void LastMessage(string value)
    {
        lastMessage = value;
    }
    /// <summary>
    ///     Loads the preview form.
    /// </summary>
    /// <param name="parent">The control on which to load the form.</param>
    public bool ShowPreview(Control parent)
    {
        previewForm = new MainForm3();
        previewForm.SetContext(this);
        // A form must stop being top-level before it can be placed inside another control;
        // assigning Parent while it is still top-level would throw.
        previewForm.TopLevel = false;
        previewForm.Parent = parent;
        previewForm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        previewForm.Dock = System.Windows.Forms.DockStyle.Fill;
        // Lets pending window messages for the newly parented form be handled before Initialize
        // runs.
        System.Windows.Forms.Application.DoEvents();
        if (!previewForm.Initialize())
        {
            // On failure the form stays created and parented but hidden in previewForm;
            // ClosePreview still closes and disposes it.
            return false;
        }
        System.Windows.Forms.Application.DoEvents();
        previewForm.Show();
        return true;
    }
    public void ClosePreview()
    {
        // The flag is set even when no preview exists. If this happens while FinishRun is
        // preparing data, ApplyRules returns false at its running checks.
        Context().SetRunning(true);
        // The null check and reset make repeated calls harmless; a second call only sets the flag
        // again.
        if (previewForm != null)
        {
            previewForm.Close();
            previewForm.Dispose();
            previewForm = null;
        }
    }
    public void FinishRun()
    {
        // Cleared first, so that only a setting of the flag during preparation, such as
        // ClosePreview, makes ApplyRules give up.
        Context().SetRunning(false);
        Context().GetRunData().BeginAccess();
        // The failed flag holds the inverse of ApplyRules, so true means the data could not be
        // prepared.
        HasFailed(!ApplyRules());
        // If the flag was set again while the rules ran, LastMessage is replaced with a fixed
        // table message. This also overwrites any calculation error ApplyRules stored.
        if (Context().IsRunning())
        {
            LastMessage(StringTable.Get(-389095092));
        }
        Context().GetRunData().EndAccess();
    }
    /// <summary>
    ///     Creates the report and sends it.
    /// </summary>
    /// <returns>A <c>bool</c> indicating whether the operation succeeded.</returns>
    public bool RunExport()
    {
        // The logger is optional; the log line includes the device taken from the ledger settings.
        if (Context().GetLogger() != null)
        {
            Context().GetLogger().WriteLog(string.Format(StringTable.Get(-389119101), Job().GetSettings().GetDevice()));
        }
        string reportFile = string.Format(StringTable.Get(-389119224), Context().GetTempFilePath());
        // The report path is added to the controller's messages collection, as TransformRows does
        // for its intermediate XML path.
        Context().GetMessages().Add(reportFile);
        // DataTable.Select with an empty filter returns every row, ordered by the given sort
        // expression.
        if (!TransformRows(Job().GetDataSet().Tables[StringTable.Get(-389122948)].Select(string.Empty,
        StringTable.Get(-389119195)), reportFile))
        {
            return false;
        }
        // Mail settings are loaded only after the report file has been written, so a settings
        // failure leaves that file on disk and returns false.
        AppSettings settings = new AppSettings(Context());
        if (!settings.Load())
        {
            LastMessage(settings.GetMailError());
            return false;
        }
        ExportWriter writer = new ExportWriter();
        writer.SetHost(settings.GetMailServer());
        writer.SetPort(settings.GetMailPort());
        writer.SetUserName(settings.GetServerLogin());
        writer.SetServerKind(settings.GetServerKind());
        writer.SetTimeout(settings.GetTimeout());
        writer.SetSender(settings.GetMailLogin());
        writer.SetSenderName(settings.GetSenderName());
        writer.SetUseSsl(settings.GetUseSsl());
        writer.SetPassword(settings.GetMailPassword());
        writer.SetToAddress(Job().GetSettings().GetDevice());
        writer.SetSubject(string.Format(StringTable.Get(-389119170), Context().GetRunData().GetCompanyName()));
        // In the HtmlBody layout the report is read as UTF-8 and becomes the mail body. Any other
        // layout sends a fixed body text with the report attached.
        if (Job().GetSettings().GetLayout() == PageLayout.HtmlBody)
        {
            writer.SetHtmlBody(true);
            try
            {
                writer.SetBody(
                System.IO.File.ReadAllText(reportFile, System.Text.Encoding.UTF8));
            }
            catch (System.Exception ex)
            {
                // A read failure is recorded but does not stop the send. RunExport can then return
                // true while LastMessage holds the read error.
                LastMessage(ex.Message);
            }
        }
        else
        {
            writer.SetHtmlBody(false);
            writer.SetBody(StringTable.Get(-389119121));
            writer.SetAttachment(reportFile);
        }
        if (!writer.Send())
        {
            // The writer's own error text becomes LastMessage.
            LastMessage(writer.GetLastError());
            return false;
        }
        return true;
    }
    private bool TransformRows(System.Data.DataRow[] rows, string reportFile)
    {
        System.Xml.XmlDocument document = BuildXml(rows);
        string fileFormat = StringTable.Get(-389120932);
        string tempPath = Context().GetTempFilePath();
        System.Guid id = System.Guid.NewGuid();
        // A new Guid in the file name gives each call its own intermediate XML file under the temp
        // path.
        string sourceFile = string.Format(fileFormat, tempPath, id.ToString());
        Context().GetMessages().Add(sourceFile);
        try
        {
            document.Save(sourceFile);
        }
        catch (System.Exception ex)
        {
            LastMessage(string.Format(StringTable.Get(-389089024), sourceFile, ex.Message));
            return false;
        }
        string styleName = StringTable.Get(-389119298);
        // The stylesheet is first looked for with the same file pattern, under the database path.
        // If that file does not exist, a second pattern under the same path is used without
        // checking that it exists.
        string styleFile = string.Format(StringTable.Get(-389120932), Context().GetDatabaseFilePath(), styleName);
        if (!System.IO.File.Exists(styleFile))
        {
            styleFile = string.Format(StringTable.Get(-389089128), Context().GetDatabaseFilePath(), styleName);
        }
        System.Xml.Xsl.XslCompiledTransform transform = new System.Xml.Xsl.XslCompiledTransform();
        // Default XsltSettings keep the document() function and embedded script disabled for this
        // stylesheet.
        System.Xml.Xsl.XsltSettings settings = new System.Xml.Xsl.XsltSettings();
        try
        {
            transform.Load(styleFile, settings, null);
        }
        catch (System.Exception ex)
        {
            LastMessage(string.Format(StringTable.Get(-389089072), ex.Message));
            return false;
        }
        try
        {
            // Reads the saved XML file and writes the transform output to reportFile. Each of the
            // three steps returns false with a formatted LastMessage, which RunExport passes on as
            // its own false result.
            transform.Transform(sourceFile, reportFile);
        }
        catch (System.Exception ex)
        {
            LastMessage(string.Format(StringTable.Get(-389089225), ex.Message));
            return false;
        }
        return true;
    }
    /// <summary>
    ///     Generates the XML export.
    /// </summary>
    /// <param name="rows">The records to export.</param>
    private System.Xml.XmlDocument BuildXml(System.Data.DataRow[] rows)
    {
        System.Xml.XmlNode node;
        System.Xml.XmlDocument document = new System.Xml.XmlDocument();
        System.Xml.XmlNode child, root;
        System.Xml.XmlNode declaration = document.CreateXmlDeclaration(StringTable.Get(-389101909),
        StringTable.Get(-389101891), null);
        document.AppendChild(declaration);
        // Every element after this is appended directly to this single root.
        root = document.CreateElement(StringTable.Get(-389101887));
        document.AppendChild(root);
        child = null;
        node = null;
        node = document.CreateElement(StringTable.Get(-389119279));
        root.AppendChild(node);
        child = document.CreateElement(StringTable.Get(-389101863));
        child.InnerText = Context().GetRunData().GetCompanyName();
        node.AppendChild(child);
        child = document.CreateElement(StringTable.Get(-389101845));
        child.InnerText = Context().GetRunData().GetUserName();
        node.AppendChild(child);
        child = document.CreateElement(StringTable.Get(-389102075));
        child.InnerText = Context().GetRunData().GetWorkstation();
        node.AppendChild(child);
        child = document.CreateElement(StringTable.Get(-389102063));
        // An unset end date (DateTime.MinValue) is replaced by today's date at midnight.
        // Unspecified mode writes the value without a time zone offset.
        child.InnerText = System.Xml.XmlConvert.ToString(Job().GetSettings().GetEndDate() ==
        System.DateTime.MinValue ? System.DateTime.Now.Date : Job().GetSettings().GetEndDate(),
        System.Xml.XmlDateTimeSerializationMode.Unspecified);
        node.AppendChild(child);
        child = document.CreateElement(StringTable.Get(-389102034));
        child.InnerText = Context().GetRunData().GetCurrencyName();
        node.AppendChild(child);
        node = document.CreateElement(StringTable.Get(-389119252));
        root.AppendChild(node);
        child = document.CreateElement(StringTable.Get(-389123550));
        // XmlConvert writes the total in invariant form, independent of the current culture.
        child.InnerText = System.Xml.XmlConvert.ToString(Job().GetTotalAmount());
        node.AppendChild(child);
        child = document.CreateElement(StringTable.Get(-389102034));
        child.InnerText = Context().GetRunData().GetCurrencyName();
        node.AppendChild(child);
        foreach (System.Data.DataRow summaryRow in Job().GetDataSet().Tables[StringTable.Get(-389095299)].Select(string.Empty,
        StringTable.Get(-389119233)))
        {
            node = document.CreateElement(StringTable.Get(-389119480));
            // Assigning InnerXml parses the string from RowToXml, so it must be a well-formed
            // fragment or an XmlException is thrown.
            node.InnerXml = Helpers.GridHelpers.RowToXml(summaryRow);
            root.AppendChild(node);
        }
        // Rows are not nested per record. Each row becomes a run of sibling elements under the
        // root: an empty marker, the row element, then for each detail row a marker, the detail
        // element and another marker, then a closing marker. Any grouping therefore rests on
        // document order.
        node = document.CreateElement(StringTable.Get(-389119463));
        root.AppendChild(node);
        node = document.CreateElement(StringTable.Get(-389119436));
        root.AppendChild(node);
        foreach (System.Data.DataRow row in rows)
        {
            node = document.CreateElement(StringTable.Get(-389119419));
            root.AppendChild(node);
            node = document.CreateElement(StringTable.Get(-389119401));
            node.InnerXml = Helpers.GridHelpers.RowToXml(row);
            root.AppendChild(node);
            // Detail rows are found with a filter built from the row's Guid column. The cast
            // throws if that column holds DBNull or a value of another type.
            foreach (System.Data.DataRow detailRow in Job().GetDataSet().Tables[StringTable.Get(-389122176)].Select(string.Format(StringTable.Get(-389103068),
            ((System.Guid)row[StringTable.Get(-389129542)]).ToString()),
            StringTable.Get(-389119385)))
            {
                node = document.CreateElement(StringTable.Get(-389119373));
                root.AppendChild(node);
                node = document.CreateElement(StringTable.Get(-389118578));
                node.InnerXml = Helpers.GridHelpers.RowToXml(detailRow);
                root.AppendChild(node);
                node = document.CreateElement(StringTable.Get(-389118561));
                root.AppendChild(node);
            }
            node = document.CreateElement(StringTable.Get(-389118550));
            root.AppendChild(node);
        }
        // Two trailing empty elements close the sequence after the last row, and are written even
        // when rows is empty.
        node = document.CreateElement(StringTable.Get(-389118524));
        root.AppendChild(node);
        node = document.CreateElement(StringTable.Get(-389118507));
        root.AppendChild(node);
        return document;
    }
    /// <summary>
    ///     Prepares the data for the export.
    /// </summary>
    /// <returns>
    ///     A <c>bool</c> indicating whether the operation succeeded.
    /// </returns>
    private bool ApplyRules()
    {
        if (Worker() != null)
        {
            // The worker is optional; progress is reported as zero percent with a status text.
            Worker().ReportProgress(0, StringTable.Get(-389097398));
        }
        if (Job().GetSettings().GetMode() == DelayMode.ByDebtor)
        {
            // A false result from LoadDebtorRecords returns without setting LastMessage here.
            if (!Job().LoadDebtorRecords())
            {
                return false;
            }
            // A running flag set during loading or calculation ends preparation with false, and
            // the tables are then not reset.
            if (Context().IsRunning())
            {
                return false;
            }
        }
        else
        {
            Job().RunCalculation();
            if (Job().GetHasErrors())
            {
                LastMessage(Job().GetErrorMessage());
                return false;
            }
            if (Context().IsRunning())
            {
                return false;
            }
        }
        if (IsSilent())
        {
            // Tables are reset only on the success path, and only when the exporter was created
            // silent.
            Job().ResetTables();
        }
        return true;
    }
}
