/*
 * Keeps e-mail lists for an ImportController in an in-memory DataSet of four tables: a schema
 * version row, ignored addresses, excluded debtors, and aliases keyed by address. The constructor
 * builds empty tables, LoadData may replace them with the file at the context's data path, and
 * SaveData writes the set back with its schema. Lookups and edits lowercase their keys, run
 * DataTable.Select filters with quotes escaped, and call AcceptChanges after each change so no row
 * stays pending. Load and save failures are caught and kept as text in lastError rather than
 * thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;

#pragma warning disable 219

internal sealed class EmailSettingsStore
{
    public EmailSettingsStore(ImportController context)
    {
        SetContext(context);
        CreateTables();
    }

    /// <summary>
    /// LoadData re-points these fields to the loaded set, because its tables are new objects.
    /// </summary>
    DataTable versionTable;
    DataTable ignoredEmailTable;
    DataTable excludedDebtorTable;
    DataTable aliasTable;

    ImportController context;
    public ImportController GetContext()
    {
        return context;
    }

    public void SetContext(ImportController value)
    {
        context = value;
    }

    DataSet dataSet;
    public DataSet GetDataSet()
    {
        return dataSet;
    }

    public void SetDataSet(DataSet value)
    {
        dataSet = value;
    }

    // data schema version
    public int GetSchemaVersion()
    {
        return 1;
    }

    // if any error occurs, save the message here for easier recognition
    string lastError;
    public string GetLastError()
    {
        return lastError;
    }

    void SetLastError(string value)
    {
        lastError = value;
    }

    // load this object from it's predefined path
    public bool LoadData()
    {
        // A missing file is not an error: the method returns true and the empty tables from
        // CreateTables stay in use.
        if (File.Exists(GetContext().FormatDataName()))
        {
            try
            {
                // Read into a new set first, so a file that cannot be read leaves the current
                // tables in place.
                DataSet loaded = new DataSet();
                loaded.ReadXml(GetContext().FormatDataName(), XmlReadMode.ReadSchema);
                dataSet = loaded;
            }
            catch (Exception ex)
            {
                SetLastError(string.Format(StringTable.Get(-389137493), ex.Message));
                return false;
            }
            // Tables are looked up by name in the loaded set. A name missing from the file leaves
            // that field null, so the file must hold all four tables for the lookups below to
            // work.
            versionTable = GetDataSet().Tables[StringTable.Get(-389137630)];
            ignoredEmailTable = GetDataSet().Tables[StringTable.Get(-389150241)];
            excludedDebtorTable = GetDataSet().Tables[StringTable.Get(-389137611)];
            aliasTable = GetDataSet().Tables[StringTable.Get(-389137599)];
        }
        return true;
    }

    // save this object to it's predefined path
    public bool SaveData()
    {
        try
        {
            // Writing the schema with the data lets the ReadSchema mode in LoadData restore column
            // types and primary keys, not just the values.
            GetDataSet().WriteXml(GetContext().FormatDataName(), XmlWriteMode.WriteSchema);
        }
        catch (Exception ex)
        {
            string message = string.Format(StringTable.Get(-389137578), ex.Message);
            SetLastError(message);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Reports only whether an alias exists for the address; the alias text is dropped.
    /// </summary>
    public bool ResolveAlias(string email)
    {
        string alias;
        return TryGetAlias(email, out alias);
    }

    public bool TryGetAlias(string email, out string alias)
    {
        alias = string.Empty;
        // The address is lowercased to match the keys that SetAlias stores. The result comes from
        // the alias column of the first matching row. With no match, alias stays empty and false
        // is returned.
        DataRow[] rows = aliasTable.Select(string.Format(StringTable.Get(-389137715), EscapeFilterValue(email.ToLower())));
        if (rows.Length > 0)
        {
            alias = rows[0][StringTable.Get(-389137692)].ToString();
            return true;
        }
        return false;
    }

    /// <summary>
    /// A null or empty alias deletes the entry for the address, if there is one. Otherwise an
    /// existing row is updated in place, or a new row with a fresh Guid is added. The lookup runs
    /// first because the primary key on the address column would reject a second row for the same
    /// key. Returns true on every path.
    /// </summary>
    public bool SetAlias(string email, string alias)
    {
        string key = email.ToLower();
        DataRow[] rows = aliasTable.Select(string.Format(StringTable.Get(-389137715), EscapeFilterValue(key)));
        if (string.IsNullOrEmpty(alias))
        {
            if (rows.Length > 0)
            {
                aliasTable.Rows.Remove(rows[0]);
                aliasTable.AcceptChanges();
            }
        }
        else
        {
            if (rows.Length > 0)
            {
                rows[0].BeginEdit();
                rows[0][StringTable.Get(-389137692)] = alias;
                // AcceptChanges on the row also ends the edit begun above and commits the new
                // value.
                rows[0].AcceptChanges();
                aliasTable.AcceptChanges();
            }
            else
            {
                DataRow row = aliasTable.NewRow();
                row[StringTable.Get(-389129542)] = Guid.NewGuid();
                row[StringTable.Get(-389137675)] = key;
                row[StringTable.Get(-389137692)] = alias;
                aliasTable.Rows.Add(row);
                aliasTable.AcceptChanges();
            }
        }
        return true;
    }

    public bool IsIgnoredEmail(string email)
    {
        // Checks two forms, and a match on either counts: the part from the marker found by
        // GetAddressPart onward, used as found without lowercasing, and the whole text with every
        // occurrence of a fixed substring removed and then lowercased.
        string normalized = email.Replace(StringTable.Get(-389129751), string.Empty).ToLower();
        string address = GetAddressPart(email);
        if (!string.IsNullOrEmpty(address))
        {
            if (ignoredEmailTable.Select(string.Format(StringTable.Get(-389137916), EscapeFilterValue(address))).Length > 0)
            {
                return true;
            }
        }
        if (ignoredEmailTable.Select(string.Format(StringTable.Get(-389137916), EscapeFilterValue(normalized))).Length > 0)
        {
            return true;
        }
        return false;
    }

    public bool ContainsIgnoredEmail(string emails)
    {
        // Splits on semicolons and returns true at the first ignored entry; empty pieces are
        // skipped. Example: "a;;b;" splits into a, empty, b, empty, and only a and b are checked.
        string[] parts = emails.Split(';');
        foreach (string part in parts)
        {
            if (!string.IsNullOrEmpty(part) && IsIgnoredEmail(part))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Adds each piece that passes ValidateEmail to the ignored table. Pieces that fail validation
    /// are skipped without a message, and the error text is not used. Returns false only if
    /// AddIgnoredEmail reports a failure.
    /// </summary>
    public bool ValidateEmailList(string emails)
    {
        string[] parts = emails.Split(';');
        foreach (string part in parts)
        {
            string error = string.Empty;
            if (Helpers.GridHelpers.ValidateEmail(part, out error) && !AddIgnoredEmail(part))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Removes the row that matches the normalized form. Returns true whether or not a row was
    /// found.
    /// </summary>
    public bool RemoveIgnoredEmail(string email)
    {
        string normalized = email.Replace(StringTable.Get(-389129751), string.Empty).ToLower();
        DataRow[] rows = ignoredEmailTable.Select(string.Format(StringTable.Get(-389137916), EscapeFilterValue(normalized)));
        if (rows.Length > 0)
        {
            ignoredEmailTable.Rows.Remove(rows[0]);
            ignoredEmailTable.AcceptChanges();
            return true;
        }
        return true;
    }

    public bool IsExcludedDebtor(string debtor)
    {
        string key = debtor.ToLower();
        DataRow[] rows = excludedDebtorTable.Select(string.Format(StringTable.Get(-389137916), EscapeFilterValue(key)));
        if (rows.Length > 0)
        {
            return true;
        }
        return false;
    }

    public bool SetExcludedDebtor(string debtor, bool excluded)
    {
        string key = debtor.ToLower();
        // IsExcludedDebtor lowercases again, which leaves the already lowercased key unchanged.
        // Adding a debtor that is already present, or removing one that is absent, does nothing,
        // so repeating a call with the same arguments has no further effect.
        bool exists = IsExcludedDebtor(key);
        if (excluded)
        {
            if (!exists)
            {
                DataRow row = excludedDebtorTable.NewRow();
                row[StringTable.Get(-389129542)] = Guid.NewGuid();
                row[StringTable.Get(-389121033)] = key;
                excludedDebtorTable.Rows.Add(row);
                excludedDebtorTable.AcceptChanges();
            }
        }
        else
        {
            if (exists)
            {
                DataRow[] rows = excludedDebtorTable.Select(string.Format(StringTable.Get(-389137916), EscapeFilterValue(key)));
                if (rows.Length > 0)
                {
                    excludedDebtorTable.Rows.Remove(rows[0]);
                    excludedDebtorTable.AcceptChanges();
                }
            }
        }
        return true;
    }

    bool AddIgnoredEmail(string email)
    {
        string normalized = email.Replace(StringTable.Get(-389129751), string.Empty).ToLower();
        // Existence is checked with the raw text, so an entry that matches through its address
        // part also stops the insert. The value stored is the normalized form, which is what the
        // primary key and RemoveIgnoredEmail work with.
        bool exists = IsIgnoredEmail(email);
        if (!exists)
        {
            DataRow row = ignoredEmailTable.NewRow();
            row[StringTable.Get(-389129542)] = Guid.NewGuid();
            row[StringTable.Get(-389121033)] = normalized;
            ignoredEmailTable.Rows.Add(row);
            ignoredEmailTable.AcceptChanges();
        }
        return true;
    }

    string GetAddressPart(string email)
    {
        string address = string.Empty;
        // Returns the text from the first occurrence of the marker to the end, marker included, or
        // an empty string when the marker is absent.
        int index = email.IndexOf(StringTable.Get(-389147919));
        if (index > -1)
        {
            address = email.Substring(index);
        }
        return address;
    }

    static string EscapeFilterValue(string value)
    {
        // Doubles single quotes so the value stays one literal inside the quoted filter
        // expression; for example, it's becomes it''s.
        return value.Replace("'", "''");
    }

    // initiate the whole table structure for the database
    void CreateTables()
    {
        // Builds a fresh set: a version table with one row holding GetSchemaVersion, and three
        // data tables, each with a Guid column and a primary key on its lookup column, so adding a
        // duplicate key raises an error.
        dataSet = new DataSet();
        versionTable = new DataTable(StringTable.Get(-389137630));
        versionTable.Columns.Add(StringTable.Get(-389129542), typeof(Guid));
        versionTable.Columns.Add(StringTable.Get(-389137904), typeof(int));
        GetDataSet().Tables.Add(versionTable);
        DataRow row = versionTable.NewRow();
        row[StringTable.Get(-389129542)] = Guid.NewGuid();
        row[StringTable.Get(-389137904)] = GetSchemaVersion();
        versionTable.Rows.Add(row);
        ignoredEmailTable = new DataTable(StringTable.Get(-389150241));
        ignoredEmailTable.Columns.Add(StringTable.Get(-389129542), typeof(Guid));
        ignoredEmailTable.Columns.Add(StringTable.Get(-389121033), typeof(string));
        GetDataSet().Tables.Add(ignoredEmailTable);
        DataColumn[] ignoredKey = new DataColumn[1];
        ignoredKey[0] = ignoredEmailTable.Columns[StringTable.Get(-389121033)];
        ignoredEmailTable.PrimaryKey = ignoredKey;
        excludedDebtorTable = new DataTable(StringTable.Get(-389137611));
        excludedDebtorTable.Columns.Add(StringTable.Get(-389129542), typeof(Guid));
        excludedDebtorTable.Columns.Add(StringTable.Get(-389121033), typeof(string));
        GetDataSet().Tables.Add(excludedDebtorTable);
        DataColumn[] excludedKey = new DataColumn[1];
        excludedKey[0] = excludedDebtorTable.Columns[StringTable.Get(-389121033)];
        excludedDebtorTable.PrimaryKey = excludedKey;
        aliasTable = new DataTable(StringTable.Get(-389137599));
        aliasTable.Columns.Add(StringTable.Get(-389129542), typeof(Guid));
        aliasTable.Columns.Add(StringTable.Get(-389137675), typeof(string));
        aliasTable.Columns.Add(StringTable.Get(-389137692), typeof(string));
        GetDataSet().Tables.Add(aliasTable);
        DataColumn[] aliasKey = new DataColumn[1];
        aliasKey[0] = aliasTable.Columns[StringTable.Get(-389137675)];
        aliasTable.PrimaryKey = aliasKey;
    }
}
