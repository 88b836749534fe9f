using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The choices made before the automatic run is installed: which text goes to the helper program
/// (GetFormat) and the time put into it (GetAmount), asked for in ReportOptionsForm.
/// </summary>
internal class ReportOptions
{
	private ImportController context;

	private OutputFormat format;

	private DateTime amount;

	public ReportOptions(ImportController context)
	{
		this.context = context;
		format = OutputFormat.Direktor;
		amount = DateTime.Now;
	}

	public OutputFormat GetFormat()
	{
		return format;
	}

	public void SetFormat(OutputFormat value)
	{
		format = value;
	}

	public DateTime GetAmount()
	{
		return amount;
	}

	public void SetAmount(DateTime value)
	{
		amount = value;
	}

	/// <summary>
	/// Returns true only when the dialog closes with OK.
	/// </summary>
	public bool ShowEditor()
	{
		using (ReportOptionsForm form = new ReportOptionsForm())
		{
			form.Settings(this);
			if (form.ShowDialog() == DialogResult.OK)
			{
				return true;
			}
		}

		return false;
	}
}

/// <summary>
/// Editor of a ReportOptions; OK writes the choices back.
/// </summary>
internal sealed class ReportOptionsForm : Form
{
	private ReportOptions settings;
	private ToolStrip toolStrip;
	private ToolStripButton okButton;
	private ToolStripButton cancelButton;
	private ComboBox formatComboBox;
	private DateTimePicker amountPicker;

	public ReportOptionsForm()
	{
		InitializeComponent();
	}

	public void Settings(ReportOptions settings)
	{
		this.settings = settings;
	}

	private void ReportOptionsForm_Load(object sender, EventArgs e)
	{
		formatComboBox.SelectedIndex = (int)settings.GetFormat();
		amountPicker.Value = settings.GetAmount();
	}

	private void okButton_Click(object sender, EventArgs e)
	{
		settings.SetFormat((OutputFormat)formatComboBox.SelectedIndex);
		settings.SetAmount(amountPicker.Value);
		DialogResult = DialogResult.OK;
	}

	private void cancelButton_Click(object sender, EventArgs e)
	{
		DialogResult = DialogResult.Cancel;
	}

	private void InitializeComponent()
	{
		toolStrip = new ToolStrip();
		okButton = new ToolStripButton();
		cancelButton = new ToolStripButton();
		formatComboBox = new ComboBox();
		amountPicker = new DateTimePicker();
		toolStrip.SuspendLayout();
		SuspendLayout();
		toolStrip.Items.AddRange(new ToolStripItem[] { okButton, cancelButton });
		toolStrip.Location = new Point(0, 0);
		toolStrip.Name = StringTable.Get(-389131146);
		toolStrip.ShowItemToolTips = false;
		toolStrip.Size = new Size(300, 25);
		toolStrip.TabIndex = 2;
		okButton.Name = StringTable.Get(-389147563);
		okButton.Text = StringTable.Get(-389147559);
		okButton.Click += new EventHandler(okButton_Click);
		cancelButton.Name = StringTable.Get(-389130613);
		cancelButton.Text = StringTable.Get(-389147550);
		cancelButton.Click += new EventHandler(cancelButton_Click);
		formatComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
		formatComboBox.Items.AddRange(new object[] { OutputFormat.Direktor, OutputFormat.GlavenCexnoker, OutputFormat.OsnovenCexnoker });
		formatComboBox.Location = new Point(12, 37);
		formatComboBox.Size = new Size(160, 23);
		formatComboBox.TabIndex = 0;
		amountPicker.Format = DateTimePickerFormat.Time;
		amountPicker.ShowUpDown = true;
		amountPicker.Location = new Point(184, 37);
		amountPicker.Size = new Size(104, 23);
		amountPicker.TabIndex = 1;
		AutoScaleDimensions = new SizeF(7f, 15f);
		AutoScaleMode = AutoScaleMode.Font;
		ClientSize = new Size(300, 74);
		Controls.Add(formatComboBox);
		Controls.Add(amountPicker);
		Controls.Add(toolStrip);
		Font = new Font(StringTable.Get(-389129856), 9f);
		FormBorderStyle = FormBorderStyle.FixedSingle;
		MaximizeBox = false;
		MinimizeBox = false;
		ShowInTaskbar = false;
		StartPosition = FormStartPosition.CenterParent;
		Load += new EventHandler(ReportOptionsForm_Load);
		toolStrip.ResumeLayout(false);
		toolStrip.PerformLayout();
		ResumeLayout(false);
		PerformLayout();
	}
}
