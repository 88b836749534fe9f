using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Editor of the report criteria held by a PageRangeDialog. It edits the instance in place and
/// closes with OK only when the values pass the check in SaveSettings; the caller saves them.
/// </summary>
internal sealed class SettingsForm : Form
{
    private PageRangeDialog settings;
    private ToolStrip toolStrip;
    private ToolStripButton okButton;
    private ToolStripButton cancelButton;
    private GroupBox periodGroupBox;
    private CheckBox useDefaultsCheckBox;
    private NullableDatePicker startDatePicker;
    private NullableDatePicker endDatePicker;
    private GroupBox pageGroupBox;
    private CheckBox skipBlankCheckBox;
    private TextPickerControl pageSpecPicker;
    private CheckBox reverseCheckBox;
    private GroupBox footerGroupBox;
    private CheckBox collateCheckBox;
    private TextPickerControl footerPicker;
    private CheckBox allPagesCheckBox;
    private GroupBox headerGroupBox;
    private CheckBox oddOnlyCheckBox;
    private TextPickerControl headerPicker;
    private CheckBox landscapeCheckBox;
    private GroupBox selectionGroupBox;
    private CheckBox duplexCheckBox;
    private TextPickerControl selectionPicker;
    private CheckBox printableCheckBox;
    private GroupBox delayGroupBox;
    private CheckBox previewCheckBox;
    private NumericUpDown copiesUpDown;
    private NumericUpDown scaleUpDown;
    private ComboBox outputComboBox;
    private TextBox rangesTextBox;
    private GroupBox partnerGroupBox;
    private CheckBox rangeFormatCheckBox;
    private ComboBox colorModeComboBox;
    private Button summaryButton;
    private CheckBox confirmedCheckBox;
    private GroupBox reportGroupBox;
    private TextBox deviceTextBox;
    private CheckBox layoutCheckBox;

    public SettingsForm()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The criteria must be set before the form loads.
    /// </summary>
    public void SetSettings(PageRangeDialog settings)
    {
        this.settings = settings;
    }

    private void SettingsForm_Load(object sender, EventArgs e)
    {
        LoadSettings();
    }

    private void LoadSettings()
    {
        useDefaultsCheckBox.Checked = settings.GetUseDefaults();
        // The criteria keep an unset date as DateTime.MinValue, the picker as its MinimumDateTime.
        startDatePicker.CurrentDate(settings.GetStartDate() == DateTime.MinValue ? DateTimePicker.MinimumDateTime : settings.GetStartDate());
        endDatePicker.CurrentDate(settings.GetEndDate() == DateTime.MinValue ? DateTimePicker.MinimumDateTime : settings.GetEndDate());
        skipBlankCheckBox.Checked = settings.GetSkipBlank();
        pageSpecPicker.SetText(settings.GetPageSpec());
        reverseCheckBox.Checked = settings.GetReverse();
        collateCheckBox.Checked = settings.GetCollate();
        footerPicker.SetText(settings.GetFooter());
        allPagesCheckBox.Checked = settings.GetAllPages();
        oddOnlyCheckBox.Checked = settings.GetOddOnly();
        headerPicker.SetText(settings.GetHeader());
        landscapeCheckBox.Checked = settings.GetLandscape();
        duplexCheckBox.Checked = settings.GetDuplex();
        selectionPicker.SetText(settings.GetSelection());
        printableCheckBox.Checked = settings.GetPrintable();
        previewCheckBox.Checked = settings.GetPreview();
        copiesUpDown.Value = settings.GetCopies();
        scaleUpDown.Value = settings.GetScale();
        outputComboBox.SelectedIndex = (int)settings.GetOutput();
        rangesTextBox.Text = settings.GetPrinter();
        rangeFormatCheckBox.Checked = settings.GetRangeFormat() != ApprovalMode.Server;
        colorModeComboBox.SelectedIndex = (int)settings.GetColorMode();
        confirmedCheckBox.Checked = settings.GetConfirmed();
        deviceTextBox.Text = settings.GetDevice();
        layoutCheckBox.Checked = settings.GetLayout() != PageLayout.HtmlBody;
        UpdateControls();
    }

