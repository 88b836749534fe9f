using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// J15 and J16: the preview's debtor and document menus.
/// </summary>
public class MenuTests
{
	// J15: ignoring a debtor's addresses and deleting one from the ignored list both look the
	// address up with a hidden filter (EmailSettingsStore.cs:189 and :237) and stop there, before
	// anything is added, removed or saved.
	[Fact]
	public void IgnoredAddressesStopAtTheHiddenFilter()
	{
		EmailSettingsStore store = new EmailSettingsStore(new ImportController());
		TestSession.AssertStops(-389137916, () => store.ValidateEmailList("a@example.cz;b@example.cz"));
		TestSession.AssertStops(-389137916, () => store.RemoveIgnoredEmail("a@example.cz"));
		Assert.Equal(0, store.GetDataSet().Tables[StringTable.Get(-389150241)].Rows.Count);
	}

	// J16: a note and an exclusion stop the same way (EmailSettingsStore.cs:139 and :254).
	[Fact]
	public void NoteAndExclusionStopAtTheHiddenFilter()
	{
		EmailSettingsStore store = new EmailSettingsStore(new ImportController());
		TestSession.AssertStops(-389137715, () => store.SetAlias("2024/FV001", "called"));
		TestSession.AssertStops(-389137916, () => store.SetExcludedDebtor("2024/FV001", true));
	}

	// J15: the debtor's address edited through InputDialog; a bad one keeps the dialog open.
	[Fact]
	public void InputDialogRefusesAnInvalidAddress()
	{
		ImportController session = new ImportController();
		session.SetInteractive(true);
		RenameDialog model = new RenameDialog(session, "old@example.cz", "caption");
		using (InputDialog dialog = new InputDialog())
		{
			dialog.Settings = model;
			dialog.Show();
			TextBox box = TestSession.Field<TextBox>(dialog, "valueTextBox");
			ToolStripButton ok = TestSession.Field<ToolStripButton>(dialog, "okButton");
			box.Text = "no-address";
			ok.PerformClick();
			Assert.Equal(DialogResult.None, dialog.DialogResult);
			Assert.Equal("old@example.cz", model.GetValue());
			box.Text = "new@example.cz";
			ok.PerformClick();
			Assert.Equal(DialogResult.OK, dialog.DialogResult);
			Assert.Equal("new@example.cz", model.GetValue());
		}
	}

	// J16: with the user's right to issued invoices set to None the viewer is never created;
	// the refusal goes to the log (a session shows no message boxes).
	[Fact]
	public void ViewerBlockedWhileTheRightIsNone()
	{
		using (TestSession session = new TestSession())
		{
			string rights = Path.Combine(session.Folder, "data", "novak.csv");
			string[] lines = File.ReadAllLines(rights);
			int column = Array.IndexOf(lines[0].Split(';'), StringTable.Get(-389120279) + ":int");
			string[] values = lines[1].Split(';');
			values[column] = ((int)FileStatus.None).ToString();
			lines[1] = string.Join(";", values);
			File.WriteAllLines(rights, lines);
			session.Controller.SetValidator(new DataValidator(session.Controller.GetRunData().GetProgram()));
			Assert.True(session.Controller.GetValidator().cal());
			new ObjectViewerLauncher(session.Controller, RecordKind.IssuedInvoice, 8, 2025, null).Launch();
			Assert.Contains(string.Format(StringTable.Get(-389063408), StringTable.Get(-389103521)), TestSession.Log(session));
		}
	}
}
