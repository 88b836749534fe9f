using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;

sealed partial class SettingsForm2 : System.Windows.Forms.Form
{		                
    #region init
    private System.ComponentModel.IContainer components = null;
    private GuardedTabControl tabControl1;
    private TabPage tabPage1;
    private Panel panel8;
    private Label label106;
    private Label label116;
    private ToolStrip toolStrip3;
    private ToolStripButton cancelToolStripButton;
    private ToolStripButton okToolStripButton;
    private GroupBox groupBox3;
    private LinkLabel linkMail;
    private CheckBox cb_Ssl;
    private Label lbl_Port;
    private ComboBox cmb_KindServer;
    private TextBox tb_Password;
    private Label lbl_Password;
    private TextBox tb_Server;
    private TextBox tb_ServerLogin;
    private TextBox tb_Login;
    private Label lbl_Login;
    private Label lbl_Server;
    private Label lbl_Mail;
    private Label lbl_PortNum;
    private CheckBox cb_AutoNoReply;
    private NumericUpDown num_Port;
    private TextBox tb_Recipient;
    private Label lbl_Recipient;
    private Button btnSent;
    #endregion

    private AppSettings settings = null;

    private void InitializeComponent()
    {
        #region Инициализация компонентов

        var resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm2));
        this.tabControl1 = new GuardedTabControl();
        this.tabPage1 = new System.Windows.Forms.TabPage();
        this.groupBox3 = new System.Windows.Forms.GroupBox();
        this.btnSent = new System.Windows.Forms.Button();
        this.linkMail = new System.Windows.Forms.LinkLabel();
        this.cb_Ssl = new System.Windows.Forms.CheckBox();
        this.lbl_Port = new System.Windows.Forms.Label();
        this.cmb_KindServer = new System.Windows.Forms.ComboBox();
        this.tb_Password = new System.Windows.Forms.TextBox();
        this.lbl_Password = new System.Windows.Forms.Label();
        this.tb_Server = new System.Windows.Forms.TextBox();
        this.tb_ServerLogin = new System.Windows.Forms.TextBox();
        this.lbl_Server = new System.Windows.Forms.Label();
        this.lbl_Mail = new System.Windows.Forms.Label();
        this.lbl_PortNum = new System.Windows.Forms.Label();
        this.cb_AutoNoReply = new System.Windows.Forms.CheckBox();
        this.num_Port = new System.Windows.Forms.NumericUpDown();
        this.tb_Login = new System.Windows.Forms.TextBox();
        this.lbl_Login = new System.Windows.Forms.Label();
        this.tb_Recipient = new System.Windows.Forms.TextBox();
        this.lbl_Recipient = new System.Windows.Forms.Label();
        this.panel8 = new System.Windows.Forms.Panel();
        this.label106 = new System.Windows.Forms.Label();
        this.label116 = new System.Windows.Forms.Label();
        this.toolStrip3 = new System.Windows.Forms.ToolStrip();
        this.okToolStripButton = new System.Windows.Forms.ToolStripButton();
        this.cancelToolStripButton = new System.Windows.Forms.ToolStripButton();
        this.tabControl1.SuspendLayout();
        this.tabPage1.SuspendLayout();
        this.groupBox3.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.num_Port)).BeginInit();
        this.panel8.SuspendLayout();
        this.toolStrip3.SuspendLayout();
        this.SuspendLayout();
        // 
        // tabControl1
        // 
        this.tabControl1.Controls.Add(this.tabPage1);
        this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tabControl1.ItemSize = new System.Drawing.Size(65, 1);
        this.tabControl1.Location = new System.Drawing.Point(0, 25);
        this.tabControl1.Name = "tabControl1";
        this.tabControl1.CurrentIndex(0);
        this.tabControl1.SelectionEnabled(false);
        this.tabControl1.Size = new System.Drawing.Size(628, 218);
        this.tabControl1.TabIndex = 6;
        // 
        // tabPage1
        // 
        this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
        this.tabPage1.Controls.Add(this.groupBox3);
        this.tabPage1.Controls.Add(this.panel8);
        this.tabPage1.Location = new System.Drawing.Point(4, 5);
        this.tabPage1.Name = "tabPage1";
        this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
        this.tabPage1.Size = new System.Drawing.Size(620, 209);
        this.tabPage1.TabIndex = 0;
        this.tabPage1.Text = "tabPage1";
        // 
        // groupBox3
        // 
        this.groupBox3.Controls.Add(this.btnSent);
        this.groupBox3.Controls.Add(this.linkMail);
        this.groupBox3.Controls.Add(this.cb_Ssl);
        this.groupBox3.Controls.Add(this.lbl_Port);
        this.groupBox3.Controls.Add(this.cmb_KindServer);
        this.groupBox3.Controls.Add(this.tb_Password);
        this.groupBox3.Controls.Add(this.lbl_Password);
        this.groupBox3.Controls.Add(this.tb_Server);
        this.groupBox3.Controls.Add(this.tb_ServerLogin);
        this.groupBox3.Controls.Add(this.lbl_Server);
        this.groupBox3.Controls.Add(this.lbl_Mail);
        this.groupBox3.Controls.Add(this.lbl_PortNum);
        this.groupBox3.Controls.Add(this.cb_AutoNoReply);
        this.groupBox3.Controls.Add(this.num_Port);
        this.groupBox3.Controls.Add(this.tb_Login);
        this.groupBox3.Controls.Add(this.lbl_Login);
        this.groupBox3.Controls.Add(this.tb_Recipient);
        this.groupBox3.Controls.Add(this.lbl_Recipient);
        this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
        this.groupBox3.Location = new System.Drawing.Point(12, 4);
        this.groupBox3.Name = "groupBox3";
        this.groupBox3.Size = new System.Drawing.Size(593, 152);
        this.groupBox3.TabIndex = 25;
        this.groupBox3.TabStop = false;
        this.groupBox3.Text = "Настройки отправки уведомлений о завершении фоновой компиляции";
        // 
        // btnSent
        // 
        this.btnSent.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
        this.btnSent.Location = new System.Drawing.Point(416, 113);
        this.btnSent.Name = "btnSent";
        this.btnSent.Size = new System.Drawing.Size(146, 25);
        this.btnSent.TabIndex = 65;
        this.btnSent.Text = "Тестовая отправка";
        this.btnSent.UseVisualStyleBackColor = true;
        this.btnSent.Click += new System.EventHandler(this.btnSent_Click);
        // 
        // linkMail
        // 
        this.linkMail.AutoSize = true;
        this.linkMail.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
        this.linkMail.Location = new System.Drawing.Point(172, 117);
        this.linkMail.Name = "linkMail";
        this.linkMail.Size = new System.Drawing.Size(157, 15);
        this.linkMail.TabIndex = 64;
        this.linkMail.TabStop = true;
        this.linkMail.Text = "Сообщить об ошибке в сети";
        this.linkMail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkMail_LinkClicked);
        // 
        // cb_Ssl
        // 
        this.cb_Ssl.AutoSize = true;
        this.cb_Ssl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
        this.cb_Ssl.Location = new System.Drawing.Point(419, 34);
        this.cb_Ssl.Name = "cb_Ssl";
        this.cb_Ssl.Size = new System.Drawing.Size(168, 19);
        this.cb_Ssl.TabIndex = 63;
        this.cb_Ssl.Text = "Использовать TLS/SSL";
        this.cb_Ssl.UseVisualStyleBackColor = true;
        // 
        // lbl_Port
        // 
        this.lbl_Port.AutoSize = true;
        this.lbl_Port.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
        this.lbl_Port.Location = new System.Drawing.Point(275, 17);
        this.lbl_Port.Name = "lbl_Port";
        this.lbl_Port.Size = new System.Drawing.Size(92, 15);
        this.lbl_Port.TabIndex = 62;
        this.lbl_Port.Text = "Вид сервера:";
        // 
        // cmb_KindServer
        // 
        this.cmb_KindServer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cmb_KindServer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
        this.cmb_KindServer.FormattingEnabled = true;
        this.cmb_KindServer.Items.AddRange(new object[] {
        "SMTP Server",
        "POP Server",
        "IMAP Server"});
        this.cmb_KindServer.Location = new System.Drawing.Point(275, 33);
        this.cmb_KindServer.Name = "cmb_KindServer";
        this.cmb_KindServer.Size = new System.Drawing.Size(135, 23);
        this.cmb_KindServer.TabIndex = 61;
        // 
        // tb_Password
        // 
        this.tb_Password.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
        this.tb_Password.Location = new System.Drawing.Point(416, 74);
        this.tb_Password.Name = "tb_Password";
        this.tb_Password.Size = new System.Drawing.Size(146, 23);
        this.tb_Password.TabIndex = 60;
        this.tb_Password.UseSystemPasswordChar = true;
        // 
        // lbl_Password
        // 
        this.lbl_Password.AutoSize = true;
        this.lbl_Password.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
        this.lbl_Password.Location = new System.Drawing.Point(416, 58);
        this.lbl_Password.Name = "lbl_Password";
        this.lbl_Password.Size = new System.Drawing.Size(37, 15);
        this.lbl_Password.TabIndex = 59;
        this.lbl_Password.Text = "Пароль";
        // 
        // tb_Server
        // 
        this.tb_Server.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
        this.tb_Server.Location = new System.Drawing.Point(11, 34);
        this.tb_Server.Name = "tb_Server";
        this.tb_Server.Size = new System.Drawing.Size(154, 23);
        this.tb_Server.TabIndex = 49;
        // 
        // tb_ServerLogin
        // 
        this.tb_ServerLogin.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
        this.tb_ServerLogin.Location = new System.Drawing.Point(275, 74);
        this.tb_ServerLogin.Name = StringTable.Get(-389151046);
        this.tb_ServerLogin.Size = new System.Drawing.Size(135, 23);
        this.tb_ServerLogin.TabIndex = 58;
        // 
        // lbl_Server
        // 
        this.lbl_Server.AutoSize = true;
        this.lbl_Server.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
        this.lbl_Server.Location = new System.Drawing.Point(275, 58);
        this.lbl_Server.Name = "lbl_Server";
        this.lbl_Server.Size = new System.Drawing.Size(102, 15);
        this.lbl_Server.TabIndex = 57;
        this.lbl_Server.Text = "Логин на сервере:";
        // 
        // lbl_Mail
        // 
        this.lbl_Mail.AutoSize = true;
        this.lbl_Mail.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
        this.lbl_Mail.Location = new System.Drawing.Point(8, 18);
        this.lbl_Mail.Name = "lbl_Mail";
        this.lbl_Mail.Size = new System.Drawing.Size(117, 15);
        this.lbl_Mail.TabIndex = 48;
        this.lbl_Mail.Text = "Сервер исходящей";
        // 
        // lbl_PortNum
        // 
        this.lbl_PortNum.AutoSize = true;
        this.lbl_PortNum.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
        this.lbl_PortNum.Location = new System.Drawing.Point(172, 18);
        this.lbl_PortNum.Name = StringTable.Get(-389151179);
        this.lbl_PortNum.Size = new System.Drawing.Size(62, 15);
        this.lbl_PortNum.TabIndex = 50;
        this.lbl_PortNum.Text = StringTable.Get(-389151174);
        // 
        // cb_AutoNoReply
        // 
        this.cb_AutoNoReply.AutoSize = true;
        this.cb_AutoNoReply.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
        this.cb_AutoNoReply.Location = new System.Drawing.Point(172, 74);
        this.cb_AutoNoReply.Name = "cb_AutoNoReply";
        this.cb_AutoNoReply.Size = new System.Drawing.Size(101, 19);
        this.cb_AutoNoReply.TabIndex = 56;
        this.cb_AutoNoReply.Text = "Авто ответ";
        this.cb_AutoNoReply.UseVisualStyleBackColor = true;
        this.cb_AutoNoReply.CheckedChanged += new System.EventHandler(this.cb_AutoNoReply_CheckedChanged);
        // 
        // num_Port
        // 
        this.num_Port.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
        this.num_Port.Location = new System.Drawing.Point(172, 34);
        this.num_Port.Maximum = new decimal(new int[] {
        999999,
        0,
        0,
        0});
        this.num_Port.Name = "num_Port";
        this.num_Port.Size = new System.Drawing.Size(58, 23);
        this.num_Port.TabIndex = 51;
        // 
        // tb_Login
        // 
        this.tb_Login.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
        this.tb_Login.Location = new System.Drawing.Point(11, 74);
        this.tb_Login.Name = "tb_Login";
        this.tb_Login.Size = new System.Drawing.Size(154, 23);
        this.tb_Login.TabIndex = 53;
        // 
        // lbl_Login
        // 
        this.lbl_Login.AutoSize = true;
        this.lbl_Login.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
        this.lbl_Login.Location = new System.Drawing.Point(8, 58);
        this.lbl_Login.Name = "lbl_Login";
        this.lbl_Login.Size = new System.Drawing.Size(100, 15);
        this.lbl_Login.TabIndex = 52;
        this.lbl_Login.Text = "Логин в системе почты";
        // 
        // tb_Recipient
        // 
        this.tb_Recipient.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
        this.tb_Recipient.Location = new System.Drawing.Point(11, 114);
        this.tb_Recipient.Name = "tb_Recipient";
        this.tb_Recipient.Size = new System.Drawing.Size(154, 23);
        this.tb_Recipient.TabIndex = 55;
        // 
        // lbl_Recipient
        // 
        this.lbl_Recipient.AutoSize = true;
        this.lbl_Recipient.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
        this.lbl_Recipient.Location = new System.Drawing.Point(11, 98);
        this.lbl_Recipient.Name = "lbl_Recipient";
        this.lbl_Recipient.Size = new System.Drawing.Size(101, 15);
        this.lbl_Recipient.TabIndex = 54;
        this.lbl_Recipient.Text = "Адрес получателя";
        // 
        // panel8
        // 
        this.panel8.BackColor = System.Drawing.Color.Wheat;
        this.panel8.Controls.Add(this.label106);
        this.panel8.Controls.Add(this.label116);
        this.panel8.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.panel8.Location = new System.Drawing.Point(3, 167);
        this.panel8.Name = "panel8";
        this.panel8.Size = new System.Drawing.Size(614, 39);
        this.panel8.TabIndex = 24;
        // 
        // label106
        // 
        this.label106.Dock = System.Windows.Forms.DockStyle.Fill;
        this.label106.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
        this.label106.Location = new System.Drawing.Point(40, 0);
        this.label106.Name = "label106";
        this.label106.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
        this.label106.Size = new System.Drawing.Size(574, 39);
        this.label106.TabIndex = 0;
        this.label106.Text = "При необходимости вы можете отказаться от получения этих уведомлений в настройках" +
