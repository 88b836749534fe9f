/*
 * Collects document records in an in-memory DataTable and then writes them in one pass to one or
 * both targets: notes kept in an EmailSettingsStore, and date columns of tables in the session's
 * agenda data. The constructor builds the table schema, so AddRecord can fill rows right away.
 * SaveRecords walks every row, appends error text to a shared StringBuilder that GetMessages
 * reads, and returns false when the store fails to load, a note or the final save fails, or an
 * agenda update throws. The store is loaded before the loop and saved once after it; the agenda
 * data is connected before the loop and disconnected after it.
 */
using System;
using System.Data;
using System.Text;
using MonS3API;

/// <summary>
/// Класс пакетной обработки записей
/// </summary>
internal sealed class RecordBatch
{
    /// <summary>
    /// Supplies the run data, the agenda data and the session that EmailSettingsStore is built
    /// from.
    /// </summary>
    private ImportController session;
    private DataTable resultTable;
    /// <summary>
    /// This class never clears it, so messages from repeated SaveRecords calls build up in order.
    /// </summary>
    private StringBuilder messages = new StringBuilder();

    /// <summary>
    /// Конструктор
    /// </summary>
    public RecordBatch(ImportController session)
    {
        Session(session);
        CreateTable();
    }

    /// <summary>
    /// Объект доступа к базе данных
    /// </summary>
    public ImportController Session()
    {
        return session;
    }

    /// <summary>
    /// Объект доступа к базе данных
    /// </summary>
    public void Session(ImportController value)
    {
        session = value;
    }

    /// <summary>
    /// Таблица записей
    /// </summary>
    public DataTable ResultTable()
    {
        return resultTable;
    }

    /// <summary>
    /// Таблица записей
    /// </summary>
    public void ResultTable(DataTable value)
    {
        resultTable = value;
    }

    /// <summary>
    /// Текст сообщений
    /// </summary>
    public string GetMessages()
    {
        return messages.ToString();
    }

    /// <summary>
    /// Метод добавления новой строки
    /// </summary>
    public void AddRecord(RecordKind kind, int year, string series, int documentId, string documentNumber, string recipient, DateTime sentDate)
    {
        // Each row gets a new Guid key, and the kind is stored as an int so that SaveRecords can
        // cast it back to RecordKind. The column names must match the ones CreateTable adds.
        DataRow dr = ResultTable().NewRow();
        dr[StringTable.bih(-389129542)] = Guid.NewGuid();
        dr[StringTable.bih(-389120194)] = (int)kind;
        dr[StringTable.bih(-389120184)] = year;
        dr[StringTable.bih(-389120161)] = series;
        dr[StringTable.bih(-389120145)] = documentId;
        dr[StringTable.bih(-389120136)] = documentNumber;
        dr[StringTable.bih(-389120371)] = recipient;
        dr[StringTable.bih(-389120354)] = sentDate;
        ResultTable().Rows.Add(dr);
    }

