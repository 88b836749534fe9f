/*
 * Asks the user for one e-mail address and checks it against a ConnectionTester model before the
 * dialog closes with OK. On load, the box is filled from the model's target. OK, by button or
 * Enter, validates the text, stores it as the new target and runs the connection test. Only if all
 * of these pass is DialogResult set to OK. SetModel must be called before the form is shown,
 * because the load and validation steps call the model directly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#pragma warning disable 219

internal sealed class EmailEntryForm : Form
{
    public EmailEntryForm()
    {
        InitializeComponent();
    }

    ConnectionTester model;
    public ConnectionTester GetModel()
    {
        return model;
    }

    public void SetModel(ConnectionTester value)
    {
        model = value;
    }

    private void OnFormLoad(object sender, EventArgs e)
    {
        ShowTarget();
    }

    void ShowTarget()
    {
        emailTextBox.Text = GetModel().GetTarget();
    }

    /// <summary>
    /// Runs three checks in order and stops at the first failure, showing its message: a blank or
    /// whitespace-only box, an address the grid helper rejects, then a failed connection test. The
    /// target is set before the test, so a failed test still leaves the model holding the new
    /// address.
    /// </summary>
    bool ValidateInput()
    {
        if (string.IsNullOrEmpty(emailTextBox.Text.Trim()))
        {
            GetModel().GetConfig().ShowInfoMessage(StringTable.Get(-389147604), false);
            return false;
        }
        string error = string.Empty;
        if (!Helpers.GridHelpers.ValidateEmail(emailTextBox.Text, out error))
        {
            GetModel().GetConfig().ShowInfoMessage(error, false);
            return false;
        }
        GetModel().SetTarget(emailTextBox.Text);
        if (!GetModel().TestConnection())
        {
            GetModel().GetConfig().ShowErrorMessage(GetModel().GetErrorMessage(), false);
            return false;
        }
        return true;
    }

    private void OnCancelClick(object sender, EventArgs e)
    {
        CancelDialog();
    }

    void CancelDialog()
    {
        DialogResult = DialogResult.Cancel;
    }

    private void OnOkClick(object sender, EventArgs e)
    {
        AcceptDialog();
    }

    void AcceptDialog()
    {
        toolStrip.Select();
        if (ValidateInput())
        {
            DialogResult = DialogResult.OK;
        }
    }

    private void OnFormShown(object sender, EventArgs e)
    {
        try
        {
            emailTextBox.Select();
        }
        catch
        {
            return;
        }
    }

    /// <summary>
    /// Sees keys before the focused control because InitializeComponent sets KeyPreview. Enter and
    /// Escape go through the buttons' click handlers, so they take the same path as a mouse click.
    /// </summary>
    private void OnFormKeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyValue == (int)Keys.Enter)
        {
            okButton.PerformClick();
        }
        if (e.KeyValue == (int)Keys.Escape)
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

    void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(EmailEntryForm));
        toolStrip = new ToolStrip();
        okButton = new ToolStripButton();
        cancelButton = new ToolStripButton();
        tabControl = new GuardedTabControl();
        tabPage = new TabPage();
        hintPanel = new Panel();
        hintTextLabel = new Label();
        hintTitleLabel = new Label();
        emailLabel = new Label();
        emailTextBox = new TextBox();
        toolStrip.SuspendLayout();
        tabControl.SuspendLayout();
        tabPage.SuspendLayout();
        hintPanel.SuspendLayout();
        SuspendLayout();
        toolStrip.Items.AddRange(new ToolStripItem[] { okButton, cancelButton });
        toolStrip.Location = new Point(0, 0);
        toolStrip.Name = StringTable.Get(-389131146);
        toolStrip.ShowItemToolTips = false;
        toolStrip.Size = new Size(396, 25);
        toolStrip.TabIndex = 3;
        toolStrip.Text = StringTable.Get(-389131141);
        okButton.Image = (Image)resources.GetObject(StringTable.Get(-389147589));
        okButton.ImageTransparentColor = Color.Magenta;
        okButton.Name = StringTable.Get(-389147563);
        okButton.Size = new Size(43, 22);
        okButton.Text = StringTable.Get(-389147559);
        okButton.Click += new EventHandler(OnOkClick);
        cancelButton.AutoToolTip = false;
        cancelButton.Image = (Image)resources.GetObject(StringTable.Get(-389130371));
        cancelButton.ImageTransparentColor = Color.Magenta;
        cancelButton.Name = StringTable.Get(-389130613);
        cancelButton.Size = new Size(62, 22);
        cancelButton.Text = StringTable.Get(-389147550);
        cancelButton.Click += new EventHandler(OnCancelClick);
        tabControl.Controls.Add(tabPage);
        tabControl.Dock = DockStyle.Fill;
        tabControl.ItemSize = new Size(65, 1);
        tabControl.Location = new Point(0, 25);
        tabControl.Name = StringTable.Get(-389122218);
        tabControl.CurrentIndex(0);
        tabControl.SelectionEnabled(false);
        tabControl.Size = new Size(396, 114);
        tabControl.TabIndex = 4;
        tabPage.BackColor = SystemColors.Control;
        tabPage.Controls.Add(hintPanel);
        tabPage.Controls.Add(emailLabel);
        tabPage.Controls.Add(emailTextBox);
        tabPage.Location = new Point(4, 5);
        tabPage.Name = StringTable.Get(-389146523);
        tabPage.Padding = new Padding(3);
        tabPage.Size = new Size(388, 105);
        tabPage.TabIndex = 0;
        tabPage.Text = StringTable.Get(-389146523);
        hintPanel.BackColor = Color.Wheat;
        hintPanel.Controls.Add(hintTextLabel);
        hintPanel.Controls.Add(hintTitleLabel);
        hintPanel.Dock = DockStyle.Bottom;
        hintPanel.Location = new Point(3, 48);
        hintPanel.Name = StringTable.Get(-389122526);
        hintPanel.Size = new Size(382, 54);
        hintPanel.TabIndex = 24;
        hintTextLabel.Dock = DockStyle.Fill;
        hintTextLabel.Font = new Font(StringTable.Get(-389129856), 9f);
        hintTextLabel.Location = new Point(40, 0);
        hintTextLabel.Name = StringTable.Get(-389122511);
        hintTextLabel.Padding = new Padding(0, 5, 0, 0);
        hintTextLabel.Size = new Size(342, 54);
        hintTextLabel.TabIndex = 0;
        hintTextLabel.Text = StringTable.Get(-389147529);
        hintTitleLabel.AutoSize = true;
        hintTitleLabel.Dock = DockStyle.Left;
        hintTitleLabel.Font = new Font(StringTable.Get(-389129856), 9f, FontStyle.Bold);
        hintTitleLabel.ForeColor = Color.SteelBlue;
        hintTitleLabel.Location = new Point(0, 0);
        hintTitleLabel.Name = StringTable.Get(-389125799);
        hintTitleLabel.Padding = new Padding(3, 5, 0, 0);
        hintTitleLabel.Size = new Size(40, 20);
        hintTitleLabel.TabIndex = 15;
        hintTitleLabel.Text = StringTable.Get(-389133948);
        emailLabel.AutoSize = true;
        emailLabel.Location = new Point(12, 4);
        emailLabel.Name = StringTable.Get(-389130526);
        emailLabel.Size = new Size(174, 15);
        emailLabel.TabIndex = 1;
        emailLabel.Text = StringTable.Get(-389146969);
        emailTextBox.Location = new Point(12, 22);
        emailTextBox.Name = StringTable.Get(-389146942);
        emailTextBox.Size = new Size(372, 23);
        emailTextBox.TabIndex = 0;
        AutoScaleDimensions = new SizeF(7f, 15f);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(396, 139);
        Controls.Add(tabControl);
        Controls.Add(toolStrip);
        Font = new Font(StringTable.Get(-389129856), 9f);
        FormBorderStyle = FormBorderStyle.FixedSingle;
        Icon = (Icon)resources.GetObject(StringTable.Get(-389133159));
        KeyPreview = true;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = StringTable.Get(-389146928);
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = StringTable.Get(-389146901);
        Load += new EventHandler(OnFormLoad);
        Shown += new EventHandler(OnFormShown);
        KeyDown += new KeyEventHandler(OnFormKeyDown);
        toolStrip.ResumeLayout(false);
        toolStrip.PerformLayout();
        tabControl.ResumeLayout(false);
        tabPage.ResumeLayout(false);
        tabPage.PerformLayout();
        hintPanel.ResumeLayout(false);
        hintPanel.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    IContainer components;
    ToolStrip toolStrip;
    ToolStripButton okButton;
    ToolStripButton cancelButton;
    GuardedTabControl tabControl;
    TabPage tabPage;
    Label emailLabel;
    TextBox emailTextBox;
    Panel hintPanel;
    Label hintTextLabel;
    Label hintTitleLabel;
}
