using System;
using System.Data;
using System.Windows.Forms;
using MonS3API;

/**
 * Модель таблицы позиций для утверждения.
 */
internal sealed class ProductTable
{
    #region Variables

    /**
     * Хранение контроллера, используемого моделью.
     */
    private ImportController context;

    /**
     * Хранение источника.
     */
    private PageRangeDialog source;

    /**
     * Таблица.
     */
    private DataTable table;

    /**
     * Признак изменения.
     */
    private bool isModified;

    /**
     * Ожидающее имя.
     */
    private string pendingName;

    #endregion

    //
    // Constructor
    //

    /**
     * Конструктор модели таблицы позиций.
     * 
     * @param controller Контроллер, используемый моделью.
     * @param source Источник.
     */
    public ProductTable(ImportController controller, PageRangeDialog source)
    {
        //
        // Сохраняем контроллер, используемый моделью.
        //
        SetContext(controller);

        //
        // Сохраняем источник.
        //
        SetSource(source);

        //
        // Формируем таблицу
        //
        InitializeTable();
    }

    #region Accessors and Mutators

    //
    // Accessors and Mutators
    //

    /*
     * Получает контроллер, используемый моделью.
     * 
     * @return Контроллер.
     */
    public ImportController GetContext()
    {
        //
        // Возвращаем объект.
        //
        return this.context;
    }

    /*
     * Устанавливает контроллер.
     * 
     * @param Контроллер.
     */
    public void SetContext(ImportController property)
    {
        //
        // Сохраняем контроллер.
        //
        context = property;
    }

    /*
     * Получает источник.
     * 
     * @return Источник.
     */
    public PageRangeDialog GetSource()
    {
        //
        // Возвращаем объект.
        //
        return this.source;
    }

    /*
     * Устанавливает источник.
     * 
     * @param property Источник.
     */
    public void SetSource(PageRangeDialog property)
    {
        source = property;
    }

    /*
     * Получает таблицу.
     * 
     * @return Таблица.
     */
    public DataTable GetTable()
    {
        //
        // Возвращаем объект.
        //
        return this.table;
    }

    /*
     * Устанавливает таблицу.
     * 
     * @param property Таблица.
     */
    public void SetTable(DataTable property)
    {
        //
        // Вставляем таблицу.
        //
        table = property;
    }

    /*
     * Получает признак изменения.
     * 
     * @return Признак изменения.
     */
    public bool GetIsModified()
    {
        //
        // Возвращаем флаг.
        //
        return this.isModified;
    }

    /*
     * Устанавливает признак изменения.
     * 
     * @param property Признак изменения.
     */
    public void SetIsModified(bool property)
    {
        //
        // Вставляем флаг.
        //
        isModified = property;
    }

    /*
     * Получает максимальное количество строк.
     * 
     * @return Максимальное количество строк.
     */
    public int GetMaxRows()
    {
        //
        // Возвращаем ограничение.
        //
        return 50;
    }

    /*
     * Получает ожидающее имя.
     */
    public string GetPendingName()
    {
        return this.pendingName;
    }

    /*
     * Устанавливает ожидающее имя.
     */
    private void SetPendingName(string property)
    {
        pendingName = property;
    }

    #endregion // Accessors and Mutators

    #region Functions

    /* 
     * Показывает форму утверждения.
     * 
     * @return true, если форма подтверждена; в противном случае false.
     */
    public bool ShowEditor()
    {
        //
        // Формируем результирующую переменную.
        //
        bool result = false;

        //
        // Проверяем состояние контроллера. Если прервано, то уходим.
        //
        if (this.GetContext().GetPendingCount() == 2)
        {
            // With two pending entries the editor opens only when the controller reports a cancel;
            // otherwise the message is logged and false returned.
            if (!this.GetContext().IsCancelled())
            {
                this.GetContext().LogMessage(StringTable.bih(-389123646));
                return result;
            }
        }

        //
        // Формируем представление.
        //
        using (PaymentApprovalForm form = new PaymentApprovalForm())
        {
            //
            // Передаем модель.
            //
            form.SetContext(this);

            //
            // Вводим диалог.
            //
            if (form.ShowDialog() == DialogResult.OK)
            {
                //
                // Все в порядке.
                //
                result = true;
            }
        }

        //
        // Возвращаем результат.
        //
        return result;
    }

