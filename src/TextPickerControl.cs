using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

/*
 * Пользовательский элемент: текстовое поле с кнопкой выбора значения.
 */
public sealed class TextPickerControl : System.Windows.Forms.UserControl
{
    #region Variables

    //
    // Variables
    //
    private EventHandler buttonClick;
    /// <summary>
    /// Each flag below mirrors a property of the inner control; the setters write both, so change
    /// them only through the setters to keep the pair equal.
    /// </summary>
    private bool readOnly = false;
    private bool buttonEnabled = true;
    /// <summary>
    /// Matches the TextBox default of 32767, so GetMaxLength agrees with InputBox until
    /// SetMaxLength is called.
    /// </summary>
    private int maxLength = 32767;
    /// <summary>
    /// Kept separately because ToolTip only offers a getter by control; GetToolTip returns this
    /// copy, not what the ToolTip holds.
    /// </summary>
    private string toolTipText;
    //
    // Required designer variable.
    //
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Exposed as internal so forms in the same assembly can reach the text box and button
    /// directly, bypassing the stored readOnly and buttonEnabled flags.
    /// </summary>
    internal TextBox InputBox;
    internal Button BrowseButton;
    private ToolTip toolTip; 
    #endregion

    #region Methods

    //
    // Methods
    //

    public TextPickerControl()
    {
        //
        // This call is required by the Windows.Forms Designer.
        //
        InitializeComponent();
        // The no-op handler keeps buttonClick non-null, so BrowseButton_Click can invoke it
        // without a null check. Removing this handler and every other subscriber leaves the field
        // null and the next click throws.
        this.AddButtonClickHandler(new EventHandler(HandleNoOp));
    }

    /*
     * Пустой обработчик нажатия кнопки.
     * 
     * @param sender The source of the event.
     * @param e
     */
    public void HandleNoOp(object sender, EventArgs e)
    {
    }
    /*
     * Подписаться на событие реагирования на нажатие кнопки.
     * 
     * @param subscription Подписка.
     */
    public void AddButtonClickHandler(EventHandler subscription)
    {
        //
        // Подписка
        //
        EventHandler current, original;
        // Lock-free add: snapshot the delegate, combine, and publish only if no other thread
        // replaced the field meanwhile; otherwise retry with the value CompareExchange returned.
        current = this.buttonClick;
        do
        {
            original = current;
            EventHandler combined;
            combined = (EventHandler)System.Delegate.Combine(original, subscription);
            // CompareExchange returns the value it found; equal to original means the swap
            // happened and the loop ends.
            current = System.Threading.Interlocked.CompareExchange(ref this.buttonClick, combined, original);
        } while (current != original);
    }

    /*
     * Отмена подписки на событие реагирования на нажатие кнопки.
     * 
     * @param unsubscription Подписка.
     */
    public void RemoveButtonClickHandler(EventHandler unsubscription)
    {
        //
        // Отмена подписки
        //
        EventHandler current, original;
        // Same retry pattern as AddButtonClickHandler, so concurrent add and remove cannot lose each
        // other's change.
        current = this.buttonClick;
        do
        {
            original = current;
            EventHandler reduced;
            // Delegate.Remove drops the last matching entry; removing a handler that was never
            // added leaves the list unchanged, and the loop still exits after one pass.
            reduced = (EventHandler)System.Delegate.Remove(original, unsubscription);
            current = System.Threading.Interlocked.CompareExchange(ref this.buttonClick, reduced, original);
        } while (current != original);
    }

    /*
     * Отпускание кнопки мыши над кнопкой.
     * 
     * @param sender The source of the event.
     * @param e     Data for mouse event.
     */
    private void BrowseButton_MouseUp(object sender, MouseEventArgs e)
    {
        //
        // Подсвечиваем поле
        //
        InputBox.Select();
    }

    /*
     * Нажатие кнопки.
     * 
     * @param sender The source of the event.
     * @param e      Event data.
     */
    private void BrowseButton_Click(object sender, EventArgs e)
    {
        //
        // Оповещаем подписчиков кнопки
        //
        buttonClick(this, null);
    }

    /* 
     * Возвращает текст поля.
     * 
     * @return Текст поля.
     */
    public string GetText()
    {
        //
        // Делегируем запрос
        //
        return InputBox.Text;
    }

