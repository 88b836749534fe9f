using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// The preview's debtor and document menus.
/// </summary>
public class MenuTests
{
	// Ignoring a debtor's addresses and deleting one from the ignored list both look the
	// address up with a hidden filter (EmailSettingsStore.cs:184 and :224) and stop there, before
	// anything is added, removed or saved.
	[Fact]
	public void IgnoredAddressesStopAtTheHiddenFilter()
	{
		EmailSettingsStore store = new EmailSettingsStore(new ImportController());
		TestSession.AssertStops(-389137916, () => store.ValidateEmailList("a@example.cz;b@example.cz"));
		TestSession.AssertStops(-389137916, () => store.RemoveIgnoredEmail("a@example.cz"));
		Assert.Equal(0, store.GetDataSet().Tables[StringTable.Get(-389150241)].Rows.Count);
	}

	// A data file that cannot be read leaves the store's tables in place, so a later
	// save keeps them.
	[Fact]
	public void UnreadableStoreFileKeepsTheTablesForTheNextSave()
	{
		using (TestSession session = new TestSession())
		{
			File.WriteAllText(session.Controller.FormatDataName(), "not xml");
			EmailSettingsStore store = new EmailSettingsStore(session.Controller);
			Assert.False(store.LoadData());
			Assert.True(store.SaveData());
			EmailSettingsStore reloaded = new EmailSettingsStore(session.Controller);
			Assert.True(reloaded.LoadData());
			Assert.NotNull(reloaded.GetDataSet().Tables[StringTable.Get(-389150241)]);
		}
	}

	// An attached file that is no longer there shows the error and gives the cursor back.
	[Fact]
	public void OpeningAMissingAttachedFileShowsTheError()
	{
		using (TestSession session = new TestSession())
		using (MainForm3 preview = new MainForm3())
		{
			ReportExporter exporter = new ReportExporter(session.Controller, new PageRangeDialog(session.Controller, DelayMode.Unpaid), null, false);
			preview.SetContext(exporter);
			DataTable debtors = exporter.Job().GetDataSet().Tables[StringTable.Get(-389122948)];
			DataRow row = debtors.NewRow();
			row[StringTable.Get(-389129542)] = Guid.NewGuid();
			row[StringTable.Get(-389113637)] = Path.Combine(session.Folder, "moved.pdf");
			debtors.Rows.Add(row);
			typeof(MainForm3).GetField("debtorsSource", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(preview, new BindingSource(exporter.Job().GetDataSet(), StringTable.Get(-389122948)));
			typeof(MainForm3).GetMethod("OpenFile", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(preview, null);
			Assert.Equal(Cursors.Default, preview.Cursor);
			Assert.Contains(new System.ComponentModel.Win32Exception(2).Message, TestSession.Log(session));
		}
	}

	// A note and an exclusion stop the same way (EmailSettingsStore.cs:136 and :238).
	[Fact]
	public void NoteAndExclusionStopAtTheHiddenFilter()
	{
		EmailSettingsStore store = new EmailSettingsStore(new ImportController());
		TestSession.AssertStops(-389137715, () => store.SetAlias("2024/FV001", "called"));
		TestSession.AssertStops(-389137916, () => store.SetExcludedDebtor("2024/FV001", true));
	}

	// The debtor's address edited through InputDialog; a bad one keeps the dialog open.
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

	// With the user's right to issued invoices set to None the viewer is never created;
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
			Assert.True(session.Controller.GetValidator().LoadRights());
			new ObjectViewerLauncher(session.Controller, RecordKind.IssuedInvoice, 8, 2025, null).Launch();
			Assert.Contains(string.Format(StringTable.Get(-389063408), StringTable.Get(-389103521)), TestSession.Log(session));
		}
	}
}
