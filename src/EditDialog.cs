/*
 * Modal editor for the text of one NoteRecord. The caller passes the note in through SetNote
 * before showing the dialog. On Load, the note's caption goes into the title and its text into the
 * text box. OK writes the edited text back into that same note object, while Cancel leaves the
 * note untouched. Clear only empties the text box, so the note changes only if OK follows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using lcdgv;
using lcs3view;
internal sealed class EditDialog : Form
{
    private System.ComponentModel.IContainer components;
    private ToolStrip toolStrip;
    private ToolStripButton okButton;
    private ToolStripButton cancelButton;
    private Panel footerPanel;
    private Label hintLabel;
    private Label captionLabel;
    private Panel textPanel;
    private TextBox noteTextBox;
    private ToolStripButton clearButton;
    /// <summary>
    /// Set by SetNote and must be non-null before the form loads, since LoadNote and SaveNote
    /// dereference it without checks.
    /// </summary>
    private NoteRecord note;
    /// <summary>
    ///     Creates a new instance of the dialog.
    /// </summary>
    public EditDialog()
    {
        InitializeComponent();
    }
    /// <summary>
    ///     Gets the note that is edited.
    /// </summary>
    public NoteRecord GetNote()
    {
        return this.note;
    }
    /// <summary>
    ///     Sets the note that is edited.
    /// </summary>
    public void SetNote(NoteRecord value)
    {
        this.note = value;
    }
    private void EditDialog_Load(object sender, EventArgs e)
    {
        LoadNote();
    }
    private void LoadNote()
    {
        // The title comes from a table format string, with the note's caption as its only
        // argument.
        Text = string.Format(StringTable.Get(-389108479), GetNote().GetCaption());
        noteTextBox.Text = GetNote().GetText();
    }
    private bool SaveNote()
    {
        GetNote().SetText(noteTextBox.Text);
        return true;
    }
    private void cancelButton_Click(object sender, EventArgs e)
    {
        Cancel();
    }
    private void Cancel()
    {
        DialogResult = DialogResult.Cancel;
    }
    private void okButton_Click(object sender, EventArgs e)
    {
        Accept();
    }
    private void Accept()
    {
        toolStrip.Select();
        if (SaveNote())
        {
            // SaveNote always returns true, so OK always closes the modal dialog with this result.
            DialogResult = DialogResult.OK;
        }
    }
    private void EditDialog_Shown(object sender, EventArgs e)
    {
        try
        {
            // Removes any selection the text box made when it got focus, so the text starts
            // unhighlighted; any exception here is ignored.
            noteTextBox.SelectionLength = 0;
            return;
        }
        catch
        {
            return;
        }
    }
    private void clearButton_Click(object sender, EventArgs e)
    {
        ClearText();
    }
    private void ClearText()
    {
        noteTextBox.Text = string.Empty;
    }
    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditDialog));
        this.toolStrip = new System.Windows.Forms.ToolStrip();
        this.okButton = new System.Windows.Forms.ToolStripButton();
        this.cancelButton = new System.Windows.Forms.ToolStripButton();
        this.clearButton = new System.Windows.Forms.ToolStripButton();
        this.footerPanel = new System.Windows.Forms.Panel();
        this.hintLabel = new System.Windows.Forms.Label();
        this.captionLabel = new System.Windows.Forms.Label();
        this.textPanel = new System.Windows.Forms.Panel();
        this.noteTextBox = new System.Windows.Forms.TextBox();
        this.toolStrip.SuspendLayout();
        this.footerPanel.SuspendLayout();
        this.textPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // toolStrip
        // 
        this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.okButton,
            this.cancelButton,
            this.clearButton});
        this.toolStrip.Location = new System.Drawing.Point(0, 0);
        this.toolStrip.Name = StringTable.Get(-389131146);
        this.toolStrip.ShowItemToolTips = false;
        this.toolStrip.Size = new System.Drawing.Size(383, 25);
        this.toolStrip.TabIndex = 3;
        this.toolStrip.Text = StringTable.Get(-389131141);
        // 
        // okButton
        // 
        this.okButton.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.Get(-389147589))));
        this.okButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.okButton.Name = StringTable.Get(-389147563);
        this.okButton.Size = new System.Drawing.Size(57, 22);
        this.okButton.Text = StringTable.Get(-389138357);
        this.okButton.Click += new System.EventHandler(this.okButton_Click);
        // 
        // cancelButton
        // 
        this.cancelButton.AutoToolTip = false;
        this.cancelButton.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.Get(-389130371))));
        this.cancelButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.cancelButton.Name = StringTable.Get(-389130613);
        this.cancelButton.Size = new System.Drawing.Size(62, 22);
        this.cancelButton.Text = StringTable.Get(-389147550);
        this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
        // 
        // clearButton
        // 
        this.clearButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        this.clearButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.clearButton.Name = StringTable.Get(-389108434);
        this.clearButton.Size = new System.Drawing.Size(79, 22);
        this.clearButton.Text = StringTable.Get(-389108423);
        this.clearButton.Click += new System.EventHandler(this.clearButton_Click);
        // 
        // footerPanel
        // 
        this.footerPanel.BackColor = System.Drawing.Color.Wheat;
        this.footerPanel.Controls.Add(this.hintLabel);
        this.footerPanel.Controls.Add(this.captionLabel);
        this.footerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.footerPanel.Location = new System.Drawing.Point(0, 273);
        this.footerPanel.Name = StringTable.Get(-389122526);
        this.footerPanel.Size = new System.Drawing.Size(383, 28);
        this.footerPanel.TabIndex = 24;
        // 
        // hintLabel
        // 
        this.hintLabel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.hintLabel.Font = new System.Drawing.Font(StringTable.Get(-389129856), 9F);
        this.hintLabel.Location = new System.Drawing.Point(40, 0);
        this.hintLabel.Name = StringTable.Get(-389122511);
        this.hintLabel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
        this.hintLabel.Size = new System.Drawing.Size(343, 28);
        this.hintLabel.TabIndex = 0;
        this.hintLabel.Text = StringTable.Get(-389108396);
        // 
        // captionLabel
        // 
        this.captionLabel.AutoSize = true;
        this.captionLabel.Dock = System.Windows.Forms.DockStyle.Left;
        this.captionLabel.Font = new System.Drawing.Font(StringTable.Get(-389129856), 9F, System.Drawing.FontStyle.Bold);
        this.captionLabel.ForeColor = System.Drawing.Color.SteelBlue;
        this.captionLabel.Location = new System.Drawing.Point(0, 0);
        this.captionLabel.Name = StringTable.Get(-389125799);
        this.captionLabel.Padding = new System.Windows.Forms.Padding(3, 5, 0, 0);
        this.captionLabel.Size = new System.Drawing.Size(40, 20);
        this.captionLabel.TabIndex = 15;
        this.captionLabel.Text = StringTable.Get(-389133948);
        // 
        // textPanel
        // 
        this.textPanel.BackColor = System.Drawing.Color.White;
        this.textPanel.Controls.Add(this.noteTextBox);
        this.textPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.textPanel.Location = new System.Drawing.Point(0, 25);
        this.textPanel.Name = StringTable.Get(-389147818);
        this.textPanel.Padding = new System.Windows.Forms.Padding(8, 8, 0, 8);
        this.textPanel.Size = new System.Drawing.Size(383, 248);
        this.textPanel.TabIndex = 25;
        // 
        // noteTextBox
        // 
        this.noteTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.noteTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
        this.noteTextBox.Location = new System.Drawing.Point(8, 8);
        this.noteTextBox.Multiline = true;
        this.noteTextBox.Name = StringTable.Get(-389108533);
        this.noteTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        this.noteTextBox.Size = new System.Drawing.Size(375, 232);
        this.noteTextBox.TabIndex = 0;
        // 
        // EditDialog
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(383, 301);
        this.Controls.Add(this.textPanel);
        this.Controls.Add(this.footerPanel);
        this.Controls.Add(this.toolStrip);
        this.Font = new System.Drawing.Font(StringTable.Get(-389129856), 9F);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringTable.Get(-389133159))));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = StringTable.Get(-389108506);
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = StringTable.Get(-389129871);
        this.Load += new System.EventHandler(this.EditDialog_Load);
        this.Shown += new System.EventHandler(this.EditDialog_Shown);
        this.toolStrip.ResumeLayout(false);
        this.toolStrip.PerformLayout();
        this.footerPanel.ResumeLayout(false);
        this.footerPanel.PerformLayout();
        this.textPanel.ResumeLayout(false);
        this.textPanel.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
