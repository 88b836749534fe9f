/*
 * Sends one e-mail per customer from a receivables ledger. The selected rows and their detail rows
 * are copied into a private clone of the ledger's data set, and each customer becomes an XML
 * document. That document is run through one or two XSLT templates to produce a message body and
 * an optional attachment, then sent with separately loaded mail server settings. Run drives the
 * order LoadSettings, PrepareRows, then either ExportRows or the settings dialog, and ExportRows
 * relies on PrepareRows having filled the cloned tables. Results are kept in instance state (log,
 * warnings, success and skip counters, and the error and failure flags), which callers read
 * through the getters.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Xsl;

internal sealed class PrintJob
{

	/// <summary>
	/// Supplies the settings store, logger, run data, temp and database paths and the running and
	/// interactive checks used by every step below.
	/// </summary>
	private ImportController context;

	/// <summary>
	/// Source rows walked by PrepareRows; each one must carry every column of the cloned header
	/// table, because values are copied by column name.
	/// </summary>
	private System.Data.DataRow[] rows;

	private ReceivablesLedger ledger;

	/// <summary>
	/// Optional; while it is null, no progress is reported.
	/// </summary>
	private System.ComponentModel.BackgroundWorker worker;

	private System.Text.StringBuilder warnings;

	private bool hasWarnings;

	/// <summary>
	/// Schema-only clone of the ledger's data set, made in Initialize and filled by PrepareRows;
	/// nothing here clears it, so a second PrepareRows call appends the same rows again.
	/// </summary>
	private System.Data.DataSet dataSet;

	private System.Text.StringBuilder log;

	/// <summary>
	/// When non-empty, every message goes to this single address instead of the row's own, the run
	/// stops after maxRows attempts, and the record batch is not saved.
	/// </summary>
	private string rowFilter;

	/// <summary>
	/// Only consulted while rowFilter is set, as the cap on sent plus failed messages.
	/// </summary>
	private int maxRows;

	private int successCount;

	private int skipCount;

	private bool hasErrors;

	private string mailSubject;

	private string extraLabel;

	private string mailBody;

	private bool includeSecondary;

	private bool includeSummary;

	/// <summary>
	/// Passed to SaveRecords; on its own it is enough to make an unfiltered run save the batch.
	/// </summary>
	private bool hasPendingRows;

	private bool isInteractive;

	private bool hasFailed;

	private string errorMessage;

	/// <summary>
	/// Initialize reads the ledger, so the ledger must be assigned before it runs; instances built
	/// here start as non-interactive.
	/// </summary>
	public PrintJob(ImportController context, System.Data.DataRow[] rows, ReceivablesLedger ledger)
	{
		this.SetContext(context);
		this.SetRows(rows);
		this.SetLedger(ledger);
		this.SetIsInteractive(false);
		this.Initialize();
	}

	public ImportController GetContext()
	{
		return this.context;
	}

	public void SetContext(ImportController @value)
	{
		this.context = @value;
	}

	public System.Data.DataRow[] GetRows()
	{
		return this.rows;
	}

	public void SetRows(System.Data.DataRow[] @value)
	{
		this.rows = @value;
	}

	public ReceivablesLedger GetLedger()
	{
		return this.ledger;
	}

	public void SetLedger(ReceivablesLedger @value)
	{
		this.ledger = @value;
	}

	public System.ComponentModel.BackgroundWorker GetWorker()
	{
		return this.worker;
	}

	public void SetWorker(System.ComponentModel.BackgroundWorker @value)
	{
		this.worker = @value;
	}

	public System.Text.StringBuilder GetWarnings()
	{
		return this.warnings;
	}

	public void SetWarnings(System.Text.StringBuilder @value)
	{
		this.warnings = @value;
	}

	public bool GetHasWarnings()
	{
		return this.hasWarnings;
	}

	private void SetHasWarnings(bool @value)
	{
		this.hasWarnings = @value;
	}

	public System.Data.DataSet GetDataSet()
	{
		return this.dataSet;
	}

	private void SetDataSet(System.Data.DataSet @value)
	{
		this.dataSet = @value;
	}

	public System.Text.StringBuilder GetLog()
	{
		return this.log;
	}

	public void SetLog(System.Text.StringBuilder @value)
	{
		this.log = @value;
	}

	public string GetRowFilter()
	{
		return this.rowFilter;
	}

	public void SetRowFilter(string @value)
	{
		this.rowFilter = @value;
	}

	public int GetMaxRows()
	{
		return this.maxRows;
	}

	public void SetMaxRows(int @value)
	{
		this.maxRows = @value;
	}

	public int GetSuccessCount()
	{
		return this.successCount;
	}

	public void SetSuccessCount(int @value)
	{
		this.successCount = @value;
	}

	public int GetSkipCount()
	{
		return this.skipCount;
	}

	public void SetSkipCount(int @value)
	{
		this.skipCount = @value;
	}

	public bool GetHasErrors()
	{
		return this.hasErrors;
	}

	private void SetHasErrors(bool @value)
	{
		this.hasErrors = @value;
	}

	public string GetMailSubject()
	{
		return this.mailSubject;
	}

	public void SetMailSubject(string @value)
	{
		this.mailSubject = @value;
	}

	public string GetExtraLabel()
	{
		return this.extraLabel;
	}

	public void SetExtraLabel(string @value)
	{
		this.extraLabel = @value;
	}

	public string GetMailBody()
	{
		return this.mailBody;
	}

	public void SetMailBody(string @value)
	{
		this.mailBody = @value;
	}

	public bool GetIncludeSecondary()
	{
		return this.includeSecondary;
	}

	public void SetIncludeSecondary(bool @value)
	{
		this.includeSecondary = @value;
	}

	public bool GetIncludeSummary()
	{
		return this.includeSummary;
	}

	public void SetIncludeSummary(bool @value)
	{
		this.includeSummary = @value;
	}

	public bool GetHasPendingRows()
	{
		return this.hasPendingRows;
	}

	public void SetHasPendingRows(bool @value)
	{
		this.hasPendingRows = @value;
	}

	public bool GetIsInteractive()
	{
		return this.isInteractive;
	}

	private void SetIsInteractive(bool @value)
	{
		this.isInteractive = @value;
	}

	public bool GetHasFailed()
	{
		return this.hasFailed;
	}

	private void SetHasFailed(bool @value)
	{
		this.hasFailed = @value;
	}

	public string GetErrorMessage()
	{
		return this.errorMessage;
	}

	private void SetErrorMessage(string @value)
	{
		this.errorMessage = @value;
	}

	/// <summary>
	/// Stops at the first failing step and shows its error. When the context reports interactive,
	/// warnings are logged and the export runs directly; otherwise the settings dialog is shown and
	/// its OK result becomes the return value.
	/// </summary>
	public bool Run()
	{
		if (!this.LoadSettings())
		{
			this.GetContext().ShowErrorMessage(this.GetErrorMessage(), false);
			return false;
		}
		if (!this.PrepareRows())
		{
			this.GetContext().ShowErrorMessage(this.GetErrorMessage(), false);
			return false;
		}
		if (this.GetContext().IsInteractive())
		{
			if (this.GetHasWarnings())
			{
				this.GetContext().GetLogger().WriteLog(this.GetWarnings().ToString());
			}
			if (!this.ExportRows())
			{
				return false;
			}
		}
		else if (!this.ShowSettingsForm())
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Resets the per-run counters, flags and log, then sends one message per prepared header row.
	/// A transform failure aborts the whole run with false, a failed send only counts as skipped,
	/// and a failed batch save sets hasErrors but still returns true.
	/// </summary>
	public bool ExportRows()
	{
		object[] args;
		System.DateTime date, time;
		string message;
		ExportWriter writer;
		AppSettings appSettings;
		bool limited;
		System.Xml.XmlDocument document;
		System.Data.DataRow sourceRow;
		string body, attachmentPath;
		string recipient;
		this.SetHasFailed(false);
		this.SetHasErrors(false);
		message = string.Empty;
		this.SetSuccessCount(0);
		this.SetSkipCount(0);
		this.SetLog(new System.Text.StringBuilder());
		// The opening log line is formatted from four values: short date, short time, company name
		// and agenda key.
		string format = StringTable.bih(-389102803);
		args = new object[4];
		date = System.DateTime.Now;
		args[0] = date.ToShortDateString();
		time = System.DateTime.Now;
		args[1] = time.ToShortTimeString();
		args[2] = this.GetContext().GetRunData().GetCompanyName();
		args[3] = this.GetContext().GetRunData().GetAgendaKey();
		message = string.Format(format, args);
		this.GetLog().AppendLine(message);
		if (this.GetContext().GetLogger() != null)
		{
			this.GetContext().GetLogger().WriteLog(message);
		}
		RecordBatch batch = new RecordBatch(this.GetContext());
		if (this.GetWorker() != null)
		{
			// The percentage is always 0 here; only the message text changes between reports.
			this.GetWorker().ReportProgress(0, StringTable.bih(-389102740));
		}
		limited = !string.IsNullOrEmpty(this.GetRowFilter());
		if (limited)
		{
			message = StringTable.bih(-389102961);
			this.GetLog().AppendLine(message);
			if (this.GetContext().GetLogger() != null)
			{
				this.GetContext().GetLogger().WriteLog(message);
			}
		}
		appSettings = new AppSettings(this.GetContext());
		// Without mail server settings nothing can be sent, so the run fails before any row is
		// touched.
		if (!appSettings.Load())
		{
			this.SetHasFailed(true);
			message = appSettings.GetMailError();
			this.SetErrorMessage(message);
			this.GetLog().AppendLine(message);
			if (this.GetContext().GetLogger() != null)
			{
				this.GetContext().GetLogger().WriteLog(message);
			}
			return false;
		}
		foreach (System.Data.DataRow row in this.GetDataSet().Tables[StringTable.bih(-389122948)].Rows)
		{
			// The loop ends as soon as IsRunning reports true; the same check after the loop picks
			// which closing message is logged.
			if (this.GetContext().IsRunning())
			{
				break;
			}
			document = this.BuildDocument(row);
			body = string.Empty;
			attachmentPath = string.Empty;
			// Both outputs come from the templates; attachmentPath stays empty unless
			// includeSecondary is set.
			if (!this.TransformDocument(document, out attachmentPath, out body))
			{
				this.SetHasFailed(true);
				message = this.GetErrorMessage();
				this.GetLog().AppendLine(message);
				if (this.GetContext().GetLogger() != null)
				{
					this.GetContext().GetLogger().WriteLog(message);
				}
				return false;
			}
			// A fresh writer per row, so one row's recipient, subject or attachment never carries
			// over to the next.
			writer = new ExportWriter();
			writer.SetHost(appSettings.GetMailServer());
			writer.SetPort(appSettings.GetMailPort());
			writer.SetUserName(appSettings.GetServerLogin());
			writer.SetServerKind(appSettings.GetServerKind());
			writer.SetTimeout(appSettings.GetTimeout());
			writer.SetSender(appSettings.GetMailLogin());
			writer.SetSenderName(appSettings.GetSenderName());
			writer.SetUseSsl(appSettings.GetUseSsl());
			writer.SetPassword(appSettings.GetMailPassword());
			recipient = string.Empty;
			// In filtered mode the filter address replaces the row's address and the extra label
			// is not appended.
			if (!string.IsNullOrEmpty(this.GetRowFilter()))
			{
				writer.SetToAddress(this.GetRowFilter());
				recipient = this.GetRowFilter();
			}
			else
			{
				writer.SetToAddress(row[StringTable.bih(-389102908)].ToString());
				recipient = row[StringTable.bih(-389102908)].ToString();
				if (!string.IsNullOrEmpty(this.GetExtraLabel()))
				{
					// The extra label is added to the address list through a format string, so it
					// goes out with every unfiltered message.
					writer.SetToAddress(writer.GetToAddress() + string.Format(StringTable.bih(-389102904), this.GetExtraLabel()));
				}
			}
			// The subject is built with includeBody false, so only the body template gets the
			// transformed text substituted.
			writer.SetSubject(this.ReplacePlaceholders(this.GetMailSubject(), body, document, false));
			writer.SetBody(this.ReplacePlaceholders(this.GetMailBody(), body, document, true));
			if (this.GetIncludeSecondary())
			{
				writer.SetAttachment(attachmentPath);
			}
			message = string.Format(StringTable.bih(-389102893), recipient, row[StringTable.bih(-389124092)].ToString());
			if (this.GetWorker() != null)
			{
				this.GetWorker().ReportProgress(0, message);
			}
			this.GetLog().AppendLine(message);
			if (this.GetContext().GetLogger() != null)
			{
				this.GetContext().GetLogger().WriteLog(message);
			}
			// Only successful sends record their detail rows; a failed send leaves the batch and
			// the ledger untouched.
			if (writer.Send())
			{
				this.SetSuccessCount(this.GetSuccessCount() + 1);
				foreach (System.Data.DataRow detail in this.GetDataSet().Tables[StringTable.bih(-389122176)].Select(string.Format(StringTable.bih(-389103068), row[StringTable.bih(-389129542)].ToString())))
				{
					batch.AddRecord((RecordKind)(int)detail[StringTable.bih(-389120194)], (int)detail[StringTable.bih(-389120184)], detail[StringTable.bih(-389120161)].ToString(), (int)detail[StringTable.bih(-389120145)], detail[StringTable.bih(-389120136)].ToString(), recipient, System.DateTime.Now);
					if (this.GetIncludeSummary())
					{
						// Takes the first ledger detail row whose key matches this detail's Guid,
						// so the ledger must still hold that row.
						sourceRow = this.GetLedger().GetDataSet().Tables[StringTable.bih(-389122176)].Select(string.Format(StringTable.bih(-389128690), ((System.Guid)detail[StringTable.bih(-389129542)]).ToString()))[0];
						sourceRow.BeginEdit();
						sourceRow[StringTable.bih(-389103053)] = true;
						// AcceptChanges ends the edit and commits it, so the flag change does not
						// show as a pending modification on the ledger row.
						sourceRow.AcceptChanges();
					}
				}
			}
			else
			{
				this.SetSkipCount(this.GetSkipCount() + 1);
				message = string.Format(StringTable.bih(-389103038), writer.GetLastError());
				this.GetLog().AppendLine(message);
				if (this.GetContext().GetLogger() != null)
				{
					this.GetContext().GetLogger().WriteLog(message);
				}
			}
			// Checked after each attempt: with maxRows 3, a run of two successes and one failure
			// stops after the third row. A maxRows of 0 or below still allows one attempt.
			if (limited && this.GetSuccessCount() + this.GetSkipCount() >= this.GetMaxRows())
			{
				break;
			}
		}
		// Filtered runs never persist the batch or the flags, whatever the settings say.
		if (!limited)
		{
			if (this.GetIncludeSummary() || this.GetHasPendingRows())
			{
				message = StringTable.bih(-389102165);
				if (this.GetWorker() != null)
				{
					this.GetWorker().ReportProgress(0, message);
				}
				this.GetLog().AppendLine(message);
				if (this.GetContext().GetLogger() != null)
				{
					this.GetContext().GetLogger().WriteLog(message);
				}
				// On failure the batch's own messages are folded into the log; the run continues
				// to the closing summary.
				if (!batch.SaveRecords(this.GetIncludeSummary(), this.GetHasPendingRows()))
				{
					this.SetHasErrors(true);
					message = string.Format(StringTable.bih(-389102094), batch.GetMessages());
					this.GetLog().AppendLine(message);
					if (this.GetContext().GetLogger() != null)
					{
						this.GetContext().GetLogger().WriteLog(message);
					}
				}
			}
		}
		// The success count is always logged; the skip count is logged only when at least one send
		// failed.
		this.GetContext().GetLogger().WriteLog(string.Format(StringTable.bih(-389102233), this.GetSuccessCount()));
		if (this.GetSkipCount() > 0)
		{
			this.GetContext().GetLogger().WriteLog(string.Format(StringTable.bih(-389102430), this.GetSkipCount()));
		}
		if (this.GetContext().IsRunning())
		{
			message = string.Format(StringTable.bih(-389102339));
			this.GetLog().AppendLine(message);
			if (this.GetContext().GetLogger() != null)
			{
				this.GetContext().GetLogger().WriteLog(message);
			}
		}
		else
		{
			message = string.Format(StringTable.bih(-389102520));
			this.GetLog().AppendLine(message);
			if (this.GetContext().GetLogger() != null)
			{
				this.GetContext().GetLogger().WriteLog(message);
			}
		}
		return true;
	}

	/// <summary>
	/// Reads the six message settings, each with a default: the subject from the string table, an
	/// empty extra label, the built default body, attachment and summary on, pending rows off. It
	/// always returns true.
	/// </summary>
	public bool LoadSettings()
	{
		this.SetMailSubject(this.GetContext().GetSettingsStore().GetValue(StringTable.bih(-389102479), SettingKind.Text, StringTable.bih(-389101667)).ToString());
		this.SetExtraLabel(this.GetContext().GetSettingsStore().GetValue(StringTable.bih(-389101586), SettingKind.Text, string.Empty).ToString());
		this.SetMailBody(this.GetContext().GetSettingsStore().GetValue(StringTable.bih(-389101803), SettingKind.Text, this.BuildDefaultBody()).ToString());
		this.SetIncludeSecondary((bool)this.GetContext().GetSettingsStore().GetValue(StringTable.bih(-389101770), SettingKind.Boolean, true));
		this.SetIncludeSummary((bool)this.GetContext().GetSettingsStore().GetValue(StringTable.bih(-389101736), SettingKind.Boolean, true));
		this.SetHasPendingRows((bool)this.GetContext().GetSettingsStore().GetValue(StringTable.bih(-389101940), SettingKind.Boolean, false));
		return true;
	}

	/// <summary>
	/// Writes the same six keys with the same kinds LoadSettings reads, so a save followed by a
	/// load restores the current values. It always returns true.
	/// </summary>
	public bool SaveSettings()
	{
		this.GetContext().GetSettingsStore().SetValue(StringTable.bih(-389102479), SettingKind.Text, this.GetMailSubject());
		this.GetContext().GetSettingsStore().SetValue(StringTable.bih(-389101586), SettingKind.Text, this.GetExtraLabel());
		this.GetContext().GetSettingsStore().SetValue(StringTable.bih(-389101803), SettingKind.Text, this.GetMailBody());
		this.GetContext().GetSettingsStore().SetValue(StringTable.bih(-389101770), SettingKind.Boolean, this.GetIncludeSecondary());
		this.GetContext().GetSettingsStore().SetValue(StringTable.bih(-389101736), SettingKind.Boolean, this.GetIncludeSummary());
		this.GetContext().GetSettingsStore().SetValue(StringTable.bih(-389101940), SettingKind.Boolean, this.GetHasPendingRows());
		return true;
	}

	/// <summary>
	/// Marks the job as interactive and shows the settings dialog; the result is true whether the
	/// dialog was confirmed or cancelled.
	/// </summary>
	public bool RunInteractive()
	{
		this.SetIsInteractive(true);
		if (!this.LoadSettings())
		{
			this.GetContext().ShowErrorMessage(this.GetErrorMessage(), false);
			return false;
		}
		this.ShowSettingsForm();
		return true;
	}

	/// <summary>
	/// The dialog receives this job as its profile, so it edits this instance's settings in place;
	/// only an OK result returns true.
	/// </summary>
	private bool ShowSettingsForm()
	{
		using (var form = new SettingsForm3())
		{
			form.Profile = this;
			if (form.ShowDialog() == DialogResult.OK)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Builds the XML fed to the templates. It holds a declaration, a root, and a header with
	/// company, user, workstation, statement date and currency. After that come the customer row,
	/// one element per matching detail row, and the customer row once more.
	/// </summary>
	private System.Xml.XmlDocument BuildDocument(System.Data.DataRow customer)
	{
		System.Xml.XmlNode node;
		System.Xml.XmlDocument document = new System.Xml.XmlDocument();
		System.Xml.XmlNode header, root;
		System.Xml.XmlNode declaration = document.CreateXmlDeclaration(StringTable.bih(-389101909), StringTable.bih(-389101891), null);
		document.AppendChild(declaration);
		root = document.CreateElement(StringTable.bih(-389101887));
		document.AppendChild(root);
		node = null;
		header = null;
		header = document.CreateElement(StringTable.bih(-389101868));
		root.AppendChild(header);
		node = document.CreateElement(StringTable.bih(-389101863));
		node.InnerText = this.GetContext().GetRunData().GetCompanyName();
		header.AppendChild(node);
		node = document.CreateElement(StringTable.bih(-389101845));
		node.InnerText = this.GetContext().GetRunData().GetUserName();
		header.AppendChild(node);
		node = document.CreateElement(StringTable.bih(-389102075));
		node.InnerText = this.GetContext().GetRunData().GetWorkstation();
		header.AppendChild(node);
		node = document.CreateElement(StringTable.bih(-389102063));
		// A ledger end date of DateTime.MinValue means no date is set, so today's date is used;
		// the Unspecified mode keeps it from being shifted to a time zone.
		node.InnerText = System.Xml.XmlConvert.ToString(this.GetLedger().GetSettings().GetEndDate() == System.DateTime.MinValue ? System.DateTime.Now.Date : this.GetLedger().GetSettings().GetEndDate(), System.Xml.XmlDateTimeSerializationMode.Unspecified);
		header.AppendChild(node);
		node = document.CreateElement(StringTable.bih(-389102034));
		node.InnerText = this.GetContext().GetRunData().GetCurrencyName();
		header.AppendChild(node);
		node = document.CreateElement(StringTable.bih(-389102011));
		node.InnerXml = Helpers.GridHelpers.RowToXml(customer);
		root.AppendChild(node);
		// The detail filter is formatted from the customer key, the same way ExportRows and
		// UpdateSummary select the details of a header row.
		foreach (System.Data.DataRow detail in this.GetDataSet().Tables[StringTable.bih(-389122176)].Select(string.Format(StringTable.bih(-389103068), customer[StringTable.bih(-389129542)].ToString())))
		{
			node = document.CreateElement(StringTable.bih(-389102006));
			node.InnerXml = Helpers.GridHelpers.RowToXml(detail);
			root.AppendChild(node);
			Helpers.GridHelpers.AddRowAttributes(node, detail);
		}
		node = document.CreateElement(StringTable.bih(-389101987));
		node.InnerXml = Helpers.GridHelpers.RowToXml(customer);
		root.AppendChild(node);
		return document;
	}

	/// <summary>
	/// Fills three placeholders from nodes of the built document and, when includeBody is true, a
	/// fourth with the transformed body. The document must contain the selected nodes, as produced
	/// by BuildDocument.
	/// </summary>
	private string ReplacePlaceholders(string template, string body, System.Xml.XmlDocument document, bool includeBody)
	{
		string text = template;
		text = Helpers.GridHelpers.ReplacePlaceholder(text, StringTable.bih(-389101982), document.SelectSingleNode(StringTable.bih(-389101956)).InnerText);
		text = Helpers.GridHelpers.ReplacePlaceholder(text, StringTable.bih(-389088878), document.SelectSingleNode(StringTable.bih(-389088852)).InnerText);
		// The date written by BuildDocument is parsed back with the same Unspecified mode and
		// shown in the short date format of the current culture.
		text = Helpers.GridHelpers.ReplacePlaceholder(text, StringTable.bih(-389088831), System.Xml.XmlConvert.ToDateTime(document.SelectSingleNode(StringTable.bih(-389088809)).InnerText, System.Xml.XmlDateTimeSerializationMode.Unspecified).ToShortDateString());
		if (includeBody)
		{
			text = Helpers.GridHelpers.ReplacePlaceholder(text, StringTable.bih(-389088784), body);
		}
		return text;
	}

	/// <summary>
	/// Saves the document to a unique temp file and runs up to two templates on it. The first
	/// output is read as the message body, and the second, run only when includeSecondary is set,
	/// is returned as an attachment path. Any save, load or transform error sets errorMessage and
	/// returns false.
	/// </summary>
	private bool TransformDocument(System.Xml.XmlDocument document, out string attachmentPath, out string body)
	{
		attachmentPath = string.Empty;
		body = string.Empty;
		string format = StringTable.bih(-389120932);
		string tempPath = this.GetContext().GetTempFilePath();
		System.Guid id = System.Guid.NewGuid();
		// A new Guid in the name keeps each row's XML file distinct within the temp folder.
		string fileName = string.Format(format, tempPath, id.ToString());
		// The XML file name is registered with the context before the save, so it is listed even
		// when the save fails.
		this.GetContext().GetMessages().Add(fileName);
		try
		{
			document.Save(fileName);
		}
		catch (System.Exception ex)
		{
			this.SetErrorMessage(string.Format(StringTable.bih(-389089024), fileName, ex.Message));
			return false;
		}
		int index;
		// Pass 1 produces the body, and pass 2 the attachment; the break skips pass 2 when
		// attachments are turned off.
		for (index = 1; index <= 2; index++)
		{
			if (index == 2 && !this.GetIncludeSecondary())
			{
				break;
			}
			string templateName = index == 1 ? StringTable.bih(-389089139) : StringTable.bih(-389088911);
			string templatePath = string.Format(StringTable.bih(-389120932), this.GetContext().GetDatabaseFilePath(), templateName);
			// If the template is not found at the first path built from the database folder, a
			// second path format is used without checking it exists; a missing file then fails at
			// Load.
			if (!File.Exists(templatePath))
			{
				templatePath = string.Format(StringTable.bih(-389089128), this.GetContext().GetDatabaseFilePath(), templateName);
			}
			// The output name depends only on the pass, so every row writes to the same two files
			// in the temp folder, each overwriting the previous row's output.
			string outputPath = string.Format(StringTable.bih(-389089106), this.GetContext().GetTempFilePath(), index == 1 ? StringTable.bih(-389089074) : StringTable.bih(-389089093));
			var transform = new System.Xml.Xsl.XslCompiledTransform();
			// Default XsltSettings leave the document() function and embedded script disabled for
			// the templates.
			var xsltSettings = new System.Xml.Xsl.XsltSettings();
			try
			{
				transform.Load(templatePath, xsltSettings, null);
			}
			catch (System.Exception ex)
			{
				this.SetErrorMessage(string.Format(StringTable.bih(-389089072), ex.Message));
				return false;
			}
			try
			{
				transform.Transform(fileName, outputPath);
			}
			catch (System.Exception ex)
			{
				this.SetErrorMessage(string.Format(StringTable.bih(-389089225), ex.Message));
				return false;
			}
			if (index == 1)
			{
				body = File.ReadAllText(outputPath);
			}
			else
			{
				attachmentPath = outputPath;
			}
		}
		return true;
	}

	/// <summary>
	/// Default mail body used when no body setting is stored; built from string table lines
	/// separated by blank lines.
	/// </summary>
	private string BuildDefaultBody()
	{
		var builder = new System.Text.StringBuilder(StringTable.bih(-389088372));
		builder.AppendLine();
		builder.AppendLine(StringTable.bih(-389088349));
		builder.AppendLine(StringTable.bih(-389088292));
		builder.AppendLine();
		builder.AppendLine(StringTable.bih(-389088455));
		builder.AppendLine();
		builder.AppendLine(StringTable.bih(-389088426));
		builder.AppendLine();
		builder.AppendLine(StringTable.bih(-389087791));
		builder.AppendLine();
		builder.AppendLine(StringTable.bih(-389088094));
		return builder.ToString();
	}

	/// <summary>
	/// Fills the cloned tables from the selected source rows. It skips rows whose flag column is
	/// true and rows without ledger detail rows, and builds a filtered address list per row. Only
	/// rows left with at least one address get a header row, their detail rows and a fresh summary.
	/// Problems with addresses become warnings, not failures; only a failed load of the e-mail
	/// settings store returns false.
	/// </summary>
	private bool PrepareRows()
	{
		string addresses;
		System.Data.DataRow header;
		string error = string.Empty;
		this.SetHasWarnings(false);
		this.SetWarnings(new System.Text.StringBuilder());
		System.Data.DataRow detailRow = null;
		System.Data.DataTable headerTable = this.GetDataSet().Tables[StringTable.bih(-389122948)], detailTable = this.GetDataSet().Tables[StringTable.bih(-389122176)];
		var store = new EmailSettingsStore(this.GetContext());
		// The store supplies the ignored-address list checked for each valid address below.
		if (!store.LoadData())
		{
			this.SetErrorMessage(store.GetLastError());
			return false;
		}
		foreach (System.Data.DataRow source in this.GetRows())
		{
			if (!(bool)source[StringTable.bih(-389088068)])
			{
				addresses = string.Empty;
				// A customer with no detail rows in the ledger produces neither a warning nor an
				// export row.
				if (this.GetLedger().GetDataSet().Tables[StringTable.bih(-389122176)].Select(string.Format(StringTable.bih(-389088049), source[StringTable.bih(-389129542)].ToString())).Length >= 1)
				{
					// A blank address column becomes a warning naming the row, and the row is then
					// dropped because its address list stays empty.
					if (string.IsNullOrEmpty(source[StringTable.bih(-389102908)].ToString().Trim()))
					{
						this.GetWarnings().AppendLine(string.Format(StringTable.bih(-389088252), source[StringTable.bih(-389124092)].ToString()));
						this.SetHasWarnings(true);
					}
					else
					{
						string emailList = source[StringTable.bih(-389102908)].ToString().Trim();
						char separator = ';';
						// For "a@x;b@y;;c@z" with c@z on the ignored list, the empty segment is
						// skipped and the result is a@x and b@y joined by the string table
						// separator.
						foreach (string address in emailList.Split(separator))
						{
							if (!string.IsNullOrEmpty(address.Trim()))
							{
								if (!Helpers.GridHelpers.ValidateEmail(address, out error))
								{
									// Invalid email.
									this.GetWarnings().AppendLine(string.Format(StringTable.bih(-389087341), address, source[StringTable.bih(-389124092)].ToString(), error));
									this.SetHasWarnings(true);
								}
								else
								{
									// Valid email.
									if (!store.ContainsIgnoredEmail(address))
									{
										if (!string.IsNullOrEmpty(addresses))
										{
											addresses += StringTable.bih(-389121001);
										}
										addresses += address;
									}
								}
							}
						}
					}
					// Rows whose addresses were all invalid or ignored are left out of the export
					// entirely.
					if (!string.IsNullOrEmpty(addresses))
					{
						// Write header.
						header = headerTable.NewRow();
						// Copies every header column by name, then overwrites the address column
						// with the filtered list, so invalid and ignored addresses never reach
						// ExportRows.
						foreach (System.Data.DataColumn column in headerTable.Columns)
						{
							header[column.ColumnName] = source[column.ColumnName];
						}
						header[StringTable.bih(-389102908)] = addresses;
						headerTable.Rows.Add(header);
						// Write children.
						foreach (System.Data.DataRow sourceDetail in this.GetLedger().GetDataSet().Tables[StringTable.bih(-389122176)].Select(string.Format(StringTable.bih(-389088049), source[StringTable.bih(-389129542)].ToString())))
						{
							// Detail rows are copied from the ledger by the same key filter,
							// column by column, into the cloned detail table.
							detailRow = detailTable.NewRow();
							foreach (System.Data.DataColumn column in detailTable.Columns)
							{
								detailRow[column.ColumnName] = sourceDetail[column.ColumnName];
							}
							detailTable.Rows.Add(detailRow);
						}
						// Update summary.
						this.UpdateSummary(header);
					}
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Recomputes a header row's totals from its detail rows in the cloned data set; it must run
	/// after those details are added. It clears five numeric and three text columns, then
	/// accumulates each detail into them.
	/// </summary>
	private void UpdateSummary(System.Data.DataRow @value)
	{
		@value.BeginEdit();
		@value[StringTable.bih(-389087408)] = 0;
		@value[StringTable.bih(-389087390)] = 0;
		@value[StringTable.bih(-389087363)] = 0;
		@value[StringTable.bih(-389087606)] = 0;
		@value[StringTable.bih(-389087579)] = 0;
		@value[StringTable.bih(-389135120)] = string.Empty;
		@value[StringTable.bih(-389135134)] = string.Empty;
		@value[StringTable.bih(-389135360)] = string.Empty;
		@value.AcceptChanges();
		// Each pass takes a maximum and a count, adds to a sum and an average, adds to a decimal
		// total, and merges three text values into lists. For details of 10, 3 and 4 that gives a
		// maximum of 10, a count of 3, a sum of 17 and an average of 5.67.
		foreach (System.Data.DataRow detail in this.GetDataSet().Tables[StringTable.bih(-389122176)].Select(string.Format(StringTable.bih(-389103068), @value[StringTable.bih(-389129542)].ToString())))
		{
			@value.BeginEdit();
			if ((int)detail[StringTable.bih(-389087567)] > (int)@value[StringTable.bih(-389087408)])
			{
				@value[StringTable.bih(-389087408)] = (int)detail[StringTable.bih(-389087567)];
			}
			@value[StringTable.bih(-389087390)] = (int)@value[StringTable.bih(-389087390)] + 1;
			@value[StringTable.bih(-389087606)] = (int)@value[StringTable.bih(-389087606)] + (int)detail[StringTable.bih(-389087567)];
			if ((int)@value[StringTable.bih(-389087390)] != 0)
			{
				// Math.Round with two digits rounds midpoints to even, so 2.345 becomes 2.34.
				@value[StringTable.bih(-389087363)] = System.Math.Round((decimal)(int)@value[StringTable.bih(-389087606)] / (int)@value[StringTable.bih(-389087390)], 2);
			}
			@value[StringTable.bih(-389087579)] = (decimal)@value[StringTable.bih(-389087579)] + (decimal)detail[StringTable.bih(-389087552)];
			// MergeIntoList combines each detail's text into the header's running list for that
			// column.
			@value[StringTable.bih(-389135120)] = Helpers.GridHelpers.MergeIntoList(@value[StringTable.bih(-389135120)].ToString(), detail[StringTable.bih(-389087523)].ToString());
			@value[StringTable.bih(-389135134)] = Helpers.GridHelpers.MergeIntoList(@value[StringTable.bih(-389135134)].ToString(), detail[StringTable.bih(-389087507)].ToString());
			@value[StringTable.bih(-389135360)] = Helpers.GridHelpers.MergeIntoList(@value[StringTable.bih(-389135360)].ToString(), detail[StringTable.bih(-389087501)].ToString());
			@value.AcceptChanges();
		}
	}

	/// <summary>
	/// Starts with empty warnings; without a ledger the data set is left null, and the prepare and
	/// export steps cannot run.
	/// </summary>
	private void Initialize()
	{
		this.SetWarnings(new System.Text.StringBuilder());
		this.SetHasWarnings(false);
		if (this.GetLedger() != null)
		{
			// DataSet.Clone copies tables, columns and relations but no rows, so this job's tables
			// start empty and stay separate from the ledger's.
			this.SetDataSet(this.GetLedger().GetDataSet().Clone());
		}
	}
}