    /// <summary>
    /// A ranges text the user changed must pass PageRangeDialog.ParseRanges; on false nothing is
    /// written back.
    /// </summary>
    private bool SaveSettings()
    {
        string message;
        if (rangesTextBox.Modified && PageRangeDialog.ParseRanges(rangesTextBox.Text, out message) == null)
        {
            settings.GetDocument().ShowErrorMessage(message, false);
            return false;
        }
        settings.SetUseDefaults(useDefaultsCheckBox.Checked);
        settings.SetStartDate(startDatePicker.CurrentDate() == DateTimePicker.MinimumDateTime ? DateTime.MinValue : startDatePicker.CurrentDate().Date);
        settings.SetEndDate(endDatePicker.CurrentDate() == DateTimePicker.MinimumDateTime ? DateTime.MinValue : endDatePicker.CurrentDate().Date);
        settings.SetSkipBlank(skipBlankCheckBox.Checked);
        settings.SetPageSpec(pageSpecPicker.GetText());
        settings.SetReverse(reverseCheckBox.Checked);
        settings.SetCollate(collateCheckBox.Checked);
        settings.SetFooter(footerPicker.GetText());
        settings.SetAllPages(allPagesCheckBox.Checked);
        settings.SetOddOnly(oddOnlyCheckBox.Checked);
        settings.SetHeader(headerPicker.GetText());
        settings.SetLandscape(landscapeCheckBox.Checked);
        settings.SetDuplex(duplexCheckBox.Checked);
        settings.SetSelection(selectionPicker.GetText());
        settings.SetPrintable(printableCheckBox.Checked);
        settings.SetPreview(previewCheckBox.Checked);
        settings.SetCopies((int)copiesUpDown.Value);
        settings.SetScale(scaleUpDown.Value);
        settings.SetOutput((FileMode2)outputComboBox.SelectedIndex);
        settings.SetPrinter(rangesTextBox.Text);
        settings.SetRangeFormat(rangeFormatCheckBox.Checked ? ApprovalMode.Client : ApprovalMode.Server);
        settings.SetColorMode((MatchMode)colorModeComboBox.SelectedIndex);
        settings.SetConfirmed(confirmedCheckBox.Checked);
        settings.SetDevice(deviceTextBox.Text);
        settings.SetLayout(layoutCheckBox.Checked ? PageLayout.Attachment : PageLayout.HtmlBody);
        return true;
    }

    /// <summary>
    /// The dates count only with the period on; the address options belong to the combined mode.
    /// </summary>
    private void UpdateControls()
    {
        startDatePicker.Enabled = useDefaultsCheckBox.Checked;
        endDatePicker.Enabled = useDefaultsCheckBox.Checked;
        summaryButton.Enabled = colorModeComboBox.SelectedIndex == (int)MatchMode.Combined;
    }

    private void Control_Changed(object sender, EventArgs e)
    {
        UpdateControls();
    }

    /// <summary>
    /// Edits a picker's ';' list by picking from the MonS3 list of the kind kept in its Tag.
    /// </summary>
    private void Picker_ButtonClick(object sender, EventArgs e)
    {
        TextPickerControl picker = (TextPickerControl)sender;
        NameListEditor editor = new NameListEditor(settings.GetDocument(), (ItemKind)picker.Tag, picker.GetText());
        if (editor.ConfirmSelection())
        {
            picker.SetText(editor.NamesText);
        }
    }

    /// <summary>
    /// The partner addresses collected in the combined mode, kept as the criteria's summary XML.
    /// </summary>
    private void summaryButton_Click(object sender, EventArgs e)
    {
        EmailReportSettings options = new EmailReportSettings(settings.GetDocument(), settings.GetSummary());
        if (options.EditSettings())
        {
            settings.SetSummary(options.GetSettingsXml());
        }
    }

    private void okButton_Click(object sender, EventArgs e)
    {
        // Moving focus to the tool strip first ends an edit still in progress.
        toolStrip.Select();
        if (SaveSettings())
        {
            DialogResult = DialogResult.OK;
        }
    }

    private void cancelButton_Click(object sender, EventArgs e)
    {
        DialogResult = DialogResult.Cancel;
    }

