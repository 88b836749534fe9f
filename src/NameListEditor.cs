/*
 * Lets the user edit a semicolon-separated list of names. For some modes, ConfirmSelection first
 * runs a count query through the host's validator. It then splits NamesText into rows of
 * ItemTable, shows ItemPickerForm over this editor, and on OK joins the rows back into NamesText.
 * The constructor builds ItemTable with a Guid key column and a string name column.
 */
using System;
using System.Windows.Forms;
using System.Data;

internal sealed class NameListEditor
{

    private ImportController host;
    private ItemKind mode;
    private string namesText;
    private DataTable itemTable;
    private string errorMessage;

    public NameListEditor(ImportController host, ItemKind mode, string namesText)
    {
        Host = host;
        Mode = mode;
        NamesText = namesText;
        CreateItemTable();
    }

    public ImportController Host { get { return host; } set { host = value; } }
    public ItemKind Mode { get { return mode; } set { mode = value; } }
    public string NamesText { get { return namesText; } set { namesText = value; } }
    public DataTable ItemTable { get { return itemTable; } set { itemTable = value; } }
    public string ErrorMessage { get { return errorMessage; } private set { errorMessage = value; } }

    public bool ConfirmSelection()
    {

        bool result = false;
        string query = string.Empty;
        string deniedMessage = string.Empty;

        // Modes without a case keep an empty query and skip the check.
        switch (Mode)
        {

            case ItemKind.in_department:
                query = StringTable.Get(-389135120);
                deniedMessage = StringTable.Get(-389100144);
                break;
            case ItemKind.in_manager_branch:
                query = StringTable.Get(-389135134);
                deniedMessage = StringTable.Get(-389100097);
                break;
            case ItemKind.in_private:
                query = StringTable.Get(-389135360);
                deniedMessage = StringTable.Get(-389100076);
                break;
            case ItemKind.in_office:
                query = StringTable.Get(-389100047);
                deniedMessage = StringTable.Get(-389100288);
                break;
        }
        // A scalar of zero means the mode is not allowed: the message is logged and false is
        // returned before any parsing.
        if (!string.IsNullOrEmpty(query) && (int)Host.GetValidator().ExecuteScalar(query) == 0) { Host.FormatAndLog(deniedMessage, false); return result; }
        if (!ParseNames()) { Host.ShowErrorMessage(ErrorMessage, false); return result; }
        using (ItemPickerForm picker = new ItemPickerForm())
        {
            picker.SetEditor(this);
            if (picker.ShowDialog() == DialogResult.OK)
            {
                result = JoinRowNames();
                if (!result) { Host.ShowErrorMessage(ErrorMessage, false); }
            }
        }
        return result;
    }

    public bool ParseNames()
    {

        // Rows are appended without clearing ItemTable, and empty pieces become rows too: "a;;b"
        // adds three rows, the middle one empty. Each row gets a new Guid.
        if (!string.IsNullOrEmpty(NamesText))
        {

            foreach (string item in NamesText.Split(new char[1] { ';' }))
            {

                DataRow dataRow = ItemTable.NewRow();
                dataRow[StringTable.Get(-389129542)] = Guid.NewGuid();
                dataRow[StringTable.Get(-389100237)] = item;
                ItemTable.Rows.Add(dataRow);
            }
        }
        return true;
    }

    public bool JoinRowNames()
    {

        // The separator is added only once NamesText is non-empty, so empty names at the start
        // vanish without a separator: rows "" and "b" give "b".
        NamesText = string.Empty;
        foreach (DataRow row in ItemTable.Rows)
        {

            if (!string.IsNullOrEmpty(NamesText))
            {

                NamesText = NamesText + StringTable.Get(-389121001);
            }
            NamesText = NamesText + row[StringTable.Get(-389100237)].ToString();
        }
        return true;
    }

    private void CreateItemTable() { ItemTable = new DataTable(); ItemTable.Columns.Add(StringTable.Get(-389129542), typeof(Guid)); ItemTable.Columns.Add(StringTable.Get(-389100237), typeof(string)); }

}
