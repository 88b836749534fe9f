/*
 * Reads and writes three values (login name, user id, user name) kept under one section of an XML
 * settings file. LoadSettings reads the file text through FileHelper and parses it with
 * XmlSettings in string mode. SaveSettings builds a fresh XmlSettings document, serializes it into
 * memory and writes that text back to the same path. Failures of either are reported as a false
 * result, with the text kept for ErrorMessage.
 */
using System.IO;

/// <summary>
/// Holds the MonS3 user who runs the automatic run (login name, user id and user name), read from
/// and written to the XML file named by the session's FormatCompanyName.
/// </summary>
internal sealed class ConfigStore
{
    private ImportController session;

    private string loginName;

    private int userId;

    private string userName;

    private string errorMessage;

    public ConfigStore(ImportController session)
    {
        // The defaults make the getters return 0 and empty strings until LoadSettings succeeds.
        Session(session);
        UserId(0);
        LoginName(string.Empty);
        UserName(string.Empty);
    }

    public ImportController Session()
    {
        return session;
    }

    public void Session(ImportController value)
    {
        session = value;
    }

    public string LoginName()
    {
        return loginName;
    }

    public void LoginName(string value)
    {
        loginName = value;
    }

    public int UserId()
    {
        return userId;
    }

    public void UserId(int value)
    {
        userId = value;
    }

    public string UserName()
    {
        return userName;
    }

    public void UserName(string value)
    {
        userName = value;
    }

    public string ErrorMessage()
    {
        return errorMessage;
    }

    private void ErrorMessage(string value)
    {
        errorMessage = value;
    }

    public bool LoadSettings()
    {
        string text = string.Empty;
        // A missing file is not an error: text stays empty, XmlSettings then loads nothing, and
        // all three values fall back to their defaults while the method still returns true.
        if (File.Exists(Session().FormatCompanyName()))
        {
            if (!FileHelper.TryReadText(Session().FormatCompanyName(), out text))
            {
                ErrorMessage(string.Format(StringTable.Get(-389137882), Session().FormatCompanyName()));
                return false;
            }
        }

        XmlSettings ini = new XmlSettings(text, false);
        // All three entries share the same section key; only the entry key differs.
        LoginName(ini.GetValue(StringTable.Get(-389149846), StringTable.Get(-389137805), string.Empty));
        // Convert.ToInt32 throws on non-numeric text, so a hand-edited user id like "abc" escapes
        // as an exception rather than a false result.
        UserId(ini.GetInt(StringTable.Get(-389149846), StringTable.Get(-389137003), 0));
        UserName(ini.GetValue(StringTable.Get(-389149846), StringTable.Get(-389136982), string.Empty));
        return true;
    }

    public bool SaveSettings()
    {
        bool result = false;
        // Starts from an empty document rather than the file on disk, so the written file contains
        // only these three entries.
        XmlSettings ini = new XmlSettings(string.Empty, false);
        ini.SetValue(StringTable.Get(-389149846), StringTable.Get(-389137805), LoginName(), autoSave: false);
        ini.SetInt(StringTable.Get(-389149846), StringTable.Get(-389137003), UserId(), autoSave: false);
        ini.SetValue(StringTable.Get(-389149846), StringTable.Get(-389136982), UserName(), autoSave: false);
        // In string mode Save puts the serialized XML into Output, so it has to run before Output
        // is read below.
        ini.Save();
        // On failure result stays false and ErrorMessage receives the formatted path.
        if (!FileHelper.WriteText(Session().FormatCompanyName(), ini.Output()))
        {
            ErrorMessage(string.Format(StringTable.Get(-389136951), Session().FormatCompanyName()));
        }
        else
        {
            result = true;
        }

        // Drops the document reference; ini must not be used after this.
        ini.Release();
        ini = null;
        return result;
    }
}
