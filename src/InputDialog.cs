/// <summary>
/// Asks for a single text value and reads its caption, initial value and hint from the RenameDialog
/// held in Settings, writing the accepted value back there. Settings must be assigned before the
/// form loads, because Load reads from it at once. OK accepts an empty or whitespace value, or one
/// that Helpers.GridHelpers.ValidateEmail approves. Otherwise the error goes to the controller's
/// info message and the dialog stays open. KeyPreview routes Enter and Escape to the form, which
/// clicks OK or Cancel.
/// </summary>
internal sealed class InputDialog : System.Windows.Forms.Form
{
    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.ToolStrip toolStrip;

    private System.Windows.Forms.ToolStripButton okButton;

    private System.Windows.Forms.ToolStripButton cancelButton;

    private GuardedTabControl tabControl;

    private System.Windows.Forms.TabPage valuePage;

    private System.Windows.Forms.Panel hintPanel;

    private System.Windows.Forms.Label hintLabel;

    private System.Windows.Forms.Label hintIconLabel;

    private System.Windows.Forms.Label captionLabel;

    private System.Windows.Forms.TextBox valueTextBox;

    private RenameDialog settings;

    public InputDialog()
    {
        InitializeComponent();
    }

    public RenameDialog Settings
    {
        get
        {
            return settings;
        }
        set
        {
            settings = value;
        }
    }

    private void InputDialog_Load(object sender, System.EventArgs e)
    {
        LoadValues();
    }

    private void LoadValues()
    {
        captionLabel.Text = Settings.GetCaption();
        valueTextBox.Text = Settings.GetValue();
        hintLabel.Text = Settings.GetHeader();
    }

    private bool ValidateAndSave()
    {
        // A whitespace-only value skips validation and is saved as typed, spaces included, so
        // clearing the field is accepted.
        if (!string.IsNullOrEmpty(valueTextBox.Text.Trim()))
        {
            string error = string.Empty;
            if (!Helpers.GridHelpers.ValidateEmail(valueTextBox.Text, out error))
            {
                Settings.GetController().ShowInfoMessage(error, false);
                return false;
            }
        }

        Settings.SetValue(valueTextBox.Text);
        return true;
    }

    private void CancelButton_Click(object sender, System.EventArgs e)
    {
        CancelInput();
    }

    private void CancelInput()
    {
        DialogResult = System.Windows.Forms.DialogResult.Cancel;
    }

    private void OkButton_Click(object sender, System.EventArgs e)
    {
        AcceptInput();
    }

    private void AcceptInput()
    {
        // Focus moves off the text box before the value is read and validated.
        toolStrip.Select();
        if (ValidateAndSave())
        {
            // DialogResult is set only after a successful save, so a rejected value leaves the
            // form open.
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }
    }

    private void InputDialog_Shown(object sender, System.EventArgs e)
    {
        try
        {
            // Focus goes to the text box once the form is visible. Any failure to select is
            // ignored.
            valueTextBox.Select();
        }
        catch
        {
        }
    }

    private void InputDialog_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
        // The two checks are independent, and keys other than Enter and Escape pass through
        // untouched.
        if (e.KeyValue == (int)System.Windows.Forms.Keys.Enter)
        {
            okButton.PerformClick();
        }

