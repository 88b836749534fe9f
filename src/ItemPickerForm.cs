using System;
using System.Data;
using System.Windows.Forms;
using MonS3API;

internal sealed partial class ItemPickerForm : Form
{
    /// <summary>
    /// Конструктор формы
    /// </summary>
    public ItemPickerForm()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Объект передачи данных
    /// </summary>
    public NameListEditor GetEditor()
    {
        return editor;
    }

    /// <summary>
    /// Объект передачи данных
    /// </summary>
    public void SetEditor(NameListEditor value)
    {
        editor = value;
    }

    /// <summary>
    /// Событие на загрузку формы
    /// </summary>
    private void OnFormLoad(object sender, EventArgs e)
    {
        InitForm();
    }

    /// <summary>
    /// Метод обработки формы
    /// </summary>
    private void InitForm()
    {
        string mnSubName = String.Empty;
        // Sets the caption and the group word used in the footer; an ItemKind outside these four
        // cases leaves the form caption unchanged and the group word empty.
        switch (GetEditor().Mode)
        {
            case ItemKind.in_private:
                this.Text = StringTable.bih(-389100223);
                mnSubName = StringTable.bih(-389100180);
                break;
            case ItemKind.in_department:
                this.Text = StringTable.bih(-389100165);
                mnSubName = StringTable.bih(-389100384);
                break;
            case ItemKind.in_manager_branch:
                this.Text = StringTable.bih(-389100359);
                mnSubName = StringTable.bih(-389100331);
                break;
            case ItemKind.in_office:
                this.Text = StringTable.bih(-389100325);
                mnSubName = StringTable.bih(-389100524);
                break;
        }
        mlbInfo.Text = String.Format(String.Format(StringTable.bih(-389100491), mnSubName));
        // The grid's signal and simple colors are set before the column is added and the data is
        // bound, so the grid is configured before any rows are drawn.
        mgdMain.InterlockingSignal = StringTable.bih(-389122598);
        mgdMain.SetGridSimpleColors();
        mgdMain.UseSimpleBackColor = true;
        mgdMain.AllowSelectRows = false;
        mgdMain.AllowSearch = false;
        mgdMain.dgwMain.BorderStyle = BorderStyle.None;
        mgdMain.dgwMain.Font = this.Font;
        mgdMain.dgwMain.RowTemplate.Height = 22;
        mgdMain.AddColumn(StringTable.bih(-389100237), String.Empty, true, 120);
        // The single column fills the grid's width, so the fixed width of 120 only applies until
        // the layout runs.
        mgdMain.dgwMain.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        // Keeps the Delete and Clear buttons in step with the row count whenever the grid reports
        // a data change.
        mgdMain.ScrollDataChanged += new EventHandler(OnGridDataChanged);

        mbsMain = new BindingSource();
        // Binds directly to the editor's table, so deletes, clears and additions made here act on
        // the caller's data, and a later Cancel does not undo them.
        mbsMain.DataSource = GetEditor().ItemTable;
        mgdMain.dgwMain.DataSource = mbsMain;
        mbsMain.MoveFirst();
        UpdateButtons();
    }

    /// <summary>
    /// Метод проверки перед закрытием формы
    /// </summary>
    private bool ValidateForm()
    {
        // Always passes, so OK always closes the form with DialogResult.OK.
        return true;
    }

    /// <summary>
    /// Событие на изменение данных в гриде
    /// </summary>
    private void OnGridDataChanged(object sender, EventArgs e)
    {
        UpdateButtons();
    }

    /// <summary>
    /// Метод гашения кнопок
    /// </summary>
    private void UpdateButtons()
    {
        bool flg = mbsMain.Count > 0;
        mbnDelete.Enabled = flg;
        mbnClear.Enabled = flg;
    }

    /// <summary>
    /// Событие на нажатие кнопки сохранения формы
    /// </summary>
    private void OnSaveClick(object sender, EventArgs e)
    {
        SaveForm();
    }