" программы (Сервис — Настройки — Платформа).";
        // 
        // label116
        // 
        this.label116.AutoSize = true;
        this.label116.Dock = System.Windows.Forms.DockStyle.Left;
        this.label116.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
        this.label116.ForeColor = System.Drawing.Color.SteelBlue;
        this.label116.Location = new System.Drawing.Point(0, 0);
        this.label116.Name = "label116";
        this.label116.Padding = new System.Windows.Forms.Padding(3, 5, 0, 0);
        this.label116.Size = new System.Drawing.Size(40, 20);
        this.label116.TabIndex = 15;
        this.label116.Text = "Внимание";
        // 
        // toolStrip3
        // 
        this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.okToolStripButton,
        this.cancelToolStripButton});
        this.toolStrip3.Location = new System.Drawing.Point(0, 0);
        this.toolStrip3.Name = "toolStrip3";
        this.toolStrip3.ShowItemToolTips = false;
        this.toolStrip3.Size = new System.Drawing.Size(628, 25);
        this.toolStrip3.TabIndex = 5;
        this.toolStrip3.Text = "toolStrip3";
        // 
        // okToolStripButton
        // 
        this.okToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("okToolStripButton.Image")));
        this.okToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.okToolStripButton.Name = "okToolStripButton";
        this.okToolStripButton.Size = new System.Drawing.Size(57, 22);
        this.okToolStripButton.Text = "      &OK";
        this.okToolStripButton.Click += new System.EventHandler(this.okButton_Click);
        // 
        // cancelToolStripButton
        // 
        this.cancelToolStripButton.AutoToolTip = false;
        this.cancelToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("cancelToolStripButton.Image")));
        this.cancelToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.cancelToolStripButton.Name = "cancelToolStripButton";
        this.cancelToolStripButton.Size = new System.Drawing.Size(62, 22);
        this.cancelToolStripButton.Text = "О&тмена";
        this.cancelToolStripButton.Click += new System.EventHandler(this.cancelButton_Click);
        // 
        // FormMailAdminService
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(628, 243);
        this.Controls.Add(this.tabControl1);
        this.Controls.Add(this.toolStrip3);
        this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "FormMailAdminService";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Настройки почты пользователя фоновой компиляции";
        this.Load += new System.EventHandler(this.Form_Load);
        this.tabControl1.ResumeLayout(false);
        this.tabPage1.ResumeLayout(false);
        this.groupBox3.ResumeLayout(false);
        this.groupBox3.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.num_Port)).EndInit();
        this.panel8.ResumeLayout(false);
        this.panel8.PerformLayout();
        this.toolStrip3.ResumeLayout(false);
        this.toolStrip3.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

        #endregion
    }
}
