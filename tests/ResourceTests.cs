using System;
using System.Windows.Forms;
using Xunit;

public class ResourceTests
{
	// Each form and control reads its embedded resources while it is built: a missing key or one
	// of the wrong kind throws here.
	[Theory]
	[InlineData(typeof(ConfigForm))]
	[InlineData(typeof(ConfirmDialog))]
	[InlineData(typeof(EditDialog))]
	[InlineData(typeof(EmailEntryForm))]
	[InlineData(typeof(InputDialog))]
	[InlineData(typeof(InvoiceListControl))]
	[InlineData(typeof(ItemPickerForm))]
	[InlineData(typeof(MainForm))]
	[InlineData(typeof(MainForm3))]
	[InlineData(typeof(OptionsForm))]
	[InlineData(typeof(PaymentApprovalForm))]
	[InlineData(typeof(RecordBrowserForm))]
	[InlineData(typeof(RecordListForm))]
	[InlineData(typeof(SettingsForm2))]
	[InlineData(typeof(SettingsForm3))]
	[InlineData(typeof(TextPickerControl))]
	public void FormsAreBuiltFromTheirResources(Type type)
	{
		using (Control control = (Control)Activator.CreateInstance(type))
		{
			Assert.NotNull(control);
		}
	}

	[Fact]
	public void MainWindowAndLocalizedTextsAreBuiltFromTheirResources()
	{
		using (MainForm2 form = new MainForm2(new ImportController()))
		{
			Assert.NotNull(form.Icon);
		}

		Assert.Equal(string.Empty, LocalizedText.GetString1());
	}
}
