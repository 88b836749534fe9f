using System;
using System.IO;

/// <summary>
/// The agenda's outgoing-mail settings, kept in the session's settings store (one file per
/// agenda). SettingsForm2 edits them; the senders hand them to ExportWriter.
/// </summary>
internal class AppSettings
{
	private ImportController controller;
	private string mailServer;
	private int mailPort;
	private DownloadMode serverKind;
	private bool useSsl;
	private bool useAuthentication;
	private string mailLogin;
	private string serverLogin;
	private string mailPassword;
	private string recipient;
	private string senderName;
	private int timeout;
	private bool enabled;
	private string mailError = string.Empty;

	public AppSettings(ImportController context)
	{
		controller = context;
	}

	public ImportController GetController()
	{
		return controller;
	}

	/// <summary>
	/// Missing values load as empty, 0 or false; a hand-edited value that is not a number or a
	/// boolean fails the load with the parser's message.
	/// </summary>
	public bool Load()
	{
		SettingsStore store = GetController().GetSettingsStore();
		try
		{
			SetMailServer(store.GetValue("Mail_Server", SettingKind.String, string.Empty).ToString());
			SetMailPort((int)store.GetValue("Mail_Port", SettingKind.Integer, 0));
			SetServerKind((DownloadMode)(int)store.GetValue("Mail_ServerKind", SettingKind.Integer, (int)DownloadMode.None));
			SetUseSsl((bool)store.GetValue("Mail_UseSsl", SettingKind.Boolean, false));
			SetUseAuthentication((bool)store.GetValue("Mail_UseAuthentication", SettingKind.Boolean, false));
			SetMailLogin(store.GetValue("Mail_Login", SettingKind.String, string.Empty).ToString());
			SetServerLogin(store.GetValue("Mail_ServerLogin", SettingKind.String, string.Empty).ToString());
			SetMailPassword(store.GetValue("Mail_Password", SettingKind.String, string.Empty).ToString());
			SetRecipient(store.GetValue("Mail_Recipient", SettingKind.String, string.Empty).ToString());
			SetSenderName(store.GetValue("Mail_SenderName", SettingKind.String, string.Empty).ToString());
			timeout = (int)store.GetValue("Mail_Timeout", SettingKind.Integer, 0);
			SetEnabled((bool)store.GetValue("Mail_Enabled", SettingKind.Boolean, false));
		}
		catch (Exception ex) when (ex is FormatException || ex is OverflowException)
		{
			mailError = ex.Message;
			return false;
		}
		return true;
	}

	/// <summary>
	/// Every value is written to the store's file at once; a file that cannot be written fails
	/// the save with the system's message.
	/// </summary>
	public bool SaveMailSettings()
	{
		SettingsStore store = GetController().GetSettingsStore();
		try
		{
			store.SetValue("Mail_Server", SettingKind.String, GetMailServer());
			store.SetValue("Mail_Port", SettingKind.Integer, GetMailPort());
			store.SetValue("Mail_ServerKind", SettingKind.Integer, (int)GetServerKind());
			store.SetValue("Mail_UseSsl", SettingKind.Boolean, GetUseSsl());
			store.SetValue("Mail_UseAuthentication", SettingKind.Boolean, GetUseAuthentication());
			store.SetValue("Mail_Login", SettingKind.String, GetMailLogin());
			store.SetValue("Mail_ServerLogin", SettingKind.String, GetServerLogin());
			store.SetValue("Mail_Password", SettingKind.String, GetMailPassword());
			store.SetValue("Mail_Recipient", SettingKind.String, GetRecipient());
			store.SetValue("Mail_SenderName", SettingKind.String, GetSenderName());
			store.SetValue("Mail_Timeout", SettingKind.Integer, GetTimeout());
			store.SetValue("Mail_Enabled", SettingKind.Boolean, enabled);
		}
		catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
		{
			mailError = ex.Message;
			return false;
		}
		return true;
	}

	/// <summary>
	/// Opens the mail settings form on the stored values; the form saves them itself on OK.
	/// </summary>
	public void Edit()
	{
		if (!Load())
		{
			GetController().ShowErrorMessage(GetMailError(), false);
			return;
		}
		using (SettingsForm2 form = new SettingsForm2())
		{
			form.SetSettings(this);
			form.ShowDialog();
		}
	}

	public string GetMailError()
	{
		return mailError;
	}

	public string GetMailServer()
	{
		return mailServer;
	}

	public void SetMailServer(string value)
	{
		mailServer = value;
	}

	public int GetMailPort()
	{
		return mailPort;
	}

	public void SetMailPort(int value)
	{
		mailPort = value;
	}

	public DownloadMode GetServerKind()
	{
		return serverKind;
	}

	public void SetServerKind(DownloadMode value)
	{
		serverKind = value;
	}

	public bool GetUseSsl()
	{
		return useSsl;
	}

	public void SetUseSsl(bool value)
	{
		useSsl = value;
	}

	public bool GetUseAuthentication()
	{
		return useAuthentication;
	}

	public void SetUseAuthentication(bool value)
	{
		useAuthentication = value;
	}

	/// <summary>
	/// The sender's address.
	/// </summary>
	public string GetMailLogin()
	{
		return mailLogin;
	}

	public void SetMailLogin(string value)
	{
		mailLogin = value;
	}

	public string GetServerLogin()
	{
		return serverLogin;
	}

	public void SetServerLogin(string value)
	{
		serverLogin = value;
	}

	public string GetMailPassword()
	{
		return mailPassword;
	}

	public void SetMailPassword(string value)
	{
		mailPassword = value;
	}

	public string GetRecipient()
	{
		return recipient;
	}

	public void SetRecipient(string value)
	{
		recipient = value;
	}

	/// <summary>
	/// Milliseconds; 0 leaves the mail client's own timeout.
	/// </summary>
	public int GetTimeout()
	{
		return timeout;
	}

	public string GetSenderName()
	{
		return senderName;
	}

	public void SetSenderName(string value)
	{
		senderName = value;
	}

	public void SetEnabled(bool value)
	{
		enabled = value;
	}
}
