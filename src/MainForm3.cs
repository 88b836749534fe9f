/*
 * Shows the job's data in one of two modes chosen from the job settings. One mode is a single
 * overdue grid on its own tab. The other is a master grid with a linked details grid and a summary
 * chart. Initialize must run after SetContext. It takes three buttons from the host's tool strip,
 * wires their clicks, then calls ShowOverdue or ShowDebtors, which build the grid columns, bind
 * them through BindingSources to the job DataSet and restore layout and sort from the settings
 * store. Menu, grid and button handlers act on the current or selected rows through helper classes
 * and write results back into the bound DataRows. On close, SaveState unhooks the buttons and
 * stores layout, sort and panel visibility under the same keys the show methods read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Every control is created in InitializeComponent from the constructor, but nothing is data-bound
/// and no toolbar button is known until Initialize runs.
/// </summary>
internal sealed class MainForm3 : Form
{
	/// <summary>
	/// These buttons belong to the host's tool strip, not to this form, and stay null until
	/// Initialize finds them; SaveState checks each for null before unhooking it.
	/// </summary>
	private ToolStripButton? reportButton;
	private ToolStripButton? sendButton;
	private ToolStripButton? printButton;
	/// <summary>
	/// Binds mainGrid to the master table; detailsSource is chained to it, so the details grid
	/// follows whichever master row is current.
	/// </summary>
	private BindingSource? debtorsSource;
	/// <summary>
	/// Only the sources for the mode picked in Initialize are created: overdueSource in ByDebtor
	/// mode, debtorsSource and detailsSource otherwise; the rest stay null.
	/// </summary>
	private BindingSource? detailsSource, overdueSource;
	/// <summary>
	/// The two visibility flags mirror the panels so SaveState can persist them; isLoading is true
	/// from the start of Initialize until the chosen show method finishes, which keeps scroll
	/// events from calling UpdateButtons before the sources exist.
	/// </summary>
	private bool summaryVisible = true, detailsVisible = true, isLoading;
	private IContainer components;
	private Panel summaryPanel;
	private Panel summaryHeaderPanel;
	private PictureBox summaryIcon;
	private Label summaryTitleLabel;
	private Panel detailsPanel;
	private lcdgv.LCGrid detailsGrid;
	private Panel detailsHeaderPanel;
	private PictureBox detailsIcon;
	private Label addressLabel;
	private Panel mainPanel;
	private lcdgv.LCGrid mainGrid;
	private Panel mainHeaderPanel;
	private PictureBox mainIcon;
	private Label mainTitleLabel;
	private SummaryChartControl summaryChart;
	private GuardedTabControl tabControl;
	private TabPage mainTab;
	private Splitter splitter;
	private TabPage overdueTab;
	private Button hideSummaryButton;
	private LinkLabel showSummaryLink;
	private Panel detailsButtonPanel;
	private Button hideDetailsButton;
	private LinkLabel showDetailsLink;
	private Label detailsTitleLabel;
	private Panel legendPanel;
	private Label legendLabel1;
	private Label legendTitleLabel;
	private ImageList iconImageList;
	private PictureBox legendIcon1;
	private PictureBox legendIcon2;
	private Label legendLabel2;
	private ContextMenuStrip detailsMenu;
	private ToolStripMenuItem toggleMenuItem;
	private ToolStripMenuItem editMenuItem;
	private ContextMenuStrip mainMenu;
	private ToolStripMenuItem deleteMenuItem;
	private ToolStripMenuItem checkMenuItem;
	private Label legendNoteLabel;
	private Label legendBadgeLabel;
	private ToolStripMenuItem renameMenuItem;
	private ToolStripMenuItem openFileMenuItem;
	private ToolStripSeparator menuSeparator;
	private ToolStripMenuItem selectAllMenuItem;
	private ToolStripMenuItem unselectAllMenuItem;
	private Panel overduePanel;
	private lcdgv.LCGrid overdueGrid;
	private Panel overdueLegendPanel;
	private Label overdueLegendLabel;
	private Label overdueLegendTitleLabel;
	private Panel overdueHeaderPanel;
	private PictureBox overdueIcon;
	private Label overdueTitleLabel;
	private ToolStripMenuItem openCardMenuItem;
	private Label legendLabel3;
	private PictureBox legendIcon3;
	/// <summary>
	/// Set through SetContext; every data, settings and tool strip access goes through it, so it
	/// has to be set before Initialize.
	/// </summary>
	private ReportExporter context;

	/// <summary>
	/// Only builds the controls; the form shows no data until SetContext and Initialize have been
	/// called.
	/// </summary>
	public MainForm3()
	{
		InitializeComponent();
	}

	// Мои значения
	private bool IsSummaryVisible()
	{
		return summaryVisible;
	}

	/// <summary>
	/// Keeps the flag, the panel and the show link in step: the link is visible exactly when the
	/// panel is hidden, so the user can always bring the panel back.
	/// </summary>
	private void SetSummaryVisible(bool value)
	{
		summaryVisible = value;
		summaryPanel.Visible = value;
		showSummaryLink.Visible = !value;
	}

	private bool IsDetailsVisible()
	{
		return detailsVisible;
	}

	/// <summary>
	/// Besides the panel and link, also hides the splitter and changes mainPanel docking: docked
	/// Top at its designed height while details show, Fill when they are hidden so the master grid
	/// takes the freed space.
	/// </summary>
	private void SetDetailsVisible(bool value)
	{
		detailsVisible = value;
		detailsPanel.Visible = value;
		showDetailsLink.Visible = !value;
		splitter.Visible = value;
		if (value)
			mainPanel.Dock = DockStyle.Top;
		else
			mainPanel.Dock = DockStyle.Fill;
	}

	// Методы формы
	public ReportExporter GetContext()
	{
		// Вернуть значения
		return context;
	}

	public void SetContext(ReportExporter value)
	{
		// Установить значения
		context = value;
	}

	/// <summary>
	/// Finds each button by name in the host tool strip and takes element [0] of the result, so a
	/// name that is not present throws. It then sets the text, makes the button visible and
	/// subscribes its Click, and finally returns whatever the mode-specific show method returns.
	/// </summary>
	public bool Initialize()
	{
		// Начать вывод
		isLoading = true;

		// Инициировать кнопки ленты инструментов
		reportButton = (ToolStripButton)GetContext().Context().GetToolStrip().Items.Find(StringTable.bih(-389101011), false)[0];
		reportButton.Text = StringTable.bih(-389118496);
		reportButton.Visible = true;
		reportButton.Click += ReportButton_Click;

		// The send button stays visible in both modes; the show methods later hide or show only
		// the report and print buttons.
		sendButton = (ToolStripButton)GetContext().Context().GetToolStrip().Items.Find(StringTable.bih(-389100988), false)[0];
		sendButton.Text = StringTable.bih(-389118479);
		sendButton.Visible = true;
		sendButton.Click += SendButton_Click;

		printButton = (ToolStripButton)GetContext().Context().GetToolStrip().Items.Find(StringTable.bih(-389100973), false)[0];
		printButton.Text = StringTable.bih(-389118658);
		printButton.Visible = true;
		printButton.Click += PrintButton_Click;

		// Показать нужную вкладку
		if (GetContext().Job().GetSettings().GetMode() == DelayMode.ByDebtor)
			// Переключить режим
			return ShowOverdue();
		else
			// Переключить режим
			return ShowDebtors();
	}

	/// <summary>
	/// Overdue mode: selects the overdue tab and leaves only the send button visible. It then
	/// styles overdueGrid, adds its eight columns and binds it to a table of the job DataSet.
	/// Finally it restores the column layout and sort that SaveState stored for this mode.
	/// </summary>
	private bool ShowOverdue()
	{
		// Переключить режим
		tabControl.CurrentTab(overdueTab);

		// Скрыть ненужные кнопки
		reportButton.Visible = false;
		printButton.Visible = false;

		// Настроить таблицу ячеек
		overdueGrid.InterlockingSignal = StringTable.bih(-389122598);
		overdueGrid.SetGridSimpleColors();
		overdueGrid.UseSimpleBackColor = true;
		overdueGrid.UseClasicDataGridViewMouseWheel = true;
		overdueGrid.AllowSelectRows = true;
		overdueGrid.AllowSearch = true;
		overdueGrid.FullText = true;
		overdueGrid.VisibleFullTextButton = false;
		overdueGrid.AllowSortColumns = true;
		overdueGrid.AllowSelectColumns = true;
		overdueGrid.AllowSpaceBarKeyForSelectRows = true;
		// Alternate rows get this light grey; the designer's WhiteSmoke value is replaced here.
		overdueGrid.ZebraGridColor = Color.FromArgb(247, 247, 247);
		overdueGrid.dgwMain.BorderStyle = BorderStyle.None;
		overdueGrid.dgwMain.Font = Font;
		overdueGrid.dgwMain.RowTemplate.Height = 22;
		overdueGrid.AddColumn(StringTable.bih(-389095386), StringTable.bih(-389118601), true, 300);
		overdueGrid.AddColumn(StringTable.bih(-389095370), StringTable.bih(-389118828), true, 200);
		overdueGrid.AddColumn(StringTable.bih(-389095354), StringTable.bih(-389118807), true, 120);
		overdueGrid.AddColumn(StringTable.bih(-389095338), StringTable.bih(-389118748), true, 80);
		overdueGrid.AddColumn(StringTable.bih(-389139165), StringTable.bih(-389122778), true, 80);
		overdueGrid.AddColumn(StringTable.bih(-389095324), StringTable.bih(-389118965), true, 100);
		overdueGrid.AddColumn(StringTable.bih(-389095314), StringTable.bih(-389118952), true, 100);
		// The longer AddColumn overload also passes a text cell template, top-right alignment and
		// an extra format string; the same key and arguments appear as the last-but-one column of
		// mainGrid in ShowDebtors.
		overdueGrid.AddColumn(StringTable.bih(-389095403), StringTable.bih(-389122568), new DataGridViewTextBoxCell(), DataGridViewContentAlignment.TopRight, StringTable.bih(-389122787), true, 80);
		// Double-clicking a row goes to the send path, the same as pressing Enter on the form.
		overdueGrid.dgwMain.CellMouseDoubleClick += OverdueGrid_CellMouseDoubleClick;
		// Row headers reuse the body cell style and lose their borders, so the header column looks
		// like part of the grid.
		overdueGrid.dgwMain.RowHeadersDefaultCellStyle = overdueGrid.dgwMain.DefaultCellStyle;
		overdueGrid.dgwMain.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
		overdueGrid.dgwMain.CellBorderStyle = DataGridViewCellBorderStyle.None;
		overdueGrid.dgwMain.BackgroundColor = Color.White;
		// Scrolling or data changes re-evaluate the toolbar buttons, but only once isLoading has
		// been cleared.
		overdueGrid.ScrollDataChanged += OverdueGrid_ScrollDataChanged;

		// Источнки данных для таблицы
		overdueSource = new BindingSource();
		// DataSource is the whole DataSet and DataMember names the table. Binding the grid to the
		// BindingSource rather than to the table means sorting, Current and Count all come from
		// this source.
		overdueSource.DataSource = GetContext().Job().GetDataSet();
		overdueSource.DataMember = StringTable.bih(-389095289);
		overdueGrid.dgwMain.DataSource = overdueSource;

		// Настроить сортировку ячеек
		Helpers.GridHelpers.SetColumnLayout(overdueGrid.dgwMain, GetContext().Context().GetSettingsStore().GetValue(StringTable.bih(-389118933), SettingKind.String, string.Empty).ToString());
		// Defaults: the sort column is the key of the first added column, and the direction is 0,
		// which the cast turns into ListSortDirection.Ascending.
		overdueGrid.SortColumn(GetContext().Context().GetSettingsStore().GetValue(StringTable.bih(-389118875), SettingKind.String, StringTable.bih(-389095386)).ToString(), (ListSortDirection)GetContext().Context().GetSettingsStore().GetValue(StringTable.bih(-389118052), SettingKind.Integer, 0));
		// Puts Current on the first row so a send without a selection has a row to use; on an
		// empty table Current stays null.
		overdueSource.MoveFirst();

		// Обновить таблицу просроченных договоров
		UpdateButtons();

		// Закончить вывод
		isLoading = false;

		// Вернуть признак выполнения
		return true;
	}

	/// <summary>
	/// Master-detail mode. It builds the header and legend texts from the job settings, loads the
	/// summary chart and adds a relation between the master table and the child table in the job
	/// DataSet. It then configures and binds mainGrid and detailsGrid, binds the address label to
	/// the current master row and restores the panel visibility that SaveState stored.
	/// </summary>
	private bool ShowDebtors()
	{
		// Переключить режим
		tabControl.CurrentTab(mainTab);

		// Собрать текст для даты информатора
		printButton.Visible = GetContext().Job().GetSettings().GetMode() == DelayMode.Unpaid;
		// With defaults on, each date adds its own formatted part and is skipped when equal to
		// DateTime.MinValue, which marks it as unset. For example, only an end date gives just the
		// second part, and neither gives an empty string. With defaults off, non-Unpaid modes get
		// a fixed text and Unpaid mode gets an empty one.
		string txt = string.Empty;
		if (GetContext().Job().GetSettings().GetUseDefaults())
		{
			// Проверить первую дату - начально
			if (GetContext().Job().GetSettings().GetStartDate() != DateTime.MinValue)
				txt = txt + string.Format(StringTable.bih(-389123465), GetContext().Job().GetSettings().GetStartDate().ToShortDateString());

			// Проверить вторую дату - конечную
			if (GetContext().Job().GetSettings().GetEndDate() != DateTime.MinValue)
				txt = txt + string.Format(StringTable.bih(-389122683), GetContext().Job().GetSettings().GetEndDate().ToShortDateString());
		}
		else if (GetContext().Job().GetSettings().GetMode() != DelayMode.Unpaid)
			txt = StringTable.bih(-389122677);

		// Изменить параметра вывода таблицы
		if (GetContext().Job().GetSettings().GetMode() == DelayMode.Unpaid)
		{
			// txt becomes part of the master title, and BuildReport later uses that title text for
			// the report.
			mainTitleLabel.Text = string.Format(StringTable.bih(-389118004), txt);
			detailsTitleLabel.Text = StringTable.bih(-389117961);
			addressLabel.ForeColor = Color.FromName(StringTable.bih(-389118152));
		}
		else
		{
			mainTitleLabel.Text = string.Format(StringTable.bih(-389118131), txt);
			detailsTitleLabel.Text = StringTable.bih(-389118228);
		}
		// The legend uses images 1, 2 and 3 of the list, the same indices the row header painters
		// draw when a flag is set; index 0 is drawn when a flag is false.
		legendIcon1.Image = iconImageList.Images[1];
		legendIcon2.Image = iconImageList.Images[2];
		legendIcon3.Image = iconImageList.Images[3];
		legendNoteLabel.Text = GetContext().Job().GetSettings().GetMode() == DelayMode.Unpaid ? StringTable.bih(-389105528) : StringTable.bih(-389118413);

		// Установить информатор
		summaryChart.LoadReport(GetContext().Job());

		// Соединить две таблицы
		var rel = new DataRelation(StringTable.bih(-389104659), GetContext().Job().GetDataSet().Tables[StringTable.bih(-389122948)].Columns[StringTable.bih(-389129542)], GetContext().Job().GetDataSet().Tables[StringTable.bih(-389122176)].Columns[StringTable.bih(-389122141)]);
		// The details BindingSource uses this relation's name as its DataMember, so the relation
		// must exist before detailsSource is bound. Adding a second relation with the same name to
		// the DataSet throws, so this method can run only once per DataSet.
		GetContext().Job().GetDataSet().Relations.Add(rel);

		// Настроить таблицу
		mainGrid.InterlockingSignal = StringTable.bih(-389122598);
		mainGrid.SetGridSimpleColors();
		mainGrid.UseSimpleBackColor = true;
		mainGrid.UseClasicDataGridViewMouseWheel = true;
		mainGrid.AllowSelectRows = true;
		mainGrid.AllowSearch = true;
		mainGrid.FullText = true;
		mainGrid.VisibleFullTextButton = false;
		mainGrid.AllowSortColumns = true;
		mainGrid.AllowSelectColumns = true;
		// 44 pixels leaves room for the two icons PaintMainGridIcons draws at x offsets 3 and 21
		// from the header's left edge.
		mainGrid.dgwMain.RowHeadersWidth = 44;
		mainGrid.AllowSpaceBarKeyForSelectRows = true;
		mainGrid.ZebraGridColor = Color.FromArgb(247, 247, 247);
		mainGrid.dgwMain.BorderStyle = BorderStyle.None;
		mainGrid.dgwMain.Font = Font;
		mainGrid.dgwMain.RowTemplate.Height = 22;
		// The caption is formatted with the run's currency name. This column's key is also the
		// default sort column and the column MainGrid_CellFormatting turns red in Unpaid mode.
		mainGrid.AddColumn(StringTable.bih(-389087579), string.Format(StringTable.bih(-389104896), GetContext().Context().GetRunData().GetCurrencyName()), new DataGridViewTextBoxCell(), DataGridViewContentAlignment.TopRight, StringTable.bih(-389147240), true, 170);
		mainGrid.AddColumn(StringTable.bih(-389124092), StringTable.bih(-389122578), true, 300);
		mainGrid.AddColumn(StringTable.bih(-389087408), StringTable.bih(-389104863), new DataGridViewTextBoxCell(), DataGridViewContentAlignment.TopRight, StringTable.bih(-389122787), true, 120);
		mainGrid.AddColumn(StringTable.bih(-389087363), StringTable.bih(-389104810), new DataGridViewTextBoxCell(), DataGridViewContentAlignment.TopRight, StringTable.bih(-389147240), true, 130);
		mainGrid.AddColumn(StringTable.bih(-389139165), StringTable.bih(-389122778), true, 80);
		mainGrid.AddColumn(StringTable.bih(-389095403), StringTable.bih(-389122568), new DataGridViewTextBoxCell(), DataGridViewContentAlignment.TopRight, StringTable.bih(-389122787), true, 80);
		mainGrid.AddColumn(StringTable.bih(-389102908), StringTable.bih(-389105019), true, 180);
		mainGrid.AddColumn(StringTable.bih(-389113663), StringTable.bih(-389113663), true, 150);
		mainGrid.AddColumn(StringTable.bih(-389113641), StringTable.bih(-389113641), true, 150);
		mainGrid.AddColumn(StringTable.bih(-389113637), StringTable.bih(-389113637), false, 150);
		mainGrid.AddColumn(StringTable.bih(-389113622), StringTable.bih(-389105014), false, 150);
		mainGrid.AddColumn(StringTable.bih(-389087390), StringTable.bih(-389104995), false, 100);
		mainGrid.AddColumn(StringTable.bih(-389135120), StringTable.bih(-389104962), false, 150);
		mainGrid.AddColumn(StringTable.bih(-389135134), StringTable.bih(-389104937), false, 150);
		mainGrid.AddColumn(StringTable.bih(-389135360), StringTable.bih(-389104923), false, 150);
		// A right-click opens the context menu, a double-click sends, the row header is painted
		// with status icons, and formatting colours amounts.
		mainGrid.dgwMain.MouseClick += MainGrid_MouseClick;
		mainGrid.dgwMain.CellMouseDoubleClick += MainGrid_CellMouseDoubleClick;
		mainGrid.dgwMain.CellPainting += PaintMainGridIcons;
		mainGrid.dgwMain.RowHeadersDefaultCellStyle = mainGrid.dgwMain.DefaultCellStyle;
		mainGrid.dgwMain.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
		mainGrid.dgwMain.CellBorderStyle = DataGridViewCellBorderStyle.None;
		mainGrid.dgwMain.BackgroundColor = Color.White;
		mainGrid.dgwMain.CellFormatting += MainGrid_CellFormatting;
		mainGrid.ScrollDataChanged += MainGrid_ScrollDataChanged;

		// Источнки данных для таблиц
		debtorsSource = new BindingSource();
		debtorsSource.DataSource = GetContext().Job().GetDataSet();
		debtorsSource.DataMember = StringTable.bih(-389122948);
		mainGrid.dgwMain.DataSource = debtorsSource;
		Helpers.GridHelpers.SetColumnLayout(mainGrid.dgwMain, GetContext().Context().GetSettingsStore().GetValue(StringTable.bih(-389104900), SettingKind.String, string.Empty).ToString());
		// Defaults: sort by the currency column with direction 1, which the cast turns into
		// ListSortDirection.Descending, so the largest amounts come first.
		mainGrid.SortColumn(GetContext().Context().GetSettingsStore().GetValue(StringTable.bih(-389105108), SettingKind.String, StringTable.bih(-389087579)).ToString(), (ListSortDirection)GetContext().Context().GetSettingsStore().GetValue(StringTable.bih(-389105063), SettingKind.Integer, 1));
		debtorsSource.MoveFirst();
		// The details grid keeps row selection off (AllowSelectRows false), so only its current
		// row matters to EditDetail and OpenCard.
		detailsGrid.InterlockingSignal = StringTable.bih(-389122598);
		detailsGrid.SetGridSimpleColors();
		detailsGrid.UseSimpleBackColor = true;
		detailsGrid.UseClasicDataGridViewMouseWheel = true;
		detailsGrid.AllowSelectRows = false;
		detailsGrid.AllowSearch = true;
		detailsGrid.FullText = true;
		detailsGrid.VisibleFullTextButton = false;
		detailsGrid.AllowSortColumns = true;
		detailsGrid.AllowSelectColumns = true;
		detailsGrid.dgwMain.RowHeadersWidth = 44;
		detailsGrid.ZebraGridColor = Color.FromArgb(247, 247, 247);
		detailsGrid.dgwMain.BorderStyle = BorderStyle.None;
		detailsGrid.dgwMain.Font = Font;
		detailsGrid.dgwMain.RowTemplate.Height = 22;
		detailsGrid.AddColumn(StringTable.bih(-389093414), StringTable.bih(-389104241), new DataGridViewTextBoxCell(), DataGridViewContentAlignment.TopRight, StringTable.bih(-389147240), true, 140);
		detailsGrid.AddColumn(StringTable.bih(-389120136), StringTable.bih(-389120136), true, 100);
		detailsGrid.AddColumn(StringTable.bih(-389094486), StringTable.bih(-389094486), true, 90);
		detailsGrid.AddColumn(StringTable.bih(-389094429), StringTable.bih(-389094429), true, 90);
		detailsGrid.AddColumn(StringTable.bih(-389094415), StringTable.bih(-389104194), true, 90);
		detailsGrid.AddColumn(StringTable.bih(-389087567), StringTable.bih(-389104183), new DataGridViewTextBoxCell(), DataGridViewContentAlignment.TopRight, StringTable.bih(-389122787), true, 90);
		detailsGrid.AddColumn(StringTable.bih(-389093431), StringTable.bih(-389104146), new DataGridViewTextBoxCell(), DataGridViewContentAlignment.TopRight, StringTable.bih(-389147240), true, 120);
		detailsGrid.AddColumn(StringTable.bih(-389094440), StringTable.bih(-389104136), true, 50);
		detailsGrid.AddColumn(StringTable.bih(-389124092), StringTable.bih(-389122578), true, 300);
		detailsGrid.AddColumn(StringTable.bih(-389093480), StringTable.bih(-389104369), false, 150);
		detailsGrid.AddColumn(StringTable.bih(-389093463), StringTable.bih(-389104365), false, 100);
		detailsGrid.AddColumn(StringTable.bih(-389093448), StringTable.bih(-389104352), false, 150);
		detailsGrid.AddColumn(StringTable.bih(-389099666), StringTable.bih(-389104332), true, 300);
		detailsGrid.AddColumn(StringTable.bih(-389094587), StringTable.bih(-389104320), false, 120);
		detailsGrid.AddColumn(StringTable.bih(-389120145), StringTable.bih(-389104302), false, 100);
		detailsGrid.AddColumn(StringTable.bih(-389087523), StringTable.bih(-389104265), false, 150);
		detailsGrid.AddColumn(StringTable.bih(-389087507), StringTable.bih(-389104504), false, 150);
		detailsGrid.AddColumn(StringTable.bih(-389087501), StringTable.bih(-389104482), false, 150);
		detailsGrid.AddColumn(StringTable.bih(-389093607), StringTable.bih(-389104469), new DataGridViewTextBoxCell(), DataGridViewContentAlignment.TopRight, StringTable.bih(-389122787), true, 110);
		detailsGrid.AddColumn(StringTable.bih(-389093399), StringTable.bih(-389104426), true, 90);
		detailsGrid.AddColumn(StringTable.bih(-389093383), StringTable.bih(-389104409), true, 90);
		detailsGrid.AddColumn(StringTable.bih(-389093623), StringTable.bih(-389104400), true, 130);
		detailsGrid.AddColumn(StringTable.bih(-389094690), StringTable.bih(-389094690), false, 150);
		detailsGrid.dgwMain.MouseClick += DetailsGrid_MouseClick;
		detailsGrid.dgwMain.CellMouseDoubleClick += DetailsGrid_CellMouseDoubleClick;
		detailsGrid.dgwMain.CellPainting += PaintDetailsGridIcons;
		detailsGrid.dgwMain.RowHeadersDefaultCellStyle = detailsGrid.dgwMain.DefaultCellStyle;
		detailsGrid.dgwMain.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
		detailsGrid.dgwMain.CellBorderStyle = DataGridViewCellBorderStyle.None;
		detailsGrid.dgwMain.BackgroundColor = Color.White;
		detailsGrid.dgwMain.CellFormatting += DetailsGrid_CellFormatting;
		detailsSource = new BindingSource();
		// Chaining: the DataSource is the master BindingSource and the DataMember is the relation
		// name, so this list holds only the child rows of debtorsSource.Current and changes
		// whenever the master current row moves.
		detailsSource.DataSource = debtorsSource;
		detailsSource.DataMember = StringTable.bih(-389104659);
		detailsGrid.dgwMain.DataSource = detailsSource;
		Helpers.GridHelpers.SetColumnLayout(detailsGrid.dgwMain, GetContext().Context().GetSettingsStore().GetValue(StringTable.bih(-389104632), SettingKind.String, string.Empty).ToString());
		// The default sort is on the integer column that DetailsGrid_CellFormatting tests in
		// Unpaid mode, with descending direction by default.
		detailsGrid.SortColumn(GetContext().Context().GetSettingsStore().GetValue(StringTable.bih(-389104582), SettingKind.String, StringTable.bih(-389087567)).ToString(), (ListSortDirection)GetContext().Context().GetSettingsStore().GetValue(StringTable.bih(-389104527), SettingKind.Integer, 1));
		detailsSource.MoveFirst();

		// Заполнить адрес
		addressLabel.Text = string.Empty;
		// The binding takes its value from debtorsSource, so the label follows the current master
		// row without any event handler.
		addressLabel.DataBindings.Add(StringTable.bih(-389128591), debtorsSource, StringTable.bih(-389124092));

		// Изменить параметры
		if (GetContext().Job().GetSettings().GetMode() == DelayMode.Unpaid)
		{
			// Summary visibility is restored only in Unpaid mode; SaveState writes it only in that
			// mode too.
			SetSummaryVisible((bool)GetContext().Context().GetSettingsStore().GetValue(StringTable.bih(-389103711), SettingKind.Boolean, true));
		}
		else
		{
			// Hiding the summary makes SetSummaryVisible show the link, so the link is hidden
			// again on the next line and the summary cannot be reopened outside Unpaid mode.
			SetSummaryVisible(false);
			showSummaryLink.Visible = false;
		}
		// Details visibility is restored in every mode except ByDebtor, which never reaches this
		// method; the stored value defaults to true.
		SetDetailsVisible((bool)GetContext().Context().GetSettingsStore().GetValue(StringTable.bih(-389103666), SettingKind.Boolean, true));

		// Обновить таблицу контрагентов
		UpdateButtons();

		// Закончить вывод
		isLoading = false;

		// Вернуть признак выполнения
		return true;
	}

	private void MainGrid_ScrollDataChanged(object sender, EventArgs e)
	{
		if (!isLoading)
			UpdateButtons();
	}

	private void OverdueGrid_ScrollDataChanged(object sender, EventArgs e)
	{
		if (!isLoading)
			UpdateButtons();
	}

	/// <summary>
	/// Enables the three toolbar buttons exactly when the list of the active mode has rows:
	/// overdueSource in ByDebtor mode, otherwise debtorsSource. For example, a table with 0 rows
	/// disables report, send and print. The initial true is overwritten on both branches.
	/// </summary>
	private void UpdateButtons()
	{
		bool enabled = true;
		if (GetContext().Job().GetSettings().GetMode() == DelayMode.ByDebtor)
			enabled = overdueSource.Count > 0;
		else
			enabled = debtorsSource.Count > 0;
		reportButton.Enabled = enabled;
		sendButton.Enabled = enabled;
		printButton.Enabled = enabled;
	}

	/// <summary>
	/// Handles only row header cells, where RowIndex is 0 or more and ColumnIndex is -1. It draws
	/// image 1 or 0 at (3,3) depending on the first flag, and image 3 or 0 at (21,3) depending on
	/// the second flag. Setting Handled suppresses the default header drawing for bound rows; other
	/// rows keep the default painting.
	/// </summary>
	protected void PaintMainGridIcons(object sender, DataGridViewCellPaintingEventArgs e)
	{
		// Перерисовать первую колонку сетки
		if (e.RowIndex > -1 && e.ColumnIndex < 0)
		{
			var drowItem = mainGrid.MainGrid.Rows[e.RowIndex].DataBoundItem as DataRowView;
			if (drowItem is not null)
			{
				// Очистить графику ячейки
				e.PaintBackground(e.ClipBounds, true);

				// Точка для рисования картинки
				var n_index = 0;
				// The cast requires a non-null boolean in this column; RefreshNoteFlags writes the
				// same column.
				if ((bool)drowItem[StringTable.bih(-389150241)])
					n_index = 1;
				var pntDot = e.CellBounds.Location;
				pntDot.X += 3;
				pntDot.Y += 3;
				iconImageList.Draw(e.Graphics, pntDot, n_index);

				// Точка для рисования картинки 2
				n_index = 0;
				if ((bool)drowItem[StringTable.bih(-389088068)])
					n_index = 3;
				pntDot = e.CellBounds.Location;
				pntDot.X += 21;
				pntDot.Y += 3;
				iconImageList.Draw(e.Graphics, pntDot, n_index);

				// Завершить рисование
				e.Handled = true;
			}
		}
	}

	/// <summary>
	/// Applies only in Unpaid mode, and only to the currency column; every non-header cell of that
	/// column is red, whatever its value.
	/// </summary>
	private void MainGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
	{
		// Окрасить суммы
		if (GetContext().Job().GetSettings().GetMode() == DelayMode.Unpaid && e.RowIndex >= 0 && e.ColumnIndex >= 0)
		{
			var drowItem = mainGrid.MainGrid.Rows[e.RowIndex].DataBoundItem as DataRowView;
			if (drowItem is not null)
			{
				var sName = mainGrid.dgwMain.Columns[e.ColumnIndex].Name;
				if (sName == StringTable.bih(-389087579))
					e.CellStyle.ForeColor = Color.Red;
			}
		}
	}

	/// <summary>
	/// Same header layout as PaintMainGridIcons, except the second flag selects image 2. The first
	/// flag is the one EditDetail toggles and the second is the one it fills from the note text.
	/// </summary>
	protected void PaintDetailsGridIcons(object sender, DataGridViewCellPaintingEventArgs e)
	{
		// Перерисовать первую колонку сетки
		if (e.RowIndex > -1 && e.ColumnIndex < 0)
		{
			var drowItem = detailsGrid.MainGrid.Rows[e.RowIndex].DataBoundItem as DataRowView;
			if (drowItem is not null)
			{
				// Очистить графику ячейки
				e.PaintBackground(e.ClipBounds, true);

				// Точка для рисования картинки
				var n_index = 0;
				if ((bool)drowItem[StringTable.bih(-389137611)])
					n_index = 1;
				var pntDot = e.CellBounds.Location;
				pntDot.X += 3;
				pntDot.Y += 3;
				iconImageList.Draw(e.Graphics, pntDot, n_index);

				// Точка для рисования картинки 2
				n_index = 0;
				if ((bool)drowItem[StringTable.bih(-389103053)])
					n_index = 2;
				pntDot = e.CellBounds.Location;
				pntDot.X += 21;
				pntDot.Y += 3;
				iconImageList.Draw(e.Graphics, pntDot, n_index);

				// Завершить рисование
				e.Handled = true;
			}
		}
	}

	/// <summary>
	/// A right-click opens the menu even with no current row, but the whole menu is disabled then,
	/// so no handler runs on a null Current.
	/// </summary>
	private void MainGrid_MouseClick(object sender, MouseEventArgs e)
	{
		if (e.Button == MouseButtons.Right)
		{
			// Вывести меню
			mainMenu.Enabled = debtorsSource.Current is not null;
			mainMenu.Show(mainGrid, e.Location.X, e.Location.Y);
		}
	}

	/// <summary>
	/// Row -1 is the column header. Double-clicking a row goes through the send button's click
	/// rather than calling Send directly.
	/// </summary>
	private void MainGrid_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
	{
		if (e.RowIndex == -1) // Выбран загаловок
			return;

		// Открыть выбранную запись для редактирования
		if (debtorsSource.Current is not null)
			sendButton.PerformClick();
	}

	private void OverdueGrid_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
	{
		if (e.RowIndex == -1) // Выбран загаловок
			return;

		// Открыть выбранную запись для редактирования
		if (overdueSource.Current is not null)
			sendButton.PerformClick();
	}

	/// <summary>
	/// The toggle item's caption depends on the current detail row's first flag: the alternate text
	/// when the flag is true, the default text when it is false or there is no row.
	/// </summary>
	private void DetailsGrid_MouseClick(object sender, MouseEventArgs e)
	{
		if (e.Button == MouseButtons.Right)
		{
			// Сделать управляющие команды актуальными
			detailsMenu.Enabled = detailsSource.Current is not null;

			// Вывести необходимый текст на кнопки
			var txt = StringTable.bih(-389103628);
			if (detailsSource.Current is not null)
			{
				var drowItem = ((DataRowView)detailsSource.Current).Row;
				if ((bool)drowItem[StringTable.bih(-389137611)])
					txt = StringTable.bih(-389103813);
			}
			toggleMenuItem.Text = txt;

			// Вывести меню
			detailsMenu.Show(detailsGrid, e.Location.X, e.Location.Y);
		}
	}

	/// <summary>
	/// Double-clicking a detail row opens the note editor, the same as the edit menu item.
	/// </summary>
	private void DetailsGrid_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
	{
		if (e.RowIndex == -1) // Выбран загаловок
			return;

		// Открыть выбранную запись для редактирования
		if (detailsSource.Current is not null)
			EditDetail(true);
	}

	/// <summary>
	/// Colours every cell of a row green. In Unpaid mode this happens when the integer column is
	/// above 0. In other modes it happens when the other column is DBNull. A row with 0 in Unpaid
	/// mode, or a filled value in the other modes, keeps the default colour.
	/// </summary>
	private void DetailsGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
	{
		// Окрасим нужно строки в зеленый (положительное кол-во остатков или дата закрытия)
		if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
		{
			var drowItem = detailsGrid.MainGrid.Rows[e.RowIndex].DataBoundItem as DataRowView;
			if (drowItem is not null)
			{
				if (GetContext().Job().GetSettings().GetMode() == DelayMode.Unpaid)
				{
					// Проверить кол-во остатков
					if ((int)drowItem[StringTable.bih(-389087567)] > 0)
						e.CellStyle.ForeColor = Color.Green;
				}
				else
				{
					// Проверить дату закрытия
					if (drowItem[StringTable.bih(-389094415)] == DBNull.Value)
						e.CellStyle.ForeColor = Color.Green;
				}
			}
		}
	}
	private void ReportButton_Click(object sender, EventArgs e)
	{
		// Сформировать отчет
		BuildReport();
	}
	/// <summary>
	/// Builds a fresh DataSet for the report. It starts with the exporter's summary tables, then
	/// adds copies of the master rows taken through debtorsSource and their child rows. It links
	/// the copies with a relation of their own and adds a copy of one more job table. The report
	/// kind follows the mode: rep_deposits for Unpaid, rep_debts otherwise.
	/// </summary>
	private void BuildReport()
	{
		// Запровалировать экран
		Cursor = Cursors.WaitCursor;

		// Создать новый документ
		ReportKind kind = GetContext().Job().GetSettings().GetMode() == DelayMode.Unpaid ? ReportKind.rep_deposits : ReportKind.rep_debts;
		// The report title is the master label text, which already contains the date range built
		// in ShowDebtors.
		var exporter = new TableExporter(GetContext().Context(), mainTitleLabel.Text);
		DataSet ds = exporter.BuildSummaryDataSet();
		DataTable dt = exporter.CopyRows(debtorsSource, StringTable.bih(-389122948), false, GetContext().Job().GetDataSet(), null);
		ds.Tables.Add(dt);
		// Child rows are looked up in the job DataSet by the key column of the copied master
		// table, using the same columns as the job relation.
		DataTable dt2 = exporter.CopyChildRows(dt, StringTable.bih(-389129542), GetContext().Job().GetDataSet(), StringTable.bih(-389122176), StringTable.bih(-389122141));
		ds.Tables.Add(dt2);
		// Tables are looked up by the same names they have in the job DataSet, so the copies must
		// carry those names for the column lookups to succeed. The relation gets a name different
		// from the job relation's name.
		var rel = new DataRelation(StringTable.bih(-389103980), ds.Tables[StringTable.bih(-389122948)].Columns[StringTable.bih(-389129542)], ds.Tables[StringTable.bih(-389122176)].Columns[StringTable.bih(-389122141)]);
		ds.Relations.Add(rel);
		// A temporary BindingSource wraps the table so it can go through the same CopyRows call as
		// the master rows.
		var groupsSource = new BindingSource();
		groupsSource.DataSource = GetContext().Job().GetDataSet().Tables[StringTable.bih(-389095299)];
		DataTable dt3 = exporter.CopyRows(groupsSource, StringTable.bih(-389095299), false, GetContext().Job().GetDataSet(), null);
		ds.Tables.Add(dt3);
		// The integer value of ReportKind is passed on. IsVerbose goes to SetVerbose and, inverted, to
		// SetHideKeys, SetHideTableNames and SetHideEmptyTables, so those always hold the opposite.
		DatabaseSync report = new DatabaseSync((int)kind, ds, GetContext().Context().GetAppDirectory(), GetContext().Context().FormatDataPath(), true);
		report.SetHideKeys(!GetContext().Context().IsVerbose());
		report.SetHideTableNames(!GetContext().Context().IsVerbose());
		report.SetHideEmptyTables(!GetContext().Context().IsVerbose());
		report.SetNested(true);
		report.SetPageNumbers(true);
		report.SetLandscape(true);
		report.SetVerbose(GetContext().Context().IsVerbose());
		report.ShowReport();

		// Вернуть обычный курсор
		Cursor = Cursors.Default;
	}
	private void PrintButton_Click(object sender, EventArgs e)
	{
		// Распечатать документ
		Print();
	}
	/// <summary>
	/// Prints the selected master rows if there are any, otherwise every row currently in
	/// debtorsSource. For example, no selection and 5 visible rows gives an array of 5 rows in the
	/// grid's sorted order.
	/// </summary>
	private void Print()
	{
		// Запровалировать экран
		Cursor = Cursors.WaitCursor;

		// Документ создается по выбранным строкам (если таковые имеются)
		DataRow[] rows = null;
		if (mainGrid.SelectedCount > 0)
		{
			rows = mainGrid.SelectedRows;
		}
		else
		{
			// Indexing the BindingSource yields DataRowView items in the view's order, so the
			// array follows the current sort rather than the table's storage order.
			rows = new DataRow[debtorsSource.Count];
			for (int j = 0; j < debtorsSource.Count; j++)
				rows[j] = ((DataRowView)debtorsSource[j]).Row;
		}

		// Создать документ
		var printJob = new PrintJob(GetContext().Context(), rows, GetContext().Job());
		printJob.Run();

		// Вернуть обычный курсор
		Cursor = Cursors.Default;
	}
	private void SendButton_Click(object sender, EventArgs e)
	{
		// Отправить сообщения по выбранным строкам
		Send();
	}

	/// <summary>
	/// Each pass builds a dialog in ByDebtor mode and loads its settings. If loading fails it shows
	/// the cached error and stops. Otherwise it fills a new ProductTable from the selected rows of
	/// the active grid, or from the current row when nothing is selected, and shows the editor. The
	/// whole pass repeats while the table reports that it was modified.
	/// </summary>
	private void Send()
	{
		// Запровалировать экран
		Cursor = Cursors.WaitCursor;

		// Заполнить данные
		var approvalTable = default(ProductTable);

		// Выполнить работу
		do
		{
			// Создать и вывести форму для дополнительного ввода
			var settings = new PageRangeDialog(GetContext().Context(), DelayMode.ByDebtor);
			// On failure the error text comes from GetCachedPages, and the cursor is reset before
			// returning because the method exits early.
			if (!settings.LoadSettings())
			{
				// Вывести сообщение об ошибке
				GetContext().Context().ShowErrorMessage(settings.GetCachedPages(), false);

				// Вернуть обычный курсор
				Cursor = Cursors.Default;

				// Выйти из метода
				return;
			}

			// Создать класс
			approvalTable = new ProductTable(GetContext().Context(), settings);

			// Определить вывод данных - адрес или номер договора
			var keyColumn = settings.GetRangeFormat() == ApprovalMode.Server ? StringTable.bih(-389095403) : StringTable.bih(-389139165);

			// Отправить сообщение
			if (GetContext().Job().GetSettings().GetMode() == DelayMode.ByDebtor)
			{
				// Overdue mode pairs the key column with the overdue table's first column; the
				// other branch uses the master name column. Which key column is used depends on
				// the dialog's range format: ApprovalMode.Server selects one column, anything else
				// selects the other.
				if (overdueGrid.SelectedCount > 0)
				{
					// The first AddItem that returns false stops the loop, so the remaining
					// selected rows are not added.
					foreach (DataRow drow in overdueGrid.SelectedRows)
					{
						// Отправить сообщение
						if (!approvalTable.AddItem(drow[keyColumn].ToString(), drow[StringTable.bih(-389095386)].ToString(), true))
							break;
					}
				}
				else
				{
					// Отправить сообщение
					var drow = ((DataRowView)overdueSource.Current).Row;
					// A single current row is added here; the result is not checked because
					// nothing follows it.
					approvalTable.AddItem(drow[keyColumn].ToString(), drow[StringTable.bih(-389095386)].ToString(), true);
				}
			}
			else
			{
				if (mainGrid.SelectedCount > 0)
				{
					foreach (DataRow drow in mainGrid.SelectedRows)
					{
						// Отправить сообщение
						if (!approvalTable.AddItem(drow[keyColumn].ToString(), drow[StringTable.bih(-389124092)].ToString(), true))
							break;
					}
				}
				else
				{
					// Отправить сообщение
					var drow = ((DataRowView)debtorsSource.Current).Row;
					approvalTable.AddItem(drow[keyColumn].ToString(), drow[StringTable.bih(-389124092)].ToString(), true);
				}
			}

			// Вывести результаты
			approvalTable.ShowEditor();
		}
		while (approvalTable.GetIsModified());

		// Вернуть обычный курсор
		Cursor = Cursors.Default;
	}
	/// <summary>
	/// Moves focus to the grid of the active mode once the form is visible. Any exception from that
	/// is swallowed, so a failed focus does not stop the form from showing.
	/// </summary>
	private void Form_Shown(object sender, EventArgs e)
	{
		// Установить курсор
		try
		{
			if (GetContext().Job().GetSettings().GetMode() == DelayMode.ByDebtor)
				overdueGrid.Select();
			else
				mainGrid.Select();
		}
		catch
		{
		}
	}

	private void Form_FormClosed(object sender, FormClosedEventArgs e)
	{
		// Очистить ссылки
		SaveState();
	}
	/// <summary>
	/// Unhooks the click handlers because the buttons belong to the host tool strip and outlive
	/// this form; without this, the closed form's handlers would still run. It then writes layout,
	/// sort column and SortStyle as an int under the same keys the show methods read, so the stored
	/// int round-trips through the ListSortDirection cast.
	/// </summary>
	private void SaveState()
	{
		// Отключить обработку нажатий в ленты инструментов
		if (reportButton is not null)
			reportButton.Click -= ReportButton_Click;
		if (sendButton is not null)
			sendButton.Click -= SendButton_Click;
		if (printButton is not null)
			printButton.Click -= PrintButton_Click;

		// Сохранить настройки таблиц
		if (GetContext().Job().GetSettings().GetMode() == DelayMode.ByDebtor)
		{
			GetContext().Context().GetSettingsStore().SetValue(StringTable.bih(-389118933), SettingKind.String, Helpers.GridHelpers.GetColumnLayout(overdueGrid.dgwMain));
			GetContext().Context().GetSettingsStore().SetValue(StringTable.bih(-389118875), SettingKind.String, overdueGrid.SortedColumnName);
			GetContext().Context().GetSettingsStore().SetValue(StringTable.bih(-389118052), SettingKind.Integer, (int)overdueGrid.SortStyle);
		}
		else
		{
			GetContext().Context().GetSettingsStore().SetValue(StringTable.bih(-389104900), SettingKind.String, Helpers.GridHelpers.GetColumnLayout(mainGrid.dgwMain));
			GetContext().Context().GetSettingsStore().SetValue(StringTable.bih(-389105108), SettingKind.String, mainGrid.SortedColumnName);
			GetContext().Context().GetSettingsStore().SetValue(StringTable.bih(-389105063), SettingKind.Integer, (int)mainGrid.SortStyle);
			GetContext().Context().GetSettingsStore().SetValue(StringTable.bih(-389104632), SettingKind.String, Helpers.GridHelpers.GetColumnLayout(detailsGrid.dgwMain));
			GetContext().Context().GetSettingsStore().SetValue(StringTable.bih(-389104582), SettingKind.String, detailsGrid.SortedColumnName);
			GetContext().Context().GetSettingsStore().SetValue(StringTable.bih(-389104527), SettingKind.Integer, (int)detailsGrid.SortStyle);
			// Summary visibility is saved only in Unpaid mode, so the forced hidden state in other
			// modes does not overwrite the user's choice.
			if (GetContext().Job().GetSettings().GetMode() == DelayMode.Unpaid)
				GetContext().Context().GetSettingsStore().SetValue(StringTable.bih(-389103711), SettingKind.Boolean, IsSummaryVisible());
			GetContext().Context().GetSettingsStore().SetValue(StringTable.bih(-389103666), SettingKind.Boolean, IsDetailsVisible());
		}
	}
	private void HideSummaryButton_Click(object sender, EventArgs e)
	{
		// Скрыть верхнюю информацию
		HideSummary();
	}
	/// <summary>
	/// Hiding the summary only changes visibility; the chart keeps the data loaded in ShowDebtors.
	/// </summary>
	private void HideSummary()
	{
		// Скрыть верхнюю информацию
		SetSummaryVisible(false);
	}
	private void ShowSummaryLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		// Показать верхнюю информацию
		ShowSummary();
	}
	private void ShowSummary()
	{
		// Показать верхнюю информацию
		SetSummaryVisible(true);
	}
	private void HideDetailsButton_Click(object sender, EventArgs e)
	{
		// Скрыть нижнюю информацию
		HideDetails();
	}
	private void HideDetails()
	{
		// Скрыть нижнюю информацию
		SetDetailsVisible(false);
	}
	private void ShowDetailsLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		// Показать нижнюю информацию
		ShowDetails();
	}
	private void ShowDetails()
	{
		// Показать нижнюю информацию
		SetDetailsVisible(true);
	}
	private void EditMenuItem_Click(object sender, EventArgs e)
	{
		// Редактировать сообщение
		EditDetail(true);
	}
	private void ToggleMenuItem_Click(object sender, EventArgs e)
	{
		// Редактировать сообщение
		EditDetail(false);
	}
	/// <summary>
	/// Loads the settings store and builds a key from two columns of the current detail row. With
	/// editNote true, it edits the note for that key in a dialog, and a cancel leaves without
	/// saving anything. With editNote false, it stores the inverse of the row's first flag as the
	/// exclusion for that key. After a successful save, the row column is refreshed from the store;
	/// a failed save leaves the row untouched.
	/// </summary>
	private void EditDetail(bool editNote)
	{
		// Запровалировать экран
		Cursor = Cursors.WaitCursor;

		// Открыть выбранную строчку для редактирования
		var drow = ((DataRowView)detailsSource.Current).Row;

		// Создать класс
		var store = new EmailSettingsStore(GetContext().Context());
		if (!store.LoadData())
		{
			// Вывести сообщение об ошибке
			GetContext().Context().ShowErrorMessage(store.GetLastError(), false);

			// Вернуть обычный курсор
			Cursor = Cursors.Default;

			// Выйти из метода
			return;
		}
		// The same two columns identify the entry for both actions, so a note and an exclusion on
		// one row share a key.
		var key = string.Format(StringTable.bih(-389120343), drow[StringTable.bih(-389120161)].ToString(), drow[StringTable.bih(-389120136)].ToString());

		// Проверить какое действие выполнить
		if (editNote)
		{
			// Проверить сообщения
			var noteText = string.Empty;
			// TryGetAlias assigns noteText through out, so the empty initializer is never what the
			// dialog receives.
			store.TryGetAlias(key, out noteText);

			// Создать форму и вывести ее пользователю
			var note = new NoteRecord(GetContext().Context(), noteText, drow[StringTable.bih(-389120136)].ToString());
			if (note.Execute())
			{
				// Сохранить введенное значение
				store.SetAlias(key, note.GetText());
			}
			else
			{
				// Уничтожить класс
				store = default;

				// Вернуть обычный курсор
				Cursor = Cursors.Default;

				// Выйти из метода
				return;
			}
		}
		else
		{
			// Переключить отметку записи
			store.SetExcludedDebtor(key, !(bool)drow[StringTable.bih(-389137611)]);
		}

		// Сохранить изменения
		if (!store.SaveData())
		{
			// Вывести сообщение об ошибке
			GetContext().Context().ShowErrorMessage(store.GetLastError(), false);

			// Вернуть обычный курсор
			Cursor = Cursors.Default;

			// Выйти из метода
			return;
		}

		// Обновить таблицу
		if (editNote)
		{
			// The new value is read back from the store rather than from the dialog. AcceptChanges
			// ends the edit and marks the row Unchanged, so the display update does not count as a
			// pending DataSet change.
			drow.BeginEdit();
			drow[StringTable.bih(-389103053)] = store.ResolveAlias(key);
			drow.AcceptChanges();
		}
		else
		{
			drow.BeginEdit();
			drow[StringTable.bih(-389137611)] = store.IsExcludedDebtor(key);
			drow.AcceptChanges();
		}

		// Уничтожить класс
		store = default;

		// Вернуть обычный курсор
		Cursor = Cursors.Default;
	}
	private void DeleteMenuItem_Click(object sender, EventArgs e)
	{
		// Удалить сообщение
		DeleteNote();
	}
	/// <summary>
	/// Works on the current master row. If its value column is empty, the method returns with
	/// nothing done. Otherwise it passes the value to ValidateEmailList, saves the store and
	/// recomputes the icon flag of every master row. A load or save failure shows the store's error
	/// and skips the refresh.
	/// </summary>
	private void DeleteNote()
	{
		// Запровалировать экран
		Cursor = Cursors.WaitCursor;

		// Открыть выбранную строчку для редактирования
		var drow = ((DataRowView)debtorsSource.Current).Row;
		if (string.IsNullOrEmpty(drow[StringTable.bih(-389102908)].ToString()))
		{
			// Вернуть обычный курсор
			Cursor = Cursors.Default;
			return;
		}

		// Создать класс
		var store = new EmailSettingsStore(GetContext().Context());
		if (!store.LoadData())
		{
			// Вывести сообщение об ошибке
			GetContext().Context().ShowErrorMessage(store.GetLastError(), false);

			// Вернуть обычный курсор
			Cursor = Cursors.Default;

			// Выйти из метода
			return;
		}

		// Удалить сообщение
		store.ValidateEmailList(drow[StringTable.bih(-389102908)].ToString());
		if (!store.SaveData())
		{
			// Вывести сообщение об ошибке
			GetContext().Context().ShowErrorMessage(store.GetLastError(), false);

			// Вернуть обычный курсор
			Cursor = Cursors.Default;

			// Выйти из метода
			return;
		}

		// Уничтожить класс
		store = default;

		// Обновить данные в таблице
		RefreshNoteFlags();

		// Вернуть обычный курсор
		Cursor = Cursors.Default;
	}

	private void CheckMenuItem_Click(object sender, EventArgs e)
	{
		// Проверить сообщения
		CheckFiles();
	}
	/// <summary>
	/// The flags are recomputed only when the command reports that it created something; otherwise
	/// the grid stays as it was.
	/// </summary>
	private void CheckFiles()
	{
		// Запровалировать экран
		Cursor = Cursors.WaitCursor;

		// Получить сообщения и подготовить данные
		var command = new CreateFileCommand(GetContext().Context());
		command.CreateFile();
		if (command.IsCreated())
			RefreshNoteFlags();

		// Вернуть обычный курсор
		Cursor = Cursors.Default;
	}
	/// <summary>
	/// Recomputes the first icon flag of every row in the master table itself, not the view, so
	/// rows hidden by the view are updated too. For example, a row whose value makes
	/// ContainsIgnoredEmail return true gets image 1 in its header. A load failure shows the error
	/// and leaves the flags unchanged.
	/// </summary>
	private void RefreshNoteFlags()
	{
		// Проверяем кол-во сообщений
		var store = new EmailSettingsStore(GetContext().Context());
		if (!store.LoadData())
		{
			// Вывести сообщение об ошибке
			GetContext().Context().ShowErrorMessage(store.GetLastError(), false);

			// Выйти из метода
			return;
		}

		// Добавить в таблицу отметку о сообщениях
		foreach (DataRow drow in GetContext().Job().GetDataSet().Tables[StringTable.bih(-389122948)].Rows)
		{
			drow.BeginEdit();
			drow[StringTable.bih(-389150241)] = store.ContainsIgnoredEmail(drow[StringTable.bih(-389102908)].ToString());
			drow.AcceptChanges();
		}
	}
	private void RenameMenuItem_Click(object sender, EventArgs e)
	{
		// Добавить сообщение
		EditNote();
	}
	/// <summary>
	/// Opens a dialog prefilled with the current master row's value and a caption formatted from
	/// its name column. On OK it writes the new value and accepts the change. The flags are
	/// recomputed after both OK and cancel, because the value checked by RefreshNoteFlags may have
	/// changed.
	/// </summary>
	private void EditNote()
	{
		// Запровалировать экран
		Cursor = Cursors.WaitCursor;

		// Получить данные для которых оформляется сообщение
		var drow = ((DataRowView)debtorsSource.Current).Row;

		// Создать форму и вывести ее пользователю
		var dialog = new RenameDialog(GetContext().Context(), drow[StringTable.bih(-389102908)].ToString(), string.Format(StringTable.bih(-389103953), drow[StringTable.bih(-389124092)].ToString()));
		dialog.SetHeader(StringTable.bih(-389103922));
		if (dialog.Execute())
		{
			// Изменить запись в таблице
			drow.BeginEdit();
			drow[StringTable.bih(-389102908)] = dialog.GetValue();
			drow.AcceptChanges();
		}

		// Обновить данные
		RefreshNoteFlags();

		// Вернуть обычный курсор
		Cursor = Cursors.Default;
	}
	private void OpenFileMenuItem_Click(object sender, EventArgs e)
	{
		// Открыть присвоенный файл
		OpenFile();
	}
	private void OpenFile()
	{
		// Запровалировать экран
		Cursor = Cursors.WaitCursor;

		// Получить данные для которых открывается файл
		var drow = ((DataRowView)debtorsSource.Current).Row;
		// An empty path shows a message. Otherwise the shell opens the value with the program
		// registered for it; a file that cannot be opened shows the error.
		if (string.IsNullOrEmpty(drow[StringTable.bih(-389113637)].ToString()))
		{
			// Нет указанного файла
			GetContext().Context().ShowInfoMessage(StringTable.bih(-389107251), false);
		}
		else
		{
			// Создать класс
			var startInfo = new ProcessStartInfo();
			startInfo.UseShellExecute = true;
			startInfo.FileName = drow[StringTable.bih(-389113637)].ToString();
			try
			{
				Process.Start(startInfo);
			}
			catch (Exception ex)
			{
				GetContext().Context().ShowErrorMessage(ex.Message, false);
			}
		}

		// Вернуть обычный курсор
		Cursor = Cursors.Default;
	}
	private void SelectAllMenuItem_Click(object sender, EventArgs e)
	{
		// Выделить все строки
		SelectAll();
	}
	/// <summary>
	/// Acts on mainGrid only, in either mode.
	/// </summary>
	private void SelectAll()
	{
		mainGrid.SelectAll();
	}
	private void UnselectAllMenuItem_Click(object sender, EventArgs e)
	{
		// Убрать выделение со всех строк
		UnselectAll();
	}
	/// <summary>
	/// Like SelectAll, this clears the selection of mainGrid only.
	/// </summary>
	private void UnselectAll()
	{
		mainGrid.UnSelectAll();
	}
	/// <summary>
	/// KeyPreview is set in InitializeComponent, so Enter pressed in any child control reaches this
	/// handler and goes to the send button.
	/// </summary>
	private void Form_KeyDown(object sender, KeyEventArgs e)
	{
		// Проверить нажатие Enter
		if (e.KeyValue == (int)Keys.Enter)
			sendButton.PerformClick();
	}
	private void OpenCardMenuItem_Click(object sender, EventArgs e)
	{
		// Открыть карточку
		OpenCard();
	}
	/// <summary>
	/// The launcher gets a record kind cast from an integer column, two integer ids from the
	/// current detail row and this form as its owner. The casts require those columns to hold
	/// non-null ints.
	/// </summary>
	private void OpenCard()
	{
		// Запровалировать экран
		Cursor = Cursors.WaitCursor;

		// Получить строчку для обработки
		var drow = ((DataRowView)detailsSource.Current).Row;

		// Создать класс
		var launcher = new ObjectViewerLauncher(GetContext().Context(), (RecordKind)(int)drow[StringTable.bih(-389120194)], (int)drow[StringTable.bih(-389120145)], (int)drow[StringTable.bih(-389120184)], this);
		launcher.Launch();

		// Вернуть обычный курсор
		Cursor = Cursors.Default;
	}

	/// <summary>
	/// The components container holds the image list and both context menus created with it; child
	/// controls are disposed by the base Form.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
			components.Dispose();
		base.Dispose(disposing);
	}

	/// <summary>
	/// Builds the control tree, with layout suspended while properties are set. The tab strip gets
	/// a 1-pixel item height, and each show method switches the tab in code through CurrentTab. The
	/// designer values for grid options such as AllowSelectRows and InterlockingSignal are later
	/// overwritten by the show methods. Only menu, link, hide-button and form events are hooked
	/// here; grid events are hooked by the show method of the chosen mode. Image list indices 0 to
	/// 3 are the ones the header painters and legend icons use.
	/// </summary>
	private void InitializeComponent()
	{
		components = new Container();
		var resources = new ComponentResourceManager(typeof(MainForm3));
		iconImageList = new ImageList(components);
		detailsMenu = new ContextMenuStrip(components);
		toggleMenuItem = new ToolStripMenuItem();
		editMenuItem = new ToolStripMenuItem();
		openCardMenuItem = new ToolStripMenuItem();
		mainMenu = new ContextMenuStrip(components);
		deleteMenuItem = new ToolStripMenuItem();
		checkMenuItem = new ToolStripMenuItem();
		renameMenuItem = new ToolStripMenuItem();
		openFileMenuItem = new ToolStripMenuItem();
		menuSeparator = new ToolStripSeparator();
		selectAllMenuItem = new ToolStripMenuItem();
		unselectAllMenuItem = new ToolStripMenuItem();
		tabControl = new GuardedTabControl();
		mainTab = new TabPage();
		splitter = new Splitter();
		detailsPanel = new Panel();
		detailsGrid = new lcdgv.LCGrid();
		detailsHeaderPanel = new Panel();
		addressLabel = new Label();
		detailsTitleLabel = new Label();
		detailsButtonPanel = new Panel();
		hideDetailsButton = new Button();
		detailsIcon = new PictureBox();
		mainPanel = new Panel();
		mainGrid = new lcdgv.LCGrid();
		mainHeaderPanel = new Panel();
		showDetailsLink = new LinkLabel();
		showSummaryLink = new LinkLabel();
		mainIcon = new PictureBox();
		mainTitleLabel = new Label();
		summaryPanel = new Panel();
		summaryChart = new SummaryChartControl();
		summaryHeaderPanel = new Panel();
		hideSummaryButton = new Button();
		summaryIcon = new PictureBox();
		summaryTitleLabel = new Label();
		legendPanel = new Panel();
		legendLabel1 = new Label();
		legendLabel3 = new Label();
		legendIcon3 = new PictureBox();
		legendBadgeLabel = new Label();
		legendNoteLabel = new Label();
		legendIcon2 = new PictureBox();
		legendLabel2 = new Label();
		legendIcon1 = new PictureBox();
		legendTitleLabel = new Label();
		overdueTab = new TabPage();
		overduePanel = new Panel();
		overdueGrid = new lcdgv.LCGrid();
		overdueHeaderPanel = new Panel();
		overdueIcon = new PictureBox();
		overdueTitleLabel = new Label();
		overdueLegendPanel = new Panel();
		overdueLegendLabel = new Label();
		overdueLegendTitleLabel = new Label();
		detailsMenu.SuspendLayout();
		mainMenu.SuspendLayout();
		tabControl.SuspendLayout();
		mainTab.SuspendLayout();
		detailsPanel.SuspendLayout();
		detailsHeaderPanel.SuspendLayout();
		detailsButtonPanel.SuspendLayout();
		((ISupportInitialize)detailsIcon).BeginInit();
		mainPanel.SuspendLayout();
		mainHeaderPanel.SuspendLayout();
		((ISupportInitialize)mainIcon).BeginInit();
		summaryPanel.SuspendLayout();
		summaryHeaderPanel.SuspendLayout();
		((ISupportInitialize)summaryIcon).BeginInit();
		legendPanel.SuspendLayout();
		((ISupportInitialize)legendIcon3).BeginInit();
		((ISupportInitialize)legendIcon2).BeginInit();
		((ISupportInitialize)legendIcon1).BeginInit();
		overdueTab.SuspendLayout();
		overduePanel.SuspendLayout();
		overdueHeaderPanel.SuspendLayout();
		((ISupportInitialize)overdueIcon).BeginInit();
		overdueLegendPanel.SuspendLayout();
		SuspendLayout();

		// iconImageList
		iconImageList.ImageStream = (ImageListStreamer)resources.GetObject(StringTable.bih(-389122084));
		iconImageList.TransparentColor = Color.Transparent;
		iconImageList.Images.SetKeyName(0, StringTable.bih(-389107390));
		iconImageList.Images.SetKeyName(1, StringTable.bih(-389107363));
		iconImageList.Images.SetKeyName(2, StringTable.bih(-389107344));
		iconImageList.Images.SetKeyName(3, StringTable.bih(-389107581));

		// detailsMenu
		detailsMenu.Items.AddRange(new ToolStripItem[] { toggleMenuItem, editMenuItem, openCardMenuItem });
		detailsMenu.Name = StringTable.bih(-389107548);
		detailsMenu.Size = new Size(257, 70);

		// toggleMenuItem
		toggleMenuItem.Name = StringTable.bih(-389107531);
		toggleMenuItem.Size = new Size(256, 22);
		toggleMenuItem.Text = StringTable.bih(-389129871);
		toggleMenuItem.Click += ToggleMenuItem_Click;

		// editMenuItem
		editMenuItem.Name = StringTable.bih(-389107507);
		editMenuItem.Size = new Size(256, 22);
		editMenuItem.Text = StringTable.bih(-389107484);
		editMenuItem.Click += EditMenuItem_Click;

		// openCardMenuItem
		openCardMenuItem.Name = StringTable.bih(-389107667);
		openCardMenuItem.Size = new Size(256, 22);
		openCardMenuItem.Text = StringTable.bih(-389107643);
		openCardMenuItem.Click += OpenCardMenuItem_Click;

		// mainMenu
		mainMenu.Items.AddRange(new ToolStripItem[] { deleteMenuItem, checkMenuItem, renameMenuItem, openFileMenuItem, menuSeparator, selectAllMenuItem, unselectAllMenuItem });
		mainMenu.Name = StringTable.bih(-389107611);
		mainMenu.Size = new Size(340, 142);

		// deleteMenuItem
		deleteMenuItem.Name = StringTable.bih(-389107596);
		deleteMenuItem.Size = new Size(339, 22);
		deleteMenuItem.Text = StringTable.bih(-389106802);
		deleteMenuItem.Click += DeleteMenuItem_Click;

		// checkMenuItem
		checkMenuItem.Name = StringTable.bih(-389106709);
		checkMenuItem.Size = new Size(339, 22);
		checkMenuItem.Text = StringTable.bih(-389150501);
		checkMenuItem.Click += CheckMenuItem_Click;

		// renameMenuItem
		renameMenuItem.Name = StringTable.bih(-389106934);
		renameMenuItem.Size = new Size(339, 22);
		renameMenuItem.Text = StringTable.bih(-389106906);
		renameMenuItem.Click += RenameMenuItem_Click;

		// openFileMenuItem
		openFileMenuItem.Name = StringTable.bih(-389106873);
		openFileMenuItem.Size = new Size(339, 22);
		openFileMenuItem.Text = StringTable.bih(-389106863);
		openFileMenuItem.Click += OpenFileMenuItem_Click;

		// menuSeparator
		menuSeparator.Name = StringTable.bih(-389107054);
		menuSeparator.Size = new Size(336, 6);

		// selectAllMenuItem
		selectAllMenuItem.Name = StringTable.bih(-389107026);
		selectAllMenuItem.Size = new Size(339, 22);
		selectAllMenuItem.Text = StringTable.bih(-389107001);
		selectAllMenuItem.Click += SelectAllMenuItem_Click;

		// unselectAllMenuItem
		unselectAllMenuItem.Name = StringTable.bih(-389106948);
		unselectAllMenuItem.Size = new Size(339, 22);
		unselectAllMenuItem.Text = StringTable.bih(-389107177);
		unselectAllMenuItem.Click += UnselectAllMenuItem_Click;

		// tabControl
		tabControl.Controls.Add(mainTab);
		tabControl.Controls.Add(overdueTab);
		tabControl.Dock = DockStyle.Fill;
		tabControl.ItemSize = new Size(58, 1);
		tabControl.Location = new Point(0, 0);
		tabControl.Margin = new Padding(0);
		tabControl.Name = StringTable.bih(-389122218);
		tabControl.CurrentIndex(0);
		tabControl.SelectionEnabled(false);
		tabControl.Size = new Size(1216, 773);
		tabControl.TabIndex = 22;

		// mainTab
		mainTab.BackColor = SystemColors.Control;
		mainTab.Controls.Add(splitter);
		mainTab.Controls.Add(detailsPanel);
		mainTab.Controls.Add(mainPanel);
		mainTab.Controls.Add(legendPanel);
		mainTab.Location = new Point(4, 5);
		mainTab.Margin = new Padding(0);
		mainTab.Name = StringTable.bih(-389100846);
		mainTab.Size = new Size(1208, 764);
		mainTab.TabIndex = 0;
		mainTab.Text = StringTable.bih(-389100846);

		// splitter
		splitter.BackColor = Color.Silver;
		splitter.Dock = DockStyle.Top;
		splitter.Location = new Point(0, 415);
		splitter.Name = StringTable.bih(-389107120);
		splitter.Size = new Size(1208, 5);
		splitter.TabIndex = 22;
		splitter.TabStop = false;

		// detailsPanel
		detailsPanel.Controls.Add(detailsGrid);
		detailsPanel.Controls.Add(detailsHeaderPanel);
		detailsPanel.Dock = DockStyle.Fill;
		detailsPanel.Location = new Point(0, 415);
		detailsPanel.Name = StringTable.bih(-389107090);
		detailsPanel.Size = new Size(1208, 269);
		detailsPanel.TabIndex = 19;

		// detailsGrid
		detailsGrid.AllowInsertKeyForSelectRows = false;
		detailsGrid.AllowRowHeaderClickForSelectRows = true;
		detailsGrid.AllowSearch = true;
		detailsGrid.AllowSelectColumns = true;
		detailsGrid.AllowSelectRows = false;
		detailsGrid.AllowSortColumns = true;
		detailsGrid.AllowSpaceBarKeyForSelectRows = false;
		detailsGrid.AllowUserEditCells = false;
		detailsGrid.AlwaysVisibleColNames = (List<string>)resources.GetObject(StringTable.bih(-389107073));
		detailsGrid.CustomBackColorSelection = SystemColors.AppWorkspace;
		detailsGrid.Dock = DockStyle.Fill;
		detailsGrid.FirstVisibleDisplayIndexForMoveCursor = 0;
		detailsGrid.Font = new Font(StringTable.bih(-389129856), 9f);
		detailsGrid.FullRowGridColor = Color.FromArgb(176, 196, 222);
		detailsGrid.FullText = false;
		detailsGrid.InterlockingSignal = null;
		detailsGrid.Location = new Point(0, 32);
		detailsGrid.Name = StringTable.bih(-389106267);
		detailsGrid.PrimaryGUIDKeyName = StringTable.bih(-389129542);
		detailsGrid.SelectionGridColor = Color.FromArgb(0, 32, 96);
		detailsGrid.Size = new Size(1208, 237);
		detailsGrid.TabIndex = 17;
		detailsGrid.UseClasicDataGridViewMouseWheel = false;
		detailsGrid.UseMoveCursorRightAfterEnterKeyPress = false;
		detailsGrid.UseSimpleBackColor = false;
		detailsGrid.VisibleFullTextButton = true;
		detailsGrid.VisibleSearchColumnCaption = true;
		detailsGrid.ZebraGridColor = Color.WhiteSmoke;

		// detailsHeaderPanel
		detailsHeaderPanel.Controls.Add(addressLabel);
		detailsHeaderPanel.Controls.Add(detailsTitleLabel);
		detailsHeaderPanel.Controls.Add(detailsButtonPanel);
		detailsHeaderPanel.Controls.Add(detailsIcon);
		detailsHeaderPanel.Dock = DockStyle.Top;
		detailsHeaderPanel.Location = new Point(0, 0);
		detailsHeaderPanel.Name = StringTable.bih(-389106251);
		detailsHeaderPanel.Size = new Size(1208, 32);
		detailsHeaderPanel.TabIndex = 3;

		// addressLabel
		addressLabel.AutoSize = true;
		addressLabel.Dock = DockStyle.Left;
		addressLabel.Font = new Font(StringTable.bih(-389129856), 9f, FontStyle.Bold);
		addressLabel.ForeColor = Color.SteelBlue;
		addressLabel.Location = new Point(37, 0);
		addressLabel.Name = StringTable.bih(-389106238);
		addressLabel.Padding = new Padding(0, 10, 0, 0);
		addressLabel.Size = new Size(15, 25);
		addressLabel.TabIndex = 0;
		addressLabel.Text = StringTable.bih(-389129871);

		// detailsTitleLabel
		detailsTitleLabel.AutoSize = true;
		detailsTitleLabel.Dock = DockStyle.Left;
		detailsTitleLabel.Font = new Font(StringTable.bih(-389129856), 9f, FontStyle.Bold);
		detailsTitleLabel.ForeColor = Color.SteelBlue;
		detailsTitleLabel.Location = new Point(19, 0);
		detailsTitleLabel.Name = StringTable.bih(-389106202);
		detailsTitleLabel.Padding = new Padding(3, 10, 0, 0);
		detailsTitleLabel.Size = new Size(18, 25);
		detailsTitleLabel.TabIndex = 4;
		detailsTitleLabel.Text = StringTable.bih(-389129871);

		// detailsButtonPanel
		detailsButtonPanel.Controls.Add(hideDetailsButton);
		detailsButtonPanel.Dock = DockStyle.Right;
		detailsButtonPanel.Location = new Point(1177, 0);
		detailsButtonPanel.Name = StringTable.bih(-389106432);
		detailsButtonPanel.Size = new Size(31, 32);
		detailsButtonPanel.TabIndex = 3;

		// hideDetailsButton
		hideDetailsButton.Image = (Image)resources.GetObject(StringTable.bih(-389106402));
		hideDetailsButton.Location = new Point(6, 9);
		hideDetailsButton.Name = StringTable.bih(-389106382);
		hideDetailsButton.Size = new Size(18, 18);
		hideDetailsButton.TabIndex = 4;
		hideDetailsButton.UseVisualStyleBackColor = true;
		hideDetailsButton.Click += HideDetailsButton_Click;

		// detailsIcon
		detailsIcon.Dock = DockStyle.Left;
		detailsIcon.Image = (Image)resources.GetObject(StringTable.bih(-389106360));
		detailsIcon.Location = new Point(0, 0);
		detailsIcon.Name = StringTable.bih(-389106334);
		detailsIcon.Padding = new Padding(3, 10, 0, 0);
		detailsIcon.Size = new Size(19, 32);
		detailsIcon.SizeMode = PictureBoxSizeMode.AutoSize;
		detailsIcon.TabIndex = 2;
		detailsIcon.TabStop = false;

		// mainPanel
		mainPanel.Controls.Add(mainGrid);
		mainPanel.Controls.Add(mainHeaderPanel);
		mainPanel.Controls.Add(summaryPanel);
		mainPanel.Dock = DockStyle.Top;
		mainPanel.Location = new Point(0, 0);
		mainPanel.Name = StringTable.bih(-389122199);
		mainPanel.Size = new Size(1208, 415);
		mainPanel.TabIndex = 20;

		// mainGrid
		mainGrid.AllowInsertKeyForSelectRows = false;
		mainGrid.AllowRowHeaderClickForSelectRows = true;
		mainGrid.AllowSearch = true;
		mainGrid.AllowSelectColumns = true;
		mainGrid.AllowSelectRows = false;
		mainGrid.AllowSortColumns = true;
		mainGrid.AllowSpaceBarKeyForSelectRows = false;
		mainGrid.AllowUserEditCells = false;
		mainGrid.AlwaysVisibleColNames = (List<string>)resources.GetObject(StringTable.bih(-389122184));
		mainGrid.CustomBackColorSelection = SystemColors.AppWorkspace;
		mainGrid.Dock = DockStyle.Fill;
		mainGrid.FirstVisibleDisplayIndexForMoveCursor = 0;
		mainGrid.Font = new Font(StringTable.bih(-389129856), 9f);
		mainGrid.FullRowGridColor = Color.FromArgb(176, 196, 222);
		mainGrid.FullText = false;
		mainGrid.InterlockingSignal = null;
		mainGrid.Location = new Point(0, 32);
		mainGrid.Name = StringTable.bih(-389122396);
		mainGrid.PrimaryGUIDKeyName = StringTable.bih(-389129542);
		mainGrid.SelectionGridColor = Color.FromArgb(0, 32, 96);
		mainGrid.Size = new Size(693, 383);
		mainGrid.TabIndex = 16;
		mainGrid.UseClasicDataGridViewMouseWheel = false;
		mainGrid.UseMoveCursorRightAfterEnterKeyPress = false;
		mainGrid.UseSimpleBackColor = false;
		mainGrid.VisibleFullTextButton = true;
		mainGrid.VisibleSearchColumnCaption = true;
		mainGrid.ZebraGridColor = Color.WhiteSmoke;

		// mainHeaderPanel
		mainHeaderPanel.Controls.Add(showDetailsLink);
		mainHeaderPanel.Controls.Add(showSummaryLink);
		mainHeaderPanel.Controls.Add(mainIcon);
		mainHeaderPanel.Controls.Add(mainTitleLabel);
		mainHeaderPanel.Dock = DockStyle.Top;
		mainHeaderPanel.Location = new Point(0, 0);
		mainHeaderPanel.Name = StringTable.bih(-389106306);
		mainHeaderPanel.Size = new Size(693, 32);
		mainHeaderPanel.TabIndex = 2;

		// showDetailsLink
		showDetailsLink.AutoSize = true;
		showDetailsLink.Dock = DockStyle.Right;
		showDetailsLink.Location = new Point(467, 0);
		showDetailsLink.Name = StringTable.bih(-389106551);
		showDetailsLink.Padding = new Padding(0, 8, 0, 0);
		showDetailsLink.Size = new Size(95, 23);
		showDetailsLink.TabIndex = 3;
		showDetailsLink.TabStop = true;
		showDetailsLink.Text = StringTable.bih(-389106521);
		showDetailsLink.LinkClicked += ShowDetailsLink_LinkClicked;

		// showSummaryLink
		showSummaryLink.AutoSize = true;
		showSummaryLink.Dock = DockStyle.Right;
		showSummaryLink.Location = new Point(562, 0);
		showSummaryLink.Name = StringTable.bih(-389106498);
		showSummaryLink.Padding = new Padding(0, 8, 0, 0);
		showSummaryLink.Size = new Size(131, 23);
		showSummaryLink.TabIndex = 2;
		showSummaryLink.TabStop = true;
		showSummaryLink.Text = StringTable.bih(-389106485);
		showSummaryLink.LinkClicked += ShowSummaryLink_LinkClicked;

		// mainIcon
		mainIcon.Image = (Image)resources.GetObject(StringTable.bih(-389106688));
		mainIcon.Location = new Point(3, 9);
		mainIcon.Name = StringTable.bih(-389106664);
		mainIcon.Size = new Size(16, 16);
		mainIcon.SizeMode = PictureBoxSizeMode.AutoSize;
		mainIcon.TabIndex = 1;
		mainIcon.TabStop = false;

		// mainTitleLabel
		mainTitleLabel.AutoSize = true;
		mainTitleLabel.Font = new Font(StringTable.bih(-389129856), 9f, FontStyle.Bold);
		mainTitleLabel.ForeColor = Color.SteelBlue;
		mainTitleLabel.Location = new Point(22, 9);
		mainTitleLabel.Name = StringTable.bih(-389106646);
		mainTitleLabel.Size = new Size(15, 15);
		mainTitleLabel.TabIndex = 0;
		mainTitleLabel.Text = StringTable.bih(-389129871);

		// summaryPanel
		summaryPanel.Controls.Add(summaryChart);
		summaryPanel.Controls.Add(summaryHeaderPanel);
		summaryPanel.Dock = DockStyle.Right;
		summaryPanel.Location = new Point(693, 0);
		summaryPanel.Name = StringTable.bih(-389106612);
		summaryPanel.Size = new Size(515, 415);
		summaryPanel.TabIndex = 18;

		// summaryChart
		summaryChart.Dock = DockStyle.Fill;
		summaryChart.Font = new Font(StringTable.bih(-389129856), 9f);
		summaryChart.Location = new Point(0, 32);
		summaryChart.Name = StringTable.bih(-389106596);
		summaryChart.Size = new Size(515, 383);
		summaryChart.TabIndex = 4;

		// summaryHeaderPanel
		summaryHeaderPanel.Controls.Add(hideSummaryButton);
		summaryHeaderPanel.Controls.Add(summaryIcon);
		summaryHeaderPanel.Controls.Add(summaryTitleLabel);
		summaryHeaderPanel.Dock = DockStyle.Top;
		summaryHeaderPanel.Location = new Point(0, 0);
		summaryHeaderPanel.Name = StringTable.bih(-389106589);
		summaryHeaderPanel.Size = new Size(515, 32);
		summaryHeaderPanel.TabIndex = 3;

		// hideSummaryButton
		hideSummaryButton.Image = (Image)resources.GetObject(StringTable.bih(-389106561));
		hideSummaryButton.Location = new Point(491, 7);
		hideSummaryButton.Name = StringTable.bih(-389105774);
		hideSummaryButton.Size = new Size(18, 18);
		hideSummaryButton.TabIndex = 3;
		hideSummaryButton.UseVisualStyleBackColor = true;
		hideSummaryButton.Click += HideSummaryButton_Click;

		// summaryIcon
		summaryIcon.Image = (Image)resources.GetObject(StringTable.bih(-389105745));
		summaryIcon.Location = new Point(3, 9);
		summaryIcon.Name = StringTable.bih(-389105728);
		summaryIcon.Size = new Size(16, 16);
		summaryIcon.SizeMode = PictureBoxSizeMode.AutoSize;
		summaryIcon.TabIndex = 2;
		summaryIcon.TabStop = false;

		// summaryTitleLabel
		summaryTitleLabel.AutoSize = true;
		summaryTitleLabel.Font = new Font(StringTable.bih(-389129856), 9f, FontStyle.Bold);
		summaryTitleLabel.ForeColor = Color.SteelBlue;
		summaryTitleLabel.Location = new Point(22, 9);
		summaryTitleLabel.Name = StringTable.bih(-389105709);
		summaryTitleLabel.Size = new Size(215, 15);
		summaryTitleLabel.TabIndex = 0;
		summaryTitleLabel.Text = StringTable.bih(-389105681);

		// legendPanel
		legendPanel.BackColor = Color.Wheat;
		legendPanel.Controls.Add(legendLabel1);
		legendPanel.Controls.Add(legendLabel3);
		legendPanel.Controls.Add(legendIcon3);
		legendPanel.Controls.Add(legendBadgeLabel);
		legendPanel.Controls.Add(legendNoteLabel);
		legendPanel.Controls.Add(legendIcon2);
		legendPanel.Controls.Add(legendLabel2);
		legendPanel.Controls.Add(legendIcon1);
		legendPanel.Controls.Add(legendTitleLabel);
		legendPanel.Dock = DockStyle.Bottom;
		legendPanel.Location = new Point(0, 684);
		legendPanel.Name = StringTable.bih(-389122526);
		legendPanel.Size = new Size(1208, 80);
		legendPanel.TabIndex = 24;

		// legendLabel1
		legendLabel1.AutoSize = true;
		legendLabel1.Font = new Font(StringTable.bih(-389129856), 9f);
		legendLabel1.Location = new Point(81, 0);
		legendLabel1.Name = StringTable.bih(-389122511);
		legendLabel1.Padding = new Padding(0, 5, 0, 0);
		legendLabel1.Size = new Size(966, 20);
		legendLabel1.TabIndex = 0;
		legendLabel1.Text = StringTable.bih(-389105858);

		// legendLabel3
		legendLabel3.AutoSize = true;
		legendLabel3.Font = new Font(StringTable.bih(-389129856), 9f);
		legendLabel3.Location = new Point(81, 18);
		legendLabel3.Name = StringTable.bih(-389109347);
		legendLabel3.Padding = new Padding(0, 5, 0, 0);
		legendLabel3.Size = new Size(697, 20);
		legendLabel3.TabIndex = 22;
		legendLabel3.Text = StringTable.bih(-389109332);

		// legendIcon3
		legendIcon3.Location = new Point(64, 23);
		legendIcon3.Name = StringTable.bih(-389109587);
		legendIcon3.Size = new Size(16, 16);
		legendIcon3.SizeMode = PictureBoxSizeMode.AutoSize;
		legendIcon3.TabIndex = 21;
		legendIcon3.TabStop = false;

		// legendBadgeLabel
		legendBadgeLabel.AutoSize = true;
		legendBadgeLabel.BackColor = Color.Silver;
		legendBadgeLabel.Font = new Font(StringTable.bih(-389129856), 9f);
		legendBadgeLabel.Location = new Point(22, 59);
		legendBadgeLabel.Name = StringTable.bih(-389116711);
		legendBadgeLabel.Size = new Size(58, 15);
		legendBadgeLabel.TabIndex = 20;
		legendBadgeLabel.Text = StringTable.bih(-389109581);
		legendBadgeLabel.TextAlign = ContentAlignment.TopCenter;

		// legendNoteLabel
		legendNoteLabel.AutoSize = true;
		legendNoteLabel.Font = new Font(StringTable.bih(-389129856), 9f);
		legendNoteLabel.Location = new Point(81, 54);
		legendNoteLabel.Name = StringTable.bih(-389115293);
		legendNoteLabel.Padding = new Padding(0, 5, 0, 0);
		legendNoteLabel.Size = new Size(15, 20);
		legendNoteLabel.TabIndex = 19;
		legendNoteLabel.Text = StringTable.bih(-389129871);

		// legendIcon2
		legendIcon2.Location = new Point(64, 41);
		legendIcon2.Name = StringTable.bih(-389109558);
		legendIcon2.Size = new Size(16, 16);
		legendIcon2.SizeMode = PictureBoxSizeMode.AutoSize;
		legendIcon2.TabIndex = 18;
		legendIcon2.TabStop = false;

		// legendLabel2
		legendLabel2.AutoSize = true;
		legendLabel2.Font = new Font(StringTable.bih(-389129856), 9f);
		legendLabel2.Location = new Point(81, 36);
		legendLabel2.Name = StringTable.bih(-389089722);
		legendLabel2.Padding = new Padding(0, 5, 0, 0);
		legendLabel2.Size = new Size(671, 20);
		legendLabel2.TabIndex = 17;
		legendLabel2.Text = StringTable.bih(-389109544);

		// legendIcon1
		legendIcon1.Location = new Point(64, 5);
		legendIcon1.Name = StringTable.bih(-389108769);
		legendIcon1.Size = new Size(16, 16);
		legendIcon1.SizeMode = PictureBoxSizeMode.AutoSize;
		legendIcon1.TabIndex = 16;
		legendIcon1.TabStop = false;

		// legendTitleLabel
		legendTitleLabel.AutoSize = true;
		legendTitleLabel.Dock = DockStyle.Left;
		legendTitleLabel.Font = new Font(StringTable.bih(-389129856), 9f, FontStyle.Bold);
		legendTitleLabel.ForeColor = Color.SteelBlue;
		legendTitleLabel.Location = new Point(0, 0);
		legendTitleLabel.Name = StringTable.bih(-389125799);
		legendTitleLabel.Padding = new Padding(3, 5, 0, 0);
		legendTitleLabel.Size = new Size(62, 20);
		legendTitleLabel.TabIndex = 15;
		legendTitleLabel.Text = StringTable.bih(-389108755);

		// overdueTab
		overdueTab.BackColor = SystemColors.Control;
		overdueTab.Controls.Add(overduePanel);
		overdueTab.Controls.Add(overdueLegendPanel);
		overdueTab.Location = new Point(4, 5);
		overdueTab.Margin = new Padding(0);
		overdueTab.Name = StringTable.bih(-389108739);
		overdueTab.Size = new Size(1208, 764);
		overdueTab.TabIndex = 1;
		overdueTab.Text = StringTable.bih(-389108739);

		// overduePanel
		overduePanel.Controls.Add(overdueGrid);
		overduePanel.Controls.Add(overdueHeaderPanel);
		overduePanel.Dock = DockStyle.Fill;
		overduePanel.Location = new Point(0, 0);
		overduePanel.Name = StringTable.bih(-389108979);
		overduePanel.Size = new Size(1208, 726);
		overduePanel.TabIndex = 0;

		// overdueGrid
		overdueGrid.AllowInsertKeyForSelectRows = false;
		overdueGrid.AllowRowHeaderClickForSelectRows = true;
		overdueGrid.AllowSearch = true;
		overdueGrid.AllowSelectColumns = true;
		overdueGrid.AllowSelectRows = false;
		overdueGrid.AllowSortColumns = true;
		overdueGrid.AllowSpaceBarKeyForSelectRows = false;
		overdueGrid.AllowUserEditCells = false;
		overdueGrid.AlwaysVisibleColNames = (List<string>)resources.GetObject(StringTable.bih(-389108962));
		overdueGrid.CustomBackColorSelection = SystemColors.AppWorkspace;
		overdueGrid.Dock = DockStyle.Fill;
		overdueGrid.FirstVisibleDisplayIndexForMoveCursor = 0;
		overdueGrid.Font = new Font(StringTable.bih(-389129856), 9f);
		overdueGrid.FullRowGridColor = Color.FromArgb(176, 196, 222);
		overdueGrid.FullText = false;
		overdueGrid.InterlockingSignal = null;
		overdueGrid.Location = new Point(0, 32);
		overdueGrid.Name = StringTable.bih(-389108924);
		overdueGrid.PrimaryGUIDKeyName = StringTable.bih(-389129542);
		overdueGrid.SelectionGridColor = Color.FromArgb(0, 32, 96);
		overdueGrid.Size = new Size(1208, 694);
		overdueGrid.TabIndex = 17;
		overdueGrid.UseClasicDataGridViewMouseWheel = false;
		overdueGrid.UseMoveCursorRightAfterEnterKeyPress = false;
		overdueGrid.UseSimpleBackColor = false;
		overdueGrid.VisibleFullTextButton = true;
		overdueGrid.VisibleSearchColumnCaption = true;
		overdueGrid.ZebraGridColor = Color.WhiteSmoke;

		// overdueHeaderPanel
		overdueHeaderPanel.Controls.Add(overdueIcon);
		overdueHeaderPanel.Controls.Add(overdueTitleLabel);
		overdueHeaderPanel.Dock = DockStyle.Top;
		overdueHeaderPanel.Location = new Point(0, 0);
		overdueHeaderPanel.Name = StringTable.bih(-389108908);
		overdueHeaderPanel.Size = new Size(1208, 32);
		overdueHeaderPanel.TabIndex = 18;

		// overdueIcon
		overdueIcon.Image = (Image)resources.GetObject(StringTable.bih(-389108893));
		overdueIcon.Location = new Point(3, 9);
		overdueIcon.Name = StringTable.bih(-389109113);
		overdueIcon.Size = new Size(16, 16);
		overdueIcon.SizeMode = PictureBoxSizeMode.AutoSize;
		overdueIcon.TabIndex = 1;
		overdueIcon.TabStop = false;

		// overdueTitleLabel
		overdueTitleLabel.AutoSize = true;
		overdueTitleLabel.Font = new Font(StringTable.bih(-389129856), 9f, FontStyle.Bold);
		overdueTitleLabel.ForeColor = Color.SteelBlue;
		overdueTitleLabel.Location = new Point(22, 9);
		overdueTitleLabel.Name = StringTable.bih(-389109091);
		overdueTitleLabel.Size = new Size(84, 15);
		overdueTitleLabel.TabIndex = 0;
		overdueTitleLabel.Text = StringTable.bih(-389109068);

		// overdueLegendPanel
		overdueLegendPanel.BackColor = Color.Wheat;
		overdueLegendPanel.Controls.Add(overdueLegendLabel);
		overdueLegendPanel.Controls.Add(overdueLegendTitleLabel);
		overdueLegendPanel.Dock = DockStyle.Bottom;
		overdueLegendPanel.Location = new Point(0, 726);
		overdueLegendPanel.Name = StringTable.bih(-389109035);
		overdueLegendPanel.Size = new Size(1208, 38);
		overdueLegendPanel.TabIndex = 25;

		// overdueLegendLabel
		overdueLegendLabel.Dock = DockStyle.Fill;
		overdueLegendLabel.Font = new Font(StringTable.bih(-389129856), 9f);
		overdueLegendLabel.Location = new Point(40, 0);
		overdueLegendLabel.Name = StringTable.bih(-389109022);
		overdueLegendLabel.Padding = new Padding(0, 5, 0, 0);
		overdueLegendLabel.Size = new Size(1168, 38);
		overdueLegendLabel.TabIndex = 0;
		overdueLegendLabel.Text = resources.GetString(StringTable.bih(-389108997));

		// overdueLegendTitleLabel
		overdueLegendTitleLabel.AutoSize = true;
		overdueLegendTitleLabel.Dock = DockStyle.Left;
		overdueLegendTitleLabel.Font = new Font(StringTable.bih(-389129856), 9f, FontStyle.Bold);
		overdueLegendTitleLabel.ForeColor = Color.SteelBlue;
		overdueLegendTitleLabel.Location = new Point(0, 0);
		overdueLegendTitleLabel.Name = StringTable.bih(-389109223);
		overdueLegendTitleLabel.Padding = new Padding(3, 5, 0, 0);
		overdueLegendTitleLabel.Size = new Size(40, 20);
		overdueLegendTitleLabel.TabIndex = 15;
		overdueLegendTitleLabel.Text = StringTable.bih(-389133948);

		// MainForm3
		AutoScaleDimensions = new SizeF(7f, 15f);
		AutoScaleMode = AutoScaleMode.Font;
		ClientSize = new Size(1216, 773);
		Controls.Add(tabControl);
		Font = new Font(StringTable.bih(-389129856), 9f);
		Icon = (Icon)resources.GetObject(StringTable.bih(-389133159));
		KeyPreview = true;
		Name = StringTable.bih(-389109187);
		Text = StringTable.bih(-389109187);
		FormClosed += Form_FormClosed;
		Shown += Form_Shown;
		KeyDown += Form_KeyDown;
		detailsMenu.ResumeLayout(false);
		mainMenu.ResumeLayout(false);
		tabControl.ResumeLayout(false);
		mainTab.ResumeLayout(false);
		detailsPanel.ResumeLayout(false);
		detailsHeaderPanel.ResumeLayout(false);
		detailsHeaderPanel.PerformLayout();
		detailsButtonPanel.ResumeLayout(false);
		((ISupportInitialize)detailsIcon).EndInit();
		mainPanel.ResumeLayout(false);
		mainHeaderPanel.ResumeLayout(false);
		mainHeaderPanel.PerformLayout();
		((ISupportInitialize)mainIcon).EndInit();
		summaryPanel.ResumeLayout(false);
		summaryHeaderPanel.ResumeLayout(false);
		summaryHeaderPanel.PerformLayout();
		((ISupportInitialize)summaryIcon).EndInit();
		legendPanel.ResumeLayout(false);
		legendPanel.PerformLayout();
		((ISupportInitialize)legendIcon3).EndInit();
		((ISupportInitialize)legendIcon2).EndInit();
		((ISupportInitialize)legendIcon1).EndInit();
		overdueTab.ResumeLayout(false);
		overduePanel.ResumeLayout(false);
		overdueHeaderPanel.ResumeLayout(false);
		overdueHeaderPanel.PerformLayout();
		((ISupportInitialize)overdueIcon).EndInit();
		overdueLegendPanel.ResumeLayout(false);
		overdueLegendPanel.PerformLayout();
		ResumeLayout(false);
	}

}