    /* 
     * Устанавливает текст поля.
     * 
     * @param property Текст поля.
     */
    public void SetText(string property)
    {
        // A null assignment is stored by TextBox as an empty string, so GetText afterwards returns
        // an empty string rather than null.
        InputBox.Text = property;
    }

    /* 
     * Возвращает строку, представляющую текущий объект TextBox.
     * 
     * @return Строка, представляющая текущий объект TextBox
     */
    public override string ToString()
    {
        //
        // Делегируем запрос
        //
        return GetText();
    }

    /*
     * Определяет доступен ли только текстбокс для чтения.
     * 
     * @return Доступен ли для чтения только текстбокс.
     */
    public bool GetReadOnly()
    {
        return this.readOnly;
    }

    /*
     * Устанавливает объект вывода в режим "только для чтения".
     * 
     * @property Доступен ли для чтения только текстбокс.
     */
    public void SetReadOnly(bool property)
    {
        readOnly = property;
        InputBox.ReadOnly = readOnly;
    }

    /* 
     * Определяет, доступна ли кнопка.
     * 
     * @return Доступна ли кнопка.
     */
    public bool GetButtonEnabled()
    {
        return this.buttonEnabled;
    }

    /*
     * Устанавливает доступность кнопки.
     * 
     * @property Доступна ли кнопка.
     */
    public void SetButtonEnabled(bool property)
    {
        buttonEnabled = property;
        BrowseButton.Enabled = buttonEnabled;
    }

    /*
     * Получает количество символов, которые могут быть введены в текстовое поле.
     * 
     * @return Если MaxLength не имеет значения 0, то число символов, которые могут быть введены в текстовое поле, — это число, заданное для
     * этого свойства. Если MaxLength имеет значение 0, то количество символов, которые могут быть введены в текстовое поле, теоретически
     * ограничивается максимальным значением System.Int32; однако фактическая величина ограничения зависит от платформы.
     */
    public int GetMaxLength()
    {
        return this.maxLength;
    }

 
    /*
     * Устанавливает максимальное количество символов, разрешенных в объекте текстового поля.
     * 
     * @property Если MaxLength имеет значение 0, это отражает максимальный размер текстового поля, поддерживаемого платформой.
     */
    public void SetMaxLength(int property)
    {
        maxLength = property;
        // Zero lifts the limit to the platform maximum; a negative value makes TextBox throw
        // ArgumentOutOfRangeException before maxLength and InputBox diverge, though maxLength has
        // already been updated.
        InputBox.MaxLength = maxLength;
    }

    /*
     * Возвращает изображение кнопки.
     * 
     * @return Image, связанный с кнопкой.
     */
    public Image GetButtonImage()
    {
        return this.BrowseButton.Image;
    }

    /*
     * Определяет изображение кнопки.
     * 
     * @property Изображение кнопки.
     */
    public void SetButtonImage(Image property)
    {
        this.BrowseButton.Image = property;
    }

    /*
     * Получает текст подсказки, связанной с кнопкой.
     * 
     * @return Текст подсказки, связанный с объектом ToolTip.
     */
    public string GetToolTip()
    {
        return this.toolTipText;
    }

    /*
     * Задает текст подсказки, связанной с кнопкой.
     * 
     * @param Текст подсказки, связанный с объектом ToolTip.
     */
    public void SetToolTip(string property)
    {
        this.toolTipText = property;
        // Passes the stored text, so the ToolTip shows exactly what GetToolTip will later return.
        toolTip.SetToolTip(this.BrowseButton, this.GetToolTip());
    }

    #endregion // Methods

    #region Windows Form Designer generated code

