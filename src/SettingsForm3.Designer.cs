using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

partial class SettingsForm3
{

	private System.ComponentModel.IContainer components = null;

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(SettingsForm3));
		this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
		this.actionTabControl = new GuardedTabControl();
		this.emailTab = new TabPage();
		this.testCheckBox = new ActionLabel();
		this.customerGroupBox = new GroupBox();
		this.receiversButton = new Button();
		this.groupParamsPanel = new Panel();
		this.groupParamsLabel = new Label();
		this.optionalLabel = new Label();
		this.groupLabel = new Label();
		this.offlineModeGroupBox = new GroupBox();
		this.internetModeCheckBox = new CheckBox();
		this.offlineModeCheckBox = new CheckBox();
		this.mailGroupBox = new GroupBox();
		this.headerParamsPanel = new Panel();
		this.headerParamsLabel = new Label();
		this.optionalLabel2 = new Label();
		this.ccMeCheckBox = new CheckBox();
		this.bodyTextBoxLabel = new Label();
		this.bodyTextBox = new TextBox();
		this.ccListTextBoxLabel = new Label();
		this.ccListTextBox = new TextBox();
		this.subjectTextBoxLabel = new Label();
		this.subjectTextBox = new TextBox();
		this.optionsTabToolstrip = new ToolStrip();
		this.templatesToolStripButton = new ToolStripButton();
		this.goToTestToolStripButton = new ToolStripButton();
		this.headerToolStripButton = new ToolStripButton();
		this.parametersToolStripButton = new ToolStripButton();
		this.aboutToolStripButton = new ToolStripButton();
		this.cancelToolStripButton = new ToolStripButton();
		this.resultsTab = new TabPage();
		this.resultsTextBox = new TextBox();
		this.resultsMessagePanel = new Panel();
		this.resultsMessageLabel = new Label();
		this.resultsTabToolstrip = new ToolStrip();
		this.returnToSendTabToolStripButton = new ToolStripButton();
		this.cancelToolStripButton1 = new ToolStripButton();
		this.waitingTab = new TabPage();
		this.autoSupportLink = new LinkLabel();
		this.waitMessageLabel = new Label();
		this.actionTabControl.SuspendLayout();
		this.emailTab.SuspendLayout();
		this.customerGroupBox.SuspendLayout();
		this.groupParamsPanel.SuspendLayout();
		this.offlineModeGroupBox.SuspendLayout();
		this.mailGroupBox.SuspendLayout();
		this.headerParamsPanel.SuspendLayout();
		this.optionsTabToolstrip.SuspendLayout();
		this.resultsTab.SuspendLayout();
		this.resultsMessagePanel.SuspendLayout();
		this.resultsTabToolstrip.SuspendLayout();
		this.waitingTab.SuspendLayout();
		this.SuspendLayout();
		//
		//backgroundWorker
		//
		this.backgroundWorker.WorkerReportsProgress = true;
		this.backgroundWorker.WorkerSupportsCancellation = true;
		this.backgroundWorker.DoWork += new DoWorkEventHandler(backgroundWorker_DoWork);
		this.backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(backgroundWorker_ProgressChanged);
		this.backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);
		//
		//actionTabControl
		//
		this.actionTabControl.Controls.Add(this.emailTab);
		this.actionTabControl.Controls.Add(this.resultsTab);
		this.actionTabControl.Controls.Add(this.waitingTab);
		this.actionTabControl.Dock = DockStyle.Fill;
		this.actionTabControl.ItemSize = new Size(65, 1);
		this.actionTabControl.Location = new Point(0, 0);
		this.actionTabControl.Margin = new Padding(0);
		this.actionTabControl.Name = "actionTabControl";
		this.actionTabControl.Padding = new Point(0, 0);
		this.actionTabControl.CurrentIndex(0);
		this.actionTabControl.SelectionEnabled(false);
		this.actionTabControl.Size = new Size(712, 663);
		this.actionTabControl.TabIndex = 4;
		//
		//emailTab
		//
		this.emailTab.BackColor = SystemColors.Control;
		this.emailTab.Controls.Add(this.testCheckBox);
		this.emailTab.Controls.Add(this.customerGroupBox);
		this.emailTab.Controls.Add(this.offlineModeGroupBox);
		this.emailTab.Controls.Add(this.mailGroupBox);
		this.emailTab.Controls.Add(this.optionsTabToolstrip);
		this.emailTab.Location = new Point(4, 5);
		this.emailTab.Margin = new Padding(0);
		this.emailTab.Name = "emailTab";
		this.emailTab.Size = new Size(704, 654);
		this.emailTab.TabIndex = 0;
		this.emailTab.Text = "emailTab";
		//
		//testCheckBox
		//
		this.testCheckBox.BackColor = SystemColors.Control;
		this.testCheckBox.Cursor = Cursors.Hand;
		this.testCheckBox.Font = new Font("ÊËÌÍ", 9.0f);
		this.testCheckBox.Location = new Point(590, 575);
		this.testCheckBox.Name = "testCheckBox";
		this.testCheckBox.Size = new Size(109, 21);
		this.testCheckBox.SetCollapsed(true);
		this.testCheckBox.TabIndex = 16;
		this.testCheckBox.SetCaption("testCheckBox");
		this.testCheckBox.SetToolTip("testCheckBoxTT");
		this.testCheckBox.SetAction(new System.EventHandler(testCheckBox_Click));
		//
		//customerGroupBox
		//
		this.customerGroupBox.Controls.Add(this.receiversButton);
		this.customerGroupBox.Controls.Add(this.groupParamsPanel);
		this.customerGroupBox.Controls.Add(this.groupLabel);
		this.customerGroupBox.Font = new Font("ÊËÌÍ", 9.0f, FontStyle.Bold);
		this.customerGroupBox.Location = new Point(12, 32);
		this.customerGroupBox.Name = "customerGroupBox";
		this.customerGroupBox.Size = new Size(688, 92);
		this.customerGroupBox.TabIndex = 7;
		this.customerGroupBox.TabStop = false;
		this.customerGroupBox.Text = "mailingthecustomergroup";
		//
		//receiversButton
		//
		this.receiversButton.Font = new Font("ÊËÌÍ", 9.0f);
		this.receiversButton.Image = (Image)resources.GetObject("receiversButton.Image");
		this.receiversButton.ImageAlign = ContentAlignment.MiddleRight;
		this.receiversButton.Location = new Point(163, 15);
		this.receiversButton.Name = "receiversButton";
		this.receiversButton.Size = new Size(68, 26);
		this.receiversButton.TabIndex = 28;
		this.receiversButton.Text = "neworempty";
		this.receiversButton.TextAlign = ContentAlignment.MiddleLeft;
		this.receiversButton.UseVisualStyleBackColor = true;
		this.receiversButton.Click += new EventHandler(receiversButton_Click);
		//
		//groupParamsPanel
		//
		this.groupParamsPanel.BackColor = Color.Wheat;
		this.groupParamsPanel.Controls.Add(this.groupParamsLabel);
		this.groupParamsPanel.Controls.Add(this.optionalLabel);
		this.groupParamsPanel.Dock = DockStyle.Bottom;
		this.groupParamsPanel.Location = new Point(3, 47);
		this.groupParamsPanel.Name = "groupParamsPanel";
		this.groupParamsPanel.Size = new Size(682, 42);
		this.groupParamsPanel.TabIndex = 27;
		//
		//groupParamsLabel
		//
		this.groupParamsLabel.Dock = DockStyle.Fill;
		this.groupParamsLabel.Font = new Font("ÊËÌÍ", 9.0f);
		this.groupParamsLabel.Location = new Point(40, 0);
		this.groupParamsLabel.Name = "groupParamsLabel";
		this.groupParamsLabel.Padding = new Padding(0, 5, 0, 0);
		this.groupParamsLabel.Size = new Size(642, 42);
		this.groupParamsLabel.TabIndex = 0;
		this.groupParamsLabel.Text = "neworempty";
		//
		//optionalLabel
		//
		this.optionalLabel.AutoSize = true;
		this.optionalLabel.Dock = DockStyle.Left;
		this.optionalLabel.Font = new Font("ÊËÌÍ", 9.0f, FontStyle.Bold);
		this.optionalLabel.ForeColor = Color.SteelBlue;
		this.optionalLabel.Location = new Point(0, 0);
		this.optionalLabel.Name = "optionalLabel";
		this.optionalLabel.Padding = new Padding(3, 5, 0, 0);
		this.optionalLabel.Size = new Size(40, 20);
		this.optionalLabel.TabIndex = 15;
		this.optionalLabel.Text = "optionalLabel";
		//
		//groupLabel
		//
		this.groupLabel.AutoSize = true;
		this.groupLabel.Font = new Font("ÊËÌÍ", 9.0f);
		this.groupLabel.Location = new Point(8, 20);
		this.groupLabel.Name = "groupLabel";
		this.groupLabel.Size = new Size(153, 15);
		this.groupLabel.TabIndex = 0;
		this.groupLabel.Text = "mailtothecustomergroup";
		//
		//offlineModeGroupBox
		//
		this.offlineModeGroupBox.Controls.Add(this.internetModeCheckBox);
		this.offlineModeGroupBox.Controls.Add(this.offlineModeCheckBox);
		this.offlineModeGroupBox.Font = new Font("ÊËÌÍ", 9.0f, FontStyle.Bold);
		this.offlineModeGroupBox.Location = new Point(12, 577);
		this.offlineModeGroupBox.Name = "offlineModeGroupBox";
		this.offlineModeGroupBox.Size = new Size(691, 75);
		this.offlineModeGroupBox.TabIndex = 6;
		this.offlineModeGroupBox.TabStop = false;
		this.offlineModeGroupBox.Text = "ipmode";
		//
		//internetModeCheckBox
		//
		this.internetModeCheckBox.AutoSize = true;
		this.internetModeCheckBox.Font = new Font("ÊËÌÍ", 9.0f);
		this.internetModeCheckBox.Location = new Point(8, 46);
		this.internetModeCheckBox.Name = "internetModeCheckBox";
		this.internetModeCheckBox.Size = new Size(434, 19);
		this.internetModeCheckBox.TabIndex = 1;
		this.internetModeCheckBox.Text = "activateintrawebmode";
		this.internetModeCheckBox.UseVisualStyleBackColor = true;
		//
		//offlineModeCheckBox
		//
		this.offlineModeCheckBox.AutoSize = true;
		this.offlineModeCheckBox.Font = new Font("ÊËÌÍ", 9.0f);
		this.offlineModeCheckBox.Location = new Point(8, 20);
		this.offlineModeCheckBox.Name = "offlineModeCheckBox";
		this.offlineModeCheckBox.Size = new Size(654, 19);
		this.offlineModeCheckBox.TabIndex = 0;
		this.offlineModeCheckBox.Text = "usingofflinemode";
		this.offlineModeCheckBox.UseVisualStyleBackColor = true;
		//
		//mailGroupBox
		//
		this.mailGroupBox.Controls.Add(this.headerParamsPanel);
		this.mailGroupBox.Controls.Add(this.ccMeCheckBox);
		this.mailGroupBox.Controls.Add(this.bodyTextBoxLabel);
		this.mailGroupBox.Controls.Add(this.bodyTextBox);
		this.mailGroupBox.Controls.Add(this.ccListTextBoxLabel);
		this.mailGroupBox.Controls.Add(this.ccListTextBox);
		this.mailGroupBox.Controls.Add(this.subjectTextBoxLabel);
		this.mailGroupBox.Controls.Add(this.subjectTextBox);
		this.mailGroupBox.Font = new Font("ÊËÌÍ", 9.0f, FontStyle.Bold);
		this.mailGroupBox.Location = new Point(12, 133);
		this.mailGroupBox.Name = "mailGroupBox";
		this.mailGroupBox.Size = new Size(688, 435);
		this.mailGroupBox.TabIndex = 5;
		this.mailGroupBox.TabStop = false;
		this.mailGroupBox.Text = "mail";
		//
		//headerParamsPanel
		//
		this.headerParamsPanel.BackColor = Color.Wheat;
		this.headerParamsPanel.Controls.Add(this.headerParamsLabel);
		this.headerParamsPanel.Controls.Add(this.optionalLabel2);
		this.headerParamsPanel.Dock = DockStyle.Bottom;
		this.headerParamsPanel.Location = new Point(3, 343);
		this.headerParamsPanel.Name = "headerParamsPanel";
		this.headerParamsPanel.Size = new Size(682, 89);
		this.headerParamsPanel.TabIndex = 25;
		//
		//headerParamsLabel
		//
		this.headerParamsLabel.Dock = DockStyle.Fill;
		this.headerParamsLabel.Font = new Font("ÊËÌÍ", 9.0f);
		this.headerParamsLabel.Location = new Point(40, 0);
		this.headerParamsLabel.Name = "headerParamsLabel";
		this.headerParamsLabel.Padding = new Padding(0, 5, 0, 0);
		this.headerParamsLabel.Size = new Size(642, 89);
		this.headerParamsLabel.TabIndex = 0;
		this.headerParamsLabel.Text = resources.GetString("headerParamsLabel.Text");
		//
		//optionalLabel2
		//
		this.optionalLabel2.AutoSize = true;
		this.optionalLabel2.Dock = DockStyle.Left;
		this.optionalLabel2.Font = new Font("ÊËÌÍ", 9.0f, FontStyle.Bold);
		this.optionalLabel2.ForeColor = Color.SteelBlue;
		this.optionalLabel2.Location = new Point(0, 0);
		this.optionalLabel2.Name = "optionalLabel2";
		this.optionalLabel2.Padding = new Padding(3, 5, 0, 0);
		this.optionalLabel2.Size = new Size(40, 20);
		this.optionalLabel2.TabIndex = 15;
		this.optionalLabel2.Text = "optionalLabel";
		//
		//ccMeCheckBox
		//
		this.ccMeCheckBox.AutoSize = true;
		this.ccMeCheckBox.Font = new Font("ÊËÌÍ", 9.0f);
		this.ccMeCheckBox.Location = new Point(8, 318);
		this.ccMeCheckBox.Name = "ccMeCheckBox";
		this.ccMeCheckBox.Size = new Size(296, 19);
		this.ccMeCheckBox.TabIndex = 8;
		this.ccMeCheckBox.Text = "meassendtotheCopyForCCrecipientlist";
		this.ccMeCheckBox.UseVisualStyleBackColor = true;
		//
		//bodyTextBoxLabel
		//
		this.bodyTextBoxLabel.AutoSize = true;
		this.bodyTextBoxLabel.Font = new Font("ÊËÌÍ", 9.0f);
		this.bodyTextBoxLabel.Location = new Point(8, 62);
		this.bodyTextBoxLabel.Name = "bodyTextBoxLabel";
		this.bodyTextBoxLabel.Size = new Size(72, 15);
		this.bodyTextBoxLabel.TabIndex = 7;
		this.bodyTextBoxLabel.Text = "messagetext";
		//
		//bodyTextBox
		//
		this.bodyTextBox.Font = new Font("ÊËÌÍ", 9.0f);
		this.bodyTextBox.Location = new Point(8, 80);
		this.bodyTextBox.Multiline = true;
		this.bodyTextBox.Name = "bodyTextBox";
		this.bodyTextBox.ScrollBars = ScrollBars.Vertical;
		this.bodyTextBox.Size = new Size(672, 228);
		this.bodyTextBox.TabIndex = 6;
		//
		//ccListTextBoxLabel
		//
		this.ccListTextBoxLabel.AutoSize = true;
		this.ccListTextBoxLabel.Font = new Font("ÊËÌÍ", 9.0f);
		this.ccListTextBoxLabel.Location = new Point(390, 18);
		this.ccListTextBoxLabel.Name = "ccListTextBoxLabel";
		this.ccListTextBoxLabel.Size = new Size(287, 15);
		this.ccListTextBoxLabel.TabIndex = 5;
		this.ccListTextBoxLabel.Text = "listofCopyForCCrecipientseparatedbysemicolon";
		//
		//ccListTextBox
		//
		this.ccListTextBox.Font = new Font("ÊËÌÍ", 9.0f);
		this.ccListTextBox.Location = new Point(390, 36);
		this.ccListTextBox.Name = "ccListTextBox";
		this.ccListTextBox.Size = new Size(290, 23);
		this.ccListTextBox.TabIndex = 4;
		//
		//subjectTextBoxLabel
		//
		this.subjectTextBoxLabel.AutoSize = true;
		this.subjectTextBoxLabel.Font = new Font("ÊËÌÍ", 9.0f);
		this.subjectTextBoxLabel.Location = new Point(8, 18);
		this.subjectTextBoxLabel.Name = "subjectTextBoxLabel";
		this.subjectTextBoxLabel.Size = new Size(96, 15);
		this.subjectTextBoxLabel.TabIndex = 3;
		this.subjectTextBoxLabel.Text = "messagesubject";
		//
		//subjectTextBox
		//
		this.subjectTextBox.Font = new Font("ÊËÌÍ", 9.0f);
		this.subjectTextBox.Location = new Point(8, 36);
		this.subjectTextBox.Name = "subjectTextBox";
		this.subjectTextBox.Size = new Size(376, 23);
		this.subjectTextBox.TabIndex = 2;
		//
		//optionsTabToolstrip
		//
		this.optionsTabToolstrip.Items.AddRange(new ToolStripItem[] { this.templatesToolStripButton, this.goToTestToolStripButton, this.headerToolStripButton, this.parametersToolStripButton, this.aboutToolStripButton, this.cancelToolStripButton });
		this.optionsTabToolstrip.Location = new Point(0, 0);
		this.optionsTabToolstrip.Name = "optionsTabToolstrip";
		this.optionsTabToolstrip.ShowItemToolTips = false;
		this.optionsTabToolstrip.Size = new Size(704, 25);
		this.optionsTabToolstrip.TabIndex = 4;
		this.optionsTabToolstrip.Text = "toolStrip3";
		//
		//templatesToolStripButton
		//
		this.templatesToolStripButton.Image = (Image)resources.GetObject("templatesToolStripButton.Image");
		this.templatesToolStripButton.ImageTransparentColor = Color.Magenta;
		this.templatesToolStripButton.Name = "templatesToolStripButton";
		this.templatesToolStripButton.Size = new Size(124, 22);
		this.templatesToolStripButton.Text = "templatesofthemessage";
		this.templatesToolStripButton.Click += new EventHandler(templatesToolStripButton_Click);
		//
		//goToTestToolStripButton
		//
		this.goToTestToolStripButton.Image = (Image)resources.GetObject("goToTestToolStripButton.Image");
		this.goToTestToolStripButton.ImageTransparentColor = Color.Magenta;
		this.goToTestToolStripButton.Name = "goToTestToolStripButton";
		this.goToTestToolStripButton.Size = new Size(35, 22);
		this.goToTestToolStripButton.Text = "neworempty";
		this.goToTestToolStripButton.Click += new EventHandler(goToTestToolStripButton_Click);
		//
		//headerToolStripButton
		//
		this.headerToolStripButton.Image = (Image)resources.GetObject("headerToolStripButton.Image");
		this.headerToolStripButton.ImageTransparentColor = Color.Magenta;
		this.headerToolStripButton.Name = "headerToolStripButton";
		this.headerToolStripButton.Size = new Size(107, 22);
		this.headerToolStripButton.Text = "titlescopyfortrial";
		this.headerToolStripButton.Click += new EventHandler(headerToolStripButton_Click);
		//
		//parametersToolStripButton
		//
		this.parametersToolStripButton.Image = (Image)resources.GetObject("parametersToolStripButton.Image");
		this.parametersToolStripButton.ImageTransparentColor = Color.Magenta;
		this.parametersToolStripButton.Name = "parametersToolStripButton";
		this.parametersToolStripButton.Size = new Size(156, 22);
		this.parametersToolStripButton.Text = "nastrojki";
		this.parametersToolStripButton.Click += new EventHandler(parametersToolStripButton_Click);
		//
		//aboutToolStripButton
		//
		this.aboutToolStripButton.Image = (Image)resources.GetObject("aboutToolStripButton.Image");
		this.aboutToolStripButton.ImageTransparentColor = Color.Magenta;
		this.aboutToolStripButton.Name = "aboutToolStripButton";
		this.aboutToolStripButton.Size = new Size(81, 22);
		this.aboutToolStripButton.Text = "radrazrab";
		this.aboutToolStripButton.Click += new EventHandler(aboutToolStripButton_Click);
		//
		//cancelToolStripButton
		//
		this.cancelToolStripButton.AutoToolTip = false;
		this.cancelToolStripButton.Image = (Image)resources.GetObject("cancelToolStripButton.Image");
		this.cancelToolStripButton.ImageTransparentColor = Color.Magenta;
		this.cancelToolStripButton.Name = "cancelToolStripButton";
		this.cancelToolStripButton.Size = new Size(62, 22);
		this.cancelToolStripButton.Text = "cancel";
		this.cancelToolStripButton.Click += new EventHandler(cancelToolStripButton_Click);
		//
		//resultsTab
		//
		this.resultsTab.BackColor = SystemColors.Control;
		this.resultsTab.Controls.Add(this.resultsTextBox);
		this.resultsTab.Controls.Add(this.resultsMessagePanel);
		this.resultsTab.Controls.Add(this.resultsTabToolstrip);
		this.resultsTab.Location = new Point(4, 5);
		this.resultsTab.Margin = new Padding(0);
		this.resultsTab.Name = "resultsTab";
		this.resultsTab.Size = new Size(704, 654);
		this.resultsTab.TabIndex = 1;
		this.resultsTab.Text = "resultsTab";
		//
		//resultsTextBox
		//
		this.resultsTextBox.BackColor = Color.White;
		this.resultsTextBox.Dock = DockStyle.Fill;
		this.resultsTextBox.Location = new Point(0, 53);
		this.resultsTextBox.Multiline = true;
		this.resultsTextBox.Name = "resultsTextBox";
		this.resultsTextBox.ReadOnly = true;
		this.resultsTextBox.ScrollBars = ScrollBars.Vertical;
		this.resultsTextBox.Size = new Size(704, 601);
		this.resultsTextBox.TabIndex = 7;
		//
		//resultsMessagePanel
		//
		this.resultsMessagePanel.Controls.Add(this.resultsMessageLabel);
		this.resultsMessagePanel.Dock = DockStyle.Top;
		this.resultsMessagePanel.Location = new Point(0, 25);
		this.resultsMessagePanel.Name = "resultsMessagePanel";
		this.resultsMessagePanel.Size = new Size(704, 28);
		this.resultsMessagePanel.TabIndex = 6;
		//
		//resultsMessageLabel
		//
		this.resultsMessageLabel.AutoSize = true;
		this.resultsMessageLabel.Font = new Font("ÊËÌÍ", 9.0f, FontStyle.Bold);
		this.resultsMessageLabel.Location = new Point(4, 6);
		this.resultsMessageLabel.Name = "resultsMessageLabel";
		this.resultsMessageLabel.Size = new Size(15, 15);
		this.resultsMessageLabel.TabIndex = 0;
		this.resultsMessageLabel.Text = "neworempty";
		//
		//resultsTabToolstrip
		//
		this.resultsTabToolstrip.Items.AddRange(new ToolStripItem[] { this.returnToSendTabToolStripButton, this.cancelToolStripButton1 });
		this.resultsTabToolstrip.Location = new Point(0, 0);
		this.resultsTabToolstrip.Name = "resultsTabToolstrip";
		this.resultsTabToolstrip.ShowItemToolTips = false;
		this.resultsTabToolstrip.Size = new Size(704, 25);
		this.resultsTabToolstrip.TabIndex = 5;
		this.resultsTabToolstrip.Text = "toolStrip3";
		//
		//returnToSendTabToolStripButton
		//
		this.returnToSendTabToolStripButton.Image = (Image)resources.GetObject("returnToSendTabToolStripButton.Image");
		this.returnToSendTabToolStripButton.ImageTransparentColor = Color.Magenta;
		this.returnToSendTabToolStripButton.Name = "returnToSendTabToolStripButton";
		this.returnToSendTabToolStripButton.Size = new Size(86, 22);
		this.returnToSendTabToolStripButton.Text = "editagain";
		this.returnToSendTabToolStripButton.Click += new EventHandler(returnToSendTabToolStripButton_Click);
		//
		//cancelToolStripButton1
		//
		this.cancelToolStripButton1.AutoToolTip = false;
		this.cancelToolStripButton1.Image = (Image)resources.GetObject("cancelToolStripButton1.Image");
		this.cancelToolStripButton1.ImageTransparentColor = Color.Magenta;
		this.cancelToolStripButton1.Name = "cancelToolStripButton1";
		this.cancelToolStripButton1.Size = new Size(62, 22);
		this.cancelToolStripButton1.Text = "cancel";
		this.cancelToolStripButton1.Click += new EventHandler(cancelToolStripButton1_Click);
		//
		//waitingTab
		//
		this.waitingTab.BackColor = Color.White;
		this.waitingTab.Controls.Add(this.autoSupportLink);
		this.waitingTab.Controls.Add(this.waitMessageLabel);
		this.waitingTab.Location = new Point(4, 5);
		this.waitingTab.Margin = new Padding(0);
		this.waitingTab.Name = "waitingTab";
		this.waitingTab.Size = new Size(704, 654);
		this.waitingTab.TabIndex = 2;
		this.waitingTab.Text = "waitingTab";
		//
		//autoSupportLink
		//
		this.autoSupportLink.Dock = DockStyle.Top;
		this.autoSupportLink.Font = new Font("ÊËÌÍ", 12.0f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
		this.autoSupportLink.LinkColor = Color.DodgerBlue;
		this.autoSupportLink.Location = new Point(0, 149);
		this.autoSupportLink.Name = "autoSupportLink";
		this.autoSupportLink.Size = new Size(704, 21);
		this.autoSupportLink.TabIndex = 5;
		this.autoSupportLink.TabStop = true;
		this.autoSupportLink.Text = "findouttheresultofsending";
		this.autoSupportLink.TextAlign = ContentAlignment.MiddleCenter;
		this.autoSupportLink.LinkClicked += new LinkLabelLinkClickedEventHandler(autoSupportLink_LinkClicked);
		//
		//waitMessageLabel
		//
		this.waitMessageLabel.Dock = DockStyle.Top;
		this.waitMessageLabel.Font = new Font("ÊËÌÍ", 18.0f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
		this.waitMessageLabel.ForeColor = Color.Gray;
		this.waitMessageLabel.Location = new Point(0, 0);
		this.waitMessageLabel.Name = "waitMessageLabel";
		this.waitMessageLabel.Size = new Size(704, 149);
		this.waitMessageLabel.TabIndex = 4;
		this.waitMessageLabel.Text = "pleasewait";
		this.waitMessageLabel.TextAlign = ContentAlignment.BottomCenter;
		//
		//SettingsForm3
		//
		this.AutoScaleDimensions = new SizeF(7.0f, 15.0f);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.ClientSize = new Size(712, 663);
		this.Controls.Add(this.actionTabControl);
		this.Font = new Font("ÊËÌÍ", 9.0f);
		this.FormBorderStyle = FormBorderStyle.FixedSingle;
		this.Icon = (Icon)resources.GetObject("$this.Icon");
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "mailingForm";
		this.ShowInTaskbar = false;
		this.StartPosition = FormStartPosition.CenterParent;
		this.Text = "manualmailing";
		this.Load += new System.EventHandler(SettingsForm3_Load);
		this.actionTabControl.ResumeLayout(false);
		this.emailTab.ResumeLayout(false);
		this.emailTab.PerformLayout();
		this.customerGroupBox.ResumeLayout(false);
		this.customerGroupBox.PerformLayout();
		this.groupParamsPanel.ResumeLayout(false);
		this.groupParamsPanel.PerformLayout();
		this.offlineModeGroupBox.ResumeLayout(false);
		this.offlineModeGroupBox.PerformLayout();
		this.mailGroupBox.ResumeLayout(false);
		this.mailGroupBox.PerformLayout();
		this.headerParamsPanel.ResumeLayout(false);
		this.headerParamsPanel.PerformLayout();
		this.optionsTabToolstrip.ResumeLayout(false);
		this.optionsTabToolstrip.PerformLayout();
		this.resultsTab.ResumeLayout(false);
		this.resultsTab.PerformLayout();
		this.resultsMessagePanel.ResumeLayout(false);
		this.resultsMessagePanel.PerformLayout();
		this.resultsTabToolstrip.ResumeLayout(false);
		this.resultsTabToolstrip.PerformLayout();
		this.waitingTab.ResumeLayout(false);
		this.ResumeLayout(false);

	}

	private GuardedTabControl actionTabControl;
	private TabPage emailTab;
	private ToolStrip optionsTabToolstrip;
	private ToolStripButton templatesToolStripButton;
	private ToolStripButton goToTestToolStripButton;
	private ToolStripButton cancelToolStripButton;
	private TabPage resultsTab;
	private TextBox resultsTextBox;
	private Panel resultsMessagePanel;
	private ToolStrip resultsTabToolstrip;
	private ToolStripButton returnToSendTabToolStripButton;
	private ToolStripButton cancelToolStripButton1;
	private TabPage waitingTab;
	private LinkLabel autoSupportLink;
	private Label waitMessageLabel;
	private Label resultsMessageLabel;
	private GroupBox mailGroupBox;
	private CheckBox ccMeCheckBox;
	private Label bodyTextBoxLabel;
	private TextBox bodyTextBox;
	private Label ccListTextBoxLabel;
	private TextBox ccListTextBox;
	private Label subjectTextBoxLabel;
	private TextBox subjectTextBox;
	private Panel headerParamsPanel;
	private Label headerParamsLabel;
	private Label optionalLabel2;
	private GroupBox offlineModeGroupBox;
	private CheckBox internetModeCheckBox;
	private CheckBox offlineModeCheckBox;
	private GroupBox customerGroupBox;
	private Label groupLabel;
	private ToolStripButton headerToolStripButton;
	private ToolStripButton parametersToolStripButton;
	private Panel groupParamsPanel;
	private Label groupParamsLabel;
	private Label optionalLabel;
	private ActionLabel testCheckBox;
	private ToolStripButton aboutToolStripButton;
	private Button receiversButton;
	private System.ComponentModel.BackgroundWorker backgroundWorker;

}
