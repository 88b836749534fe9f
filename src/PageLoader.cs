/// <summary>
/// Looks up records in a MonS3 agenda table from a single key and joins their text columns into
/// separator-delimited strings, exposed through the output properties and a read flag. The
/// constructor stores the session and options and then loads EmailReportSettings, which later shape
/// ResultText. LoadAddresses clears every output and queries either by number or by text, depending
/// on the options' range format. It hands each matching row to AppendRow. AppendRow appends the
/// row's columns and, according to the options' color mode, adds a value taken from the row itself,
/// from one related row, or from a filtered list of related rows. Those related lookups issue
/// further agenda queries for each row.
/// </summary>
internal sealed class PageLoader
{
    /// <summary>
    /// This field is created once in LoadSettings during construction and is read only by the
    /// Combined branch and its helpers. Assigning Options later does not reload it.
    /// </summary>
    private EmailReportSettings reportSettings;

    private ImportController session;

    private PageRangeDialog options;

    private string resultText;

    private string descriptionText;

    private string contactText;

    private string addressText;

    private string phoneText;

    private string faxText;

    private bool hasReadFlag;

    private string status;

    public PageLoader(ImportController session, PageRangeDialog options)
    {
        Session = session;
        Options = options;
        // LoadSettings reads Options.GetSummary(), so Options must be non-null when the
        // constructor runs.
        LoadSettings();
    }

    public ImportController Session
    {
        get
        {
            return session;
        }
        set
        {
            session = value;
        }
    }

    public PageRangeDialog Options
    {
        get
        {
            return options;
        }
        set
        {
            options = value;
        }
    }

    public string ResultText
    {
        get
        {
            return resultText;
        }
        set
        {
            resultText = value;
        }
    }

    public string DescriptionText
    {
        get
        {
            return descriptionText;
        }
        set
        {
            descriptionText = value;
        }
    }

    public string ContactText
    {
        get
        {
            return contactText;
        }
        set
        {
            contactText = value;
        }
    }

    public string AddressText
    {
        get
        {
            return addressText;
        }
        set
        {
            addressText = value;
        }
    }

    public string PhoneText
    {
        get
        {
            return phoneText;
        }
        set
        {
            phoneText = value;
        }
    }

    public string FaxText
    {
        get
        {
            return faxText;
        }
        set
        {
            faxText = value;
        }
    }

    public bool HasReadFlag
    {
        get
        {
            return hasReadFlag;
        }
        set
        {
            hasReadFlag = value;
        }
    }

    public string Status
    {
        get
        {
            return status;
        }
        private set
        {
            status = value;
        }
    }

    public bool LoadAddresses(string value)
    {
        // Every output is reset first so a new lookup never mixes with the previous one. Each path
        // shown returns true, so an empty result shows only through these cleared outputs.
        ResultText = string.Empty;
        DescriptionText = string.Empty;
        ContactText = string.Empty;
        AddressText = string.Empty;
        PhoneText = string.Empty;
        FaxText = string.Empty;
        HasReadFlag = false;
        MonS3API.MonS3APIDataSelectResult row = null;
        if (Options.GetRangeFormat() == ApprovalMode.Server)
        {
            // In Server format the key is numeric: null or "0" returns at once with empty outputs,
            // while "abc" throws FormatException from Convert.ToInt32.
            int number = System.Convert.ToInt32(value);
            if (number == 0)
            {
                return true;
            }

            MonS3API.MonS3APIDataAgenda agenda = Session.GetRunData().GetAgenda();
            string tableName = StringTable.bih(-389120811);
            string[] conditions = new string[1];
            conditions[0] = string.Format(StringTable.bih(-389120796), number);
            row = MonS3DataHelper.GetFirstRow(agenda, tableName, MonS3DataHelper.QueryBuilder.BuildWhere(conditions), null, null, 0, -1);
            // A null row means no match, so the outputs stay empty. Only the first matching row is
            // used on this path.
            if (row == null)
            {
                return true;
            }

            AppendRow(row);
        }
        else
        {
            // Blank or whitespace text returns at once. A null value throws here on Trim.
            if (string.IsNullOrEmpty(value.Trim()))
            {
                return true;
            }

            MonS3API.MonS3APIDataAgenda agenda = Session.GetRunData().GetAgenda();
            string tableName = StringTable.bih(-389120811);
            string[] conditions = new string[1];
            // Single quotes are doubled, the usual SQL escaping for a quoted literal, so O'Neil
            // becomes O''Neil. The untrimmed value is what goes into the condition.
            conditions[0] = string.Format(StringTable.bih(-389120778), value.Replace("'", "''"));
            row = MonS3DataHelper.GetFirstRow(agenda, tableName, MonS3DataHelper.QueryBuilder.BuildWhere(conditions), null, null, 0, -1);
            if (row != null)
            {
                // The first row is appended before Next is called, so every row in the result is
                // appended, not just the first.
                do
                {
                    AppendRow(row);
                }
                while (row.Next());
            }
        }

        return true;
    }

