/*
 * Edits a ReportRequest2 in a modal dialog. On Load, the title and the overdue-day count are
 * copied from Settings into a text box and a spinner. OK copies them back only after the title
 * passes GridHelpers.ValidateEmail. Settings must be assigned before the form loads, because
 * LoadSettings reads it without a null check. KeyPreview lets the form-level KeyDown handler see
 * keys before the focused control, so Enter and Escape click OK and Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

internal sealed class ConfigForm : Form
{

    private IContainer components;
    private GuardedTabControl tabControl;
    private TabPage tabPage;
    private Panel infoPanel;
    private Label infoLabel;
    private Label infoIconLabel;
    private Label titleLabel;
    private TextBox titleTextBox;
    private ToolStrip toolStrip;
    private ToolStripButton okButton;
    private ToolStripButton cancelButton;
    private Label daysSuffixLabel;
    private Label daysLabel;
    private CountSpinner daysSpinner;
    private ReportRequest2 settings;

    public ConfigForm()
    {
        InitializeComponent();
    }

    public ReportRequest2 Settings { get { return settings; } set { settings = value; } }

    private void ConfigForm_Load(object sender, EventArgs e)
    {

        LoadSettings();
    }

    private void LoadSettings()
    {

        titleTextBox.Text = Settings.GetTitle();
        daysSpinner.SetValue((decimal)Settings.GetDaysOverdue());
    }

    /// <summary>
    /// When validation fails, this shows the validator's message through the settings context,
    /// returns false and leaves Settings untouched, so the dialog stays open.
    /// </summary>
    private bool SaveSettings()
    {

        string message = string.Empty;
        if (!Helpers.GridHelpers.ValidateEmail(titleTextBox.Text, out message)) { Settings.GetContext().ShowInfoMessage(message, false); return false; }
        Settings.SetTitle(titleTextBox.Text);
        Settings.SetDaysOverdue((int)daysSpinner.GetValue());
        return true;
    }

    private void cancelButton_Click(object sender, EventArgs e)
    {

        CancelDialog();
    }

    private void CancelDialog()
    {

        DialogResult = DialogResult.Cancel;
    }

    private void okButton_Click(object sender, EventArgs e)
    {

        ConfirmDialog();
    }

    private void ConfirmDialog()
    {

        // Focus moves off the input controls before their values are read.
        toolStrip.Select();
        // Setting DialogResult closes the modal dialog, and that happens only when SaveSettings
        // succeeded.
        if (SaveSettings()) { DialogResult = DialogResult.OK; }
    }

    private void ConfigForm_Shown(object sender, EventArgs e) { try { titleTextBox.Select(); } catch { } }
    private void ConfigForm_KeyDown(object sender, KeyEventArgs e) { if (e.KeyValue == (int)Keys.Enter) { okButton.PerformClick(); } if (e.KeyValue == (int)Keys.Escape) { cancelButton.PerformClick(); } }

    protected override void Dispose(bool disposing) { if (disposing && (components != null)) components.Dispose(); base.Dispose(disposing); }

    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(ConfigForm));
        tabControl = new GuardedTabControl();
        tabPage = new TabPage();
        daysSuffixLabel = new Label();
        daysLabel = new Label();
        daysSpinner = new CountSpinner();
        infoPanel = new Panel();
        infoLabel = new Label();
        infoIconLabel = new Label();
        titleLabel = new Label();
        titleTextBox = new TextBox();
        toolStrip = new ToolStrip();
        okButton = new ToolStripButton();
        cancelButton = new ToolStripButton();
        tabControl.SuspendLayout();
        tabPage.SuspendLayout();
        infoPanel.SuspendLayout();
        toolStrip.SuspendLayout();
        SuspendLayout();
        tabControl.Controls.Add(tabPage);
        tabControl.Dock = DockStyle.Fill;
        tabControl.ItemSize = new Size(65, 1);
        tabControl.Location = new Point(0, 25);
        tabControl.Name = StringTable.Get(-389122218);
        tabControl.CurrentIndex(0);
        tabControl.SelectionEnabled(false);
        tabControl.Size = new Size(396, 344);
        tabControl.TabIndex = 7;
        tabPage.BackColor = SystemColors.Control;
        tabPage.Controls.Add(daysSuffixLabel);
        tabPage.Controls.Add(daysLabel);
        tabPage.Controls.Add(daysSpinner);
        tabPage.Controls.Add(infoPanel);
        tabPage.Controls.Add(titleLabel);
        tabPage.Controls.Add(titleTextBox);
        tabPage.Location = new Point(4, 5);
        tabPage.Name = StringTable.Get(-389146523);
        tabPage.Padding = new Padding(3);
        tabPage.Size = new Size(388, 335);
        tabPage.TabIndex = 0;
        tabPage.Text = StringTable.Get(-389146523);
        daysSuffixLabel.AutoSize = true;
        daysSuffixLabel.Location = new Point(170, 64);
        daysSuffixLabel.Name = StringTable.Get(-389145919);
        daysSuffixLabel.Size = new Size(48, 15);
        daysSuffixLabel.TabIndex = 29;
        daysSuffixLabel.Text = StringTable.Get(-389065399);
        daysLabel.AutoSize = true;
        daysLabel.Location = new Point(12, 64);
        daysLabel.Name = StringTable.Get(-389130526);
        daysLabel.Size = new Size(109, 15);
        daysLabel.TabIndex = 28;
        daysLabel.Text = StringTable.Get(-389065370);
        daysSpinner.SetNumericOnly(true);
        daysSpinner.SetDecimalPlaces(0);
        daysSpinner.SetFormat(StringTable.Get(-389129759));
        daysSpinner.SetSeparator(StringTable.Get(-389129751));
        daysSpinner.SetValue(1m);
        daysSpinner.Font = new Font(StringTable.Get(-389129856), 9f);
        daysSpinner.Location = new Point(124, 61);
        daysSpinner.SetMaximumText(StringTable.Get(-389117342));
        daysSpinner.SetDefaultText(StringTable.Get(-389133271));
        daysSpinner.Name = StringTable.Get(-389065352);
        daysSpinner.SetMinimum(1m);
        daysSpinner.Size = new Size(43, 23);
        daysSpinner.TabIndex = 27;
        daysSpinner.Text = StringTable.Get(-389133271);
        daysSpinner.TextAlign = HorizontalAlignment.Right;
        infoPanel.BackColor = Color.Wheat;
        infoPanel.Controls.Add(infoLabel);
        infoPanel.Controls.Add(infoIconLabel);
        infoPanel.Dock = DockStyle.Bottom;
        infoPanel.Location = new Point(3, 98);
        infoPanel.Name = StringTable.Get(-389122526);
        infoPanel.Size = new Size(382, 234);
        infoPanel.TabIndex = 24;
        infoLabel.Dock = DockStyle.Fill;
        infoLabel.Font = new Font(StringTable.Get(-389129856), 9f);
        infoLabel.Location = new Point(40, 0);
        infoLabel.Name = StringTable.Get(-389122511);
        infoLabel.Padding = new Padding(0, 5, 0, 0);
        infoLabel.Size = new Size(342, 234);
        infoLabel.TabIndex = 0;
        infoLabel.Text = resources.GetString(StringTable.Get(-389092364));
        infoIconLabel.AutoSize = true;
        infoIconLabel.Dock = DockStyle.Left;
        infoIconLabel.Font = new Font(StringTable.Get(-389129856), 9f, FontStyle.Bold);
        infoIconLabel.ForeColor = Color.SteelBlue;
        infoIconLabel.Location = new Point(0, 0);
        infoIconLabel.Name = StringTable.Get(-389125799);
        infoIconLabel.Padding = new Padding(3, 5, 0, 0);
        infoIconLabel.Size = new Size(40, 20);
        infoIconLabel.TabIndex = 15;
        infoIconLabel.Text = StringTable.Get(-389133948);
        titleLabel.AutoSize = true;
        titleLabel.Location = new Point(12, 4);
        titleLabel.Name = StringTable.Get(-389150664);
        titleLabel.Size = new Size(123, 15);
        titleLabel.TabIndex = 1;
        titleLabel.Text = StringTable.Get(-389065589);
        titleTextBox.Location = new Point(12, 22);
        titleTextBox.Name = StringTable.Get(-389150637);
        titleTextBox.Size = new Size(372, 23);
        titleTextBox.TabIndex = 0;
        toolStrip.Items.AddRange(new ToolStripItem[2] { okButton, cancelButton });
        toolStrip.Location = new Point(0, 0);
        toolStrip.Name = StringTable.Get(-389131146);
        toolStrip.ShowItemToolTips = false;
        toolStrip.Size = new Size(396, 25);
        toolStrip.TabIndex = 6;
        toolStrip.Text = StringTable.Get(-389131141);
        okButton.Image = (Image)resources.GetObject(StringTable.Get(-389147589));
        okButton.ImageTransparentColor = Color.Magenta;
        okButton.Name = StringTable.Get(-389147563);
        okButton.Size = new Size(43, 22);
        okButton.Text = StringTable.Get(-389147559);
        okButton.Click += new EventHandler(okButton_Click);
        cancelButton.AutoToolTip = false;
        cancelButton.Image = (Image)resources.GetObject(StringTable.Get(-389130371));
        cancelButton.ImageTransparentColor = Color.Magenta;
        cancelButton.Name = StringTable.Get(-389130613);
        cancelButton.Size = new Size(62, 22);
        cancelButton.Text = StringTable.Get(-389147550);
        cancelButton.Click += new EventHandler(cancelButton_Click);
        AutoScaleDimensions = new SizeF(7f, 15f);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(396, 369);
        Controls.Add(tabControl);
        Controls.Add(toolStrip);
        Font = new Font(StringTable.Get(-389129856), 9f);
        FormBorderStyle = FormBorderStyle.FixedSingle;
        Icon = (Icon)resources.GetObject(StringTable.Get(-389133159));
        KeyPreview = true;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = StringTable.Get(-389065532);
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = StringTable.Get(-389092088);
        Load += new EventHandler(ConfigForm_Load);
        Shown += new EventHandler(ConfigForm_Shown);
        KeyDown += new KeyEventHandler(ConfigForm_KeyDown);
        tabControl.ResumeLayout(false);
        tabPage.ResumeLayout(false);
        tabPage.PerformLayout();
        infoPanel.ResumeLayout(false);
        infoPanel.PerformLayout();
        toolStrip.ResumeLayout(false);
        toolStrip.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

}
