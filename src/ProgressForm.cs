using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Small window that shows what the session is doing while no other window is up.
/// </summary>
internal sealed class ProgressForm : Form
{
	private Label textLabel;

	private ProgressBar progressBar;

	public ProgressForm(ImportController controller)
	{
		InitializeComponent();
		Text = controller.GetAppName();
	}

	public void SetStatusText(string text)
	{
		textLabel.Text = text;
	}

	/// <summary>
	/// Shows the bar; without it only the text is shown.
	/// </summary>
	public void SetProgressBarVisible(bool showPercent)
	{
		progressBar.Visible = showPercent;
	}

	private void InitializeComponent()
	{
		this.textLabel = new System.Windows.Forms.Label();
		this.progressBar = new System.Windows.Forms.ProgressBar();
		this.SuspendLayout();
		//
		// textLabel
		//
		this.textLabel.Location = new System.Drawing.Point(12, 12);
		this.textLabel.Name = "textLabel";
		this.textLabel.Size = new System.Drawing.Size(296, 20);
		this.textLabel.TabIndex = 0;
		//
		// progressBar
		//
		this.progressBar.Location = new System.Drawing.Point(12, 40);
		this.progressBar.Name = "progressBar";
		this.progressBar.Size = new System.Drawing.Size(296, 16);
		this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
		this.progressBar.TabIndex = 1;
		this.progressBar.Visible = false;
		//
		// ProgressForm
		//
		this.ClientSize = new System.Drawing.Size(320, 68);
		this.ControlBox = false;
		this.Controls.Add(this.textLabel);
		this.Controls.Add(this.progressBar);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.Name = "ProgressForm";
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.ResumeLayout(false);
	}
}
