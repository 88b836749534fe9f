using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using lcdgv;

    internal sealed partial class RecordBrowserForm  : Form
    {

        /// <summary>
        /// Frees only the components container; the BindingSources created in AfterInit are not
        /// added to it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The toolbar handlers are wired here. Their enabled state is then managed in code by
        /// lcdgv_charge_ScrollDataChanged.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RecordBrowserForm));
            this.toolStrip1 = new ToolStrip();
            this.bbtCancel = new ToolStripButton();
            this.bbtOutDelete = new ToolStripButton();
            this.bbtOutModify = new ToolStripButton();
            this.bbtOutPrint = new ToolStripButton();
            this.tabControl1 = new GuardedTabControl();
            this.tp1 = new TabPage();
            this.panel2 = new Panel();
            this.lcdgv_charge = new LCGrid();
            this.panel1 = new Panel();
            this.lbPeriodAll = new Label();
            this.lbPeriod = new Label();
            this.pictureBox1 = new PictureBox();
            this.splitter1 = new Splitter();
            this.panelMain = new Panel();
            
            this.LGrid = new LCGrid();
            this.panTop1 = new Panel();
            this.pbT_tgmslq_Choice = new PictureBox();
            this.lbT_tgmslq_Choice = new Label();
            this.panel3 = new Panel();
            this.lb_sErr = new Label();
            this.lbErr = new Label();
            
            this.toolStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tp1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panelMain.SuspendLayout();
            
            this.panTop1.SuspendLayout();
            ((ISupportInitialize)(this.pbT_tgmslq_Choice)).BeginInit();
            this.panel3.SuspendLayout();
            
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            toolStrip1.Items.AddRange(new ToolStripItem[] { bbtCancel, bbtOutDelete, bbtOutModify, bbtOutPrint });
            toolStrip1.Location = new System.Drawing.Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.ShowItemToolTips = false;
            toolStrip1.Size = new System.Drawing.Size(1023, 25);
            toolStrip1.TabIndex = 6;
            toolStrip1.Text = "toolStrip1";


            bbtCancel.AutoToolTip = false;
            bbtCancel.Image = (Image)((resources.GetObject("bbtCancel.Image")));
            bbtCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            bbtCancel.Name = "bbtCancel";
            bbtCancel.Size = new System.Drawing.Size(57, 22);
            bbtCancel.Text = "Назад";
            bbtCancel.Click += new System.EventHandler(bCancel_Click);

            bbtOutDelete.Image = (Image)((resources.GetObject("bbtOutDelete.Image")));
            bbtOutDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            bbtOutDelete.Name = "bbtOutDelete";
            bbtOutDelete.Size = new System.Drawing.Size(166, 22);
            bbtOutDelete.Text = "(Р) Удалить из ведомости";
            bbtOutDelete.Click += new EventHandler(bbtOutDelete_Click);

            bbtOutModify.Image = (Image)((resources.GetObject("bbtOutModify.Image")));
            bbtOutModify.ImageTransparentColor = System.Drawing.Color.Magenta;
            bbtOutModify.Name = "bbtOutModify";
            bbtOutModify.Size = new System.Drawing.Size(102, 22);
            bbtOutModify.Text = "(Р) Изменить №";
            bbtOutModify.Click += new EventHandler(bbtOutModify_Click);
            
            bbtOutPrint.Image = (Image)((resources.GetObject("bbtOutPrint.Image")));
            bbtOutPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            bbtOutPrint.Name = "bbtOutPrint";
            bbtOutPrint.Size = new System.Drawing.Size(164, 22);
            bbtOutPrint.Text = "(Р) Печать выбранной ведомости";
            bbtOutPrint.Click += new EventHandler(bbtOutPrint_Click);
            
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tp1);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.ItemSize = new System.Drawing.Size(65, 1);
            this.tabControl1.Location = new System.Drawing.Point(0, 25);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.CurrentIndex(0);
            this.tabControl1.SelectionEnabled(false);
            this.tabControl1.Size = new System.Drawing.Size(1023, 604);
            this.tabControl1.TabIndex = 7;
            // 
            // tp1
            // 
            this.tp1.BackColor = System.Drawing.SystemColors.Control;
            this.tp1.Controls.Add(this.panel2);
            this.tp1.Controls.Add(this.splitter1);
            this.tp1.Controls.Add(this.panelMain);
            this.tp1.Controls.Add(this.panel3);
            this.tp1.Location = new System.Drawing.Point(4, 5);
            this.tp1.Name = "tp1"; 
            this.tp1.Padding = new System.Windows.Forms.Padding(3);
            this.tp1.Size = new System.Drawing.Size(1015, 595);
            this.tp1.TabIndex = 0; 
            this.tp1.Text = "tp1";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lcdgv_charge);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 284);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1009, 269);
            this.panel2.TabIndex = 27;
            // 
            // lcdgv_charge
            // 
            this.lcdgv_charge.AllowInsertKeyForSelectRows = false;
            this.lcdgv_charge.AllowRowHeaderClickForSelectRows = true;
            this.lcdgv_charge.AllowSearch = true;
            this.lcdgv_charge.AllowSelectColumns = true;
            this.lcdgv_charge.AllowSelectRows = false;
            this.lcdgv_charge.AllowSortColumns = true;
            this.lcdgv_charge.AllowSpaceBarKeyForSelectRows = false;
            this.lcdgv_charge.AllowUserEditCells = false;
            this.lcdgv_charge.AlwaysVisibleColNames = ((System.Collections.Generic.List<string>)(resources.GetObject("lcdgv_charge.AlwaysVisibleColNames")));
            this.lcdgv_charge.CustomBackColorSelection = System.Drawing.SystemColors.AppWorkspace;
            this.lcdgv_charge.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lcdgv_charge.FirstVisibleDisplayIndexForMoveCursor = 0;
            this.lcdgv_charge.Font = new System.Drawing.Font("Verdana", 9F); 
            this.lcdgv_charge.FullRowGridColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(196)))), ((int)(((byte)(222)))));
            this.lcdgv_charge.FullText = false;
            this.lcdgv_charge.InterlockingSignal = null;
            this.lcdgv_charge.Location = new System.Drawing.Point(0, 32);
            this.lcdgv_charge.Name = "lcdgv_charge";
            this.lcdgv_charge.PrimaryGUIDKeyName = "PAY_ID";
            this.lcdgv_charge.SelectionGridColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(32)))), ((int)(((byte)(96)))));
            this.lcdgv_charge.Size = new System.Drawing.Size(1009, 237);
            this.lcdgv_charge.TabIndex = 17;
            this.lcdgv_charge.UseClasicDataGridViewMouseWheel = false;
            this.lcdgv_charge.UseMoveCursorRightAfterEnterKeyPress = false;
            this.lcdgv_charge.UseSimpleBackColor = false;
            this.lcdgv_charge.VisibleFullTextButton = true;
            this.lcdgv_charge.VisibleSearchColumnCaption = true;
            this.lcdgv_charge.ZebraGridColor = System.Drawing.Color.WhiteSmoke; 

            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbPeriodAll);
            this.panel1.Controls.Add(this.lbPeriod);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1009, 32);
            this.panel1.TabIndex = 3;
            // 
            // lbPeriodAll
            // 
            this.lbPeriodAll.AutoSize = true;
            this.lbPeriodAll.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbPeriodAll.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold);
            this.lbPeriodAll.ForeColor = System.Drawing.Color.SteelBlue;
            this.lbPeriodAll.Location = new System.Drawing.Point(230, 0);
            this.lbPeriodAll.Name = "lbPeriodAll";
            this.lbPeriodAll.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.lbPeriodAll.Size = new System.Drawing.Size(15, 25);
            this.lbPeriodAll.TabIndex = 0;
            this.lbPeriodAll.Text = "...";

            // 
            // lbPeriod
            // 
            this.lbPeriod.AutoSize = true;
            this.lbPeriod.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbPeriod.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold);
            this.lbPeriod.ForeColor = System.Drawing.Color.SteelBlue;
            this.lbPeriod.Location = new System.Drawing.Point(19, 0);
            this.lbPeriod.Name = "lbPeriod";
            this.lbPeriod.Padding = new System.Windows.Forms.Padding(3, 10, 0, 0);
            this.lbPeriod.Size = new System.Drawing.Size(211, 25);
            this.lbPeriod.TabIndex = 4;
            this.lbPeriod.Text = "Выбранная для печати ведомость";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Padding = new System.Windows.Forms.Padding(3, 10, 0, 0);
            this.pictureBox1.Size = new System.Drawing.Size(19, 32);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;

            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.Color.Silver;
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Location = new System.Drawing.Point(3, 279);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(1009, 5);
            this.splitter1.TabIndex = 26;
            this.splitter1.TabStop = false;
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.LGrid);
            this.panelMain.Controls.Add(this.panTop1);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMain.Location = new System.Drawing.Point(3, 3);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(1009, 276);
            this.panelMain.TabIndex = 25;
            // 
            // LGrid
            // 
            this.LGrid.AllowInsertKeyForSelectRows = false;
            this.LGrid.AllowRowHeaderClickForSelectRows = true;
            this.LGrid.AllowSearch = true;
            this.LGrid.AllowSelectColumns = true;
            this.LGrid.AllowSelectRows = false;
            this.LGrid.AllowSortColumns = true;
            this.LGrid.AllowSpaceBarKeyForSelectRows = false;
            this.LGrid.AllowUserEditCells = false;
            this.LGrid.AlwaysVisibleColNames = ((System.Collections.Generic.List<string>)(resources.GetObject("LGrid.AlwaysVisibleColNames")));
            this.LGrid.CustomBackColorSelection = System.Drawing.SystemColors.AppWorkspace;
            this.LGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LGrid.FirstVisibleDisplayIndexForMoveCursor = 0;
            this.LGrid.Font = new System.Drawing.Font("Verdana", 9F); 
            this.LGrid.FullRowGridColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(196)))), ((int)(((byte)(222)))));
            this.LGrid.FullText = false;
            this.LGrid.InterlockingSignal = null;
            this.LGrid.Location = new System.Drawing.Point(0, 32);
            this.LGrid.Name = "LGrid";
            this.LGrid.PrimaryGUIDKeyName = "PAY_ID";
            this.LGrid.SelectionGridColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(32)))), ((int)(((byte)(96)))));
            this.LGrid.Size = new System.Drawing.Size(1009, 244);
            this.LGrid.TabIndex = 16;
            this.LGrid.UseClasicDataGridViewMouseWheel = false;
            this.LGrid.UseMoveCursorRightAfterEnterKeyPress = false;
            this.LGrid.UseSimpleBackColor = false;
            this.LGrid.VisibleFullTextButton = true;
            this.LGrid.VisibleSearchColumnCaption = true;
            this.LGrid.ZebraGridColor = System.Drawing.Color.WhiteSmoke; 

            // 
            // panTop1
            // 
            this.panTop1.Controls.Add(this.pbT_tgmslq_Choice);
            this.panTop1.Controls.Add(this.lbT_tgmslq_Choice);
            this.panTop1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTop1.Location = new System.Drawing.Point(0, 0);
            this.panTop1.Name = "panTop1";
            this.panTop1.Size = new System.Drawing.Size(1009, 32);
            this.panTop1.TabIndex = 2;
            // 
            // pbT_tgmslq_Choice
            // 
            this.pbT_tgmslq_Choice.Image = ((System.Drawing.Image)(resources.GetObject("pbT_tgmslq_Choice.Image")));
            this.pbT_tgmslq_Choice.Location = new System.Drawing.Point(3, 9);
            this.pbT_tgmslq_Choice.Name = "pbT_tgmslq_Choice";
            this.pbT_tgmslq_Choice.Size = new System.Drawing.Size(16, 16);
            this.pbT_tgmslq_Choice.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbT_tgmslq_Choice.TabIndex = 1;
            this.pbT_tgmslq_Choice.TabStop = false;
            // 
            // lbT_tgmslq_Choice
            // 
            this.lbT_tgmslq_Choice.AutoSize = true;
            this.lbT_tgmslq_Choice.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold);
            this.lbT_tgmslq_Choice.ForeColor = System.Drawing.Color.SteelBlue;
            this.lbT_tgmslq_Choice.Location = new System.Drawing.Point(22, 9);
            this.lbT_tgmslq_Choice.Name = "lbT_tgmslq_Choice";
            this.lbT_tgmslq_Choice.Size = new System.Drawing.Size(315, 15);
            this.lbT_tgmslq_Choice.TabIndex = 0;
            this.lbT_tgmslq_Choice.Text = "Документы для печати (Выгрузка платежных поручений)";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Wheat;
            this.panel3.Controls.Add(this.lb_sErr);
            this.panel3.Controls.Add(this.lbErr);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(3, 553);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1009, 39);
            this.panel3.TabIndex = 24;
            // 
            // lb_sErr
            // 
            this.lb_sErr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_sErr.Font = new System.Drawing.Font("Verdana", 9F);
            this.lb_sErr.Location = new System.Drawing.Point(40, 0);
            this.lb_sErr.Name = "lb_sErr";
            this.lb_sErr.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.lb_sErr.Size = new System.Drawing.Size(969, 39);
            this.lb_sErr.TabIndex = 0;
            this.lb_sErr.Text = "... ...";
            // 
            // lbErr
            // 
            this.lbErr.AutoSize = true;
            this.lbErr.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbErr.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold);
            this.lbErr.ForeColor = System.Drawing.Color.SteelBlue;
            this.lbErr.Location = new System.Drawing.Point(0, 0);
            this.lbErr.Name = "lbErr";
            this.lbErr.Padding = new System.Windows.Forms.Padding(3, 5, 0, 0);
            this.lbErr.Size = new System.Drawing.Size(40, 20);
            this.lbErr.TabIndex = 15;
            this.lbErr.Text = "Ошибка";
            // 
            // RecordBrowserForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1023, 629);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.toolStrip1);
            this.Font = new System.Drawing.Font("Verdana", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RecordBrowserForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Документы для печати (Выгрузка платежных поручений)";
            this.Load += new System.EventHandler(this.RecordBrowserForm_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tp1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panelMain.ResumeLayout(false);
            this.panTop1.ResumeLayout(false);
            this.panTop1.PerformLayout();
            ((ISupportInitialize)(this.pbT_tgmslq_Choice)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
