/// <summary>
/// Shows a modal yes/no prompt with a message and an optional link, and returns DialogResult.Yes or
/// No to the caller. The caller sets Message and LinkUrl before showing the form. Load copies them
/// into the labels and hides the link row when the URL is null or empty. After the form is first
/// shown, a two-second timer fires once to bring the window forward. Each button or link action
/// stops that timer first, so it cannot fire after a choice has been made. Clicking the link opens
/// it through the shell and then counts as Yes.
/// </summary>
internal sealed class ConfirmDialog : System.Windows.Forms.Form
{
    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.PictureBox iconPictureBox;

    private System.Windows.Forms.Label messageLabel;

    private System.Windows.Forms.Button yesButton;

    private System.Windows.Forms.Button noButton;

    private System.Windows.Forms.Timer activationTimer;

    private System.Windows.Forms.Label linkCaptionLabel;

    private System.Windows.Forms.LinkLabel linkLabel;

    private LicenseChecker context;

    private string message;

    private string linkUrl;

    [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SystemParametersInfo")]
    public static extern bool SystemParametersInfo(uint action, uint param, uint value, uint flags);

    [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
    public static extern bool SetForegroundWindow(System.IntPtr handle);

    [System.Runtime.InteropServices.DllImport("User32.dll", EntryPoint = "ShowWindowAsync")]
    private static extern bool ShowWindowAsync(System.IntPtr handle, int command);

    public ConfirmDialog()
    {
        InitializeComponent();
    }

    public LicenseChecker Context
    {
        get
        {
            return context;
        }
        set
        {
            context = value;
        }
    }

    public string Message
    {
        get
        {
            return message;
        }
        set
        {
            message = value;
        }
    }

    public string LinkUrl
    {
        get
        {
            return linkUrl;
        }
        set
        {
            linkUrl = value;
        }
    }

    private void ConfirmDialog_Load(object sender, System.EventArgs e)
    {
        ApplyTexts();
    }

    private void ApplyTexts()
    {
        messageLabel.Text = Message;
        // The caption and the link label are shown or hidden together, so the link text assigned
        // below is visible only when a URL exists.
        bool hasLink = !string.IsNullOrEmpty(LinkUrl);
        linkCaptionLabel.Visible = hasLink;
        linkLabel.Visible = hasLink;
        linkLabel.Text = LinkUrl;
    }

    private void YesButton_Click(object sender, System.EventArgs e)
    {
        ConfirmYes();
    }

    private void ConfirmYes()
    {
        StopActivationTimer();
        // Setting DialogResult closes the modal form. The timer is stopped first so its tick
        // cannot act on a closing form.
        DialogResult = System.Windows.Forms.DialogResult.Yes;
    }

    private void NoButton_Click(object sender, System.EventArgs e)
    {
        ConfirmNo();
    }

    private void ConfirmNo()
    {
        StopActivationTimer();
        // The designer gives noButton a DialogResult of Cancel, but the button applies that before
        // raising Click, and this handler then replaces it with No. Escape goes through the same
        // button and also ends as No. Closing the window by other means leaves Cancel.
        DialogResult = System.Windows.Forms.DialogResult.No;
    }

    private void ActivateWindow()
    {
        try
        {
            // Only a minimized window takes this path. SystemParametersInfo is called with zeros,
            // the window is restored with command 1 and brought to the foreground, and then
            // SystemParametersInfo is called again with 200000 values. Any exception in this
            // method is swallowed.
            if (WindowState == System.Windows.Forms.FormWindowState.Minimized)
            {
                SystemParametersInfo(8193u, 0u, 0u, 3u);
                ShowWindowAsync(this.Handle, 1);
                SetForegroundWindow(this.Handle);
                SystemParametersInfo(8193u, 200000u, 200000u, 3u);
            }

            // Switching TopMost on and then off raises the form above other windows without
            // leaving it pinned there.
            TopMost = true;
            TopMost = false;
        }
        catch
        {
        }
    }

    private void StartActivationTimer()
    {
        activationTimer.Enabled = true;
    }

    private void StopActivationTimer()
    {
        activationTimer.Enabled = false;
    }

    private void ConfirmDialog_Shown(object sender, System.EventArgs e)
    {
        // The timer starts only after the first showing. With Interval 2000, its tick comes about
        // two seconds later.
        StartActivationTimer();
    }

    private void ActivationTimer_Tick(object sender, System.EventArgs e)
    {
        // Stopping the timer before activating makes the tick fire once.
        StopActivationTimer();
        ActivateWindow();
    }

    private void LinkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
    {
        StopActivationTimer();
        System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
        startInfo.UseShellExecute = true;
        // The link label holds LinkUrl from ApplyTexts, formatted here into a string-table
        // pattern. If Process.Start throws, ConfirmYes is never reached and the dialog stays open.
        startInfo.FileName = string.Format(StringTable.bih(-389135799), linkLabel.Text);
        System.Diagnostics.Process.Start(startInfo);
        ConfirmYes();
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
    /// The timer is registered in components so Dispose releases it. yesButton is the AcceptButton
    /// and noButton the CancelButton.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfirmDialog));
        iconPictureBox = new System.Windows.Forms.PictureBox();
        messageLabel = new System.Windows.Forms.Label();
        yesButton = new System.Windows.Forms.Button();
        noButton = new System.Windows.Forms.Button();
        activationTimer = new System.Windows.Forms.Timer(components);
        linkCaptionLabel = new System.Windows.Forms.Label();
        linkLabel = new System.Windows.Forms.LinkLabel();
        ((System.ComponentModel.ISupportInitialize)(iconPictureBox)).BeginInit();
        this.SuspendLayout();
        iconPictureBox.Image = (System.Drawing.Image)resources.GetObject(StringTable.bih(-389135781));
        iconPictureBox.Location = new System.Drawing.Point(14, 14);
        iconPictureBox.Name = StringTable.bih(-389135759);
        iconPictureBox.Size = new System.Drawing.Size(32, 32);
        iconPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
        iconPictureBox.TabIndex = 0;
        iconPictureBox.TabStop = false;
        messageLabel.Location = new System.Drawing.Point(63, 14);
        messageLabel.Name = StringTable.bih(-389134975);
        messageLabel.Size = new System.Drawing.Size(395, 207);
        messageLabel.TabIndex = 1;
        messageLabel.Text = StringTable.bih(-389129871);
        yesButton.Location = new System.Drawing.Point(276, 233);
        yesButton.Name = StringTable.bih(-389134946);
        yesButton.Size = new System.Drawing.Size(87, 27);
        yesButton.TabIndex = 2;
        yesButton.Text = StringTable.bih(-389134941);
        yesButton.UseVisualStyleBackColor = true;
        yesButton.Click += new System.EventHandler(YesButton_Click);
        noButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        noButton.Location = new System.Drawing.Point(371, 233);
        noButton.Name = StringTable.bih(-389134923);
        noButton.Size = new System.Drawing.Size(87, 27);
        noButton.TabIndex = 3;
        noButton.Text = StringTable.bih(-389134919);
        noButton.UseVisualStyleBackColor = true;
        noButton.Click += new System.EventHandler(NoButton_Click);
        activationTimer.Interval = 2000;
        activationTimer.Tick += new System.EventHandler(ActivationTimer_Tick);
        linkCaptionLabel.AutoSize = true;
        linkCaptionLabel.Location = new System.Drawing.Point(14, 239);
        linkCaptionLabel.Name = StringTable.bih(-389134910);
        linkCaptionLabel.Size = new System.Drawing.Size(98, 15);
        linkCaptionLabel.TabIndex = 4;
        linkCaptionLabel.Text = StringTable.bih(-389134895);
        linkLabel.AutoSize = true;
        linkLabel.Location = new System.Drawing.Point(114, 239);
        linkLabel.Name = StringTable.bih(-389134871);
        linkLabel.Size = new System.Drawing.Size(15, 15);
        linkLabel.TabIndex = 5;
        linkLabel.TabStop = true;
        linkLabel.Text = StringTable.bih(-389129871);
        linkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabel_LinkClicked);
        AcceptButton = yesButton;
        this.AutoScaleDimensions = new System.Drawing.SizeF(7f, 15f);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        CancelButton = noButton;
        ClientSize = new System.Drawing.Size(472, 272);
        this.Controls.Add(linkLabel);
        this.Controls.Add(linkCaptionLabel);
        this.Controls.Add(noButton);
        this.Controls.Add(yesButton);
        this.Controls.Add(messageLabel);
        this.Controls.Add(iconPictureBox);
        this.Font = new System.Drawing.Font(StringTable.bih(-389129856), 9f);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        Icon = (System.Drawing.Icon)resources.GetObject(StringTable.bih(-389133159));
        KeyPreview = true;
        MaximizeBox = false;
        MinimizeBox = false;
        this.Name = StringTable.bih(-389134855);
        StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = StringTable.bih(-389135087);
        Load += new System.EventHandler(this.ConfirmDialog_Load);
        Shown += new System.EventHandler(ConfirmDialog_Shown);
        ((System.ComponentModel.ISupportInitialize)(iconPictureBox)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
