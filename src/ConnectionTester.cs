using System.Windows.Forms;

/// <summary>
/// Holds the global settings, the mail settings being edited, the address to check and the last
/// error text.
/// </summary>
sealed class ConnectionTester // Содержит параметры работы почтового клиента для отправки от администратора.
{
    #region << ВЫБОРКА >>
    private ImportController globalSettings;         // глобальные настройки
    private EmailSettingsStore mailSettings;            // настройки отправки почты
    private string targetAddress;        // проверяемый адрес почты
    private string lastError;            // текст последней ошибки
    #endregion

    #region << КОНСТРУКТОР >>
    /// <summary>Конструктор</summary>
    /// <param name="cfg">Глобальные настройки программы</param>
    /// <param name="settingsStore">Настройки отправки почты</param>
    public ConnectionTester(ImportController cfg, EmailSettingsStore settingsStore)
    {
        this.SetConfig(cfg);
        this.SetProfile(settingsStore);

        // Runs after both setters, so the address to check always starts as an empty string.
        this.Initialize();
    }
    #endregion 

    #region <<< Accessors >>>
    public ImportController GetConfig()         // глобальные настройки
    {
        return this.globalSettings;
    }
    public void SetConfig(ImportController value)
    {
        this.globalSettings = value;
    }
    public EmailSettingsStore GetProfile()            // настройки отправки почты
    {
        return this.mailSettings;
    }
    public void SetProfile(EmailSettingsStore value)
    {
        this.mailSettings = value;
    }
    public string GetTarget()        // проверяемый адрес почты
    {
        return this.targetAddress;
    }
    public void SetTarget(string value)
    {
        this.targetAddress = value;
    }
    public string GetErrorMessage()            // текст последней ошибки
    {
        return this.lastError;
    }
    private void SetErrorMessage(string value)
    {
        this.lastError = value;
    }
    #endregion 

    #region Methods

    /// <summary>Отображает форму с настройками почты и сохраняет в них изменения. Возвращает TRUE если настройка почты успешна.
    /// </summary>
    public bool EditConnection()
    {
        // Returns true only when the user confirms the form with OK; cancelling or closing it
        // gives false.
        if (!this.ShowEditForm())
        {
            return false;
        }

        return true;
    }

    /// <summary>Проверяет адрес и сохраняет настройки почты. Возвращает TRUE при успехе.
    /// </summary>
    public bool TestConnection()
    {
        // A refused address list stops here with the store's error, before anything is saved.
        if (!this.GetProfile().ValidateEmailList(this.GetTarget()))
        {
            this.SetErrorMessage(this.GetProfile().GetLastError());
            return false;
        }

        // On a failed save, the store's last error is copied here so callers can read it with
        // GetErrorMessage.
        if (!this.GetProfile().SaveData())
        {
            this.SetErrorMessage(this.GetProfile().GetLastError());
            return false;
        }

        return true;
    }

    #endregion 

    #region >>> Private methods <<<

    /// <summary>Отображает форму ввода параметров почты.
    /// </summary>
    private bool ShowEditForm()
    {
        // The form is disposed when the using block ends, after its result has been read.
        using (EmailEntryForm form = new EmailEntryForm())
        {
            form.SetModel(this);
            if (form.ShowDialog() == DialogResult.OK)
            {
                return true;
            }
        }
        return false;
    }
    #endregion

    #region (( initialize )) 

    /// <summary>Инициализация значений по умолчанию
    /// </summary>
    private void Initialize()
    {
        this.SetTarget(string.Empty);
    }
    #endregion
}
