/*
 * Lets the user edit a PrintJob's mail subject, CC list, body and flags, then either saves them
 * and closes the dialog or sends the mail by running the job's ExportRows on a BackgroundWorker.
 * LoadProfile copies the profile into the controls when the form loads, and StoreInputs copies
 * them back; both ConfirmSettings and StartSending go through StoreInputs first. The tab control
 * moves from the email tab to a waiting tab during a run, then to a results tab that ShowResults
 * fills from the job's log and counts. Profile must be assigned before the form loads, because
 * every handler reads it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using galrano;

internal sealed partial class SettingsForm3 : Form
{
	private PrintJob profile;

	public SettingsForm3()
	{
		InitializeComponent();
	}

	public PrintJob Profile
	{
		get
		{
			return profile;
		}
		set
		{
			profile = value;
		}
	}

	/// <summary>
	/// Defaults offered by the next ReportRequest2 dialog, updated after each accepted one; they
	/// start as an empty title and 5.
	/// </summary>
	private string lastReportTitle = string.Empty;
	private int lastDaysOverdue = 5;
	/// <summary>
	/// True only while LoadProfile runs, so testCheckBox_Click ignores clicks raised during setup.
	/// </summary>
	private bool loading = false;
	private bool advancedMode = false;

	/// <summary>
	/// Setting this updates the controls: false collapses testCheckBox and hides the offline group.
	/// StoreInputs saves it to the settings store.
	/// </summary>
	public bool AdvancedMode
	{
		get
		{
			return advancedMode;
		}
		set
		{
			advancedMode = value;
			testCheckBox.SetCollapsed(!advancedMode);
			offlineModeGroupBox.Visible = advancedMode;
		}
	}

	private void SettingsForm3_Load(object sender, EventArgs e)
	{
		LoadProfile();
	}

	/// <summary>
	/// Interactive profiles hide the recipient and send controls. Other profiles show the row count
	/// of the recipient table, and if the job already has warnings the form opens on the results
	/// tab with them in red.
	/// </summary>
	private void LoadProfile()
	{
		loading = true;
		this.receiversButton.Visible = !Profile.GetIsInteractive();
		this.groupLabel.Visible = !Profile.GetIsInteractive();
		this.templatesToolStripButton.Visible = !Profile.GetIsInteractive();
		this.headerToolStripButton.Visible = !Profile.GetIsInteractive();
		this.parametersToolStripButton.Visible = !Profile.GetIsInteractive();
		this.aboutToolStripButton.Visible = !Profile.GetIsInteractive();
		goToTestToolStripButton.Text = Profile.GetIsInteractive() ? StringTable.Get(-389138357) : StringTable.Get(-389087743);
		subjectTextBox.Text = Profile.GetMailSubject();
		ccListTextBox.Text = Profile.GetExtraLabel();
		bodyTextBox.Text = Profile.GetMailBody();
		ccMeCheckBox.Checked = Profile.GetIncludeSecondary();
		offlineModeCheckBox.Checked = Profile.GetIncludeSummary();
		internetModeCheckBox.Checked = Profile.GetHasPendingRows();
		// Assigned through the property rather than the field, so the dependent controls follow
		// the stored value, which defaults to false.
		AdvancedMode = (bool)Profile.GetContext().GetSettingsStore().GetValue(StringTable.Get(-389087696), SettingKind.Boolean, false);
		if (!Profile.GetIsInteractive())
		{
			this.receiversButton.Text = Profile.GetDataSet().Tables[StringTable.Get(-389122948)].Rows.Count.ToString();
			this.groupParamsLabel.Text = StringTable.Get(-389087655);
			if (Profile.GetHasWarnings())
			{
				this.resultsTextBox.Text = Profile.GetWarnings().ToString();
				this.resultsTextBox.SelectionStart = 0;
				this.resultsMessageLabel.Text = StringTable.Get(-389091167);
				this.resultsMessageLabel.ForeColor = Color.Red;
				this.returnToSendTabToolStripButton.Visible = true;
				this.actionTabControl.CurrentTab(this.resultsTab);
			}
			else
			{
				this.actionTabControl.CurrentTab(this.emailTab);
			}
		}
		else
		{
			this.groupParamsLabel.Text = StringTable.Get(-389091264);
			this.actionTabControl.CurrentTab(this.emailTab);
		}
		RefreshState();
		loading = false;

	}

	/// <summary>
	/// A subject that is empty or only whitespace shows a message and writes nothing to the
	/// profile. Otherwise every field is written back, and the subject is stored untrimmed.
	/// </summary>
	private bool StoreInputs()
	{
		if (string.IsNullOrEmpty(subjectTextBox.Text.Trim()))
		{
			Profile.GetContext().ShowInfoMessage(StringTable.Get(-389090684), false);
			return false;
		}
		else
		{
			Profile.SetMailSubject(subjectTextBox.Text);
			Profile.SetExtraLabel(ccListTextBox.Text);
			Profile.SetMailBody(bodyTextBox.Text);
			Profile.SetIncludeSecondary(ccMeCheckBox.Checked);
			Profile.SetIncludeSummary(offlineModeCheckBox.Checked);
			Profile.SetHasPendingRows(internetModeCheckBox.Checked);
			Profile.GetContext().GetSettingsStore().SetValue(StringTable.Get(-389087696), SettingKind.Boolean, AdvancedMode);
			return true;
		}
	}

	private void RefreshState()
	{

	}

	private void cancelToolStripButton_Click(object sender, EventArgs e)
	{
		CancelDialog();
	}

	private void CancelDialog()
	{
		DialogResult = DialogResult.Cancel;
	}

	private void templatesToolStripButton_Click(object sender, EventArgs e)
	{
		SendToAll();
	}
	/// <summary>
	/// Clearing the row filter turns this into a send to every row, so StartSending asks for Yes/No
	/// confirmation first.
	/// </summary>
	private void SendToAll()
	{
		this.optionsTabToolstrip.Select();
		Profile.SetRowFilter(string.Empty);
		StartSending();
	}

	/// <summary>
	/// The steps run in order: store inputs, save settings, check mail settings, check the
	/// recipient row count. A zero row count only shows a message. An empty filter needs a Yes
	/// answer. A non-empty filter starts the run without asking.
	/// </summary>
	private void StartSending()
	{
		if (StoreInputs())
		{
			if (Profile.SaveSettings())
			{
				if (Helpers.GridHelpers.HasMailSettings(Profile.GetContext()))
				{
					if (Profile.GetDataSet().Tables[StringTable.Get(-389122948)].Rows.Count == 0)
					{
						Profile.GetContext().ShowInfoMessage(StringTable.Get(-389090748), false);
					}
					else if (string.IsNullOrEmpty(Profile.GetRowFilter())
						&& Profile.GetContext().ShowMessage(StringTable.Get(-389089947), StringTable.Get(-389131461), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, false) != DialogResult.Yes)
					{

					}
					else
					{
						// Clears the running flag that autoSupportLink sets, so each run starts
						// with it false. RunWorkerCompleted reads it to decide whether to report a
						// failure.
						Profile.GetContext().SetRunning(false);
						actionTabControl.CurrentTab(waitingTab);
						Profile.SetWorker(backgroundWorker);
						// The profile is passed as the worker argument and comes back as the
						// result in RunWorkerCompleted.
						backgroundWorker.RunWorkerAsync(Profile);
					}
				}
				else
				{
					Profile.GetContext().ShowErrorMessage(StringTable.Get(-389090637), false);
				}
			}
			else
			{
				Profile.GetContext().ShowErrorMessage(Profile.GetErrorMessage(), false);
			}
		}
	}

	private void cancelToolStripButton1_Click(object sender, EventArgs e)
	{
		CancelFromResults();
	}

	private void CancelFromResults()
	{
		DialogResult = DialogResult.Cancel;
	}

	private void returnToSendTabToolStripButton_Click(object sender, EventArgs e)
	{
		ReturnToEmailTab();
	}

	private void ReturnToEmailTab()
	{
		actionTabControl.CurrentTab(emailTab);
	}

	private void goToTestToolStripButton_Click(object sender, EventArgs e)
	{
		ConfirmSettings();
	}

	/// <summary>
	/// For an interactive profile, a successful save closes the dialog with OK. Otherwise the form
	/// stays open and shows an information message.
	/// </summary>
	private void ConfirmSettings()
	{
		if (StoreInputs())
		{
			if (Profile.SaveSettings())
			{
				if (Profile.GetIsInteractive())
				{
					DialogResult = DialogResult.OK;
				}
				else
				{
					Profile.GetContext().ShowInfoMessage(StringTable.Get(-389090074), false);
				}
			}
			else
			{
				Profile.GetContext().ShowErrorMessage(Profile.GetErrorMessage(), false);
			}
		}
	}

	private void headerToolStripButton_Click(object sender, EventArgs e)
	{
		SendOverdueSelection();
	}

	/// <summary>
	/// Mail settings are checked before the dialog opens; cancelling the dialog changes nothing.
	/// The chosen title becomes the row filter, so a non-empty title skips the send-to-all
	/// confirmation, and the days value becomes the maximum row count.
	/// </summary>
	private void SendOverdueSelection()
	{
		this.optionsTabToolstrip.Select();
		if (!Helpers.GridHelpers.HasMailSettings(Profile.GetContext()))
		{
			Profile.GetContext().ShowErrorMessage(StringTable.Get(-389090285), false);
			return;
		}
		ReportRequest2 request = new ReportRequest2(Profile.GetContext(), lastReportTitle, lastDaysOverdue);
		if (!request.ShowParametersDialog())
		{
			return;
		}
		Profile.SetRowFilter(request.GetTitle());
		Profile.SetMaxRows(request.GetDaysOverdue());
		lastReportTitle = request.GetTitle();
		lastDaysOverdue = request.GetDaysOverdue();
		StartSending();
	}

	private void parametersToolStripButton_Click(object sender, EventArgs e)
	{
		this.Cursor = Cursors.WaitCursor;
		AppSettings settings = new AppSettings(Profile.GetContext());
		settings.Edit();
		this.Cursor = Cursors.Default;
	}

	/// <summary>
	/// Each click outside loading flips AdvancedMode; for example, false becomes true, which
	/// expands testCheckBox and shows the offline group.
	/// </summary>
	private void testCheckBox_Click(object sender, EventArgs e)
	{
		if (loading == true)
		{
			return;
		}
		AdvancedMode = !AdvancedMode;
		RefreshState();
	}

	private void aboutToolStripButton_Click(object sender, EventArgs e)
	{
		ShowHelp();
	}

	private void ShowHelp()
	{
		Help.ShowHelp(this, Profile.GetContext().GetSettingsFilePath(), StringTable.Get(-389089380));
	}

	private void receiversButton_Click(object sender, EventArgs e)
	{
		EditReceivers();
	}

	/// <summary>
	/// The button text is read again after editing because the editor may add or remove rows in the
	/// recipient table.
	/// </summary>
	private void EditReceivers()
	{
		this.Cursor = Cursors.WaitCursor;
		DataSetEditorHost editor = new DataSetEditorHost(Profile.GetContext(), Profile.GetDataSet());
		editor.TryEdit();
		this.receiversButton.Text = Profile.GetDataSet().Tables[StringTable.Get(-389122948)].Rows.Count.ToString();
		this.Cursor = Cursors.Default;
	}

	/// <summary>
	/// Runs off the UI thread. An exception thrown by ExportRows reaches RunWorkerCompleted as
	/// e.Error.
	/// </summary>
	private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
	{
		e.Result = e.Argument;
		((PrintJob)e.Argument).ExportRows();
	}

	/// <summary>
	/// failed is true when the worker threw, or when the job reports failure while the running flag
	/// is false. If the link set the flag during the run, the job's failure message is suppressed
	/// and failed stays false.
	/// </summary>
	private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
	{
		bool failed = false;
		if (e.Error != null)
		{
			Profile.GetContext().ShowErrorMessage(e.Error.ToString(), false);
			failed = true;
		}
		else
		{
			if (((PrintJob)e.Result).GetHasFailed())
			{
				if (!Profile.GetContext().IsRunning())
				{
					Profile.GetContext().ShowErrorMessage(((PrintJob)e.Result).GetErrorMessage(), false);
					failed = true;
				}
			}
		}
		ShowResults(failed);
	}

	/// <summary>
	/// Each progress report's state text replaces the large wait message on the waiting tab.
	/// </summary>
	private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
	{
		this.waitMessageLabel.Text = e.UserState.ToString();
	}

	/// <summary>
	/// The outcome label is chosen in this order. Any job errors or a failed run show red failure
	/// text. Zero skipped rows shows green success. Otherwise, at least one success shows
	/// orange-red; for example, 3 skipped and 7 sent gives orange-red, while 3 skipped and 0 sent
	/// gives red.
	/// </summary>
	private void ShowResults(bool failed)
	{
		returnToSendTabToolStripButton.Visible = true;
		returnToSendTabToolStripButton.Text = StringTable.Get(-389089367);
		cancelToolStripButton1.Text = StringTable.Get(-389130597);
		this.resultsTextBox.Text = Profile.GetLog().ToString();
		this.resultsTextBox.SelectionStart = 0;
		this.actionTabControl.CurrentTab(resultsTab);
		bool succeeded = false;
		if (!Profile.GetHasErrors())
		{
			if (!failed)
			{
				if (Profile.GetSkipCount() == 0)
				{
					this.resultsMessageLabel.Text = StringTable.Get(-389089333);
					this.resultsMessageLabel.ForeColor = Color.Green;
					succeeded = true;
				}
				else
				{
					if (Profile.GetSuccessCount() > 0)
					{
						this.resultsMessageLabel.Text = StringTable.Get(-389089534);
						this.resultsMessageLabel.ForeColor = Color.OrangeRed;
					}
					else
					{
						this.resultsMessageLabel.Text = StringTable.Get(-389089653);
						this.resultsMessageLabel.ForeColor = Color.Red;
					}
				}
			}
			else
			{
				this.resultsMessageLabel.Text = StringTable.Get(-389089653);
				this.resultsMessageLabel.ForeColor = Color.Red;
			}

		}
		else
		{
			this.resultsMessageLabel.Text = StringTable.Get(-389089653);
			this.resultsMessageLabel.ForeColor = Color.Red;
		}
		// After a full success with no row filter, the return button is hidden, so the user cannot
		// go back to the email tab.
		if (succeeded && string.IsNullOrEmpty(Profile.GetRowFilter()))
		{
			returnToSendTabToolStripButton.Visible = false;
		}
	}

	/// <summary>
	/// Sets the running flag. RunWorkerCompleted checks it and then skips the job-failure message.
	/// </summary>
	private void autoSupportLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		Profile.GetContext().SetRunning(true);
	}
}
