/*
 * Shows one column of a table from RecordModel's validator data set in an LCGrid bound through a
 * BindingSource. Buttons add a record through ConnectionTester and delete the current one.
 * RecordModel must be set before Load, where the grid is configured and bound. Both add and delete
 * call RecordModel.IsCreated(true). UpdateButtons keeps the delete button enabled only while the
 * binding source has rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using lcdgv;

internal sealed class RecordListForm : Form
{

    private BindingSource bindingSource;
    private DataTable recordTable;
    private IContainer components;
    private LCGrid grid;
    private Panel infoPanel;
    private Label infoLabel;
    private Label infoIconLabel;
    private ToolStrip toolStrip;
    private ToolStripButton closeButton;
    private ToolStripButton addButton;
    private ToolStripButton deleteButton;
    private CreateFileCommand recordModel;

    public RecordListForm()
    {
        InitializeComponent();
    }

    public CreateFileCommand RecordModel { get { return recordModel; } set { recordModel = value; } }

    private void RecordListForm_Load(object sender, EventArgs e) { InitializeGrid(); }

    private void InitializeGrid()
    {

        grid.InterlockingSignal = StringTable.Get(-389122598);
        grid.SetGridSimpleColors();
        grid.UseSimpleBackColor = true;
        grid.AllowSelectRows = false;
        grid.AllowSortColumns = false;
        grid.dgwMain.BorderStyle = BorderStyle.None;
        grid.dgwMain.Font = Font;
        grid.dgwMain.RowTemplate.Height = 22;
        grid.AddColumn(StringTable.Get(-389121033), StringTable.Get(-389150262), true, 300);
        grid.dgwMain.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        grid.ScrollDataChanged += new EventHandler(grid_ScrollDataChanged);
        bindingSource = new BindingSource();
        // The grid binds to the validator's own DataTable object, so rows the validator adds or
        // removes show up in the grid.
        recordTable = RecordModel.Validator().GetDataSet().Tables[StringTable.Get(-389150241)];
        bindingSource.DataSource = recordTable;
        grid.dgwMain.DataSource = bindingSource;
        bindingSource.MoveFirst();
        UpdateButtons();
    }

    private void grid_ScrollDataChanged(object sender, EventArgs e)
    {

        UpdateButtons();
    }

    private void closeButton_Click(object sender, EventArgs e)
    {

        CloseForm();
    }

    private void CloseForm()
    {

        DialogResult = DialogResult.Cancel;
    }

    private void UpdateButtons()
    {

        bool enabled = bindingSource.Count > 0;
        deleteButton.Enabled = enabled;
    }

    private void addButton_Click(object sender, EventArgs e)
    {

        AddRecord();
    }

    private void AddRecord()
    {

        Cursor = Cursors.WaitCursor;
        ConnectionTester tester = new ConnectionTester(RecordModel.Session(), RecordModel.Validator());
        if (tester.EditConnection())
        {

            // On success the binding moves to the last row and IsCreated(true) is set. On cancel
            // only the button state is refreshed.
            bindingSource.MoveLast();
            RecordModel.IsCreated(true);
        }
        Cursor = Cursors.Default;
        UpdateButtons();
    }

    private void deleteButton_Click(object sender, EventArgs e)
    {

        DeleteRecord();
    }

    private void DeleteRecord()
    {

        Cursor = Cursors.WaitCursor;
        // Current must be a row, which holds because the delete button is disabled when the list
        // is empty. The save runs only if the removal succeeded, and either failure shows the
        // validator's last error. IsCreated(true) follows in every case.
        if (!RecordModel.Validator().RemoveIgnoredEmail(((DataRowView)bindingSource.Current).Row[StringTable.Get(-389121033)].ToString()) || !RecordModel.Validator().SaveData()) { RecordModel.Session().ShowErrorMessage(RecordModel.Validator().GetLastError(), false); }
        RecordModel.IsCreated(true);
        Cursor = Cursors.Default;
        UpdateButtons();
    }

    protected override void Dispose(bool disposing) { if (disposing && (components != null)) components.Dispose(); base.Dispose(disposing); }

    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(RecordListForm));
        grid = new LCGrid();
        infoPanel = new Panel();
        infoLabel = new Label();
        infoIconLabel = new Label();
        toolStrip = new ToolStrip();
        closeButton = new ToolStripButton();
        addButton = new ToolStripButton();
        deleteButton = new ToolStripButton();
        infoPanel.SuspendLayout();
        toolStrip.SuspendLayout();
        SuspendLayout();
        grid.AllowInsertKeyForSelectRows = false;
        grid.AllowRowHeaderClickForSelectRows = true;
        grid.AllowSearch = true;
        grid.AllowSelectColumns = true;
        grid.AllowSelectRows = false;
        grid.AllowSortColumns = true;
        grid.AllowSpaceBarKeyForSelectRows = false;
        grid.AllowUserEditCells = false;
        grid.AlwaysVisibleColNames = (List<string>)resources.GetObject(StringTable.Get(-389150230));
        grid.CustomBackColorSelection = SystemColors.AppWorkspace;
        grid.Dock = DockStyle.Fill;
        grid.FirstVisibleDisplayIndexForMoveCursor = 0;
        grid.Font = new Font(StringTable.Get(-389129856), 9f);
        grid.FullRowGridColor = Color.FromArgb(176, 196, 222);
        grid.FullText = false;
        grid.InterlockingSignal = null;
        grid.Location = new Point(0, 25);
        grid.Name = StringTable.Get(-389150445);
        grid.PrimaryGUIDKeyName = StringTable.Get(-389129542);
        grid.SelectionGridColor = Color.FromArgb(0, 32, 96);
        grid.Size = new Size(415, 342);
        grid.TabIndex = 18;
        grid.UseClasicDataGridViewMouseWheel = false;
        grid.UseMoveCursorRightAfterEnterKeyPress = false;
        grid.UseSimpleBackColor = false;
        grid.VisibleFullTextButton = true;
        grid.VisibleSearchColumnCaption = true;
        grid.ZebraGridColor = Color.WhiteSmoke;
        infoPanel.BackColor = Color.Wheat;
        infoPanel.Controls.Add(infoLabel);
        infoPanel.Controls.Add(infoIconLabel);
        infoPanel.Dock = DockStyle.Bottom;
        infoPanel.Location = new Point(0, 367);
        infoPanel.Name = StringTable.Get(-389130663);
        infoPanel.Size = new Size(415, 85);
        infoPanel.TabIndex = 19;
        infoLabel.Dock = DockStyle.Fill;
        infoLabel.Location = new Point(40, 0);
        infoLabel.Name = StringTable.Get(-389150418);
        infoLabel.Padding = new Padding(0, 5, 0, 0);
        infoLabel.Size = new Size(375, 85);
        infoLabel.TabIndex = 0;
        infoLabel.Text = resources.GetString(StringTable.Get(-389150404));
        infoIconLabel.AutoSize = true;
        infoIconLabel.Dock = DockStyle.Left;
        infoIconLabel.Font = new Font(StringTable.Get(-389129856), 9f, FontStyle.Bold);
        infoIconLabel.ForeColor = Color.SteelBlue;
        infoIconLabel.Location = new Point(0, 0);
        infoIconLabel.Name = StringTable.Get(-389150385);
        infoIconLabel.Padding = new Padding(3, 5, 0, 0);
        infoIconLabel.Size = new Size(40, 20);
        infoIconLabel.TabIndex = 15;
        infoIconLabel.Text = StringTable.Get(-389133948);
        toolStrip.Items.AddRange(new ToolStripItem[3] { closeButton, addButton, deleteButton });
        toolStrip.Location = new Point(0, 0);
        toolStrip.Name = StringTable.Get(-389131146);
        toolStrip.ShowItemToolTips = false;
        toolStrip.Size = new Size(415, 25);
        toolStrip.TabIndex = 17;
        closeButton.AutoToolTip = false;
        closeButton.Image = (Image)resources.GetObject(StringTable.Get(-389130371));
        closeButton.ImageTransparentColor = Color.Magenta;
        closeButton.Name = StringTable.Get(-389130613);
        closeButton.Size = new Size(57, 22);
        closeButton.Text = StringTable.Get(-389130597);
        closeButton.Click += new EventHandler(closeButton_Click);
        addButton.Image = (Image)resources.GetObject(StringTable.Get(-389150372));
        addButton.ImageTransparentColor = Color.Magenta;
        addButton.Name = StringTable.Get(-389150358);
        addButton.Size = new Size(58, 22);
        addButton.Text = StringTable.Get(-389150342);
        addButton.Click += new EventHandler(addButton_Click);
        deleteButton.Image = (Image)resources.GetObject(StringTable.Get(-389150571));
        deleteButton.ImageTransparentColor = Color.Magenta;
        deleteButton.Name = StringTable.Get(-389150557);
        deleteButton.Size = new Size(65, 22);
        deleteButton.Text = StringTable.Get(-389150541);
        deleteButton.Click += new EventHandler(deleteButton_Click);
        AutoScaleDimensions = new SizeF(7f, 15f);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(415, 452);
        Controls.Add(grid);
        Controls.Add(infoPanel);
        Controls.Add(toolStrip);
        Font = new Font(StringTable.Get(-389129856), 9f);
        FormBorderStyle = FormBorderStyle.FixedSingle;
        Icon = (Icon)resources.GetObject(StringTable.Get(-389133159));
        MaximizeBox = false;
        MinimizeBox = false;
        Name = StringTable.Get(-389150528);
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = StringTable.Get(-389150501);
        Load += new EventHandler(RecordListForm_Load);
        infoPanel.ResumeLayout(false);
        infoPanel.PerformLayout();
        toolStrip.ResumeLayout(false);
        toolStrip.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

}
