using System.Data;
using System.Windows.Forms;

using MonS3API;

/**
 * Запрос на вывод списка записей выбранного вида.
 */
internal sealed class ReportRequest
{
    #region Variables

    /**
     * Хранение сторонней сущности, вызвавшей класс.
     */
    private ImportController context;

    /**
     * Хранение вида записей.
     */
    private ItemKind kind;

    /**
     * Признак отправки.
     */
    private bool isSubmitted;

    /**
     * Таблица.
     */
    private DataTable table;

    /**
     * Заголовок.
     */
    private string title;

    /**
     * Выбранные строки.
     */
    private DataRow[] selectedRows;

    /**
     * Статус.
     */
    private string status;

    #endregion // Variables

    //
    // Constructors
    //

    /**
     * Конструктор запроса.
     * 
     * @param entity Родительская сущность.
     * @param kind Вид записей.
     * @param submitted Признак отправки.
     */
    public ReportRequest(ImportController entity, ItemKind kind, bool submitted)
    {
        //
        // Сохраняем сущность.
        //
        SetContext(entity);

        //
        // Сохраняем вид записей.
        //
        SetKind(kind);

        //
        // Сохраняем признак отправки.
        //
        SetIsSubmitted(submitted);
    }
    
    //
    // Accessors and Mutators
    //

    /*
     * Запрашивает родительскую сущность.
     * 
     * @return Родительская сущность.
     */
    public ImportController GetContext()
    {
        //
        // Возвращаем сущность.
        //
        return this.context;
    }

    /*
     * Устанавливает родительскую сущность.
     * 
     * @param Родительская сущность.
     */
    public void SetContext(ImportController property)
    {
        //
        // Сохраняем сущность.
        //
        context = property;
    }

    /*
     * Запрашивает вид записей.
     * 
     * @return Вид записей.
     */
    public ItemKind GetKind()
    {
        //
        // Возвращаем вид записей.
        //
        return this.kind;
    }

    /*
     * Устанавливает вид записей.
     * 
     * @param Вид записей.
     */
    public void SetKind(ItemKind property)
    {
        //
        // Сохраняем вид записей.
        //
        kind = property;
    }

    /*
     * Запрашивает признак отправки.
     * 
     * @return Признак отправки.
     */
    public bool GetIsSubmitted()
    {
        //
        // Возвращаем признак отправки.
        //
        return this.isSubmitted;
    }

    /*
     * Устанавливает признак отправки.
     * 
     * @param Признак отправки.
     */
    public void SetIsSubmitted(bool property)
    {
        //
        // Сохраняем признак отправки.
        //
        isSubmitted = property;
    }

    /*
     * Запрашивает таблицу.
     * 
     * @return Таблица.
     */
    public DataTable GetTable()
    {
        //
        // Возвращаем таблицу.
        //
        return this.table;
    }

    /*
     * Устанавливает таблицу.
     * 
     * @param Таблица.
     */ 
    public void SetTable(DataTable property)
    {
        //
        // Сохраняем таблицу.
        //
        table = property;
    }

    /*
     * Запрашивает заголовок.
     * 
     * @return Заголовок.
     */
    public string GetTitle()
    {
        //
        // Возвращаем заголовок.
        //
        return this.title;
    }

    /*
     * Устанавливает заголовок.
     * 
     * @param Заголовок.
     */
    public void SetTitle(string property)
    {
        //
        // Сохраняем заголовок.
        //
        title = property;
    }

    /*
     * Запрашивает выбранные строки.
     *
     * @return Выбранные строки.
     */
    public DataRow[] GetSelectedRows()
    {
        //
        // Возвращаем выбранные строки.
        //
        return this.selectedRows;
    }

    /*
     * Устанавливает выбранные строки.
     * 
     * @param Выбранные строки.
     */
    public void SetSelectedRows(DataRow[] property)
    {
        //
        // Сохраняем выбранные строки.
        //
        selectedRows = property;
    }

    //
    // Properties
    //

    /*
     * Получает текст шапки.
     * 
     * @return Текст шапки.
     */
    public string GetHeader()
    {
        switch (this.GetKind())
        {
            // Only in_office has its own header; every other kind, including any kind added later,
            // falls through to the shared default text.
            case ItemKind.in_office : { return StringTable.bih(-389099730); }
            default: { return StringTable.bih(-389099727); }
        }
    }

    /*
     * Получает текст подвала.
     * 
     * @return Текст подвала.
     */
    public string GetFooter()
    {
        switch (this.GetKind())
        {
            // Same split as GetHeader: in_office versus all other kinds.
            case ItemKind.in_office: { return StringTable.bih(-389099707); }
            default: { return StringTable.bih(-389099692); }
        }
    }

    /*
     * Получает текст метки статуса.
     * 
     * @return Текст метки статуса.
     */
    public string GetStatusLabel()
    {
        //
        // Проверяем вид записей
        //
        if (this.GetKind() == ItemKind.in_office)
        {
            // in_office uses one string for both the status and the action label; other kinds get
            // different strings.
            return StringTable.bih(-389099666);
        }
        else
        {
            return StringTable.bih(-389099686);
        }
    }