    private void InitializeComponent()
    {
        this.toolStrip = new ToolStrip();
        this.okButton = new ToolStripButton();
        this.cancelButton = new ToolStripButton();
        this.periodGroupBox = new GroupBox();
        this.useDefaultsCheckBox = new CheckBox();
        this.startDatePicker = new NullableDatePicker();
        this.endDatePicker = new NullableDatePicker();
        this.pageGroupBox = new GroupBox();
        this.skipBlankCheckBox = new CheckBox();
        this.pageSpecPicker = new TextPickerControl();
        this.reverseCheckBox = new CheckBox();
        this.footerGroupBox = new GroupBox();
        this.collateCheckBox = new CheckBox();
        this.footerPicker = new TextPickerControl();
        this.allPagesCheckBox = new CheckBox();
        this.headerGroupBox = new GroupBox();
        this.oddOnlyCheckBox = new CheckBox();
        this.headerPicker = new TextPickerControl();
        this.landscapeCheckBox = new CheckBox();
        this.selectionGroupBox = new GroupBox();
        this.duplexCheckBox = new CheckBox();
        this.selectionPicker = new TextPickerControl();
        this.printableCheckBox = new CheckBox();
        this.delayGroupBox = new GroupBox();
        this.previewCheckBox = new CheckBox();
        this.copiesUpDown = new NumericUpDown();
        this.scaleUpDown = new NumericUpDown();
        this.outputComboBox = new ComboBox();
        this.rangesTextBox = new TextBox();
        this.partnerGroupBox = new GroupBox();
        this.rangeFormatCheckBox = new CheckBox();
        this.colorModeComboBox = new ComboBox();
        this.summaryButton = new Button();
        this.confirmedCheckBox = new CheckBox();
        this.reportGroupBox = new GroupBox();
        this.deviceTextBox = new TextBox();
        this.layoutCheckBox = new CheckBox();
        ((ISupportInitialize)this.copiesUpDown).BeginInit();
        ((ISupportInitialize)this.scaleUpDown).BeginInit();
        this.SuspendLayout();
        // 
        // toolStrip
        // 
        this.toolStrip.Items.AddRange(new ToolStripItem[] { this.okButton, this.cancelButton });
        this.toolStrip.ShowItemToolTips = false;
        this.okButton.Text = StringTable.bih(-389147559);
        this.okButton.Click += new EventHandler(this.okButton_Click);
        this.cancelButton.Text = StringTable.bih(-389147550);
        this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
        // 
        // periodGroupBox
        // 
        this.periodGroupBox.Controls.AddRange(new Control[] { this.useDefaultsCheckBox, this.startDatePicker, this.endDatePicker });
        this.periodGroupBox.Location = new Point(12, 32);
        this.periodGroupBox.Size = new Size(496, 50);
        this.useDefaultsCheckBox.AutoSize = true;
        this.useDefaultsCheckBox.Location = new Point(10, 22);
        this.useDefaultsCheckBox.CheckedChanged += new EventHandler(this.Control_Changed);
        this.startDatePicker.Location = new Point(40, 18);
        this.startDatePicker.Size = new Size(200, 23);
        this.endDatePicker.Location = new Point(250, 18);
        this.endDatePicker.Size = new Size(200, 23);
        // 
        // pageGroupBox, footerGroupBox, headerGroupBox, selectionGroupBox: filter on, list, reverse
        // 
        this.pageGroupBox.Controls.AddRange(new Control[] { this.skipBlankCheckBox, this.pageSpecPicker, this.reverseCheckBox });
        this.pageGroupBox.Location = new Point(12, 88);
        this.pageGroupBox.Size = new Size(496, 50);
        this.pageGroupBox.Text = StringTable.bih(-389104923);
        this.skipBlankCheckBox.AutoSize = true;
        this.skipBlankCheckBox.Location = new Point(10, 22);
        this.pageSpecPicker.Location = new Point(40, 18);
        this.pageSpecPicker.Size = new Size(400, 23);
        this.pageSpecPicker.Tag = ItemKind.in_private;
        this.pageSpecPicker.AddButtonClickHandler(new EventHandler(this.Picker_ButtonClick));
        this.reverseCheckBox.AutoSize = true;
        this.reverseCheckBox.Location = new Point(454, 22);
        this.footerGroupBox.Controls.AddRange(new Control[] { this.collateCheckBox, this.footerPicker, this.allPagesCheckBox });
        this.footerGroupBox.Location = new Point(12, 144);
        this.footerGroupBox.Size = new Size(496, 50);
        this.footerGroupBox.Text = StringTable.bih(-389104962);
        this.collateCheckBox.AutoSize = true;
        this.collateCheckBox.Location = new Point(10, 22);
        this.footerPicker.Location = new Point(40, 18);
        this.footerPicker.Size = new Size(400, 23);
        this.footerPicker.Tag = ItemKind.in_department;
        this.footerPicker.AddButtonClickHandler(new EventHandler(this.Picker_ButtonClick));
        this.allPagesCheckBox.AutoSize = true;
        this.allPagesCheckBox.Location = new Point(454, 22);
        this.headerGroupBox.Controls.AddRange(new Control[] { this.oddOnlyCheckBox, this.headerPicker, this.landscapeCheckBox });
        this.headerGroupBox.Location = new Point(12, 200);
        this.headerGroupBox.Size = new Size(496, 50);
        this.headerGroupBox.Text = StringTable.bih(-389104937);
        this.oddOnlyCheckBox.AutoSize = true;
        this.oddOnlyCheckBox.Location = new Point(10, 22);
        this.headerPicker.Location = new Point(40, 18);
        this.headerPicker.Size = new Size(400, 23);
        this.headerPicker.Tag = ItemKind.in_manager_branch;
        this.headerPicker.AddButtonClickHandler(new EventHandler(this.Picker_ButtonClick));
        this.landscapeCheckBox.AutoSize = true;
        this.landscapeCheckBox.Location = new Point(454, 22);
        this.selectionGroupBox.Controls.AddRange(new Control[] { this.duplexCheckBox, this.selectionPicker, this.printableCheckBox });
        this.selectionGroupBox.Location = new Point(12, 256);
        this.selectionGroupBox.Size = new Size(496, 50);
        this.duplexCheckBox.AutoSize = true;
        this.duplexCheckBox.Location = new Point(10, 22);
        this.selectionPicker.Location = new Point(40, 18);
        this.selectionPicker.Size = new Size(400, 23);
        this.selectionPicker.Tag = ItemKind.in_office;
        this.selectionPicker.AddButtonClickHandler(new EventHandler(this.Picker_ButtonClick));
        this.printableCheckBox.AutoSize = true;
        this.printableCheckBox.Location = new Point(454, 22);
        // 
        // delayGroupBox: tolerance, tolerance days, small remainder, grouping, delay ranges
        // 
        this.delayGroupBox.Controls.AddRange(new Control[] { this.previewCheckBox, this.copiesUpDown, this.scaleUpDown, this.outputComboBox, this.rangesTextBox });
        this.delayGroupBox.Location = new Point(12, 312);
        this.delayGroupBox.Size = new Size(496, 80);
        this.previewCheckBox.AutoSize = true;
        this.previewCheckBox.Location = new Point(10, 22);
        this.copiesUpDown.Location = new Point(40, 18);
        this.copiesUpDown.Maximum = int.MaxValue;
        this.copiesUpDown.Size = new Size(80, 23);
        this.scaleUpDown.DecimalPlaces = 2;
        this.scaleUpDown.Location = new Point(130, 18);
        this.scaleUpDown.Maximum = int.MaxValue;
        this.scaleUpDown.Size = new Size(120, 23);
        this.outputComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.outputComboBox.Items.AddRange(new object[] { 0, 1, 2, 3, 4 });
        this.outputComboBox.Location = new Point(260, 18);
        this.outputComboBox.Size = new Size(80, 23);
        this.rangesTextBox.Location = new Point(40, 48);
        this.rangesTextBox.Size = new Size(400, 23);
        // 
        // partnerGroupBox: partner key, address source and its options, flagged partners only
        // 
        this.partnerGroupBox.Controls.AddRange(new Control[] { this.rangeFormatCheckBox, this.colorModeComboBox, this.summaryButton, this.confirmedCheckBox });
        this.partnerGroupBox.Location = new Point(12, 398);
        this.partnerGroupBox.Size = new Size(496, 50);
        this.rangeFormatCheckBox.AutoSize = true;
        this.rangeFormatCheckBox.Location = new Point(10, 22);
        this.colorModeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.colorModeComboBox.Items.AddRange(new object[] { 0, 1, 2 });
        this.colorModeComboBox.Location = new Point(40, 18);
        this.colorModeComboBox.Size = new Size(80, 23);
        this.colorModeComboBox.SelectedIndexChanged += new EventHandler(this.Control_Changed);
        this.summaryButton.Location = new Point(126, 17);
        this.summaryButton.Size = new Size(30, 25);
        this.summaryButton.UseVisualStyleBackColor = true;
        this.summaryButton.Click += new EventHandler(this.summaryButton_Click);
        this.confirmedCheckBox.AutoSize = true;
        this.confirmedCheckBox.Location = new Point(170, 22);
        // 
        // reportGroupBox: recipient, attachment rather than HTML body
        // 
        this.reportGroupBox.Controls.AddRange(new Control[] { this.deviceTextBox, this.layoutCheckBox });
        this.reportGroupBox.Location = new Point(12, 454);
        this.reportGroupBox.Size = new Size(496, 50);
        this.deviceTextBox.Location = new Point(40, 18);
        this.deviceTextBox.Size = new Size(400, 23);
        this.layoutCheckBox.AutoSize = true;
        this.layoutCheckBox.Location = new Point(454, 22);
        // 
        // SettingsForm
        // 
        this.AutoScaleDimensions = new SizeF(7F, 15F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(520, 516);
        this.Controls.AddRange(new Control[] { this.periodGroupBox, this.pageGroupBox, this.footerGroupBox, this.headerGroupBox, this.selectionGroupBox, this.delayGroupBox, this.partnerGroupBox, this.reportGroupBox, this.toolStrip });
        this.Font = new Font(StringTable.bih(-389129856), 9F);
        this.FormBorderStyle = FormBorderStyle.FixedSingle;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Load += new EventHandler(this.SettingsForm_Load);
        ((ISupportInitialize)this.copiesUpDown).EndInit();
        ((ISupportInitialize)this.scaleUpDown).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