    /// <summary>
    /// Метод обработки строк
    /// </summary>
    public bool SaveRecords(bool isOutArch, bool isMonS3)
    {
        // Starts as false, so the early return after a failed load reports failure.
        bool resValue = false;
        DataRow dr = null;
        EmailSettingsStore mnAch = null;
        if (isOutArch)
        {
            // Built only for the note target; otherwise mnAch stays null, and every later use is
            // guarded by isOutArch.
            mnAch = new EmailSettingsStore(Session());
            if (!mnAch.LoadData())
            {
                messages.AppendLine(mnAch.GetLastError());
                return resValue;
            }
        }
        bool mnIsErr = false;
        string mnNoteKey = String.Empty;
        string mnText = String.Empty;
        if (isMonS3)
        {
            Session().GetRunData().GetAgenda().ConnectData();
        }
        foreach (DataRow drow in ResultTable().Rows)
        {
            dr = drow;
            if (isOutArch)
            {
                // The note is keyed by the series combined with the document number, so the same
                // document builds up a single note.
                mnNoteKey = String.Format(StringTable.bih(-389120343), dr[StringTable.bih(-389120161)].ToString(), dr[StringTable.bih(-389120136)].ToString());
                mnText = String.Empty;
                // The existing note text for the key, if any; a newline goes between it and the
                // new entry only when text already exists, so a new note starts without a blank
                // line.
                mnAch.TryGetAlias(mnNoteKey, out mnText);
                if (!String.IsNullOrEmpty(mnText))
                {
                    mnText += Environment.NewLine;
                }
                mnText += String.Format(StringTable.bih(-389120321), ((DateTime)dr[StringTable.bih(-389120354)]).ToShortDateString(), ((DateTime)dr[StringTable.bih(-389120354)]).ToShortTimeString(), dr[StringTable.bih(-389120371)].ToString());
                // A failed write is recorded, and the loop goes on with the next row, so one bad
                // note does not stop the rest.
                if (!mnAch.SetAlias(mnNoteKey, mnText))
                {
                    messages.AppendLine(mnAch.GetLastError());
                    mnIsErr = true;
                }
            }
            if (isMonS3)
            {
                string mnTableName = String.Empty;
                string mnColName = String.Empty;
                // The two invoice kinds share one column base, and receivables and liabilities
                // share another; a kind not listed leaves both names empty.
                switch ((RecordKind)dr[StringTable.bih(-389120194)])
                {
                    case RecordKind.IssuedInvoice:
                        mnTableName = StringTable.bih(-389120279);
                        mnColName = StringTable.bih(-389120264);
                        break;
                    case RecordKind.ReceivedInvoice:
                        mnTableName = StringTable.bih(-389120509);
                        mnColName = StringTable.bih(-389120264);
                        break;
                    case RecordKind.Receivable:
                        mnTableName = StringTable.bih(-389120494);
                        mnColName = StringTable.bih(-389120479);
                        break;
                    case RecordKind.Liability:
                        mnTableName = StringTable.bih(-389120469);
                        mnColName = StringTable.bih(-389120479);
                        break;
                }
                String[] filter = new String[2];
                filter[0] = String.Format(StringTable.bih(-389120455), ((int)dr[StringTable.bih(-389120184)]));
                filter[1] = String.Format(StringTable.bih(-389120796), ((int)dr[StringTable.bih(-389120145)]));
                MonS3APIDataWhereList mnWhere = MonS3DataHelper.QueryBuilder.BuildWhere(filter);
                // The row is matched by both year and document ID; when no row is found, this record
                // writes no date.
                MonS3APIDataSelectResult mnRow = MonS3DataHelper.GetFirstRow(Session().GetRunData().GetAgenda(), mnTableName, mnWhere, null, null, 0, -1);
                if (mnRow != null)
                {
                    string mnColNumName = String.Empty;
                    // Tries up to three numbered date columns. Slots 1 and 2 are used only when
                    // they hold DateTime.MinValue; slot 3 has its own suffix and is written
                    // whenever it is reached. For example, slot 1 set and slot 2 empty writes slot
                    // 2; slots 1 and 2 both set overwrites slot 3.
                    for (int i = 1; i <= 3; i++)
                    {
                        mnColNumName = String.Format(StringTable.bih(-389120438), mnColName, (i == 3 ? StringTable.bih(-389120421) : i.ToString()));
                        if (mnRow.GetColByName(mnColNumName).AsDate == DateTime.MinValue || i == 3)
                        {
                            MonS3APIDataValueList mnList = new MonS3APIDataValueList();
                            // Only the date part of the sent time is stored.
                            mnList.AddValue(mnColNumName, MonS3APIValue.CreateDate(((DateTime)dr[StringTable.bih(-389120354)]).Date));
                            try
                            {
                                // Uses the same year-and-ID condition as the lookup, so every row
                                // matching it is updated.
                                Session().GetRunData().GetAgenda().UpdateRows(mnTableName, mnList, mnWhere);
                            }
                            catch (Exception ex)
                            {
                                messages.AppendLine(String.Format(StringTable.bih(-389120413), mnTableName, ex.Message));
                                mnIsErr = true;
                            }
                            // Leaves after the first write, so each record fills at most one
                            // column, even when the update threw.
                            break;
                        }
                    }
                }
            }
        }
        if (isOutArch)
        {
            // Notes are written back once, after all rows, so a failure here loses that whole pass
            // of note changes.
            if (!mnAch.SaveData())
            {
                messages.AppendLine(mnAch.GetLastError());
                mnIsErr = true;
            }
        }
        if (isMonS3)
        {
            Session().GetRunData().GetAgenda().DisconnectData();
        }
        resValue = !mnIsErr;
        return resValue;
    }

    /// <summary>
    /// Метод создания табличной части
    /// </summary>
    private void CreateTable()
    {
        // Creates the schema that AddRecord fills: a Guid key, the kind, year and document ID as
        // ints, three string columns and the sent date.
        ResultTable(new DataTable());
        ResultTable().Columns.Add(StringTable.bih(-389129542), typeof(Guid));
        ResultTable().Columns.Add(StringTable.bih(-389120194), typeof(int));
        ResultTable().Columns.Add(StringTable.bih(-389120184), typeof(int));
        ResultTable().Columns.Add(StringTable.bih(-389120145), typeof(int));
        ResultTable().Columns.Add(StringTable.bih(-389120161), typeof(string));
        ResultTable().Columns.Add(StringTable.bih(-389120136), typeof(string));
        ResultTable().Columns.Add(StringTable.bih(-389120371), typeof(string));
        ResultTable().Columns.Add(StringTable.bih(-389120354), typeof(DateTime));
    }
}