    /*
     * Добавляет позицию в таблицу.
     * 
     * @param name Имя позиции.
     * @param description Описание позиции.
     * @param showMessage Показывать ли сообщение о переполнении.
     * @return true, если позиция принята; false, если достигнут предел.
     */
    public bool AddItem(string name, string description, bool showMessage)
    {
        bool result = false;

        //
        // Проверяем предел количества строк.
        //
        if (this.GetTable().Rows.Count == this.GetMaxRows())
        {
            if (showMessage)
            {
                // With showMessage false a batch caller can add many items and stop silently at
                // the first refusal.
                this.GetContext().ShowInfoMessage(string.Format(StringTable.bih(-389123587), this.GetMaxRows()), false);
            }
            return result;
        }

        // Stripped before the duplicate lookup, so names differing only by this text count as the
        // same item.
        name = name.Replace(StringTable.bih(-389129751), string.Empty);

        //
        // Добавляем строку, если такой еще нет.
        //
        if (this.GetTable().Select(string.Format(StringTable.bih(-389123880), name)).Length == 0)
        {
            DataRow row = this.GetTable().NewRow();
            // Each row gets a fresh Guid, so rows stay distinct even if names later become equal
            // through editing.
            row[StringTable.bih(-389129542)] = Guid.NewGuid();
            row[StringTable.bih(-389123850)] = name;
            row[StringTable.bih(-389124092)] = description;
            // Every numeric column is set to 0 and string columns to empty, so no cell in a new
            // row is DBNull.
            row[StringTable.bih(-389124075)] = 0;
            row[StringTable.bih(-389124057)] = 0;
            row[StringTable.bih(-389124036)] = 0;
            row[StringTable.bih(-389124022)] = 0;
            row[StringTable.bih(-389123981)] = 0;
            row[StringTable.bih(-389123164)] = 0;
            row[StringTable.bih(-389123121)] = 0;
            row[StringTable.bih(-389123086)] = string.Empty;
            row[StringTable.bih(-389123316)] = 0;
            row[StringTable.bih(-389123274)] = 0;
            row[StringTable.bih(-389123240)] = 0;
            row[StringTable.bih(-389123444)] = 0;
            row[StringTable.bih(-389123408)] = 0;
            row[StringTable.bih(-389123371)] = 0;
            row[StringTable.bih(-389123350)] = 0;
            row[StringTable.bih(-389123570)] = 0;
            row[StringTable.bih(-389123550)] = 0;
            row[StringTable.bih(-389123525)] = string.Empty;
            this.GetTable().Rows.Add(row);
        }

        // A duplicate name also returns true: the item counts as accepted though no row is added.
        result = true;
        return result;
    }

    /*
     * Генерирует таблицу.
     */
    private void InitializeTable()
    {
        //
        // Сбрасываем признак изменения.
        //
        this.SetIsModified(false);

        //
        // Формируем таблицу.
        //
        SetTable(new DataTable(StringTable.bih(-389123483)));

        //
        // Добавляем поля для таблицы.
        //
        this.GetTable().Columns.Add(StringTable.bih(-389129542), typeof(Guid));
        this.GetTable().Columns.Add(StringTable.bih(-389123850), typeof(string));
        this.GetTable().Columns.Add(StringTable.bih(-389124092), typeof(string));
        this.GetTable().Columns.Add(StringTable.bih(-389124075), typeof(int));
        this.GetTable().Columns.Add(StringTable.bih(-389124057), typeof(int));
        this.GetTable().Columns.Add(StringTable.bih(-389124036), typeof(int));
        this.GetTable().Columns.Add(StringTable.bih(-389124022), typeof(int));
        this.GetTable().Columns.Add(StringTable.bih(-389123981), typeof(int));
        this.GetTable().Columns.Add(StringTable.bih(-389123164), typeof(int));
        this.GetTable().Columns.Add(StringTable.bih(-389123121), typeof(int));
        this.GetTable().Columns.Add(StringTable.bih(-389123086), typeof(string));
        this.GetTable().Columns.Add(StringTable.bih(-389123316), typeof(int));
        this.GetTable().Columns.Add(StringTable.bih(-389123274), typeof(int));
        this.GetTable().Columns.Add(StringTable.bih(-389123240), typeof(int));
        this.GetTable().Columns.Add(StringTable.bih(-389123444), typeof(int));
        // Columns must stay in step with AddItem: each name added there must exist here with a
        // type that accepts its initial value.
        this.GetTable().Columns.Add(StringTable.bih(-389123408), typeof(decimal));
        this.GetTable().Columns.Add(StringTable.bih(-389123371), typeof(decimal));
        this.GetTable().Columns.Add(StringTable.bih(-389123350), typeof(decimal));
        this.GetTable().Columns.Add(StringTable.bih(-389123570), typeof(int));
        this.GetTable().Columns.Add(StringTable.bih(-389123550), typeof(decimal));
        this.GetTable().Columns.Add(StringTable.bih(-389123525), typeof(string));
    }

    #endregion //Functions
}