    /// <summary>
    /// Each text column is appended only when it is non-empty, with the separator placed only
    /// between entries. For example, two rows with phone columns "111" and "" leave PhoneText as
    /// "111" with no trailing separator.
    /// </summary>
    private void AppendRow(MonS3API.MonS3APIDataSelectResult row)
    {
        if (!string.IsNullOrEmpty(row.GetColByName(StringTable.bih(-389121024)).AsString))
        {
            if (!string.IsNullOrEmpty(DescriptionText))
            {
                DescriptionText = DescriptionText + StringTable.bih(-389121001);
            }

            // The entry is formatted from three columns, but only the middle one decides whether
            // it is added.
            DescriptionText = DescriptionText + string.Format(StringTable.bih(-389120993), row.GetColByName(StringTable.bih(-389120977)).AsString, row.GetColByName(StringTable.bih(-389121024)).AsString, row.GetColByName(StringTable.bih(-389120963)).AsString);
        }

        if (!string.IsNullOrEmpty(row.GetColByName(StringTable.bih(-389120957)).AsString))
        {
            if (!string.IsNullOrEmpty(ContactText))
            {
                ContactText = ContactText + StringTable.bih(-389121001);
            }

            ContactText = ContactText + string.Format(StringTable.bih(-389120932), row.GetColByName(StringTable.bih(-389120927)).AsString, row.GetColByName(StringTable.bih(-389120957)).AsString);
        }

        if (!string.IsNullOrEmpty(row.GetColByName(StringTable.bih(-389120911)).AsString))
        {
            if (!string.IsNullOrEmpty(AddressText))
            {
                AddressText = AddressText + StringTable.bih(-389121001);
            }

            AddressText = AddressText + row.GetColByName(StringTable.bih(-389120911)).AsString;
        }

        if (!string.IsNullOrEmpty(row.GetColByName(StringTable.bih(-389120901)).AsString))
        {
            if (!string.IsNullOrEmpty(PhoneText))
            {
                PhoneText = PhoneText + StringTable.bih(-389121001);
            }

            PhoneText = PhoneText + row.GetColByName(StringTable.bih(-389120901)).AsString;
        }

        if (!string.IsNullOrEmpty(row.GetColByName(StringTable.bih(-389120118)).AsString))
        {
            if (!string.IsNullOrEmpty(FaxText))
            {
                FaxText = FaxText + StringTable.bih(-389121001);
            }

            FaxText = FaxText + row.GetColByName(StringTable.bih(-389120118)).AsString;
        }

        // The read flag is sticky: once any row sets it true, later rows cannot clear it.
        if (!HasReadFlag)
        {
            HasReadFlag = row.GetColByName(StringTable.bih(-389120103)).AsBool;
        }

        string text = string.Empty;
        switch (Options.GetColorMode())
        {
            // Color modes other than the three below return here and add nothing to ResultText for
            // this row.
            default:
                return;
            // The row's own value wins. The related row's value is looked up only when the own
            // value is empty, and nothing is appended when both are empty.
            case MatchMode.OwnFirst:
                text = row.GetColByName(StringTable.bih(-389120087)).AsString;
                if (string.IsNullOrEmpty(text))
                {
                    text = LookupRelatedValue(row);
                }

                if (!string.IsNullOrEmpty(text))
                {
                    if (!string.IsNullOrEmpty(ResultText))
                    {
                        ResultText = ResultText + StringTable.bih(-389121001);
                    }

                    ResultText = ResultText + text;
                    return;
                }

                break;
            case MatchMode.RelatedFirst:
                // This mode reverses that order, so one related query runs for every row.
                text = LookupRelatedValue(row);
                if (string.IsNullOrEmpty(text))
                {
                    text = row.GetColByName(StringTable.bih(-389120087)).AsString;
                }

                if (!string.IsNullOrEmpty(text))
                {
                    if (!string.IsNullOrEmpty(ResultText))
                    {
                        ResultText = ResultText + StringTable.bih(-389121001);
                    }

                    ResultText = ResultText + text;
                    return;
                }

                break;
            // This mode can add up to two entries per row: the own value when GetSendToSelf is
            // true, then the related list when GetIncludeTotals is true, each only if non-empty.
            case MatchMode.Combined:
                text = string.Empty;
                if (reportSettings.GetSendToSelf())
                {
                    text = GetOwnValue(row);
                    if (!string.IsNullOrEmpty(text))
                    {
                        if (!string.IsNullOrEmpty(ResultText))
                        {
                            ResultText = ResultText + StringTable.bih(-389121001);
                        }

                        ResultText = ResultText + text;
                    }
                }

                text = string.Empty;
                if (reportSettings.GetIncludeTotals())
                {
                    text = CollectRelatedValues(row);
                    if (!string.IsNullOrEmpty(text))
                    {
                        if (!string.IsNullOrEmpty(ResultText))
                        {
                            ResultText = ResultText + StringTable.bih(-389121001);
                        }

                        ResultText = ResultText + text;
                    }
                }

                break;
        }
    }

