using System;
using System.Data;
using System.Windows.Forms;

/// <summary>
/// List window of a ReportRequest: shows its table and hands the chosen rows back through
/// SetSelectedRows before closing with OK.
/// </summary>
internal sealed class ReportDialog : Form
{
    private ReportRequest request;
    private ToolStrip actionToolStrip;
    private ToolStripButton okButton;
    private ToolStripButton cancelButton;
    private lcdgv.LCGrid listGrid;
    private BindingSource listBindingSource;
    private Panel infoPanel;
    private Label footerLabel;
    private Label statusLabel;

    public ReportDialog()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Request whose table is shown; it must be set before the form loads.
    /// </summary>
    public void SetRequest(ReportRequest request)
    {
        this.request = request;
    }

    private void ReportDialog_Load(object sender, EventArgs e)
    {
        this.Text = request.GetTitle();
        okButton.Text = request.GetActionLabel();
        statusLabel.Text = request.GetStatusLabel();
        footerLabel.Text = request.GetFooter();
        // Several rows may be marked only for a request that submits a selection; otherwise the
        // current row is the choice.
        listGrid.AllowSelectRows = request.GetIsSubmitted();
        // The generated key column has an empty caption and stays hidden.
        foreach (DataColumn column in request.GetTable().Columns)
        {
            listGrid.AddColumn(column.ColumnName, column.Caption, column.Caption != string.Empty, 120);
        }
        listBindingSource.DataSource = request.GetTable();
        listGrid.dgwMain.DataSource = listBindingSource;
    }

    private void okButton_Click(object sender, EventArgs e)
    {
        ConfirmDialog();
    }

    /// <summary>
    /// The marked rows are the choice; without a mark the current row is. An empty list closes
    /// with no row.
    /// </summary>
    private void ConfirmDialog()
    {
        DataRow[] rows = listGrid.SelectedRows;
        if (rows.Length == 0 && listBindingSource.Current != null)
        {
            rows = new DataRow[] { ((DataRowView)listBindingSource.Current).Row };
        }
        request.SetSelectedRows(rows);
        this.DialogResult = DialogResult.OK;
    }

    private void cancelButton_Click(object sender, EventArgs e)
    {
        this.DialogResult = DialogResult.Cancel;
    }

    private void listGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
        if (e.RowIndex >= 0)
        {
            ConfirmDialog();
        }
    }

    private void ReportDialog_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Enter)
        {
            okButton.PerformClick();
        }
        if (e.KeyCode == Keys.Escape)
        {
            cancelButton.PerformClick();
        }
    }

    private void InitializeComponent()
    {
        this.actionToolStrip = new ToolStrip();
        this.okButton = new ToolStripButton();
        this.cancelButton = new ToolStripButton();
        this.listGrid = new lcdgv.LCGrid();
        this.listBindingSource = new BindingSource();
        this.infoPanel = new Panel();
        this.footerLabel = new Label();
        this.statusLabel = new Label();
        this.actionToolStrip.SuspendLayout();
        this.infoPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // actionToolStrip
        // 
        this.actionToolStrip.Items.AddRange(new ToolStripItem[] {
        this.okButton,
        this.cancelButton});
        this.actionToolStrip.ShowItemToolTips = false;
        this.actionToolStrip.TabIndex = 0;
        // 
        // okButton
        // 
        this.okButton.Click += new EventHandler(this.okButton_Click);
        // 
        // cancelButton
        // 
        this.cancelButton.Text = StringTable.bih(-389147550);
        this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
        // 
        // listGrid
        // 
        this.listGrid.Dock = DockStyle.Fill;
        this.listGrid.PrimaryGUIDKeyName = StringTable.bih(-389129542);
        this.listGrid.SetGridSimpleColors();
        this.listGrid.AllowRowHeaderClickForSelectRows = true;
        this.listGrid.AllowSearch = true;
        this.listGrid.TabIndex = 1;
        this.listGrid.dgwMain.CellDoubleClick += new DataGridViewCellEventHandler(this.listGrid_CellDoubleClick);
        // 
        // infoPanel
        // 
        this.infoPanel.Controls.Add(this.footerLabel);
        this.infoPanel.Controls.Add(this.statusLabel);
        this.infoPanel.Dock = DockStyle.Bottom;
        this.infoPanel.Size = new System.Drawing.Size(440, 24);
        // 
        // footerLabel
        // 
        this.footerLabel.AutoSize = true;
        this.footerLabel.Dock = DockStyle.Fill;
        this.footerLabel.Padding = new Padding(0, 5, 0, 0);
        // 
        // statusLabel
        // 
        this.statusLabel.AutoSize = true;
        this.statusLabel.Dock = DockStyle.Left;
        this.statusLabel.Font = new System.Drawing.Font(StringTable.bih(-389129856), 9F, System.Drawing.FontStyle.Bold);
        this.statusLabel.Padding = new Padding(3, 5, 0, 0);
        // 
        // ReportDialog
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(440, 493);
        this.Controls.Add(this.listGrid);
        this.Controls.Add(this.infoPanel);
        this.Controls.Add(this.actionToolStrip);
        this.Font = new System.Drawing.Font(StringTable.bih(-389129856), 9F);
        this.FormBorderStyle = FormBorderStyle.FixedSingle;
        this.KeyPreview = true;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Load += new EventHandler(this.ReportDialog_Load);
        this.KeyDown += new KeyEventHandler(this.ReportDialog_KeyDown);
        this.actionToolStrip.ResumeLayout(false);
        this.actionToolStrip.PerformLayout();
        this.infoPanel.ResumeLayout(false);
        this.infoPanel.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