        if (e.KeyValue == (int)System.Windows.Forms.Keys.Escape)
        {
            cancelButton.PerformClick();
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// The hint panel docks to the bottom of the single page, and the tab control's item height is
    /// 1.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputDialog));
        toolStrip = new System.Windows.Forms.ToolStrip();
        okButton = new System.Windows.Forms.ToolStripButton();
        cancelButton = new System.Windows.Forms.ToolStripButton();
        tabControl = new GuardedTabControl();
        valuePage = new System.Windows.Forms.TabPage();
        hintPanel = new System.Windows.Forms.Panel();
        hintLabel = new System.Windows.Forms.Label();
        hintIconLabel = new System.Windows.Forms.Label();
        captionLabel = new System.Windows.Forms.Label();
        valueTextBox = new System.Windows.Forms.TextBox();
        toolStrip.SuspendLayout();
        tabControl.SuspendLayout();
        valuePage.SuspendLayout();
        hintPanel.SuspendLayout();
        this.SuspendLayout();
        toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { okButton, cancelButton });
        toolStrip.Location = new System.Drawing.Point(0, 0);
        toolStrip.Name = StringTable.bih(-389131146);
        toolStrip.ShowItemToolTips = false;
        toolStrip.Size = new System.Drawing.Size(396, 25);
        toolStrip.TabIndex = 4;
        toolStrip.Text = StringTable.bih(-389131141);
        okButton.Image = (System.Drawing.Image)resources.GetObject(StringTable.bih(-389147589));
        okButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        okButton.Name = StringTable.bih(-389147563);
        okButton.Size = new System.Drawing.Size(43, 22);
        okButton.Text = StringTable.bih(-389147559);
        okButton.Click += new System.EventHandler(OkButton_Click);
        cancelButton.AutoToolTip = false;
        cancelButton.Image = (System.Drawing.Image)resources.GetObject(StringTable.bih(-389130371));
        cancelButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        cancelButton.Name = StringTable.bih(-389130613);
        cancelButton.Size = new System.Drawing.Size(62, 22);
        cancelButton.Text = StringTable.bih(-389147550);
        cancelButton.Click += new System.EventHandler(CancelButton_Click);
        tabControl.Controls.Add(valuePage);
        tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
        tabControl.ItemSize = new System.Drawing.Size(65, 1);
        tabControl.Location = new System.Drawing.Point(0, 25);
        tabControl.Name = StringTable.bih(-389122218);
        tabControl.CurrentIndex(0);
        tabControl.SelectionEnabled(false);
        tabControl.Size = new System.Drawing.Size(396, 129);
        tabControl.TabIndex = 5;
        valuePage.BackColor = System.Drawing.SystemColors.Control;
        valuePage.Controls.Add(hintPanel);
        valuePage.Controls.Add(captionLabel);
        valuePage.Controls.Add(valueTextBox);
        valuePage.Location = new System.Drawing.Point(4, 5);
        valuePage.Name = StringTable.bih(-389146523);
        valuePage.Padding = new System.Windows.Forms.Padding(3);
        valuePage.Size = new System.Drawing.Size(388, 120);
        valuePage.TabIndex = 0;
        valuePage.Text = StringTable.bih(-389146523);
        hintPanel.BackColor = System.Drawing.Color.Wheat;
        hintPanel.Controls.Add(hintLabel);
        hintPanel.Controls.Add(hintIconLabel);
        hintPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
        hintPanel.Location = new System.Drawing.Point(3, 61);
        hintPanel.Name = StringTable.bih(-389122526);
        hintPanel.Size = new System.Drawing.Size(382, 56);
        hintPanel.TabIndex = 24;
        hintLabel.Dock = System.Windows.Forms.DockStyle.Fill;
        hintLabel.Font = new System.Drawing.Font(StringTable.bih(-389129856), 9f);
        hintLabel.Location = new System.Drawing.Point(40, 0);
        hintLabel.Name = StringTable.bih(-389122511);
        hintLabel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
        hintLabel.Size = new System.Drawing.Size(342, 56);
        hintLabel.TabIndex = 0;
        hintLabel.Text = StringTable.bih(-389129871);
        hintIconLabel.AutoSize = true;
        hintIconLabel.Dock = System.Windows.Forms.DockStyle.Left;
        hintIconLabel.Font = new System.Drawing.Font(StringTable.bih(-389129856), 9f, System.Drawing.FontStyle.Bold);
        hintIconLabel.ForeColor = System.Drawing.Color.SteelBlue;
        hintIconLabel.Location = new System.Drawing.Point(0, 0);
        hintIconLabel.Name = StringTable.bih(-389125799);
        hintIconLabel.Padding = new System.Windows.Forms.Padding(3, 5, 0, 0);
        hintIconLabel.Size = new System.Drawing.Size(40, 20);
        hintIconLabel.TabIndex = 15;
        hintIconLabel.Text = StringTable.bih(-389133948);
        captionLabel.AutoSize = true;
        captionLabel.Location = new System.Drawing.Point(12, 4);
        captionLabel.Name = StringTable.bih(-389150664);
        captionLabel.Size = new System.Drawing.Size(15, 15);
        captionLabel.TabIndex = 1;
        captionLabel.Text = StringTable.bih(-389129871);
        valueTextBox.Location = new System.Drawing.Point(12, 22);
        valueTextBox.Name = StringTable.bih(-389150637);
        valueTextBox.Size = new System.Drawing.Size(372, 23);
        valueTextBox.TabIndex = 0;
        this.AutoScaleDimensions = new System.Drawing.SizeF(7f, 15f);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(396, 154);
        this.Controls.Add(tabControl);
        this.Controls.Add(toolStrip);
        this.Font = new System.Drawing.Font(StringTable.bih(-389129856), 9f);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        Icon = (System.Drawing.Icon)resources.GetObject(StringTable.bih(-389133159));
        KeyPreview = true;
        MaximizeBox = false;
        MinimizeBox = false;
        this.Name = StringTable.bih(-389150610);
        ShowInTaskbar = false;
        StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = StringTable.bih(-389149818);
        Load += new System.EventHandler(InputDialog_Load);
        Shown += new System.EventHandler(InputDialog_Shown);
        this.KeyDown += new System.Windows.Forms.KeyEventHandler(InputDialog_KeyDown);
        toolStrip.ResumeLayout(false);
        toolStrip.PerformLayout();
        tabControl.ResumeLayout(false);
        valuePage.ResumeLayout(false);
        valuePage.PerformLayout();
        hintPanel.ResumeLayout(false);
        hintPanel.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