    /// <summary>
    /// Queries the second table with two conditions built from two integer columns of the row. It
    /// returns the first match's value column, or an empty string when nothing matches.
    /// </summary>
    private string LookupRelatedValue(MonS3API.MonS3APIDataSelectResult row)
    {
        string value = string.Empty;
        MonS3API.MonS3APIDataAgenda agenda = Session.GetRunData().GetAgenda();
        string tableName = StringTable.bih(-389120067);
        string[] conditions = new string[2];
        conditions[0] = string.Format(StringTable.bih(-389120052), row.GetColByName(StringTable.bih(-389120037)).AsInt);
        conditions[1] = string.Format(StringTable.bih(-389120017), row.GetColByName(StringTable.bih(-389120251)).AsInt);
        MonS3API.MonS3APIDataSelectResult related = MonS3DataHelper.GetFirstRow(agenda, tableName, MonS3DataHelper.QueryBuilder.BuildWhere(conditions), null, null, 0, -1);
        if (related != null)
        {
            value = related.GetColByName(StringTable.bih(-389120087)).AsString;
        }

        return value;
    }

    private string GetOwnValue(MonS3API.MonS3APIDataSelectResult row)
    {
        string value = string.Empty;
        // With GetIncludeDetails on, the row's value is returned only if its flag column is true.
        // With the setting off, the value is returned regardless of the flag.
        if (reportSettings.GetIncludeDetails())
        {
            if (!row.GetColByName(StringTable.bih(-389120234)).AsBool)
            {
                return value;
            }
        }

        value = row.GetColByName(StringTable.bih(-389120087)).AsString;
        return value;
    }

    /// <summary>
    /// Walks every row of one query on the second table and joins the value column of each row that
    /// passes up to three filters taken from reportSettings.
    /// </summary>
    private string CollectRelatedValues(MonS3API.MonS3APIDataSelectResult row)
    {
        string value = string.Empty;
        MonS3API.MonS3APIDataAgenda agenda = Session.GetRunData().GetAgenda();
        string tableName = StringTable.bih(-389120067);
        string[] conditions = new string[1];
        conditions[0] = string.Format(StringTable.bih(-389120052));
        MonS3API.MonS3APIDataSelectResult related = MonS3DataHelper.GetFirstRow(agenda, tableName, MonS3DataHelper.QueryBuilder.BuildWhere(conditions), null, null, 0, -1);
        if (related != null)
        {
            do
            {
                // With GetSortAscending on, a related row is kept only if its integer column
                // equals the row's column. With it off, every row passes this check.
                if (!reportSettings.GetSortAscending() || related.GetColByName(StringTable.bih(-389120231)).AsInt == row.GetColByName(StringTable.bih(-389120251)).AsInt)
                {
                    // With GetGroupByDebtor on, only related rows whose flag column is true are
                    // kept.
                    if (!reportSettings.GetGroupByDebtor() || related.GetColByName(StringTable.bih(-389120234)).AsBool)
                    {
                        if (reportSettings.GetPrintHeader())
                        {
                            // The test is a case-insensitive substring match of a text column
                            // against GetSubject. A row is skipped when the result equals
                            // GetIncludeArchive, so with IncludeArchive true, rows containing the
                            // subject are dropped and the others are kept.
                            bool contains = related.GetColByName(StringTable.bih(-389120215)).AsString.ToLower().Contains(reportSettings.GetSubject().ToLower());
                            if (reportSettings.GetIncludeArchive() == contains)
                            {
                                // In a do/while, continue still evaluates related.Next(), so a
                                // skipped row does not stall the loop.
                                continue;
                            }
                        }

                        if (!string.IsNullOrEmpty(value))
                        {
                            value += StringTable.bih(-389121001);
                        }

                        value += related.GetColByName(StringTable.bih(-389120087)).AsString;
                    }
                }
            }
            while (related.Next());
        }

        return value;
    }

    private void LoadSettings()
    {
        // Settings are built from the session and the options' summary and then filled from
        // storage. This runs only from the constructor.
        reportSettings = new EmailReportSettings(Session, Options.GetSummary());
        reportSettings.LoadFromStore();
    }
}
