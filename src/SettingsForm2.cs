/*
 * Shows the mail-sending settings held in an AppSettings object, checks what the user enters,
 * writes it back and can send a test message. SetSettings must be called before the form is shown,
 * because Form_Load calls FillControls, which reads every value through GetSettings. OK runs
 * CloseOk, which copies the fields into the settings with SaveFromUI and then persists them with
 * SaveMailSettings. The test button goes through the same SaveFromUI step, asks for a target
 * address and sends a message built from the settings object. The _loading flag is shared between
 * FillControls and the checkbox handler.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

sealed partial class SettingsForm2 : Form // Отображает форму ввода основных параметров для отправки почтового сообщения.
{
    #region << ВЫБОРКА >>
    /// <summary>
    /// True only while FillControls copies settings into the controls.
    /// </summary>
    bool _loading;

    /// <summary>
    /// Empty until the first test. It is then seeded from the login field and afterwards keeps the
    /// address last confirmed in the prompt, for this form instance.
    /// </summary>
    private string TestAddress = string.Empty;
    #endregion

    #region << КОНСТРУКТОР >>
    /// <summary>Конструктор формы
    /// </summary>
    public SettingsForm2()
    {
        InitializeComponent();
    }
    #endregion

    #region methods

    /// <summary>Возвращает параметры отправки почты.
    /// </summary>
    public AppSettings GetSettings()
    {
        // The field is declared in the designer part and starts null, so every caller here depends
        // on SetSettings having run first.
        return this.settings;
    }

    /// <summary>Задает параметры отправки почты.
    /// </summary>
    public void SetSettings(AppSettings value)
    {
        this.settings = value;
    }


    /// <summary>Обработчик загрузки формы
    /// </summary>
    void Form_Load(object sender, System.EventArgs e)
    {
        // Filling on Load, not in the constructor, lets the caller call SetSettings between
        // creating the form and showing it.
        this.FillControls();
    }

    /// <summary>Инициализация отображаемых данных на форме
    /// </summary>
    private void FillControls()
    {
        _loading = true;
        tb_Server.Text = this.GetSettings().GetMailServer();
        // NumericUpDown throws ArgumentOutOfRangeException for a stored port below 0 or above the
        // designer maximum of 999999.
        num_Port.Value = this.GetSettings().GetMailPort();
        // The enum value is used directly as an index into the three combo items, so its numbers
        // must follow that item order. A value outside 0–2 makes SelectedIndex throw. SaveFromUI
        // casts the index back the same way.
        cmb_KindServer.SelectedIndex = (int)this.GetSettings().GetServerKind();
        cb_Ssl.Checked = this.GetSettings().GetUseSsl();

        // The checkbox is loaded between setting and clearing _loading, so its CheckedChanged
        // handler returns early here; UpdateControlsState runs once after all fields are filled.
        cb_AutoNoReply.Checked = this.GetSettings().GetUseAuthentication();
        tb_Login.Text = this.GetSettings().GetMailLogin();
        tb_ServerLogin.Text = this.GetSettings().GetServerLogin();
        tb_Password.Text = this.GetSettings().GetMailPassword();
        tb_Recipient.Text = this.GetSettings().GetRecipient();

        this.UpdateControlsState();
        _loading = false;

    }

    /// <summary>Возвращает TRUE если все данные на форме введены корректно и заполнен объект.
    /// </summary>
    bool SaveFromUI()
    {
        // Checks run in order and stop at the first failure with a single message. Settings are
        // written only after all of them pass, so a rejected form leaves the object unchanged.
        // Trim is used only for the emptiness test, and the stored values keep their spaces.
        if (string.IsNullOrEmpty(tb_Server.Text.Trim()))
        {
            this.GetSettings().GetController().ShowInfoMessage(StringTable.Get(-389149382), false);
            return false;
        }

        // Zero is the only port refused here, since the control already limits the range to
        // 0–999999.
        if (num_Port.Value == 0)
        {
            this.GetSettings().GetController().ShowInfoMessage(StringTable.Get(-389149339), false);
            return false;
        }

        if (string.IsNullOrEmpty(tb_Login.Text.Trim()))
        {
            this.GetSettings().GetController().ShowInfoMessage(StringTable.Get(-389149314), false);
            return false;
        }

        string msg = string.Empty;
        // The login must also pass the helper's address check. Its message is shown as it is
        // returned.
        if (!Helpers.GridHelpers.ValidateEmail(tb_Login.Text, out msg))
        {
            this.GetSettings().GetController().ShowInfoMessage(msg, false);
            return false;
        }

        // The recipient is only checked for being non-empty. Server login and password are not
        // checked, even when the checkbox is set.
        if (string.IsNullOrEmpty(tb_Recipient.Text.Trim()))
        {
            this.GetSettings().GetController().ShowInfoMessage(StringTable.Get(-389149544), false);
            return false;
        }

        this.GetSettings().SetMailServer(tb_Server.Text);
        this.GetSettings().SetMailPort((int)num_Port.Value);
        this.GetSettings().SetServerKind((DownloadMode)cmb_KindServer.SelectedIndex);
        this.GetSettings().SetUseSsl(cb_Ssl.Checked);
        this.GetSettings().SetMailLogin(tb_Login.Text);
        this.GetSettings().SetUseAuthentication(cb_AutoNoReply.Checked);
        this.GetSettings().SetServerLogin(tb_ServerLogin.Text);
        this.GetSettings().SetMailPassword(tb_Password.Text);
        this.GetSettings().SetRecipient(tb_Recipient.Text);

        return true;
    }

    /// <summary>Включает поля учетных данных сервера в зависимости от флажка
    /// </summary>
    private void UpdateControlsState()
    {
        // Disabled fields keep their text, and SaveFromUI still saves that text.
        this.tb_ServerLogin.Enabled = this.cb_AutoNoReply.Checked;
        this.tb_Password.Enabled = this.cb_AutoNoReply.Checked;
    }

    /// <summary>Обработка на клик кнопки отмены
    /// </summary>
    void cancelButton_Click(object sender, System.EventArgs e)
    {
        this.CloseCancel();
    }

    /// <summary>Вызывает закрытие формы без возврата введенных данных.
    /// </summary>
    private void CloseCancel()
    {
        // On a modal form, setting DialogResult closes it, and ShowDialog returns this value.
        DialogResult = DialogResult.Cancel;
    }

    /// <summary>Обработка на клик кнопки ОК
    /// </summary>
    void okButton_Click(object sender, System.EventArgs e)
    {
        this.CloseOk();
    }

    /// <summary>Проверяем введенные данные в UI и если все хорошо сохраняем настройки и закрываемся.
    /// </summary>
    private void CloseOk()
    {
        toolStrip3.Select();
        if (SaveFromUI())
        {
            // The settings object already holds the new values at this point. If persisting fails,
            // the error is shown and the form stays open with those values kept in memory.
            if (this.GetSettings().SaveMailSettings())
            {
                DialogResult = DialogResult.OK;
            }
            else
                this.GetSettings().GetController().ShowErrorMessage(this.GetSettings().GetMailError(), false);
        }
    }

    /// <summary>Обработчик изменения чекбокса
    /// </summary>
    void cb_AutoNoReply_CheckedChanged(object sender, System.EventArgs e)
    {
        if (_loading) return;
        this.UpdateControlsState();
    }

    /// <summary>Обработчик клика ссылки
    /// </summary>
    void linkMail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        ShowNetworkHelp();
    }

    /// <summary>Текст - Сообщить об ошибке в сети
    /// </summary>
    private void ShowNetworkHelp()
    {
        // The help text is assembled from string-table lines, with blank lines separating the
        // groups, and is shown as one info message.
        StringBuilder sb = new StringBuilder(StringTable.Get(-389149511));
        sb.AppendLine();
        sb.AppendLine();
        sb.AppendLine(StringTable.Get(-389149672));
        sb.AppendLine(StringTable.Get(-389149593));
        sb.AppendLine(StringTable.Get(-389148791));
        sb.AppendLine(StringTable.Get(-389148762));
        sb.AppendLine(StringTable.Get(-389148715));
        sb.AppendLine(StringTable.Get(-389148678));
        sb.AppendLine(StringTable.Get(-389148841));
        sb.AppendLine(StringTable.Get(-389149010));
        sb.AppendLine(StringTable.Get(-389149153));
        sb.AppendLine();
        sb.AppendLine(StringTable.Get(-389149106));
        sb.AppendLine(StringTable.Get(-389152375));
        sb.AppendLine(StringTable.Get(-389152333));
        sb.AppendLine(StringTable.Get(-389152312));
        sb.AppendLine(StringTable.Get(-389148715));
        sb.AppendLine(StringTable.Get(-389152257));
        sb.AppendLine(StringTable.Get(-389152428));
        sb.AppendLine(StringTable.Get(-389149010));
        sb.AppendLine(StringTable.Get(-389152605));
        sb.AppendLine();
        sb.AppendLine(StringTable.Get(-389152558));
        GetSettings().GetController().ShowInfoMessage(sb.ToString(), false);
    }

    /// <summary>Обработчик клика кнопки отправки тестового сообщения
    /// </summary>
    void btnSent_Click(object sender, EventArgs e)
    {
        this.SendTest();
    }


    /// <summary>Тестовая отправка письма
    /// </summary>
    void SendTest()
    {
        // A test has to pass the same validation and writes the fields into the settings object,
        // but it does not call SaveMailSettings. The test therefore uses what is on screen without
        // storing it.
        if (!SaveFromUI()) return;
        this.Cursor = Cursors.WaitCursor;
        if (string.IsNullOrEmpty(this.TestAddress))
        {
            // On the first test, the sender login is offered as the default target.
            this.TestAddress = tb_Login.Text;
        }

        #region new
        RenameDialog mailDlg = new RenameDialog(this.GetSettings().GetController(), this.TestAddress, StringTable.Get(-389151799));
        mailDlg.SetHeader(StringTable.Get(-389151776));

        // If the prompt is cancelled, nothing is sent and the earlier TestAddress is kept.
        if (mailDlg.Execute())
        {
            this.TestAddress = mailDlg.GetValue();
            this.SendTestMail();

        }
        #endregion
        this.Cursor = Cursors.Default;
    }


    /// <summary>Отправка тестового письма
    /// </summary>
    void SendTestMail()
    {            
        this.GetSettings().GetController().ShowProgress(StringTable.Get(-389151913), false);
        // Every value is read from the settings object that SaveFromUI just filled. The recipient
        // field becomes the reply-to address, and the actual To address is the one confirmed in
        // the prompt.
        ExportWriter mail = new ExportWriter();
        mail.SetHost(this.GetSettings().GetMailServer());
        mail.SetPort(this.GetSettings().GetMailPort());
        mail.SetSender(this.GetSettings().GetMailLogin());
        mail.SetReplyTo(this.GetSettings().GetRecipient());
        mail.SetServerKind(this.GetSettings().GetServerKind());
        mail.SetUseSsl(this.GetSettings().GetUseSsl());
        mail.SetUseAuthentication(this.GetSettings().GetUseAuthentication());
        mail.SetUserName(this.GetSettings().GetServerLogin());
        mail.SetPassword(this.GetSettings().GetMailPassword());
        mail.SetToAddress(this.TestAddress);
        mail.SetSubject(StringTable.Get(-389151877));
        // The format string receives the current short date as argument 0 and the short time as
        // argument 1.
        mail.SetBody(string.Format(StringTable.Get(-389152110), DateTime.Now.ToShortDateString(), DateTime.Now.ToShortTimeString()));

        if (mail.Send())
        {
            // On success, the address the writer reports is shown. On failure, its last error and
            // a newline are passed as format arguments 0 and 1.
            this.GetSettings().GetController().ShowInfoMessage(string.Format(StringTable.Get(-389152181), mail.GetToAddress()), false);
            return;
        }

        this.GetSettings().GetController().ShowErrorMessage(string.Format(StringTable.Get(-389151366), mail.GetLastError(), System.Environment.NewLine), false);
    }


    #endregion

    #region (( destruct ))
    /// <summary>Очистка ресурсов формы.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // InitializeComponent never assigns components, so it stays null and only the base
        // disposal runs.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }            
    #endregion
}
