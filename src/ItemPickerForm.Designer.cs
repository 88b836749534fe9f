partial class ItemPickerForm
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItemPickerForm));
        this.mlsAction = new System.Windows.Forms.ToolStrip();
        this.mbnSave = new System.Windows.Forms.ToolStripButton();
        this.mbnExit = new System.Windows.Forms.ToolStripButton();
        this.mbnClear = new System.Windows.Forms.ToolStripButton();
        this.mbnRecord = new System.Windows.Forms.ToolStripButton();
        this.mbnDelete = new System.Windows.Forms.ToolStripButton();
        this.mgdMain = new lcdgv.LCGrid();
        this.mpnInfo = new System.Windows.Forms.Panel();
        this.mlbInfo = new System.Windows.Forms.Label();
        this.mlbPage = new System.Windows.Forms.Label();
        this.mlsAction.SuspendLayout();
        this.mpnInfo.SuspendLayout();
        this.SuspendLayout();
        // 
        // mlsAction
        // 
        this.mlsAction.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.mbnSave,
        this.mbnExit,
        this.mbnClear,
        this.mbnRecord,
        this.mbnDelete});
        this.mlsAction.Location = new System.Drawing.Point(0, 0);
        this.mlsAction.Name = "mlsAction";
        this.mlsAction.ShowItemToolTips = false;
        this.mlsAction.Size = new System.Drawing.Size(440, 25);
        this.mlsAction.TabIndex = 14;
        this.mlsAction.Text = "toolStrip1";
        // 
        // mbnSave
        // 
        this.mbnSave.AutoToolTip = false;
        this.mbnSave.Image = ((System.Drawing.Image)(resources.GetObject("mbnSave.Image")));
        this.mbnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.mbnSave.Name = "mbnSave";
        this.mbnSave.Size = new System.Drawing.Size(43, 22);
        this.mbnSave.Text = "&ОК";
        this.mbnSave.Click += new System.EventHandler(this.OnSaveClick);
        // 
        // mbnExit
        // 
        this.mbnExit.AutoToolTip = false;
        this.mbnExit.Image = ((System.Drawing.Image)(resources.GetObject("mbnExit.Image")));
        this.mbnExit.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.mbnExit.Name = "mbnExit";
        this.mbnExit.Size = new System.Drawing.Size(62, 22);
        this.mbnExit.Text = "&Отмена";
        this.mbnExit.Click += new System.EventHandler(this.OnCancelClick);
        // 
        // mbnClear
        // 
        this.mbnClear.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        this.mbnClear.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.mbnClear.Name = "mbnClear";
        this.mbnClear.Size = new System.Drawing.Size(74, 22);
        this.mbnClear.Text = "Очистить";
        this.mbnClear.Click += new System.EventHandler(this.OnClearClick);
        // 
        // mbnRecord
        // 
        this.mbnRecord.Image = ((System.Drawing.Image)(resources.GetObject("mbnRecord.Image")));
        this.mbnRecord.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.mbnRecord.Name = "mbnRecord";
        this.mbnRecord.Size = new System.Drawing.Size(58, 22);
        this.mbnRecord.Text = "Список";
        this.mbnRecord.Click += new System.EventHandler(this.OnListClick);
        // 
        // mbnDelete
        // 
        this.mbnDelete.Image = ((System.Drawing.Image)(resources.GetObject("mbnDelete.Image")));
        this.mbnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.mbnDelete.Name = "mbnDelete";
        this.mbnDelete.Size = new System.Drawing.Size(70, 22);
        this.mbnDelete.Text = "Удалить";
        this.mbnDelete.Click += new System.EventHandler(this.OnDeleteClick);
        // 
        // mgdMain
        // 
        this.mgdMain.AllowInsertKeyForSelectRows = false;
        this.mgdMain.AllowRowHeaderClickForSelectRows = true;
        this.mgdMain.AllowSearch = true;
        this.mgdMain.AllowSelectColumns = true;
        this.mgdMain.AllowSelectRows = false;
        this.mgdMain.AllowSortColumns = true;
        this.mgdMain.AllowSpaceBarKeyForSelectRows = false;
        this.mgdMain.AllowUserEditCells = false;
        this.mgdMain.AlwaysVisibleColNames = ((System.Collections.Generic.List<string>)(resources.GetObject("mgdMain.AlwaysVisibleColNames")));
        this.mgdMain.CustomBackColorSelection = System.Drawing.SystemColors.AppWorkspace;
        this.mgdMain.Dock = System.Windows.Forms.DockStyle.Fill;
        this.mgdMain.FirstVisibleDisplayIndexForMoveCursor = 0;
        this.mgdMain.FullRowGridColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(196)))), ((int)(((byte)(222)))));
        this.mgdMain.FullText = false;
        this.mgdMain.InterlockingSignal = null;
        this.mgdMain.Location = new System.Drawing.Point(0, 25);
        this.mgdMain.Name = "mgdMain";
        this.mgdMain.PrimaryGUIDKeyName = "pkey";
        this.mgdMain.SelectionGridColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(32)))), ((int)(((byte)(96)))));
        this.mgdMain.Size = new System.Drawing.Size(440, 444);
        this.mgdMain.TabIndex = 16;
        this.mgdMain.UseClasicDataGridViewMouseWheel = false;
        this.mgdMain.UseMoveCursorRightAfterEnterKeyPress = false;
        this.mgdMain.UseSimpleBackColor = false;
        this.mgdMain.VisibleFullTextButton = true;
        this.mgdMain.VisibleSearchColumnCaption = true;
        this.mgdMain.ZebraGridColor = System.Drawing.Color.WhiteSmoke;
        // 
        // mpnInfo
        // 
        this.mpnInfo.BackColor = System.Drawing.Color.Wheat;
        this.mpnInfo.Controls.Add(this.mlbInfo);
        this.mpnInfo.Controls.Add(this.mlbPage);
        this.mpnInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.mpnInfo.Location = new System.Drawing.Point(0, 469);
        this.mpnInfo.Name = "mpnInfo";
        this.mpnInfo.Size = new System.Drawing.Size(440, 24);
        this.mpnInfo.TabIndex = 17;
        // 
        // mlbInfo
        // 
        this.mlbInfo.AutoSize = true;
        this.mlbInfo.Dock = System.Windows.Forms.DockStyle.Fill;
        this.mlbInfo.Location = new System.Drawing.Point(40, 0);
        this.mlbInfo.Name = "mlbInfo";
        this.mlbInfo.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
        this.mlbInfo.Size = new System.Drawing.Size(15, 20);
        this.mlbInfo.TabIndex = 0;
        this.mlbInfo.Text = "...";
        // 
        // mlbPage
        // 
        this.mlbPage.AutoSize = true;
        this.mlbPage.Dock = System.Windows.Forms.DockStyle.Left;
        this.mlbPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
        this.mlbPage.ForeColor = System.Drawing.Color.SteelBlue;
        this.mlbPage.Location = new System.Drawing.Point(0, 0);
        this.mlbPage.Name = "mlbPage";
        this.mlbPage.Padding = new System.Windows.Forms.Padding(3, 5, 0, 0);
        this.mlbPage.Size = new System.Drawing.Size(40, 20);
        this.mlbPage.TabIndex = 14;
        this.mlbPage.Text = "Итого:";
        // 
        // ItemPickerForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(440, 493);
        this.Controls.Add(this.mgdMain);
        this.Controls.Add(this.mpnInfo);
        this.Controls.Add(this.mlsAction);
        this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.KeyPreview = true;
        this.MinimizeBox = false;
        this.Name = "ItemPickerForm";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "...";
        this.Load += new System.EventHandler(this.OnFormLoad);
        this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnFormKeyDown);
        this.mlsAction.ResumeLayout(false);
        this.mlsAction.PerformLayout();
        this.mpnInfo.ResumeLayout(false);
        this.mpnInfo.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.BindingSource mbsMain;
    private System.Windows.Forms.ToolStrip mlsAction;
    private System.Windows.Forms.ToolStripButton mbnSave;
    private System.Windows.Forms.ToolStripButton mbnExit;
    private System.Windows.Forms.ToolStripButton mbnDelete;
    private System.Windows.Forms.ToolStripButton mbnClear;
    private System.Windows.Forms.ToolStripButton mbnRecord;
    private lcdgv.LCGrid mgdMain;
    private System.Windows.Forms.Panel mpnInfo;
    private System.Windows.Forms.Label mlbInfo;
    private System.Windows.Forms.Label mlbPage;
    private NameListEditor editor;
}
