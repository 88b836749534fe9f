using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// The report criteria edited in SettingsForm; the parts joined there (the list window of
/// ReportRequest, OptionsForm through EmailReportSettings).
/// </summary>
public class CriteriaTests
{
	// The main window's out button opens the criteria of the chosen mode (delayed), OK saves
	// them, and the next dialog of that mode loads what was saved.
	[Fact]
	public void CriteriaSavedInTheFormAreWhatTheNextDialogOfTheModeLoads()
	{
		using (TestSession session = new TestSession())
		{
			TestSession.WhenShown<SettingsForm>(form =>
			{
				TestSession.Field<CheckBox>(form, "useDefaultsCheckBox").Checked = true;
				TestSession.Field<NullableDatePicker>(form, "startDatePicker").CurrentDate(new DateTime(2026, 1, 1));
				TestSession.Field<CheckBox>(form, "collateCheckBox").Checked = true;
				TestSession.Field<NumericUpDown>(form, "copiesUpDown").Value = 5;
				TestSession.Field<NumericUpDown>(form, "scaleUpDown").Value = 1.5m;
				TestSession.Field<ComboBox>(form, "outputComboBox").SelectedIndex = (int)FileMode2.Activity;
				TestSession.Field<TextBox>(form, "deviceTextBox").Text = "boss@example.cz";
				TestSession.Field<CheckBox>(form, "layoutCheckBox").Checked = true;
				TestSession.Field<ToolStripButton>(form, "okButton").PerformClick();
			});
			Seeded(session);
			using (MainForm2 main = new MainForm2(session.Controller))
			{
				TestSession.Field<RadioButton>(main, "delayedRadioButton").Checked = true;
				TestSession.Field<ToolStripButton>(main, "outButton").PerformClick();
			}

			PageRangeDialog loaded = new PageRangeDialog(session.Controller, DelayMode.Overdue);
			loaded.LoadSettings();
			Assert.True(loaded.GetUseDefaults());
			Assert.Equal(new DateTime(2026, 1, 1), loaded.GetStartDate());
			Assert.Equal(DateTime.MinValue, loaded.GetEndDate());
			Assert.True(loaded.GetCollate());
			Assert.Equal(5, loaded.GetCopies());
			Assert.Equal(1.5m, loaded.GetScale());
			Assert.Equal(FileMode2.Activity, loaded.GetOutput());
			Assert.Equal("boss@example.cz", loaded.GetDevice());
			Assert.Equal(PageLayout.Attachment, loaded.GetLayout());
		}
	}

	// A ranges list ParseRanges refuses keeps the form open and saves nothing. A list it would take
	// stops at its hidden row filter (PageRangeDialog.cs:690).
	[Fact]
	public void ABadRangeListIsRefusedBeforeOk()
	{
		string message;
		Assert.Null(PageRangeDialog.ParseRanges("5,10", out message));
		Assert.Equal(StringTable.Get(-389112878), message);
		TestSession.AssertStops(-389113545, () => PageRangeDialog.ParseRanges("0,30", out message));

		using (TestSession session = new TestSession())
		{
			DialogResult afterOk = DialogResult.OK;
			TestSession.WhenShown<SettingsForm>(form =>
			{
				TextBox ranges = TestSession.Field<TextBox>(form, "rangesTextBox");
				ranges.Text = "0,x";
				ranges.Modified = true;
				TestSession.Field<TextBox>(form, "deviceTextBox").Text = "boss@example.cz";
				TestSession.Field<ToolStripButton>(form, "okButton").PerformClick();
				afterOk = form.DialogResult;
				TestSession.Field<ToolStripButton>(form, "cancelButton").PerformClick();
			});
			Assert.False(Seeded(session).ShowEditor());
			Assert.Equal(DialogResult.None, afterOk);
			Assert.Equal(string.Empty, Load(session).GetDevice());
		}
	}