    /*
     * Получает текст метки действия.
     * 
     * @return Текст метки действия.
     */
    public string GetActionLabel()
    {
        //
        // Проверяем вид записей
        //
        if (this.GetKind() == ItemKind.in_office)
        {
            // Same string as the in_office status label in GetStatusLabel.
            return StringTable.bih(-389099666);
        }
        else
        {
            return StringTable.bih(-389099662);
        }
    }

    /*
     * Получает статус.
     * 
     * @return Статус.
     */
    public string GetStatus()
    {
        return this.status;
    }

    /*
     * Устанавливает статус.
     * 
     * @param Статус.
     */
    private void SetStatus(string property)
    {
        //
        // Устанавливаем статус.
        //
        status = property;
    }

    //
    // Verifiers
    //

    /*
     * Проверяет доступ, загружает записи и показывает диалог.
     * 
     * @return true, если диалог подтвержден; false otherwise.
     */
    public bool RunDialog()
    {
        //
        // Сохраняем false для результата.
        //
        bool result = false;

        //
        // Признак отказа в доступе.
        //
        bool denied = false;

        //
        // Проверяем доступ в зависимости от вида записей
        //
        switch (this.GetKind())
        {
            // Access is refused only when the validator reports FileStatus.None; any other status
            // lets the load proceed.
            case ItemKind.in_private: { denied = this.GetContext().GetValidator().PrivateStatus() == FileStatus.None; break; }
            case ItemKind.in_department: { denied = this.GetContext().GetValidator().DepartmentStatus() == FileStatus.None; break; }
            case ItemKind.in_manager_branch: { denied = this.GetContext().GetValidator().ManagerBranchStatus() == FileStatus.None; break; }
            // in_office is checked by a named entry rather than a dedicated validator method like
            // the other kinds.
            case ItemKind.in_office: { denied = this.GetContext().GetValidator().GetFileStatus(StringTable.bih(-389100047)) == FileStatus.None; break; }
        }

        //
        // Доступа нет? Сообщаем и вываливаемся
        //
        if (denied)
        {
            // The message is shown to the user and false returned, so the dialog never opens
            // without access.
            this.GetContext().ShowErrorMessage(StringTable.bih(-389099898), false);
            return result;
        }

        //
        // Загружаем записи
        //
        if (!LoadRecords())
        {
            // GetStatus carries the reason for the failure; SetStatus is private, so only this
            // class can fill it.
            this.GetContext().ShowErrorMessage(GetStatus(), false);
            return result;
        }

        //
        // Генерируем диалог
        //
        using (ReportDialog dialog = new ReportDialog())
        {

            //
            // Передаем ссылку на запрос
            //
            dialog.SetRequest(this);

            //
            // Принимаем диалог
            //
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Any dialog result other than OK, including closing the window, leaves result
                // false.
                result = true;
            }
        }

        //
        // Вываливаемся
        //
        return result;
    }

    /*
     * Загружает записи выбранного вида.
     * 
     * @return true, if records were loaded; false otherwise.
     */
    public bool LoadRecords()
    {
        //
        // Сохраняем null для условия выборки.
        //
        MonS3APIDataWhereList filter = null;

        //
        // Подготавливаем имя списка.
        //
        string listName = string.Empty;

        //
        // Формируем условие выборки
        //
        switch (this.GetKind())
        {
            // For any kind not listed here listName stays empty and filter null, and the table is
            // loaded with those values.
            case ItemKind.in_private:
                {
                    listName = StringTable.bih(-389099975);
                    // The filter embeds the run year, so private, department and manager-branch
                    // records are limited to the selected year.
                    filter = MonS3DataHelper.QueryBuilder.BuildWhere(new string[] { string.Format(StringTable.bih(-389120455), this.GetContext().GetRunData().GetYear().Year), StringTable.bih(-389099954) });
                    break;
                }
            case ItemKind.in_department:
                {
                    listName = StringTable.bih(-389099944);
                    filter = MonS3DataHelper.QueryBuilder.BuildWhere(new string[] { string.Format(StringTable.bih(-389120455), this.GetContext().GetRunData().GetYear().Year), StringTable.bih(-389099954) });
                    break;
                }
            case ItemKind.in_manager_branch:
                {
                    listName = StringTable.bih(-389099922);
                    filter = MonS3DataHelper.QueryBuilder.BuildWhere(new string[] { string.Format(StringTable.bih(-389120455), this.GetContext().GetRunData().GetYear().Year), StringTable.bih(-389099954) });
                    break;
                }
            case ItemKind.in_office:
                {
                    listName = StringTable.bih(-389099908);
                    // in_office uses a single fixed condition with no year in it.
                    filter = MonS3DataHelper.QueryBuilder.BuildWhere(new string[] { StringTable.bih(-389103230) });
                    break;
                }
        }

        //
        // Формируем общий список.
        //
        this.SetTable(MonS3DataHelper.ToDataTable(this.GetContext().GetRunData().GetAgenda(), listName, filter, null, null, 0, -1, true));

        //
        // Готово
        //
        return true;
    }
}