    /// <summary>
    /// Метод действия кнопки сохранения формы
    /// </summary>
    private void SaveForm()
    {
        if (!ValidateForm())
        {
            return;
        }
        this.DialogResult = DialogResult.OK;
    }

    /// <summary>
    /// Событие на отказ формы
    /// </summary>
    private void OnCancelClick(object sender, EventArgs e)
    {
        CancelForm();
    }

    /// <summary>
    /// Метод реализации отказа формы
    /// </summary>
    private void CancelForm()
    {
        this.DialogResult = DialogResult.Cancel;
    }

    /// <summary>
    /// Событие на нажатие клавиши на форме
    /// </summary>
    private void OnFormKeyDown(object sender, KeyEventArgs e)
    {
        // KeyPreview is on, so Enter and Escape reach the form even when a child control has
        // focus, and they act like clicking OK and Cancel.
        if (e.KeyValue == (int)Keys.Enter)
        {
            mbnSave.PerformClick();
        }
        if (e.KeyValue == (int)(Keys.Escape))
        {
            mbnExit.PerformClick();
        }
    }

    /// <summary>
    /// Событие на нажатие кнопки удаления записи
    /// </summary>
    private void OnDeleteClick(object sender, EventArgs e)
    {
        DeleteRow();
    }

    /// <summary>
    /// Метод выполнения действия кнопки удаления записи
    /// </summary>
    private void DeleteRow()
    {
        // Assumes a current row exists; the button is disabled when the table is empty, which is
        // what makes this cast reachable only with a row.
        DataRow dr = ((DataRowView)mbsMain.Current).Row;
        GetEditor().ItemTable.Rows.Remove(dr);
        // AcceptChanges removes the row from the table for good, so nothing is left marked as
        // deleted.
        GetEditor().ItemTable.AcceptChanges();
        UpdateButtons();
    }

    /// <summary>
    /// Событие на нажатие кнопки отчистки таблицы
    /// </summary>
    private void OnClearClick(object sender, EventArgs e)
    {
        GetEditor().ItemTable.Rows.Clear();
        GetEditor().ItemTable.AcceptChanges();
        UpdateButtons();
    }

    /// <summary>
    /// Событие на нажатие кнопки выборки из списка
    /// </summary>
    private void OnListClick(object sender, EventArgs e)
    {
        SelectFromList();
    }

    /// <summary>
    /// Метод реализации выборки из списка
    /// </summary>
    private void SelectFromList()
    {
        this.Cursor = Cursors.WaitCursor;
        // The BeginAccess call here is paired with the EndAccess call at the end, around the
        // dialog; an exception thrown in between skips both the EndAccess call and the cursor reset.
        GetEditor().Host.GetRunData().BeginAccess();
        ReportRequest request = new ReportRequest(GetEditor().Host, GetEditor().Mode, true);
        if (request.RunDialog())
        {
            String mnName = String.Empty;
            DataRow dr;
            foreach (DataRow row in request.GetSelectedRows())
            {
                // Reads each selected row through the column named by the dialog's header, so the
                // same code serves all four groups.
                mnName = row[request.GetHeader()].ToString();
                // Skips names already in the table, so repeated picks add no duplicates;
                // duplicates within one selection are also dropped, because each added row is seen
                // by the next check.
                if (GetEditor().ItemTable.Select(String.Format(StringTable.bih(-389099594), mnName)).Length == 0)
                {
                    dr = GetEditor().ItemTable.NewRow();
                    // Each new row gets a fresh Guid key, matching the grid's PrimaryGUIDKeyName
                    // key column.
                    dr[StringTable.bih(-389129542)] = Guid.NewGuid();
                    dr[StringTable.bih(-389100237)] = mnName;
                    GetEditor().ItemTable.Rows.Add(dr);
                }
            }
        }
        GetEditor().Host.GetRunData().EndAccess();
        this.Cursor = Cursors.Default;
    }

    /// <summary>
    /// Событие на уничтожение формы
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
}
