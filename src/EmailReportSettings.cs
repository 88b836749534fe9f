/*
 * Holds the options of an e-mail report as plain fields and moves them to and from an XML settings
 * text. LoadFromStore parses the stored text into the fields. The options dialog works on this
 * same object. SaveToStore writes the fields into a fresh settings object whose output replaces
 * the stored text. EditSettings runs these three steps in that order and reports failures through
 * the owning ImportController.
 */
using System.Windows.Forms;

#pragma warning disable 219

internal sealed class EmailReportSettings
{
    public EmailReportSettings(ImportController owner, string settingsXml)
    {
        SetOwner(owner);
        SetSettingsXml(settingsXml);
    }

    ImportController owner;
    public ImportController GetOwner()
    {
        return owner;
    }

    public void SetOwner(ImportController value)
    {
        owner = value;
    }

    /// <summary>
    /// The settings text that LoadFromStore parses and SaveToStore overwrites with newly built
    /// output.
    /// </summary>
    string settingsXml;
    public string GetSettingsXml()
    {
        return settingsXml;
    }

    public void SetSettingsXml(string value)
    {
        settingsXml = value;
    }

    bool sendToSelf;
    public bool GetSendToSelf()
    {
        return sendToSelf;
    }

    public void SetSendToSelf(bool value)
    {
        sendToSelf = value;
    }

    bool includeDetails;
    public bool GetIncludeDetails()
    {
        return includeDetails;
    }

    public void SetIncludeDetails(bool value)
    {
        includeDetails = value;
    }

    bool includeTotals;
    public bool GetIncludeTotals()
    {
        return includeTotals;
    }

    public void SetIncludeTotals(bool value)
    {
        includeTotals = value;
    }

    bool sortAscending;
    public bool GetSortAscending()
    {
        return sortAscending;
    }

    public void SetSortAscending(bool value)
    {
        sortAscending = value;
    }

    bool groupByDebtor;
    public bool GetGroupByDebtor()
    {
        return groupByDebtor;
    }

    public void SetGroupByDebtor(bool value)
    {
        groupByDebtor = value;
    }

    bool printHeader;
    public bool GetPrintHeader()
    {
        return printHeader;
    }

    public void SetPrintHeader(bool value)
    {
        printHeader = value;
    }

    // the e-mail message subject
    string subject;
    public string GetSubject()
    {
        return subject;
    }

    public void SetSubject(string value)
    {
        subject = value;
    }

    bool includeArchive;
    public bool GetIncludeArchive()
    {
        return includeArchive;
    }

    public void SetIncludeArchive(bool value)
    {
        includeArchive = value;
    }

    string lastError;
    public string GetLastError()
    {
        return lastError;
    }

    private void SetLastError(string value)
    {
        lastError = value;
    }

    // show the settings dialog and save the settings when it is confirmed
    public bool EditSettings()
    {
        // The fields are refreshed from the stored text before the dialog opens, so the form
        // starts from the last saved values even if the fields were changed since. The method
        // returns true only when the dialog is confirmed with OK and the save succeeds.
        if (!LoadFromStore())
        {
            GetOwner().ShowErrorMessage(GetLastError(), false);
            return false;
        }
        using (OptionsForm form = new OptionsForm())
        {
            // The form gets this same object, not a copy; SaveToStore then writes whatever values
            // the fields hold after the dialog closes.
            form.SetOptions(this);
            if (form.ShowDialog() == DialogResult.OK)
            {
                if (!SaveToStore())
                {
                    GetOwner().ShowErrorMessage(GetLastError(), false);
                }
                else
                {
                    return true;
                }
            }
        }
        return false;
    }

    // load the settings
    public bool LoadFromStore()
    {
        // Reads from the settings XML text; every option falls back to false, and the
        // subject to an empty string, when its key is missing.
        XmlSettings settings = new XmlSettings(GetSettingsXml(), false);
        // Every option is read under the same section name. Each key here must match the one
        // SaveToStore writes, or a saved value comes back as the false default.
        SetSendToSelf(settings.GetBool(StringTable.Get(-389149846), StringTable.Get(-389069917), false));
        SetIncludeDetails(settings.GetBool(StringTable.Get(-389149846), StringTable.Get(-389069889), false));
        SetIncludeTotals(settings.GetBool(StringTable.Get(-389149846), StringTable.Get(-389069872), false));
        SetSortAscending(settings.GetBool(StringTable.Get(-389149846), StringTable.Get(-389069848), false));
        SetGroupByDebtor(settings.GetBool(StringTable.Get(-389149846), StringTable.Get(-389070079), false));
        SetPrintHeader(settings.GetBool(StringTable.Get(-389149846), StringTable.Get(-389070042), false));
        SetSubject(settings.GetValue(StringTable.Get(-389149846), StringTable.Get(-389070024), string.Empty));
        SetIncludeArchive(settings.GetBool(StringTable.Get(-389149846), StringTable.Get(-389069993), false));
        settings.Release();
        settings = null;
        return true;
    }

    // save the settings
    public bool SaveToStore()
    {
        // Writes into a settings object created without a text, then stores its output as the new
        // settings XML text, so the next load reads back what was just saved.
        XmlSettings settings = new XmlSettings(string.Empty, false);
        // The section and keys match those in LoadFromStore, in the same order. An option added to
        // one method must also be added to the other, or it will not survive a save and reload.
        settings.SetBool(StringTable.Get(-389149846), StringTable.Get(-389069917), GetSendToSelf(), false);
        settings.SetBool(StringTable.Get(-389149846), StringTable.Get(-389069889), GetIncludeDetails(), false);
        settings.SetBool(StringTable.Get(-389149846), StringTable.Get(-389069872), GetIncludeTotals(), false);
        settings.SetBool(StringTable.Get(-389149846), StringTable.Get(-389069848), GetSortAscending(), false);
        settings.SetBool(StringTable.Get(-389149846), StringTable.Get(-389070079), GetGroupByDebtor(), false);
        settings.SetBool(StringTable.Get(-389149846), StringTable.Get(-389070042), GetPrintHeader(), false);
        settings.SetValue(StringTable.Get(-389149846), StringTable.Get(-389070024), GetSubject(), false);
        settings.SetBool(StringTable.Get(-389149846), StringTable.Get(-389069993), GetIncludeArchive(), false);
        settings.Save();
        // The new text replaces the old one in full, because the object started empty, so any
        // option not written above is dropped from the stored settings.
        SetSettingsXml(settings.Output());
        settings.Release();
        settings = null;
        return true;
    }
}
