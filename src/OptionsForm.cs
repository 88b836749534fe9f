/*
 * Dialog that edits an EmailReportSettings object passed in through SetOptions. On Load it copies
 * the settings into its check boxes and subject box, and on OK it checks them and writes them
 * back. UpdateControls enables or disables dependent controls from three master check boxes, and
 * the loading flag keeps their change handlers quiet while values are being filled in. SetOptions
 * must be called before the form loads, since loading reads GetOptions() directly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

sealed class OptionsForm : Form
{
    /// <summary>
    /// True only while LoadOptions fills the controls, so the CheckedChanged handlers fired by
    /// those assignments skip UpdateControls; LoadOptions then calls it once at the end.
    /// </summary>
    private bool loading = false;
    private IContainer components;
    private ToolStrip toolStrip;
    private ToolStripButton okButton;
    private ToolStripButton cancelButton;
    private GuardedTabControl tabControl;
    private TabPage tabPage;
    private GroupBox sendToSelfGroupBox;
    private CheckBox includeDetailsCheckBox;
    private CheckBox sendToSelfCheckBox;
    private GroupBox debtorsGroupBox;
    private CheckBox includeArchiveCheckBox;
    private TextBox subjectTextBox;
    private CheckBox printHeaderCheckBox;
    private CheckBox groupByDebtorCheckBox;
    private CheckBox sortAscendingCheckBox;
    private CheckBox includeTotalsCheckBox;
    private EmailReportSettings options = null;

    public OptionsForm()
    {
        InitializeComponent();
    }

    public EmailReportSettings GetOptions()
    {
        return options;
    }

    public void SetOptions(EmailReportSettings parametry)
    {
        this.options = parametry;
    }

    private void OptionsForm_Load(object odesilatel, EventArgs e_parametry)
    {
        LoadOptions();
    }

    private void LoadOptions()
    {
        loading = true;
        sendToSelfCheckBox.Checked = GetOptions().GetSendToSelf();

        includeDetailsCheckBox.Checked = GetOptions().GetIncludeDetails();
        includeTotalsCheckBox.Checked = GetOptions().GetIncludeTotals();
        sortAscendingCheckBox.Checked = GetOptions().GetSortAscending();
        groupByDebtorCheckBox.Checked = GetOptions().GetGroupByDebtor();
        printHeaderCheckBox.Checked = GetOptions().GetPrintHeader();
        subjectTextBox.Text = GetOptions().GetSubject();
        includeArchiveCheckBox.Checked = GetOptions().GetIncludeArchive();

        UpdateControls();
        loading = false;
    }

    /// <summary>
    /// Rejects the dialog when both sendToSelf and includeTotals are unchecked: it shows a message
    /// and returns false before writing anything, so the settings object is left unchanged.
    /// Otherwise all eight values are written, including those of disabled controls.
    /// </summary>
    private bool SaveOptions()
    {
        if (sendToSelfCheckBox.Checked == false && includeTotalsCheckBox.Checked == false)
        {
            GetOptions().GetOwner().ShowInfoMessage(StringTable.bih(-389069964), false);
            return false;
        }

        GetOptions().SetSendToSelf(sendToSelfCheckBox.Checked);

        GetOptions().SetIncludeDetails(includeDetailsCheckBox.Checked);
        GetOptions().SetIncludeTotals(includeTotalsCheckBox.Checked);
        GetOptions().SetSortAscending(sortAscendingCheckBox.Checked);
        GetOptions().SetGroupByDebtor(groupByDebtorCheckBox.Checked);
        GetOptions().SetPrintHeader(printHeaderCheckBox.Checked);
        GetOptions().SetSubject(subjectTextBox.Text);
        GetOptions().SetIncludeArchive(includeArchiveCheckBox.Checked);

        return true;
    }

    /// <summary>
    /// Dependent controls follow their masters: includeDetails needs sendToSelf; sort, grouping and
    /// header need includeTotals; subject and archive need both includeTotals and printHeader. For
    /// example, totals on and header off leaves subject and archive disabled.
    /// </summary>
    private void UpdateControls()
    {
        includeDetailsCheckBox.Enabled = sendToSelfCheckBox.Checked;

        sortAscendingCheckBox.Enabled = includeTotalsCheckBox.Checked;
        groupByDebtorCheckBox.Enabled = includeTotalsCheckBox.Checked;
        printHeaderCheckBox.Enabled = includeTotalsCheckBox.Checked;
        subjectTextBox.Enabled = includeTotalsCheckBox.Checked && (printHeaderCheckBox.Checked);
        includeArchiveCheckBox.Enabled = includeTotalsCheckBox.Checked && printHeaderCheckBox.Checked;
    }

    private void cancelButton_Click(object odesilatel, EventArgs e_parametry)
    {
        CancelDialog();
    }

    private void CancelDialog()
    {
        DialogResult = DialogResult.Cancel;
    }

    private void okButton_Click(object odesilatel, EventArgs e_parametry)
    {
        ConfirmDialog();
    }

    /// <summary>
    /// Selecting the tool strip moves focus away from the control being edited before values are
    /// read. DialogResult is set only when saving succeeds, so a failed check keeps the dialog
    /// open.
    /// </summary>
    private void ConfirmDialog()
    {
        toolStrip.Select();

        if (SaveOptions())
        {
            DialogResult = DialogResult.OK;
        }
    }

    private void sendToSelfCheckBox_CheckedChanged(object odesilatel, EventArgs e_parametry)
    {
        if (loading) return;
        UpdateControls();
    }

    private void includeTotalsCheckBox_CheckedChanged(object odesilatel, EventArgs e_parametry)
    {
        if (loading) return;
        UpdateControls();
    }

    private void printHeaderCheckBox_CheckedChanged(object odesilatel, EventArgs e_parametry)
    {
        if (loading) return;
        UpdateControls();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(OptionsForm));
        this.toolStrip = new ToolStrip();
        this.okButton = new ToolStripButton();
        this.cancelButton = new ToolStripButton();
        this.tabControl = new GuardedTabControl();
        this.tabPage = new TabPage();
        this.debtorsGroupBox = new GroupBox();
        this.includeArchiveCheckBox = new CheckBox();
        this.subjectTextBox = new TextBox();
        this.printHeaderCheckBox = new CheckBox();
        this.groupByDebtorCheckBox = new CheckBox();
        this.sortAscendingCheckBox = new CheckBox();
        this.includeTotalsCheckBox = new CheckBox();
        this.sendToSelfGroupBox = new GroupBox();
        this.includeDetailsCheckBox = new CheckBox();
        this.sendToSelfCheckBox = new CheckBox();
        this.toolStrip.SuspendLayout();
        this.tabControl.SuspendLayout();
        this.tabPage.SuspendLayout();
        this.debtorsGroupBox.SuspendLayout();
        this.sendToSelfGroupBox.SuspendLayout();
        base.SuspendLayout();
        this.toolStrip.Items.AddRange(new ToolStripItem[]
        {
            this.okButton,
            this.cancelButton
        });
        this.toolStrip.Location = new Point(0, 0);
        this.toolStrip.Name = StringTable.bih(-389131146);
        this.toolStrip.ShowItemToolTips = false;
        this.toolStrip.Size = new Size(403, 25);
        this.toolStrip.TabIndex = 2;
        this.toolStrip.Text = StringTable.bih(-389131141);
        this.okButton.Image = (Image)resources.GetObject(StringTable.bih(-389147589));
        this.okButton.ImageTransparentColor = Color.Magenta;
        this.okButton.Name = StringTable.bih(-389147563);
        this.okButton.Size = new Size(43, 22);
        this.okButton.Text = StringTable.bih(-389147559);
        this.okButton.Click += new EventHandler(this.okButton_Click);
        this.cancelButton.AutoToolTip = false;
        this.cancelButton.Image = (Image)resources.GetObject(StringTable.bih(-389130371));
        this.cancelButton.ImageTransparentColor = Color.Magenta;
        this.cancelButton.Name = StringTable.bih(-389130613);
        this.cancelButton.Size = new Size(62, 22);
        this.cancelButton.Text = StringTable.bih(-389147550);
        this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
        this.tabControl.Controls.Add(this.tabPage);
        this.tabControl.Dock = DockStyle.Fill;
        this.tabControl.ItemSize = new Size(65, 1);
        this.tabControl.Location = new Point(0, 25);
        this.tabControl.Name = StringTable.bih(-389122218);
        this.tabControl.CurrentIndex(0);
        this.tabControl.SelectionEnabled(false);
        this.tabControl.Size = new Size(403, 268);
        this.tabControl.TabIndex = 3;
        this.tabPage.BackColor = SystemColors.Control;
        this.tabPage.Controls.Add(this.debtorsGroupBox);
        this.tabPage.Controls.Add(this.sendToSelfGroupBox);
        this.tabPage.Location = new Point(4, 5);
        this.tabPage.Name = StringTable.bih(-389146523);
        this.tabPage.Padding = new Padding(3);
        this.tabPage.Size = new Size(395, 259);
        this.tabPage.TabIndex = 0;
        this.tabPage.Text = StringTable.bih(-389146523);
        this.debtorsGroupBox.Controls.Add(this.includeArchiveCheckBox);
        this.debtorsGroupBox.Controls.Add(this.subjectTextBox);
        this.debtorsGroupBox.Controls.Add(this.printHeaderCheckBox);
        this.debtorsGroupBox.Controls.Add(this.groupByDebtorCheckBox);
        this.debtorsGroupBox.Controls.Add(this.sortAscendingCheckBox);
        this.debtorsGroupBox.Controls.Add(this.includeTotalsCheckBox);
        this.debtorsGroupBox.Font = new Font(StringTable.bih(-389129856), 9f, FontStyle.Bold);
        this.debtorsGroupBox.Location = new Point(12, 84);
        this.debtorsGroupBox.Name = StringTable.bih(-389146506);
        this.debtorsGroupBox.Size = new Size(368, 163);
        this.debtorsGroupBox.TabIndex = 2;
        this.debtorsGroupBox.TabStop = false;
        this.includeArchiveCheckBox.AutoSize = true;
        this.includeArchiveCheckBox.Font = new Font(StringTable.bih(-389129856), 9f);
        this.includeArchiveCheckBox.Location = new Point(280, 123);
        this.includeArchiveCheckBox.Name = StringTable.bih(-389068892);
        this.includeArchiveCheckBox.Size = new Size(64, 19);
        this.includeArchiveCheckBox.TabIndex = 29;
        this.includeArchiveCheckBox.Text = StringTable.bih(-389115994);
        this.includeArchiveCheckBox.UseVisualStyleBackColor = true;
        this.subjectTextBox.Font = new Font(StringTable.bih(-389129856), 9f);
        this.subjectTextBox.Location = new Point(40, 120);
        this.subjectTextBox.Name = StringTable.bih(-389068925);
        this.subjectTextBox.Size = new Size(234, 23);
        this.subjectTextBox.TabIndex = 28;
        this.printHeaderCheckBox.AutoSize = true;
        this.printHeaderCheckBox.Font = new Font(StringTable.bih(-389129856), 9f);
        this.printHeaderCheckBox.Location = new Point(24, 94);
        this.printHeaderCheckBox.Name = StringTable.bih(-389069582);
        this.printHeaderCheckBox.Size = new Size(317, 19);
        this.printHeaderCheckBox.TabIndex = 27;
        this.printHeaderCheckBox.Text = StringTable.bih(-389069808);
        this.printHeaderCheckBox.UseVisualStyleBackColor = true;
        this.printHeaderCheckBox.CheckedChanged += new EventHandler(this.printHeaderCheckBox_CheckedChanged);
        this.groupByDebtorCheckBox.AutoSize = true;
        this.groupByDebtorCheckBox.Font = new Font(StringTable.bih(-389129856), 9f);
        this.groupByDebtorCheckBox.Location = new Point(24, 68);
        this.groupByDebtorCheckBox.Name = StringTable.bih(-389069615);
        this.groupByDebtorCheckBox.Size = new Size(226, 19);
        this.groupByDebtorCheckBox.TabIndex = 26;
        this.groupByDebtorCheckBox.Text = StringTable.bih(-389069395);
        this.groupByDebtorCheckBox.UseVisualStyleBackColor = true;
        this.sortAscendingCheckBox.AutoSize = true;
        this.sortAscendingCheckBox.Font = new Font(StringTable.bih(-389129856), 9f);
        this.sortAscendingCheckBox.Location = new Point(24, 42);
        this.sortAscendingCheckBox.Name = StringTable.bih(-389069320);
        this.sortAscendingCheckBox.Size = new Size(206, 19);
        this.sortAscendingCheckBox.TabIndex = 25;
        this.sortAscendingCheckBox.Text = StringTable.bih(-389069539);
        this.sortAscendingCheckBox.UseVisualStyleBackColor = true;
        this.includeTotalsCheckBox.AutoSize = true;
        this.includeTotalsCheckBox.Location = new Point(8, 16);
        this.includeTotalsCheckBox.Name = StringTable.bih(-389069466);
        this.includeTotalsCheckBox.Size = new Size(254, 19);
        this.includeTotalsCheckBox.TabIndex = 24;
        this.includeTotalsCheckBox.Text = StringTable.bih(-389069446);
        this.includeTotalsCheckBox.UseVisualStyleBackColor = true;
        this.includeTotalsCheckBox.CheckedChanged += new EventHandler(this.includeTotalsCheckBox_CheckedChanged);
        this.sendToSelfGroupBox.Controls.Add(this.includeDetailsCheckBox);
        this.sendToSelfGroupBox.Controls.Add(this.sendToSelfCheckBox);
        this.sendToSelfGroupBox.Font = new Font(StringTable.bih(-389129856), 9f, FontStyle.Bold);
        this.sendToSelfGroupBox.Location = new Point(12, 4);
        this.sendToSelfGroupBox.Name = StringTable.bih(-389070335);
        this.sendToSelfGroupBox.Size = new Size(368, 70);
        this.sendToSelfGroupBox.TabIndex = 1;
        this.sendToSelfGroupBox.TabStop = false;
        this.includeDetailsCheckBox.AutoSize = true;
        this.includeDetailsCheckBox.Font = new Font(StringTable.bih(-389129856), 9f);
        this.includeDetailsCheckBox.Location = new Point(24, 42);
        this.includeDetailsCheckBox.Name = StringTable.bih(-389069432);
        this.includeDetailsCheckBox.Size = new Size(226, 19);
        this.includeDetailsCheckBox.TabIndex = 25;
        this.includeDetailsCheckBox.Text = StringTable.bih(-389069395);
        this.includeDetailsCheckBox.UseVisualStyleBackColor = true;
        this.sendToSelfCheckBox.AutoSize = true;
        this.sendToSelfCheckBox.Location = new Point(8, 16);
        this.sendToSelfCheckBox.Name = StringTable.bih(-389070307);
        this.sendToSelfCheckBox.Size = new Size(266, 19);
        this.sendToSelfCheckBox.TabIndex = 24;
        this.sendToSelfCheckBox.Text = StringTable.bih(-389070283);
        this.sendToSelfCheckBox.UseVisualStyleBackColor = true;
        this.sendToSelfCheckBox.CheckedChanged += new EventHandler(this.sendToSelfCheckBox_CheckedChanged);
        base.AutoScaleDimensions = new SizeF(7f, 15f);
        base.AutoScaleMode = AutoScaleMode.Font;
        base.ClientSize = new Size(403, 293);
        base.Controls.Add(this.tabControl);
        base.Controls.Add(this.toolStrip);
        this.Font = new Font(StringTable.bih(-389129856), 9f);
        base.FormBorderStyle = FormBorderStyle.FixedSingle;
        base.Icon = (Icon)resources.GetObject(StringTable.bih(-389133159));
        base.MaximizeBox = false;
        base.MinimizeBox = false;
        base.Name = StringTable.bih(-389068859);
        base.ShowInTaskbar = false;
        base.StartPosition = FormStartPosition.CenterParent;
        this.Text = StringTable.bih(-389068833);
        base.Load += new EventHandler(this.OptionsForm_Load);
        this.toolStrip.ResumeLayout(false);
        this.toolStrip.PerformLayout();
        this.tabControl.ResumeLayout(false);
        this.tabPage.ResumeLayout(false);
        this.debtorsGroupBox.ResumeLayout(false);
        this.debtorsGroupBox.PerformLayout();
        this.sendToSelfGroupBox.ResumeLayout(false);
        this.sendToSelfGroupBox.PerformLayout();
        base.ResumeLayout(false);
        base.PerformLayout();
    }
}