	// A list's "..." opens NameListEditor's ItemPickerForm on the list, and OK joins the names
	// back into the criterion. Picking from the MonS3 list stops in ReportRequest.LoadRecords: the
	// all-columns marker (MonS3DataHelper.cs:56) and the year condition (ReportRequest.cs:455) are
	// hidden texts.
	[Fact]
	public void AListsButtonOpensThePickerUpToTheHiddenCondition()
	{
		using (TestSession session = new TestSession())
		{
			Exception stop = null;
			TestSession.WhenShown<SettingsForm>(form =>
			{
				TextPickerControl footer = TestSession.Field<TextPickerControl>(form, "footerPicker");
				footer.SetText("Středisko Praha");
				footer.BrowseButton.PerformClick();
				TestSession.Field<ToolStripButton>(form, "okButton").PerformClick();
			});
			TestSession.WhenShown<ItemPickerForm>(picker =>
			{
				stop = Record.Exception(() => TestSession.Field<ToolStripButton>(picker, "mbnRecord").PerformClick());
				TestSession.Field<ToolStripButton>(picker, "mbnSave").PerformClick();
			});
			Assert.True(Seeded(session).ShowEditor());
			Assert.Contains(nameof(ReportRequest.LoadRecords), stop.StackTrace);
			Assert.Equal("Středisko Praha", Load(session).GetFooter());
		}
	}

	// The list window shows ReportRequest's table and hands the marked row back; its column
	// GetHeader() is what ItemPickerForm adds to the ';' list.
	[Fact]
	public void TheRowChosenInTheRequestsListIsHandedBack()
	{
		using (TestSession session = new TestSession())
		{
			ReportRequest request = new ReportRequest(session.Controller, ItemKind.in_department, true);
			DataTable list = new DataTable();
			list.Columns.Add(StringTable.bih(-389129542), typeof(Guid)).Caption = string.Empty;
			list.Columns.Add(request.GetHeader(), typeof(string));
			list.Rows.Add(Guid.NewGuid(), "Středisko Praha");
			list.Rows.Add(Guid.NewGuid(), "Středisko Brno");
			request.SetTable(list);
			using (ReportDialog dialog = new ReportDialog())
			{
				dialog.SetRequest(request);
				dialog.Show();
				DataGridView grid = TestSession.Field<lcdgv.LCGrid>(dialog, "listGrid").dgwMain;
				grid.CurrentCell = grid.Rows[1].Cells[1];
				// A click inside the first row's header marks it; the marked row wins over the current one.
				Rectangle first = grid.GetRowDisplayRectangle(0, false);
				typeof(DataGridView).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid,
					new object[] { new MouseEventArgs(MouseButtons.Left, 1, first.X + grid.RowHeadersWidth / 2, first.Y + first.Height / 2, 0) });
				TestSession.Field<ToolStripButton>(dialog, "okButton").PerformClick();
				Assert.Equal(DialogResult.OK, dialog.DialogResult);
			}
			Assert.Equal("Středisko Praha", request.GetSelectedRows().Single()[request.GetHeader()]);
		}
	}

	// OptionsForm opened from the criteria (combined address mode); its choice is saved with
	// the criteria and is what PageLoader reads back.
	[Fact]
	public void TheAddressChoiceReachesThePageLoader()
	{
		using (TestSession session = new TestSession())
		{
			TestSession.WhenShown<SettingsForm>(form =>
			{
				TestSession.Field<ComboBox>(form, "colorModeComboBox").SelectedIndex = (int)MatchMode.Combined;
				TestSession.Field<Button>(form, "summaryButton").PerformClick();
				TestSession.Field<ToolStripButton>(form, "okButton").PerformClick();
			});
			TestSession.WhenShown<OptionsForm>(form =>
			{
				TestSession.Field<CheckBox>(form, "sendToSelfCheckBox").Checked = true;
				TestSession.Field<CheckBox>(form, "includeDetailsCheckBox").Checked = true;
				TestSession.Field<ToolStripButton>(form, "okButton").PerformClick();
			});
			Assert.True(Seeded(session).ShowEditor());

			PageRangeDialog loaded = Load(session);
			Assert.Equal(MatchMode.Combined, loaded.GetColorMode());
			EmailReportSettings read = TestSession.Field<EmailReportSettings>(new PageLoader(session.Controller, loaded), "reportSettings");
			Assert.True(read.GetSendToSelf());
			Assert.True(read.GetIncludeDetails());
			Assert.False(read.GetIncludeTotals());
		}
	}

	// The criteria dialog of the main window's immediate mode, its store seeded with a saved set:
	// LoadSettings cannot read the hidden default of the decimal (PageRangeDialog.cs:879).
	static PageRangeDialog Seeded(TestSession session)
	{
		new PageRangeDialog(session.Controller, DelayMode.Unpaid).SaveSettings();
		return new PageRangeDialog(session.Controller, DelayMode.Unpaid);
	}

	static PageRangeDialog Load(TestSession session)
	{
		PageRangeDialog dialog = new PageRangeDialog(session.Controller, DelayMode.Unpaid);
		dialog.LoadSettings();
		return dialog;
	}

}