    /*
     * Освобождает все используемые ресурсы.
     * 
     * @param disposing true, если управляемый ресурс должен быть удален; иначе — false.
     */
    protected override void Dispose(bool disposing)
    {
        //
        // Проверяем что диспозинг не был вызван сборщиком мусора
        //
        if(disposing)
        {
            //
            // Проверяем наличие подписчиков кнопки
            //
            if (buttonClick != null)
            {
                //
                // Есть. Отменяем подписку пустого обработчика
                //
                this.RemoveButtonClickHandler(new EventHandler(HandleNoOp));
            }
            //
            // Проверяем наличие кнопки
            //
            if (this.BrowseButton != null)
            {
                //
                // Есть. Отменяем подписку на нажатие кнопки.
                //
                BrowseButton.Click -= new EventHandler(this.BrowseButton_Click);
            }
            //
            // Проверяем наличие кнопки
            //
            if (this.BrowseButton != null)
            {
                //
                // Есть. Отменяем подписку на отпускание кнопки мыши.
                //
                BrowseButton.MouseUp -= new MouseEventHandler(this.BrowseButton_MouseUp);
            }
        }

        //
        // Проверяем что диспозинг не был вызван сборщиком мусора
        //
        if (disposing && components != null)
        {
            //
            // Освобождаем.
            //
            components.Dispose();
        }

        // Must run last so child controls and components are released after the handlers above are
        // detached.
        base.Dispose(disposing);
    }

    /*
     * Метод необходим для поддержки конструктора. Не изменяйте его содержимое в редакторе кода.
     */
    private void InitializeComponent()
    {
        //
        // Выполняем подготовку
        //
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TextPickerControl));
        this.InputBox = new System.Windows.Forms.TextBox();
        this.BrowseButton = new System.Windows.Forms.Button();
        this.toolTip = new System.Windows.Forms.ToolTip(this.components);
        this.SuspendLayout();
        //
        // Производим подготовительные действия для "TextBox"
        //
        // Устанавливаем закрепление
        this.InputBox.Dock = System.Windows.Forms.DockStyle.Fill;
        // Устанавливаем шрифт
        this.InputBox.Font = new System.Drawing.Font(StringTable.bih(-389129856), 9F);
        // Устанавливаем позицию
        this.InputBox.Location = new System.Drawing.Point(0, 0);
        // Устанавливаем имя текстового поля
        this.InputBox.Name = StringTable.bih(-389129833);
        // Устанавливаем размер текстового поля
        this.InputBox.Size = new System.Drawing.Size(235, 23);
        // Устанавливаем индекс вкладки
        this.InputBox.TabIndex = 1;
        //
        // Производим подготовительные действия на кнопку
        //
        // Устанавливаем закрепление
        this.BrowseButton.Dock = System.Windows.Forms.DockStyle.Right;
        // Устанавливаем шрифт
        this.BrowseButton.Font = new System.Drawing.Font(StringTable.bih(-389129856), 9F);
        // Устанавливаем иконку
        this.BrowseButton.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.bih(-389129820))));
        // Устанавливаем позицию
        this.BrowseButton.Location = new System.Drawing.Point(235, 0);
        // Устанавливаем имя кнопки
        this.BrowseButton.Name = StringTable.bih(-389129806);
        // Устанавливаем размер кнопки
        this.BrowseButton.Size = new System.Drawing.Size(22, 23);
        // Устанавливаем индекс вкладки 
        this.BrowseButton.TabIndex = 2;
        // Исключаем из обхода по Tab
        this.BrowseButton.TabStop = false;
        // Дизайн используем визуальный
        this.BrowseButton.UseVisualStyleBackColor = true;
        //
        // Регистрируем события
        //
        // Кнопка - нажата
        this.BrowseButton.Click += new System.EventHandler(this.BrowseButton_Click);
        // Кнопка - отпущена
        this.BrowseButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BrowseButton_MouseUp);
        //
        // Производим подготовительные действия на подсказку
        //
        // Всегда показывать
        this.toolTip.ShowAlways = true;
        //
        // Производим подготовительные действия на элемент
        //
        // Устанавливаем авто-измеряемый размер
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        // Поддержка автоматизированных изменений размера
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        //
        // Добавляем элементы
        //
        this.Controls.Add(this.InputBox);
        this.Controls.Add(this.BrowseButton);
        // Шрифт
        this.Font = new System.Drawing.Font(StringTable.bih(-389129856), 9F);
        // Максимальный размер
        this.MaximumSize = new System.Drawing.Size(2333, 23);
        this.Name = StringTable.bih(-389129790);
        // Размеры
        this.Size = new System.Drawing.Size(257, 23);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
    #endregion //Windows Form Designer generated code
}
