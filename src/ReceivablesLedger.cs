/*
 * Builds debtor, document and group statistics from accounting agendas read through MonS3API, and
 * holds them in an in-memory DataSet plus running totals. RunCalculation calls Calculate, which
 * walks the matching accounting years from newest to oldest. For each year it runs ProcessAgenda
 * once per record kind, and that method pages through the matching documents. Each document that
 * survives filtering goes to ProcessDocument, which classifies its delay, feeds AddToDebtor and
 * AddToGroup, and bumps the class counters. CompleteGroups then fills group labels and shares.
 * Counters and tables only accumulate, so ResetTables must run between calculations;
 * LoadDebtorRecords fills the address table on its own.
 */
using MonS3API;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;

internal sealed class ReceivablesLedger
{
  /// <summary>
  /// Created afresh on every Calculate and loaded before any document is read; ProcessDocument and
  /// AddToDebtor query it for per-document and per-debtor flags.
  /// </summary>
  private EmailSettingsStore emailSettings;
  /// <summary>
  /// Created in Calculate and shared by PassesFilters and AddToDebtor. Its text properties hold
  /// whatever the last LoadAddresses call produced, so a caller must load the right partner before
  /// reading them.
  /// </summary>
  private PageLoader pageLoader;
  private ImportController context;
  private PageRangeDialog settings;
  /// <summary>
  /// Null means every partner is processed. Otherwise ProcessAgenda casts it to int when the range
  /// format is ApprovalMode.Server and uses ToString otherwise, so its runtime type must fit the
  /// chosen format.
  /// </summary>
  private object partnerKey;
  private DataSet dataSet;
  private BackgroundWorker worker;
  /// <summary>
  /// A single InvoiceRow that ProcessAgenda overwrites for each record kind before that kind's
  /// documents are read. ProcessDocument, AddToDebtor and PassesFilters read column names from it,
  /// so they depend on the latest ProcessAgenda call.
  /// </summary>
  private InvoiceRow columnMap;
  /// <summary>
  /// Sum of the remaining amount over every unpaid document, late or on time. CompleteGroups
  /// divides by it to get each group's share.
  /// </summary>
  private Decimal totalAmount;
  /// <summary>
  /// ProcessDocument raises exactly one of these four counters per kept document, chosen by paid or
  /// unpaid and by whether the adjusted delay is above zero.
  /// </summary>
  private int paidLateCount;
  private int unpaidLateCount;
  private int paidOnTimeCount;
  private int unpaidOnTimeCount;
  private int paidLateDays;
  private int unpaidLateDays;
  private int paidOnTimeDays;
  private int unpaidOnTimeDays;
  /// <summary>
  /// Set only at the end of Calculate as delayDaysSum over the late count; stays 0 when no document
  /// was late.
  /// </summary>
  private Decimal averageDelay;
  /// <summary>
  /// Holds the largest adjusted delay seen, and lastCaseNumber holds the Column01 value of the
  /// first document that reached it. The comparison is strict, so on a tie the earlier document
  /// keeps the case number.
  /// </summary>
  private int maxDelay;
  private string lastCaseNumber;
  private Decimal paidAmount;
  private Decimal unpaidLateAmount;
  private Decimal unpaidOnTimeAmount;
  /// <summary>
  /// Only late documents, paid or unpaid, add their adjusted delay here.
  /// </summary>
  private int delayDaysSum;
  /// <summary>
  /// Stays 0 until Calculate finishes. GetRatingCategory and CalculatePercentLate return 0 before
  /// that point.
  /// </summary>
  private int totalCount;
  private int delayDaysTotal;
  private bool hasErrors;
  private string errorMessage;

  /// <summary>
  /// Builds the DataSet and zeroed counters through InitializeTables. The email settings and page
  /// loader are only created later, inside Calculate, so no calculation method works until
  /// RunCalculation runs.
  /// </summary>
  public ReceivablesLedger(ImportController controller, PageRangeDialog dialog, object partnerKey, BackgroundWorker backgroundWorker)
  {
    this.SetContext(controller);
    this.SetSettings(dialog);
    this.SetPartnerKey(partnerKey);
    this.SetWorker(backgroundWorker);
    this.SetColumnMap(new InvoiceRow());
    this.InitializeTables();
  }

  public ImportController GetContext()
  {
    return this.context;
  }

  public void SetContext(ImportController value)
  {
    this.context = value;
  }

  public PageRangeDialog GetSettings()
  {
    return this.settings;
  }

  public void SetSettings(PageRangeDialog value)
  {
    this.settings = value;
  }

  public object GetPartnerKey()
  {
    return this.partnerKey;
  }

  public void SetPartnerKey(object value)
  {
    this.partnerKey = value;
  }

  public DataSet GetDataSet()
  {
    return this.dataSet;
  }

  public void SetDataSet(DataSet value)
  {
    this.dataSet = value;
  }

  public BackgroundWorker GetWorker()
  {
    return this.worker;
  }

  public void SetWorker(BackgroundWorker value)
  {
    this.worker = value;
  }

  public InvoiceRow GetColumnMap()
  {
    return this.columnMap;
  }

  public void SetColumnMap(InvoiceRow value)
  {
    this.columnMap = value;
  }

  public Decimal GetTotalAmount()
  {
    return this.totalAmount;
  }

  public void SetTotalAmount(Decimal value)
  {
    this.totalAmount = value;
  }

  public int GetPaidLateCount()
  {
    return this.paidLateCount;
  }

  public void SetPaidLateCount(int value)
  {
    this.paidLateCount = value;
  }

  public int GetUnpaidLateCount()
  {
    return this.unpaidLateCount;
  }

  public void SetUnpaidLateCount(int value)
  {
    this.unpaidLateCount = value;
  }

  public int GetPaidOnTimeCount()
  {
    return this.paidOnTimeCount;
  }

  public void SetPaidOnTimeCount(int value)
  {
    this.paidOnTimeCount = value;
  }

  public int GetUnpaidOnTimeCount()
  {
    return this.unpaidOnTimeCount;
  }

  public void SetUnpaidOnTimeCount(int value)
  {
    this.unpaidOnTimeCount = value;
  }

  public int GetPaidLateDays()
  {
    return this.paidLateDays;
  }

  public void SetPaidLateDays(int value)
  {
    this.paidLateDays = value;
  }

  public int GetUnpaidLateDays()
  {
    return this.unpaidLateDays;
  }

  public void SetUnpaidLateDays(int value)
  {
    this.unpaidLateDays = value;
  }

  public int GetPaidOnTimeDays()
  {
    return this.paidOnTimeDays;
  }

  public void SetPaidOnTimeDays(int value)
  {
    this.paidOnTimeDays = value;
  }

  public int GetUnpaidOnTimeDays()
  {
    return this.unpaidOnTimeDays;
  }

  public void SetUnpaidOnTimeDays(int value)
  {
    this.unpaidOnTimeDays = value;
  }

  public Decimal GetAverageDelay()
  {
    return this.averageDelay;
  }

  public void SetAverageDelay(Decimal value)
  {
    this.averageDelay = value;
  }

  public int GetMaxDelay()
  {
    return this.maxDelay;
  }

  public void SetMaxDelay(int value)
  {
    this.maxDelay = value;
  }

  public string GetLastCaseNumber()
  {
    return this.lastCaseNumber;
  }

  public void SetLastCaseNumber(string value)
  {
    this.lastCaseNumber = value;
  }

  public Decimal GetPaidAmount()
  {
    return this.paidAmount;
  }

  public void SetPaidAmount(Decimal value)
  {
    this.paidAmount = value;
  }

  public Decimal GetUnpaidLateAmount()
  {
    return this.unpaidLateAmount;
  }

  public void SetUnpaidLateAmount(Decimal value)
  {
    this.unpaidLateAmount = value;
  }

  public Decimal GetUnpaidOnTimeAmount()
  {
    return this.unpaidOnTimeAmount;
  }

  public void SetUnpaidOnTimeAmount(Decimal value)
  {
    this.unpaidOnTimeAmount = value;
  }

  public int GetDelayDaysSum()
  {
    return this.delayDaysSum;
  }

  public void SetDelayDaysSum(int value)
  {
    this.delayDaysSum = value;
  }

  public int GetTotalCount()
  {
    return this.totalCount;
  }

  public void SetTotalCount(int value)
  {
    this.totalCount = value;
  }

  public int GetDelayDaysTotal()
  {
    return this.delayDaysTotal;
  }

  public void SetDelayDaysTotal(int value)
  {
    this.delayDaysTotal = value;
  }

  /// <summary>
  /// Exactly one of the three texts is chosen, because the conditions split on PaidLateCount above
  /// zero, or zero with PaidOnTimeCount at zero or above zero. For example, late 0 and on time 4
  /// gives the second text, and late 2 gives the third whatever the on-time count is.
  /// </summary>
  public string DescribePaidStatus()
  {
    string text = string.Empty;
    if (this.GetPaidLateCount() == 0)
    {
      if (this.GetPaidOnTimeCount() == 0)
        text = StringTable.bih(-389092240);
    }
    if (this.GetPaidLateCount() == 0 && this.GetPaidOnTimeCount() > 0)
      text = StringTable.bih(-389091341);
    if (this.GetPaidLateCount() > 0)
      text = StringTable.bih(-389091460);
    return text;
  }

  /// <summary>
  /// Uses the same three-way split as DescribePaidStatus, applied to the unpaid counters. Unpaid
  /// late 0 with unpaid on time 0 gives the first text.
  /// </summary>
  public string DescribeUnpaidStatus()
  {
    string text = string.Empty;
    if (this.GetUnpaidLateCount() == 0)
    {
      if (this.GetUnpaidOnTimeCount() == 0)
        text = StringTable.bih(-389091629);
    }
    if (this.GetUnpaidLateCount() == 0 && this.GetUnpaidOnTimeCount() > 0)
      text = StringTable.bih(-389091762);
    if (this.GetUnpaidLateCount() > 0)
      text = StringTable.bih(-389094969);
    return text;
  }

  /// <summary>
  /// Maps the late percentage to a score from 5 for no late documents down to 1 for more than 75
  /// percent; 0 means nothing was counted. For example, 3 late of 8 gives 38 percent, which yields
  /// 3.
  /// </summary>
  public int GetRatingCategory()
  {
    int rating = 0;
    if (this.GetTotalCount() <= 0)
      return rating;
    int percent = this.CalculatePercentLate();
    if (percent == 0)
      rating = 5;
    else if (percent >= 1 && percent <= 25)
      rating = 4;
    else if (percent >= 26 && percent <= 50)
      rating = 3;
    else if (percent >= 51 && percent <= 75)
      rating = 2;
    else
      rating = 1;
    return rating;
  }

  /// <summary>
  /// Counts paid-late plus unpaid-late documents against TotalCount, so it is only meaningful after
  /// Calculate has set TotalCount.
  /// </summary>
  public int CalculatePercentLate()
  {
    int percent = 0;
    if (this.GetTotalCount() > 0)
    {
      // Dividing by TotalCount/100 equals multiplying by 100/TotalCount. With 3 late of 8 this
      // gives 3 / 0.08 = 37.5, which rounds away from zero to 38; 1 of 200 gives 0.5, which rounds
      // to 1.
      Decimal value = Math.Round((Decimal) (this.GetPaidLateCount() + this.GetUnpaidLateCount()) / ((Decimal) this.GetTotalCount() / new Decimal(100)), 0, MidpointRounding.AwayFromZero);
      percent = (int) value;
    }
    return percent;
  }

  public bool GetHasErrors()
  {
    return this.hasErrors;
  }

  private void SetHasErrors(bool value)
  {
    this.hasErrors = value;
  }

  public string GetErrorMessage()
  {
    return this.errorMessage;
  }

  private void SetErrorMessage(string value)
  {
    this.errorMessage = value;
  }

  /// <summary>
  /// HasErrors is the inverse of Calculate's result. An error text set inside Calculate, such as a
  /// failed email settings load, is kept unless IsRunning is true afterwards, in which case a fixed
  /// string-table text replaces it. ResetTables clears neither value.
  /// </summary>
  public void RunCalculation()
  {
    this.SetHasErrors(!this.Calculate());
    if (!this.GetContext().IsRunning())
      return;
    this.SetErrorMessage(StringTable.bih(-389095092));
  }

  /// <summary>
  /// Appends one address row per record of the queried agenda to the fourth table built by
  /// InitializeTables, skipping excluded ids. Nothing is cleared first, so calling it twice without
  /// ResetTables doubles the rows. It returns false as soon as IsRunning reports true, leaving the
  /// rows added so far in place.
  /// </summary>
  public bool LoadDebtorRecords()
  {
    DataTable table = this.GetDataSet().Tables[StringTable.bih(-389095289)];
    // Used only as a set of ids; the stored value 0 is never read.
    Dictionary<int, int> excludedIds = new Dictionary<int, int>();
    // Excluded ids are only read when the run data value is at least the shown constant and the
    // validator returns None; otherwise no records are excluded.
    if (this.GetContext().GetRunData().GetVersion() >= 20.700m && this.GetContext().GetValidator().ExcludedAddressesStatus() == FileStatus.None)
    {
      // Offset 0 with count -1 asks for the whole result in one call. A null result skips the
      // loop; otherwise the do/while reads the current row before Next advances it.
      MonS3APIDataSelectResult excluded = MonS3DataHelper.GetFirstRow((MonS3APIDataBase) this.GetContext().GetRunData().GetAgenda(), StringTable.bih(-389095278), (MonS3APIDataWhereList) null, (MonS3APIDataWhatList) null, (MonS3APIDataSortList) null, 0, -1);
      if (excluded != null)
      {
        do
        {
          // Dictionary.Add throws on an existing key, so an id that repeats in the result is
          // guarded by ContainsKey.
          if (!excludedIds.ContainsKey(excluded.GetColByName(StringTable.bih(-389095264)).AsInt))
            excludedIds.Add(excluded.GetColByName(StringTable.bih(-389095264)).AsInt, 0);
        }
        while (excluded.Next());
      }
    }
    MonS3APIDataSelectResult records = null;
    // Pages hold up to 10,000 rows, and the loop ends only when a request returns null. For 25,000
    // records the offsets 0, 10,000 and 20,000 return data, and the request at 30,000 must return
    // null to stop the loop.
    int pageSize = 10000;
    int offset = 0;
    int pageNo = 0;
    while (true)
    {
      ++pageNo;
      records = MonS3DataHelper.GetFirstRow((MonS3APIDataBase) this.GetContext().GetRunData().GetAgenda(), StringTable.bih(-389120811), MonS3DataHelper.QueryBuilder.BuildWhere(StringTable.bih(-389095248)), (MonS3APIDataWhatList) null, (MonS3APIDataSortList) null, offset, pageSize);
      if (records == null)
        break;
      int count = records.Count;
      int index = 0;
      do
      {
        ++index;
        // Progress is reported on every tenth row of the current page. The page suffix appears
        // only from page 2 on, and the percent is relative to the rows in this page, not to the
        // whole set. The worker must allow progress reports, or ReportProgress throws.
        if (index % 10 == 0 && this.GetWorker() != null)
          this.GetWorker().ReportProgress(0, (object) string.Format(StringTable.bih(-389095220), pageNo > 1 ? (object) string.Format(StringTable.bih(-389095419), (object) pageNo) : (object) string.Empty, (object) this.GetPercent(count, index)));
        // Checked once per row, so stopping takes effect within one record.
        if (this.GetContext().IsRunning())
          return false;
        int id = records.GetColByName(StringTable.bih(-389120037)).AsInt;
        if (!excludedIds.ContainsKey(id))
        {
          // Each row gets a fresh Guid key, and the other columns are copied as strings from the
          // same-named agenda columns.
          DataRow row = table.NewRow();
          row[StringTable.bih(-389129542)] = (object) System.Guid.NewGuid();
          row[StringTable.bih(-389095403)] = (object) id;
          row[StringTable.bih(-389095386)] = (object) records.GetColByName(StringTable.bih(-389095386)).AsString;
          row[StringTable.bih(-389095370)] = (object) records.GetColByName(StringTable.bih(-389095370)).AsString;
          row[StringTable.bih(-389095354)] = (object) records.GetColByName(StringTable.bih(-389095354)).AsString;
          row[StringTable.bih(-389095338)] = (object) records.GetColByName(StringTable.bih(-389095338)).AsString;
          row[StringTable.bih(-389139165)] = (object) records.GetColByName(StringTable.bih(-389139165)).AsString;
          row[StringTable.bih(-389095324)] = (object) records.GetColByName(StringTable.bih(-389095324)).AsString;
          row[StringTable.bih(-389095314)] = (object) records.GetColByName(StringTable.bih(-389095314)).AsString;
          table.Rows.Add(row);
        }
      }
      while (records.Next());
      offset += pageSize;
    }
    return true;
  }

  /// <summary>
  /// Clears the four tables and calls AcceptChanges, so no deleted rows stay pending, then zeroes
  /// every counter that ProcessDocument and Calculate add to. MaxDelay must return to 0 for the
  /// strict comparison in ProcessDocument to pick a new case number.
  /// </summary>
  public void ResetTables()
  {
    this.GetDataSet().Tables[StringTable.bih(-389095289)].Rows.Clear();
    this.GetDataSet().Tables[StringTable.bih(-389095289)].AcceptChanges();
    this.GetDataSet().Tables[StringTable.bih(-389095299)].Rows.Clear();
    this.GetDataSet().Tables[StringTable.bih(-389095299)].AcceptChanges();
    this.GetDataSet().Tables[StringTable.bih(-389122176)].Rows.Clear();
    this.GetDataSet().Tables[StringTable.bih(-389122176)].AcceptChanges();
    this.GetDataSet().Tables[StringTable.bih(-389122948)].Rows.Clear();
    this.GetDataSet().Tables[StringTable.bih(-389122948)].AcceptChanges();
    this.GetDataSet().AcceptChanges();
    this.SetTotalAmount(new Decimal(0));
    this.SetPaidLateCount(0);
    this.SetUnpaidLateCount(0);
    this.SetPaidOnTimeCount(0);
    this.SetUnpaidOnTimeCount(0);
    this.SetPaidLateDays(0);
    this.SetUnpaidLateDays(0);
    this.SetPaidOnTimeDays(0);
    this.SetUnpaidOnTimeDays(0);
    this.SetAverageDelay(new Decimal(0));
    this.SetMaxDelay(0);
    this.SetLastCaseNumber(string.Empty);
    this.SetPaidAmount(new Decimal(0));
    this.SetUnpaidLateAmount(new Decimal(0));
    this.SetUnpaidOnTimeAmount(new Decimal(0));
    this.SetDelayDaysSum(0);
    this.SetTotalCount(0);
    this.SetDelayDaysTotal(0);
  }

  /// <summary>
  /// The order matters. Settings indexes are rebuilt first; the email settings must load before any
  /// document is read, and a failed load stores its error and returns false. The page loader is
  /// created next, then all years and kinds are processed, then derived totals are set.
  /// CompleteGroups runs last because the group shares need the final TotalAmount.
  /// </summary>
  private bool Calculate()
  {
    this.GetSettings().RebuildIndexes();
    if (this.GetContext().IsRunning())
      return false;
    this.emailSettings = new EmailSettingsStore(this.GetContext());
    if (!this.emailSettings.LoadData())
    {
      this.SetErrorMessage(this.emailSettings.GetLastError());
      return false;
    }
    this.pageLoader = new PageLoader(this.GetContext(), this.GetSettings());
    List<MonS3APIYear> years = this.GetYears();
    // Years are processed from the highest year number down, so rows within each table appear
    // newest year first.
    foreach (MonS3APIYear year in years.OrderByDescending(item => item.Year).ToList())
    {
      if (this.GetContext().IsRunning())
        return false;
      if (!this.ProcessAgenda(RecordKind.IssuedInvoice, year))
        return false;
      if (!this.ProcessAgenda(RecordKind.ReceivedInvoice, year))
        return false;
      if (!this.ProcessAgenda(RecordKind.Receivable, year))
        return false;
      if (!this.ProcessAgenda(RecordKind.Liability, year))
        return false;
    }
    // Only late documents contribute to the average. For example, delay sums of 45 days over 4
    // late documents give 11.25, and with no late documents AverageDelay keeps its reset value of
    // 0.
    int lateCount = this.GetPaidLateCount() + this.GetUnpaidLateCount();
    if (lateCount != 0)
      this.SetAverageDelay(Math.Round((Decimal) this.GetDelayDaysSum() / (Decimal) lateCount, 2, MidpointRounding.AwayFromZero));
    this.SetTotalCount(this.GetPaidLateCount() + this.GetUnpaidLateCount() + this.GetPaidOnTimeCount() + this.GetUnpaidOnTimeCount());
    this.SetDelayDaysTotal(this.GetPaidLateDays() + this.GetUnpaidLateDays() + this.GetPaidOnTimeDays() + this.GetUnpaidOnTimeDays());
    this.SetPaidAmount(this.GetUnpaidLateAmount() + this.GetUnpaidOnTimeAmount());
    // Runs after every document has been added, because both the empty-range groups and the
    // percentage shares depend on the full set.
    this.CompleteGroups();
    if (this.GetContext().IsRunning())
      return false;
    return true;
  }

  /// <summary>
  /// Chooses the agenda name, the progress description and the full column map for the record kind,
  /// then builds one filter and pages through the matching documents. Each row is handed to
  /// ProcessDocument. It returns false only when IsRunning reports true.
  /// </summary>
  private bool ProcessAgenda(RecordKind kind, MonS3APIYear year)
  {
    string agendaName = string.Empty;
    string description = string.Empty;
    switch (kind)
    {
      // The two invoice kinds share most column names and differ in Column10, Column16, Column17,
      // Column20 to Column22 and Column25.
      case RecordKind.IssuedInvoice:
        agendaName = StringTable.bih(-389120279);
        description = StringTable.bih(-389094526);
        this.GetColumnMap().Column01 = StringTable.bih(-389120136);
        this.GetColumnMap().Column02 = StringTable.bih(-389120037);
        this.GetColumnMap().Column03 = StringTable.bih(-389094501);
        this.GetColumnMap().Column04 = StringTable.bih(-389094486);
        this.GetColumnMap().Column05 = StringTable.bih(-389094470);
        this.GetColumnMap().Column06 = StringTable.bih(-389147550);
        this.GetColumnMap().Column07 = StringTable.bih(-389087501);
        this.GetColumnMap().Column08 = StringTable.bih(-389087523);
        this.GetColumnMap().Column09 = StringTable.bih(-389087507);
        this.GetColumnMap().Column10 = StringTable.bih(-389094456);
        this.GetColumnMap().Column11 = StringTable.bih(-389094440);
        this.GetColumnMap().Column12 = StringTable.bih(-389094429);
        this.GetColumnMap().Column13 = StringTable.bih(-389094415);
        this.GetColumnMap().Column14 = StringTable.bih(-389094656);
        this.GetColumnMap().Column15 = StringTable.bih(-389094640);
        this.GetColumnMap().Column16 = StringTable.bih(-389094623);
        this.GetColumnMap().Column17 = StringTable.bih(-389094603);
        this.GetColumnMap().Column18 = StringTable.bih(-389099666);
        this.GetColumnMap().Column19 = StringTable.bih(-389094587);
        this.GetColumnMap().Column20 = StringTable.bih(-389094571);
        this.GetColumnMap().Column21 = StringTable.bih(-389094555);
        this.GetColumnMap().Column22 = StringTable.bih(-389094549);
        this.GetColumnMap().Column23 = StringTable.bih(-389094533);
        this.GetColumnMap().Column24 = StringTable.bih(-389094764);
        this.GetColumnMap().Column25 = StringTable.bih(-389094747);
        this.GetColumnMap().Column26 = StringTable.bih(-389094738);
        this.GetColumnMap().Column27 = StringTable.bih(-389094722);
        this.GetColumnMap().Column28 = StringTable.bih(-389094706);
        this.GetColumnMap().Column29 = StringTable.bih(-389094690);
        break;
      case RecordKind.ReceivedInvoice:
        agendaName = StringTable.bih(-389120509);
        description = StringTable.bih(-389094675);
        this.GetColumnMap().Column01 = StringTable.bih(-389120136);
        this.GetColumnMap().Column02 = StringTable.bih(-389120037);
        this.GetColumnMap().Column03 = StringTable.bih(-389094501);
        this.GetColumnMap().Column04 = StringTable.bih(-389094486);
        this.GetColumnMap().Column05 = StringTable.bih(-389094470);
        this.GetColumnMap().Column06 = StringTable.bih(-389147550);
        this.GetColumnMap().Column07 = StringTable.bih(-389087501);
        this.GetColumnMap().Column08 = StringTable.bih(-389087523);
        this.GetColumnMap().Column09 = StringTable.bih(-389087507);
        this.GetColumnMap().Column10 = StringTable.bih(-389094892);
        this.GetColumnMap().Column11 = StringTable.bih(-389094440);
        this.GetColumnMap().Column12 = StringTable.bih(-389094429);
        this.GetColumnMap().Column13 = StringTable.bih(-389094415);
        this.GetColumnMap().Column14 = StringTable.bih(-389094656);
        this.GetColumnMap().Column15 = StringTable.bih(-389094640);
        this.GetColumnMap().Column16 = StringTable.bih(-389094876);
        this.GetColumnMap().Column17 = StringTable.bih(-389094872);
        this.GetColumnMap().Column18 = StringTable.bih(-389099666);
        this.GetColumnMap().Column19 = StringTable.bih(-389094587);
        this.GetColumnMap().Column20 = StringTable.bih(-389094856);
        this.GetColumnMap().Column21 = StringTable.bih(-389094840);
        this.GetColumnMap().Column22 = StringTable.bih(-389094818);
        this.GetColumnMap().Column23 = StringTable.bih(-389094533);
        this.GetColumnMap().Column24 = StringTable.bih(-389094764);
        this.GetColumnMap().Column25 = StringTable.bih(-389094802);
        this.GetColumnMap().Column26 = StringTable.bih(-389094738);
        this.GetColumnMap().Column27 = StringTable.bih(-389094722);
        this.GetColumnMap().Column28 = StringTable.bih(-389094706);
        this.GetColumnMap().Column29 = StringTable.bih(-389094690);
        break;
      // Receivable and Liability use identical names up to Column24, and from Column25 on they
      // differ in what they set.
      case RecordKind.Receivable:
        agendaName = StringTable.bih(-389120494);
        description = StringTable.bih(-389094793);
        this.GetColumnMap().Column01 = StringTable.bih(-389120136);
        this.GetColumnMap().Column02 = StringTable.bih(-389120037);
        this.GetColumnMap().Column03 = StringTable.bih(-389094006);
        this.GetColumnMap().Column04 = StringTable.bih(-389093985);
        this.GetColumnMap().Column05 = StringTable.bih(-389093971);
        this.GetColumnMap().Column06 = StringTable.bih(-389147550);
        this.GetColumnMap().Column07 = StringTable.bih(-389087501);
        this.GetColumnMap().Column08 = StringTable.bih(-389093961);
        this.GetColumnMap().Column09 = StringTable.bih(-389087507);
        this.GetColumnMap().Column10 = StringTable.bih(-389093957);
        this.GetColumnMap().Column11 = StringTable.bih(-389094440);
        this.GetColumnMap().Column12 = StringTable.bih(-389093943);
        this.GetColumnMap().Column13 = StringTable.bih(-389093922);
        this.GetColumnMap().Column14 = StringTable.bih(-389093908);
        this.GetColumnMap().Column15 = StringTable.bih(-389094640);
        this.GetColumnMap().Column16 = StringTable.bih(-389093902);
        this.GetColumnMap().Column17 = StringTable.bih(-389094138);
        this.GetColumnMap().Column18 = StringTable.bih(-389099666);
        this.GetColumnMap().Column19 = StringTable.bih(-389094124);
        this.GetColumnMap().Column20 = StringTable.bih(-389094119);
        this.GetColumnMap().Column21 = StringTable.bih(-389094097);
        this.GetColumnMap().Column22 = StringTable.bih(-389094093);
        this.GetColumnMap().Column23 = StringTable.bih(-389094533);
        this.GetColumnMap().Column24 = StringTable.bih(-389094079);
        this.GetColumnMap().Column25 = StringTable.bih(-389094058);
        this.GetColumnMap().Column26 = StringTable.bih(-389094049);
        this.GetColumnMap().Column27 = StringTable.bih(-389094034);
        this.GetColumnMap().Column28 = StringTable.bih(-389094019);
        this.GetColumnMap().Column29 = StringTable.bih(-389094260);
        break;
      case RecordKind.Liability:
        agendaName = StringTable.bih(-389120469);
        description = StringTable.bih(-389094249);
        this.GetColumnMap().Column01 = StringTable.bih(-389120136);
        this.GetColumnMap().Column02 = StringTable.bih(-389120037);
        this.GetColumnMap().Column03 = StringTable.bih(-389094006);
        this.GetColumnMap().Column04 = StringTable.bih(-389093985);
        this.GetColumnMap().Column05 = StringTable.bih(-389093971);
        this.GetColumnMap().Column06 = StringTable.bih(-389147550);
        this.GetColumnMap().Column07 = StringTable.bih(-389087501);
        this.GetColumnMap().Column08 = StringTable.bih(-389093961);
        this.GetColumnMap().Column09 = StringTable.bih(-389087507);
        this.GetColumnMap().Column10 = StringTable.bih(-389093957);
        this.GetColumnMap().Column11 = StringTable.bih(-389094440);
        this.GetColumnMap().Column12 = StringTable.bih(-389093943);
        this.GetColumnMap().Column13 = StringTable.bih(-389093922);
        this.GetColumnMap().Column14 = StringTable.bih(-389093908);
        this.GetColumnMap().Column15 = StringTable.bih(-389094640);
        this.GetColumnMap().Column16 = StringTable.bih(-389093902);
        this.GetColumnMap().Column17 = StringTable.bih(-389094138);
        this.GetColumnMap().Column18 = StringTable.bih(-389099666);
        this.GetColumnMap().Column19 = StringTable.bih(-389094124);
        this.GetColumnMap().Column20 = StringTable.bih(-389094119);
        this.GetColumnMap().Column21 = StringTable.bih(-389094097);
        this.GetColumnMap().Column22 = StringTable.bih(-389094093);
        this.GetColumnMap().Column23 = StringTable.bih(-389094533);
        this.GetColumnMap().Column24 = StringTable.bih(-389094079);
        this.GetColumnMap().Column25 = StringTable.bih(-389094216);
        // Column26 to Column28 are not assigned for Liability, so they keep the names from the
        // previous call. In Calculate's order that call is the Receivable case of the same year,
        // and ProcessDocument reads its reminder dates through those names.
        this.GetColumnMap().Column29 = StringTable.bih(-389094260);
        break;
    }
    // Announces the kind and year before any rows are fetched, so the report appears even when the
    // query finds nothing.
    if (this.GetWorker() != null)
      this.GetWorker().ReportProgress(0, (object) string.Format(StringTable.bih(-389094207), (object) description, (object) year.Year));
    // The filter starts with the year and a condition on Column01, then ANDs the document date
    // range on Column04, a condition on Column05 and Column06, and the optional clauses below.
    MonS3APIDataWhereList where = MonS3DataHelper.QueryBuilder.BuildWhere(string.Format(StringTable.bih(-389120455), (object) year.Year), string.Format(StringTable.bih(-389094174), (object) this.GetColumnMap().Column01));
    where.AddOperatorAND();
    where.AddBracketStart();
    // The brackets keep the lower and upper bound on Column04, taken from the settings' min and
    // max dates, together as one term of the AND chain.
    MonS3DataHelper.QueryBuilder.AppendWhere(ref where, string.Format(StringTable.bih(-389094158), (object) this.GetColumnMap().Column04, (object) MonS3DataHelper.QueryBuilder.FormatDate(this.GetSettings().GetMinDate())), string.Format(StringTable.bih(-389094397), (object) this.GetColumnMap().Column04, (object) MonS3DataHelper.QueryBuilder.FormatDate(this.GetSettings().GetMaxDate())));
    where.AddBracketEnd();
    where.AddOperatorAND();
    MonS3DataHelper.QueryBuilder.AppendWhere(ref where, string.Format(StringTable.bih(-389094372), (object) this.GetColumnMap().Column05), string.Format(StringTable.bih(-389094354), (object) this.GetColumnMap().Column06));
    // The extra clause is added only for the two invoice kinds.
    if (kind == RecordKind.IssuedInvoice || kind == RecordKind.ReceivedInvoice)
    {
      where.AddOperatorAND();
      MonS3DataHelper.QueryBuilder.AppendWhere(ref where, StringTable.bih(-389094340));
    }
    // With a key set, the query is limited to one partner: by number in Column10 when the range
    // format is zero, otherwise by the text in Column16.
    if (this.GetPartnerKey() != null)
    {
      where.AddOperatorAND();
      if (this.GetSettings().GetRangeFormat() == ApprovalMode.Server)
        MonS3DataHelper.QueryBuilder.AppendWhere(ref where, string.Format(StringTable.bih(-389094323), (object) this.GetColumnMap().Column10, (object) (int) this.GetPartnerKey()));
      else
        MonS3DataHelper.QueryBuilder.AppendWhere(ref where, string.Format(StringTable.bih(-389094307), (object) this.GetColumnMap().Column16, (object) this.GetPartnerKey().ToString()));
    }
    // Liabilities get an extra restriction unless the validator grants the full right.
    if (kind == RecordKind.Liability && !this.GetContext().GetValidator().HasFullLiabilityRight())
    {
      where.AddOperatorAND();
      MonS3DataHelper.QueryBuilder.AppendWhere(ref where, StringTable.bih(-389094289));
    }
    MonS3APIDataSelectResult records = null;
    // Paging works as in LoadDebtorRecords: 10,000 rows per request, with the loop ending only on
    // a null result.
    int pageSize = 10000;
    int offset = 0;
    int pageNo = 0;
    while (true)
    {
      ++pageNo;
      records = MonS3DataHelper.GetFirstRow((MonS3APIDataBase) this.GetContext().GetRunData().GetAgenda(), agendaName, where, (MonS3APIDataWhatList) null, (MonS3APIDataSortList) null, offset, pageSize);
      if (records == null)
        break;
      int count = records.Count;
      int index = 0;
      do
      {
        ++index;
        if (index % 10 == 0 && this.GetWorker() != null)
          this.GetWorker().ReportProgress(0, (object) string.Format(StringTable.bih(-389094273), (object) description, (object) year.Year, pageNo > 1 ? (object) string.Format(StringTable.bih(-389095419), (object) pageNo) : (object) string.Empty, (object) this.GetPercent(count, index)));
        if (this.GetContext().IsRunning())
          return false;
        // ProcessDocument returns true on each of its exit paths, so within this loop only
        // IsRunning ends the processing early.
        if (!this.ProcessDocument(records, kind, year))
          return false;
      }
      while (records.Next());
      offset += pageSize;
    }
    return true;
  }

  private bool ProcessDocument(MonS3APIDataSelectResult record, RecordKind kind, MonS3APIYear year)
  {
    // A filtered-out document returns true, so the page loop goes on to the next record.
    if (!this.PassesFilters(record, kind))
      return true;
    // A non-empty Column11 marks a document with its own currency. Its amounts then come from
    // Column15 and Column23 instead of Column14 and Column24, while remaining is always Column14.
    bool hasCurrency = !string.IsNullOrEmpty(record.GetColByName(this.GetColumnMap().Column11).AsString);
    DateTime dueDate = record.GetColByName(this.GetColumnMap().Column12).AsDate;
    DateTime paidDate = record.GetColByName(this.GetColumnMap().Column13).AsDate;
    // Math.Round with only a digit count rounds to even at the midpoint, so 2.345 becomes 2.34 and
    // 2.355 becomes 2.36.
    Decimal remaining = Math.Round(record.GetColByName(this.GetColumnMap().Column14).AsDecimal, 2);
    Decimal unpaid = new Decimal(0);
    Decimal total = new Decimal(0);
    if (hasCurrency)
    {
      unpaid = Math.Round(record.GetColByName(this.GetColumnMap().Column15).AsDecimal, 2);
      total = Math.Round(record.GetColByName(this.GetColumnMap().Column23).AsDecimal, 2);
    }
    else
    {
      unpaid = Math.Round(record.GetColByName(this.GetColumnMap().Column14).AsDecimal, 2);
      total = Math.Round(record.GetColByName(this.GetColumnMap().Column24).AsDecimal, 2);
    }
    bool isCredit = record.GetColByName(this.GetColumnMap().Column03).AsBool;
    // Documents with a zero total are ignored entirely and add to no counter or table.
    if (total == new Decimal(0))
      return true;
    // Issued invoices and receivables keep only positive totals, and a credit flag negates unpaid
    // and remaining. For example, a credit document with unpaid 300 gets unpaid -300, so it counts
    // as paid below.
    if (kind == RecordKind.IssuedInvoice || kind == RecordKind.Receivable)
    {
      if (total < new Decimal(0))
        return true;
      if (isCredit)
      {
        unpaid *= new Decimal(-1);
        remaining *= new Decimal(-1);
      }
    }
    else
    {
      // Received invoices and liabilities keep only negative totals, and the total is always
      // negated to positive. Without the credit flag, unpaid and remaining are negated too. For
      // example, total -1000 with unpaid -400 becomes 1000 and 400.
      if (total > new Decimal(0))
        return true;
      if (isCredit)
      {
        total *= new Decimal(-1);
      }
      else
      {
        total *= new Decimal(-1);
        unpaid *= new Decimal(-1);
        remaining *= new Decimal(-1);
      }
    }
    // Zero or negative unpaid counts as paid, including the negated credit amounts above.
    bool isPaid = unpaid <= new Decimal(0);
    // When a positive scale is set and an unpaid document's remaining amount is below it, the
    // payment date is looked up instead. For example, with scale 1.00 and remaining 0.40, a found
    // date makes the document paid on that date with both amounts set to 0. If no date is found,
    // it stays unpaid.
    if (!isPaid && this.GetSettings().GetScale() > new Decimal(0) && remaining < this.GetSettings().GetScale())
    {
      bool cancel = false;
      // A true cancel skips the document entirely.
      DateTime foundDate = this.FindPaymentDate(this.GetColumnMap().Column25, record.GetColByName(this.GetColumnMap().Column02).AsInt, year.Year, out cancel);
      if (cancel)
        return true;
      if (foundDate != DateTime.MinValue)
      {
        paidDate = foundDate;
        isPaid = true;
        unpaid = new Decimal(0);
        remaining = new Decimal(0);
      }
    }
    int delay = 0;
    if (isPaid)
    {
      // ToOADate gives days as a whole part plus the time of day as a fraction, so the int casts
      // drop the time. For example, due 45000.75 and paid 45015.20 give 45015 - 45000 = 15 days.
      delay = (int) paidDate.ToOADate() - (int) dueDate.ToOADate();
    }
    else
    {
      // An unpaid document is measured against today's date, so its delay grows on each later run.
      DateTime now = DateTime.Now;
      delay = (int) now.Date.ToOADate() - (int) dueDate.ToOADate();
    }
    // Payments made before the due date give a negative difference, which is clamped to 0.
    if (delay < 0)
      delay = 0;
    // actualDelay keeps the value before the grace adjustment below. It is stored on the document
    // row, fed to AddToDebtor and used to pick the delay range group, while delay drives the
    // counters and the status.
    int actualDelay = delay;
    // The grace rule applies in every mode except Unpaid with preview on. When Copies is positive
    // and the delay is at most Copies, the delay becomes 0. For example, with Copies 5, a delay of
    // 3 becomes 0 and a delay of 6 stays 6.
    if (this.GetSettings().GetMode() != DelayMode.Unpaid || this.GetSettings().GetMode() == DelayMode.Unpaid && !this.GetSettings().GetPreview())
    {
      if (this.GetSettings().GetCopies() > 0 && delay <= this.GetSettings().GetCopies())
        delay = 0;
    }
    // In Unpaid mode only unpaid documents are kept, and without preview only those still late
    // after the grace rule. In Overdue mode both branches drop a zero delay, so only late
    // documents remain. Any other mode keeps everything.
    if (this.GetSettings().GetMode() == DelayMode.Unpaid)
    {
      if (isPaid)
        return true;
      if (!this.GetSettings().GetPreview() && delay == 0)
        return true;
    }
    else if (this.GetSettings().GetMode() == DelayMode.Overdue)
    {
      if (isPaid && delay == 0)
        return true;
      if (!isPaid && delay == 0)
        return true;
    }
    // The debtor row is created or updated before the document row, because the document row
    // stores the debtor's Guid.
    DataRow debtorRow = this.AddToDebtor(record, kind, year, actualDelay, remaining);
    if (debtorRow == null)
      return true;
    DataTable dataTable = this.GetDataSet().Tables[StringTable.bih(-389122176)];
    DataRow row = dataTable.NewRow();
    row[StringTable.bih(-389129542)] = (object) System.Guid.NewGuid();
    // The document row points to its debtor by Guid. The group Guid is written after the row is
    // added.
    row[StringTable.bih(-389122141)] = debtorRow[StringTable.bih(-389129542)];
    row[StringTable.bih(-389120161)] = (object) year.Ext;
    row[StringTable.bih(-389120184)] = (object) year.Year;
    row[StringTable.bih(-389120194)] = (object) (int) kind;
    row[StringTable.bih(-389120145)] = (object) record.GetColByName(this.GetColumnMap().Column02).AsInt;
    row[StringTable.bih(-389120136)] = (object) record.GetColByName(this.GetColumnMap().Column01).AsString;
    row[StringTable.bih(-389099666)] = (object) record.GetColByName(this.GetColumnMap().Column18).AsString;
    row[StringTable.bih(-389087523)] = (object) record.GetColByName(this.GetColumnMap().Column08).AsString;
    row[StringTable.bih(-389087507)] = (object) record.GetColByName(this.GetColumnMap().Column09).AsString;
    row[StringTable.bih(-389087501)] = (object) record.GetColByName(this.GetColumnMap().Column07).AsString;
    row[StringTable.bih(-389094587)] = (object) record.GetColByName(this.GetColumnMap().Column19).AsString;
    row[StringTable.bih(-389124092)] = (object) record.GetColByName(this.GetColumnMap().Column17).AsString;
    row[StringTable.bih(-389093480)] = (object) record.GetColByName(this.GetColumnMap().Column20).AsString;
    row[StringTable.bih(-389093463)] = (object) record.GetColByName(this.GetColumnMap().Column21).AsString;
    row[StringTable.bih(-389093448)] = (object) record.GetColByName(this.GetColumnMap().Column22).AsString;
    row[StringTable.bih(-389094486)] = (object) record.GetColByName(this.GetColumnMap().Column04).AsDate;
    row[StringTable.bih(-389094429)] = (object) record.GetColByName(this.GetColumnMap().Column12).AsDate;
    // The paid-date column is left DBNull for unpaid documents.
    if (isPaid)
      row[StringTable.bih(-389094415)] = (object) paidDate;
    // Both branches store the same total; only the currency text differs, taken from Column11 or
    // from the run data's currency name.
    if (hasCurrency)
    {
      row[StringTable.bih(-389094440)] = (object) record.GetColByName(this.GetColumnMap().Column11).AsString;
      row[StringTable.bih(-389093431)] = (object) total;
    }
    else
    {
      row[StringTable.bih(-389094440)] = (object) this.GetContext().GetRunData().GetCurrencyName();
      row[StringTable.bih(-389093431)] = (object) total;
    }
    row[StringTable.bih(-389093414)] = (object) unpaid;
    row[StringTable.bih(-389087552)] = (object) remaining;
    row[StringTable.bih(-389087567)] = (object) actualDelay;
    // Both email lookups use the same key, formatted from the year's Ext value and the document's
    // Column01.
    row[StringTable.bih(-389137611)] = (object) this.emailSettings.IsExcludedDebtor(string.Format(StringTable.bih(-389120343), (object) year.Ext, (object) record.GetColByName(this.GetColumnMap().Column01).AsString));
    row[StringTable.bih(-389103053)] = (object) this.emailSettings.ResolveAlias(string.Format(StringTable.bih(-389120343), (object) year.Ext, (object) record.GetColByName(this.GetColumnMap().Column01).AsString));
    // Counts how many of the three reminder dates are set, treating DateTime.MinValue as unset, so
    // the count is between 0 and 3.
    int reminderCount = 0;
    if (record.GetColByName(this.GetColumnMap().Column26).AsDate != DateTime.MinValue)
    {
      row[StringTable.bih(-389093399)] = (object) record.GetColByName(this.GetColumnMap().Column26).AsDate;
      ++reminderCount;
    }
    if (record.GetColByName(this.GetColumnMap().Column27).AsDate != DateTime.MinValue)
    {
      row[StringTable.bih(-389093383)] = (object) record.GetColByName(this.GetColumnMap().Column27).AsDate;
      ++reminderCount;
    }
    if (record.GetColByName(this.GetColumnMap().Column28).AsDate != DateTime.MinValue)
    {
      row[StringTable.bih(-389093623)] = (object) record.GetColByName(this.GetColumnMap().Column28).AsDate;
      ++reminderCount;
    }
    row[StringTable.bih(-389093607)] = (object) reminderCount;
    // MaxDelay tracks the adjusted delay, not actualDelay.
    if (delay > this.GetMaxDelay())
    {
      this.SetMaxDelay(delay);
      this.SetLastCaseNumber(record.GetColByName(this.GetColumnMap().Column01).AsString);
    }
    // The four blocks below cover every combination of paid and delay above zero, so exactly one
    // status is written and exactly one counter rises per document. Only late documents add to
    // DelayDaysSum.
    if (isPaid && delay > 0)
    {
      row[StringTable.bih(-389122154)] = (object) PaymentStatus.UhrazenoPoSplatnosti;
      this.SetPaidLateCount(this.GetPaidLateCount() + 1);
      this.SetPaidLateDays(this.GetPaidLateDays() + (int) row[StringTable.bih(-389093607)]);
      this.SetDelayDaysSum(this.GetDelayDaysSum() + delay);
    }
    // For unpaid documents, the remaining amount feeds both the late or on-time amount and
    // TotalAmount.
    if (!isPaid && delay > 0)
    {
      row[StringTable.bih(-389122154)] = (object) PaymentStatus.NeuhrazenoPoSplatnosti;
      this.SetUnpaidLateCount(this.GetUnpaidLateCount() + 1);
      this.SetUnpaidLateDays(this.GetUnpaidLateDays() + (int) row[StringTable.bih(-389093607)]);
      this.SetUnpaidLateAmount(this.GetUnpaidLateAmount() + remaining);
      this.SetDelayDaysSum(this.GetDelayDaysSum() + delay);
      this.SetTotalAmount(this.GetTotalAmount() + remaining);
    }
    if (isPaid && delay == 0)
    {
      row[StringTable.bih(-389122154)] = (object) PaymentStatus.UhrazenoVeSplatnosti;
      this.SetPaidOnTimeCount(this.GetPaidOnTimeCount() + 1);
      this.SetPaidOnTimeDays(this.GetPaidOnTimeDays() + (int) row[StringTable.bih(-389093607)]);
    }
    if (!isPaid && delay == 0)
    {
      row[StringTable.bih(-389122154)] = (object) PaymentStatus.NeuhrazenoVeSplatnosti;
      this.SetUnpaidOnTimeCount(this.GetUnpaidOnTimeCount() + 1);
      this.SetUnpaidOnTimeDays(this.GetUnpaidOnTimeDays() + (int) row[StringTable.bih(-389093607)]);
      this.SetUnpaidOnTimeAmount(this.GetUnpaidOnTimeAmount() + remaining);
      this.SetTotalAmount(this.GetTotalAmount() + remaining);
    }
    row[StringTable.bih(-389094690)] = (object) record.GetColByName(this.GetColumnMap().Column29).AsString;
    // The row must be in the table with its key columns filled before AddToGroup reads them. The
    // edit that follows stores the group Guid and AcceptChanges marks the row unchanged.
    dataTable.Rows.Add(row);
    row.BeginEdit();
    row[StringTable.bih(-389093579)] = this.AddToGroup(row, remaining)[StringTable.bih(-389129542)];
    row.AcceptChanges();
    return true;
  }

  /// <summary>
  /// Returns the date of the payment document linked to the given document, or DateTime.MinValue
  /// when none is found or the payment kind is not one of the three recognised values. The cancel
  /// out parameter is always initialised to false first.
  /// </summary>
  private DateTime FindPaymentDate(string agenda, int documentId, int yearNumber, out bool cancel)
  {
    DateTime dateTime = DateTime.MinValue;
    cancel = false;
    // Filters the payment records by agenda name, document id and year, together with a fixed
    // condition.
    MonS3APIDataWhereList where = MonS3DataHelper.QueryBuilder.BuildWhere(string.Format(StringTable.bih(-389093564), (object) agenda), string.Format(StringTable.bih(-389093540), (object) documentId), string.Format(StringTable.bih(-389093525), (object) yearNumber), StringTable.bih(-389093756));
    MonS3APIDataSortList sort = new MonS3APIDataSortList();
    // The descending sort makes the first row the one with the largest value in the sort column,
    // and only that row is used.
    sort.AddSort(StringTable.bih(-389093742), MonS3APIDataSortType.DESC);
    MonS3APIDataSelectResult payment = MonS3DataHelper.GetFirstRow((MonS3APIDataBase) this.GetContext().GetRunData().GetAgenda(), StringTable.bih(-389093726), where, (MonS3APIDataWhatList) null, sort, 0, -1);
    if (payment == null)
      return dateTime;
    string agendaName = string.Empty;
    string dateColumn = string.Empty;
    // The kind column selects which agenda and date column to read. Two of the kinds share the
    // same date column name.
    string paymentKind = payment.GetColByName(StringTable.bih(-389093705)).AsString;
    if (paymentKind == StringTable.bih(-389093689))
    {
      agendaName = StringTable.bih(-389093665);
      dateColumn = StringTable.bih(-389093650);
    }
    else if (paymentKind == StringTable.bih(-389093681))
    {
      agendaName = StringTable.bih(-389093636);
      dateColumn = StringTable.bih(-389093650);
    }
    else if (paymentKind == StringTable.bih(-389093673))
    {
      agendaName = StringTable.bih(-389093885);
      dateColumn = StringTable.bih(-389093871);
    }
    else
      return dateTime;
    // Looks up the payment document by the id read from the payment row. A null result keeps
    // MinValue, which the caller treats as not found.
    MonS3APIDataSelectResult document = MonS3DataHelper.GetFirstRow((MonS3APIDataBase) this.GetContext().GetRunData().GetAgenda(), agendaName, MonS3DataHelper.QueryBuilder.BuildWhere(string.Format(StringTable.bih(-389120796), (object) payment.GetColByName(StringTable.bih(-389093849)).AsInt)), (MonS3APIDataWhatList) null, (MonS3APIDataSortList) null, 0, -1);
    if (document != null)
      dateTime = document.GetColByName(dateColumn).AsDate;
    return dateTime;
  }

  /// <summary>
  /// Finds or creates the group row for a document and adds one to its count and the amount to its
  /// sum. The key depends on the output mode. Any mode not listed leaves the key empty, so all
  /// documents share one group.
  /// </summary>
  private DataRow AddToGroup(DataRow documentRow, Decimal amount)
  {
    DataRow row = null;
    string key = string.Empty;
    switch (this.GetSettings().GetOutput())
    {
      case FileMode2.Centre:
        key = documentRow[StringTable.bih(-389087523)].ToString();
        break;
      case FileMode2.Activity:
        key = documentRow[StringTable.bih(-389087507)].ToString();
        break;
      case FileMode2.Contract:
        key = documentRow[StringTable.bih(-389087501)].ToString();
        break;
      case FileMode2.Note:
        key = documentRow[StringTable.bih(-389094690)].ToString();
        break;
      case FileMode2.DelayRange:
        // The range table must hold a row matching every actualDelay, because taking [0] of an
        // empty Select result throws.
        key = this.GetSettings().GetRangeTable().Select(string.Format(StringTable.bih(-389093840), (object) (int) documentRow[StringTable.bih(-389087567)]))[0][StringTable.bih(-389093786)].ToString();
        break;
    }
    DataTable table = this.GetDataSet().Tables[StringTable.bih(-389095299)];
    // Group keys are matched with a DataTable filter; a quote in the key is doubled so it stays
    // inside the quoted literal.
    DataRow[] dataRowArray = table.Select(string.Format(StringTable.bih(-389093782), (object) key.Replace("'", "''")));
    // A new group starts with an empty label, count 0, amount 0 and share 0. CompleteGroups fills
    // in the label and share later.
    if (dataRowArray.Length == 0)
    {
      row = table.NewRow();
      row[StringTable.bih(-389129542)] = (object) System.Guid.NewGuid();
      row[StringTable.bih(-389113465)] = (object) key;
      row[StringTable.bih(-389099686)] = (object) string.Empty;
      row[StringTable.bih(-389087390)] = (object) 0;
      row[StringTable.bih(-389087552)] = (object) 0;
      row[StringTable.bih(-389113452)] = (object) 0;
      table.Rows.Add(row);
    }
    else
      row = dataRowArray[0];
    // The increment runs for both new and existing groups. For example, a group at count 2 and sum
    // 500 becomes count 3 and sum 650 after a document with 150 remaining.
    row.BeginEdit();
    row[StringTable.bih(-389087390)] = (object) ((int) row[StringTable.bih(-389087390)] + 1);
    row[StringTable.bih(-389087552)] = (object) ((Decimal) row[StringTable.bih(-389087552)] + amount);
    row.AcceptChanges();
    return row;
  }

  private bool CompleteGroups()
  {
    string agendaName = string.Empty;
    string emptyLabel = string.Empty;
    DataTable dataTable = this.GetDataSet().Tables[StringTable.bih(-389095299)];
    MonS3APIDataSelectResult lookup = null;
    // Only the three lookup modes set an agenda name. DelayRange instead pre-creates groups, and
    // Note needs neither.
    switch (this.GetSettings().GetOutput())
    {
      case FileMode2.Centre:
        agendaName = StringTable.bih(-389099944);
        emptyLabel = StringTable.bih(-389113429);
        break;
      case FileMode2.Activity:
        agendaName = StringTable.bih(-389099922);
        emptyLabel = StringTable.bih(-389113376);
        break;
      case FileMode2.Contract:
        agendaName = StringTable.bih(-389099975);
        emptyLabel = StringTable.bih(-389113596);
        break;
      case FileMode2.DelayRange:
        // Adds an empty group for every range with a non-zero id that received no documents, so
        // the output lists all ranges. The range ids are numeric, so this filter does not need
        // quote escaping.
        foreach (DataRow rangeRow in this.GetSettings().GetRangeTable().Rows)
        {
          if ((int) rangeRow[StringTable.bih(-389093786)] != 0 && dataTable.Select(string.Format(StringTable.bih(-389093782), (object) rangeRow[StringTable.bih(-389093786)].ToString())).Length == 0)
          {
            DataRow row = dataTable.NewRow();
            row[StringTable.bih(-389129542)] = (object) System.Guid.NewGuid();
            row[StringTable.bih(-389113465)] = (object) rangeRow[StringTable.bih(-389093786)].ToString();
            row[StringTable.bih(-389099686)] = (object) string.Empty;
            row[StringTable.bih(-389087390)] = (object) 0;
            row[StringTable.bih(-389087552)] = (object) 0;
            row[StringTable.bih(-389113452)] = (object) 0;
            dataTable.Rows.Add(row);
          }
        }
        break;
    }
    // Each group's label and share are set in one edit and committed with AcceptChanges.
    foreach (DataRow row in dataTable.Rows)
    {
      row.BeginEdit();
      // Convert.ToInt32 parses the key back to the range id, which works because DelayRange keys
      // come from the range table's ids. A key with no matching range would make [0] throw.
      if (this.GetSettings().GetOutput() == FileMode2.DelayRange)
        row[StringTable.bih(-389099686)] = (object) this.GetSettings().GetRangeTable().Select(string.Format(StringTable.bih(-389113545), (object) Convert.ToInt32(row[StringTable.bih(-389113465)].ToString())))[0][StringTable.bih(-389129533)].ToString();
      else if (this.GetSettings().GetOutput() == FileMode2.Note)
      {
        row[StringTable.bih(-389099686)] = row[StringTable.bih(-389113465)];
      }
      else if (!string.IsNullOrEmpty(agendaName))
      {
        // An empty key gets the mode's fixed label without a lookup. Other keys are looked up in
        // the current run year's agenda, not in the document's year.
        string key = row[StringTable.bih(-389113465)].ToString();
        if (string.IsNullOrEmpty(key))
        {
          row[StringTable.bih(-389099686)] = (object) emptyLabel;
        }
        else
        {
          // When the lookup finds nothing, the label keeps the empty string set at creation.
          lookup = MonS3DataHelper.GetFirstRow((MonS3APIDataBase) this.GetContext().GetRunData().GetAgenda(), agendaName, MonS3DataHelper.QueryBuilder.BuildWhere(string.Format(StringTable.bih(-389120455), (object) this.GetContext().GetRunData().GetYear().Year), string.Format(StringTable.bih(-389113535), (object) key)), (MonS3APIDataWhatList) null, (MonS3APIDataSortList) null, 0, -1);
          if (lookup != null)
            row[StringTable.bih(-389099686)] = (object) string.Format(StringTable.bih(-389096679), (object) key, (object) lookup.GetColByName(StringTable.bih(-389099686)).AsString);
        }
      }
      // Shares are only set when TotalAmount is non-zero, otherwise they stay 0. For example, a
      // group amount of 250 against a total of 1000 gives 25.00.
      if (this.GetTotalAmount() != new Decimal(0))
        row[StringTable.bih(-389113452)] = (object) Math.Round((Decimal) row[StringTable.bih(-389087552)] / this.GetTotalAmount() * new Decimal(100), 2, MidpointRounding.AwayFromZero);
      row.AcceptChanges();
    }
    return true;
  }

  /// <summary>
  /// Finds or creates the debtor row for the document's partner, then folds in the delay and
  /// amount. The partner key is the number in Column10 under ApprovalMode.Server and the text in
  /// Column16 otherwise. It returns the same row for every document of that partner.
  /// </summary>
  private DataRow AddToDebtor(MonS3APIDataSelectResult record, RecordKind kind, MonS3APIYear year, int delay, Decimal amount)
  {
    DataRow debtorRow = null;
    string key = string.Empty;
    if (this.GetSettings().GetRangeFormat() == ApprovalMode.Server)
      key = record.GetColByName(this.GetColumnMap().Column10).AsInt.ToString();
    else
      key = record.GetColByName(this.GetColumnMap().Column16).AsString;
    DataTable table = this.GetDataSet().Tables[StringTable.bih(-389122948)];
    DataRow[] dataRowArray = table.Select(string.Format(StringTable.bih(-389093782), (object) key.Replace("'", "''")));
    // A new debtor loads its address data once through the page loader. Later documents of the
    // same partner reuse the row without loading again.
    if (dataRowArray.Length == 0)
    {
      DataRow row = table.NewRow();
      row[StringTable.bih(-389129542)] = (object) System.Guid.NewGuid();
      row[StringTable.bih(-389113465)] = (object) key;
      if (this.GetSettings().GetRangeFormat() == ApprovalMode.Server)
        row[StringTable.bih(-389095403)] = (object) record.GetColByName(this.GetColumnMap().Column10).AsInt;
      else
        row[StringTable.bih(-389095403)] = (object) 0;
      row[StringTable.bih(-389139165)] = (object) record.GetColByName(this.GetColumnMap().Column16).AsString;
      // A partner number of 0 under ApprovalMode.Server, or an empty Column16 text otherwise, gets
      // a fixed string-table name instead of Column17.
      if (this.GetSettings().GetRangeFormat() == ApprovalMode.Server)
      {
        if ((int) row[StringTable.bih(-389095403)] == 0)
          row[StringTable.bih(-389124092)] = (object) StringTable.bih(-389113507);
        else
          row[StringTable.bih(-389124092)] = (object) record.GetColByName(this.GetColumnMap().Column17).AsString;
      }
      else if (string.IsNullOrEmpty(row[StringTable.bih(-389139165)].ToString()))
        row[StringTable.bih(-389124092)] = (object) StringTable.bih(-389113704);
      else
        row[StringTable.bih(-389124092)] = (object) record.GetColByName(this.GetColumnMap().Column17).AsString;
      row[StringTable.bih(-389087408)] = (object) 0;
      row[StringTable.bih(-389087390)] = (object) 0;
      row[StringTable.bih(-389087363)] = (object) 0;
      row[StringTable.bih(-389087606)] = (object) 0;
      row[StringTable.bih(-389087579)] = (object) 0;
      row[StringTable.bih(-389135120)] = (object) string.Empty;
      row[StringTable.bih(-389135134)] = (object) string.Empty;
      row[StringTable.bih(-389135360)] = (object) string.Empty;
      this.pageLoader.LoadAddresses(this.GetSettings().GetRangeFormat() != ApprovalMode.Server ? record.GetColByName(this.GetColumnMap().Column16).AsString : record.GetColByName(this.GetColumnMap().Column10).AsInt.ToString());
      row[StringTable.bih(-389102908)] = (object) this.pageLoader.ResultText;
      row[StringTable.bih(-389113663)] = (object) this.pageLoader.DescriptionText;
      row[StringTable.bih(-389113641)] = (object) this.pageLoader.ContactText;
      row[StringTable.bih(-389113637)] = (object) this.pageLoader.AddressText;
      row[StringTable.bih(-389113622)] = (object) this.pageLoader.PhoneText;
      // The page loader's result text is checked against the ignored emails.
      row[StringTable.bih(-389150241)] = (object) this.emailSettings.ContainsIgnoredEmail(this.pageLoader.ResultText);
      row[StringTable.bih(-389088068)] = (object) false;
      // This flag is set only when the confirmed setting is on and the loader reports no read
      // flag.
      if (this.GetSettings().GetConfirmed() && !this.pageLoader.HasReadFlag)
        row[StringTable.bih(-389088068)] = (object) true;
      table.Rows.Add(row);
      debtorRow = row;
    }
    else
      debtorRow = dataRowArray[0];
    debtorRow.BeginEdit();
    // Updates the maximum delay, the document count, the sum and the average. For example, delays
    // 10, 0 and 5 give maximum 10, count 3, sum 15 and average 5.00.
    if (delay > (int) debtorRow[StringTable.bih(-389087408)])
      debtorRow[StringTable.bih(-389087408)] = (object) delay;
    debtorRow[StringTable.bih(-389087390)] = (object) ((int) debtorRow[StringTable.bih(-389087390)] + 1);
    debtorRow[StringTable.bih(-389087606)] = (object) ((int) debtorRow[StringTable.bih(-389087606)] + delay);
    if ((int) debtorRow[StringTable.bih(-389087390)] != 0)
      debtorRow[StringTable.bih(-389087363)] = (object) Math.Round((Decimal) (int) debtorRow[StringTable.bih(-389087606)] / (Decimal) (int) debtorRow[StringTable.bih(-389087390)], 2);
    // The amount is the remaining value after sign handling, so paid documents usually add 0.
    debtorRow[StringTable.bih(-389087579)] = (object) ((Decimal) debtorRow[StringTable.bih(-389087579)] + amount);
    // The centre, activity and contract lists are built by passing the current text and the
    // document's value to GridHelpers.MergeIntoList.
    debtorRow[StringTable.bih(-389135120)] = (object) Helpers.GridHelpers.MergeIntoList(debtorRow[StringTable.bih(-389135120)].ToString(), record.GetColByName(this.GetColumnMap().Column08).AsString);
    debtorRow[StringTable.bih(-389135134)] = (object) Helpers.GridHelpers.MergeIntoList(debtorRow[StringTable.bih(-389135134)].ToString(), record.GetColByName(this.GetColumnMap().Column09).AsString);
    debtorRow[StringTable.bih(-389135360)] = (object) Helpers.GridHelpers.MergeIntoList(debtorRow[StringTable.bih(-389135360)].ToString(), record.GetColByName(this.GetColumnMap().Column07).AsString);
    debtorRow.AcceptChanges();
    return debtorRow;
  }

  /// <summary>
  /// Each enabled setting adds one match test, and the first failure rejects the document.
  /// Column07, Column08 and Column09 go to the page, section and printer checks.
  /// </summary>
  private bool PassesFilters(MonS3APIDataSelectResult record, RecordKind kind)
  {
    if (this.GetSettings().GetSkipBlank())
    {
      if (!this.GetSettings().IsPageMatch(record.GetColByName(this.GetColumnMap().Column07).AsString))
        return false;
    }
    if (this.GetSettings().GetCollate() && !this.GetSettings().IsSectionMatch(record.GetColByName(this.GetColumnMap().Column08).AsString))
      return false;
    if (this.GetSettings().GetOddOnly() && !this.GetSettings().IsPrinterMatch(record.GetColByName(this.GetColumnMap().Column09).AsString))
      return false;
    // The layout filter applies only when no single partner is chosen, and it loads partner data
    // for each document checked.
    if (this.GetSettings().GetDuplex() && this.GetPartnerKey() == null)
    {
      // This reloads the page loader, so its texts afterwards belong to this document's partner.
      this.pageLoader.LoadAddresses(this.GetSettings().GetRangeFormat() != ApprovalMode.Server ? record.GetColByName(this.GetColumnMap().Column16).AsString : record.GetColByName(this.GetColumnMap().Column10).AsInt.ToString());
      if (!this.GetSettings().IsLayoutMatch(this.pageLoader.FaxText))
        return false;
    }
    return true;
  }

  private List<MonS3APIYear> GetYears()
  {
    List<MonS3APIYear> list = new List<MonS3APIYear>();
    // A year is kept when its DateFrom to DateTo span overlaps the settings' min and max dates,
    // with both ends inclusive.
    foreach (MonS3APIYear year in this.GetContext().GetRunData().GetAgenda().GetYearList())
    {
      bool flag = true;
      if (year.DateFrom > this.GetSettings().GetMaxDate() || year.DateTo < this.GetSettings().GetMinDate())
        flag = false;
      if (flag)
        list.Add(year);
    }
    // When no year overlaps, the run data's current year is used, so Calculate always processes at
    // least one year.
    if (list.Count == 0)
      list.Add(this.GetContext().GetRunData().GetYear());
    return list;
  }

  /// <summary>
  /// Returns a whole-number percent of index over count, or 0 for an empty page.
  /// </summary>
  private Decimal GetPercent(int count, int index)
  {
    if (count == 0)
      return new Decimal(0);
    // Convert.ToInt32 on a decimal rounds to even at the midpoint. For example, 5 of 8 gives 62.5,
    // which becomes 62, and 7 of 8 gives 87.5, which becomes 88.
    return (Decimal) Convert.ToInt32((Decimal) index / (Decimal) count * new Decimal(100));
  }

  private void InitializeTables()
  {
    // Each table's first column is a Guid key. Column names come from the same string-table
    // entries that the Select filters and row indexers use elsewhere, so a renamed column must
    // change in both places.
    this.SetDataSet(new DataSet());
    // The debtor table is keyed by the partner text column that AddToDebtor filters on, and it
    // holds the counters that method updates.
    DataTable table1 = new DataTable(StringTable.bih(-389122948));
    table1.Columns.Add(StringTable.bih(-389129542), typeof (System.Guid));
    table1.Columns.Add(StringTable.bih(-389113465), typeof (string));
    table1.Columns.Add(StringTable.bih(-389095403), typeof (int));
    table1.Columns.Add(StringTable.bih(-389139165), typeof (string));
    table1.Columns.Add(StringTable.bih(-389124092), typeof (string));
    table1.Columns.Add(StringTable.bih(-389087408), typeof (int));
    table1.Columns.Add(StringTable.bih(-389087390), typeof (int));
    table1.Columns.Add(StringTable.bih(-389087363), typeof (Decimal));
    table1.Columns.Add(StringTable.bih(-389087606), typeof (int));
    table1.Columns.Add(StringTable.bih(-389087579), typeof (Decimal));
    table1.Columns.Add(StringTable.bih(-389150241), typeof (bool));
    table1.Columns.Add(StringTable.bih(-389102908), typeof (string));
    table1.Columns.Add(StringTable.bih(-389113663), typeof (string));
    table1.Columns.Add(StringTable.bih(-389113641), typeof (string));
    table1.Columns.Add(StringTable.bih(-389113637), typeof (string));
    table1.Columns.Add(StringTable.bih(-389113622), typeof (string));
    table1.Columns.Add(StringTable.bih(-389135120), typeof (string));
    table1.Columns.Add(StringTable.bih(-389135134), typeof (string));
    table1.Columns.Add(StringTable.bih(-389135360), typeof (string));
    table1.Columns.Add(StringTable.bih(-389088068), typeof (bool));
    this.GetDataSet().Tables.Add(table1);
    // The document table holds two Guid links, one to the debtor row and one to the group row,
    // filled in by ProcessDocument.
    DataTable table2 = new DataTable(StringTable.bih(-389122176));
    table2.Columns.Add(StringTable.bih(-389129542), typeof (System.Guid));
    table2.Columns.Add(StringTable.bih(-389122141), typeof (System.Guid));
    table2.Columns.Add(StringTable.bih(-389093579), typeof (System.Guid));
    table2.Columns.Add(StringTable.bih(-389120136), typeof (string));
    table2.Columns.Add(StringTable.bih(-389094587), typeof (string));
    table2.Columns.Add(StringTable.bih(-389094486), typeof (DateTime));
    table2.Columns.Add(StringTable.bih(-389094429), typeof (DateTime));
    table2.Columns.Add(StringTable.bih(-389094415), typeof (DateTime));
    table2.Columns.Add(StringTable.bih(-389093431), typeof (Decimal));
    table2.Columns.Add(StringTable.bih(-389093414), typeof (Decimal));
    table2.Columns.Add(StringTable.bih(-389094440), typeof (string));
    table2.Columns.Add(StringTable.bih(-389124092), typeof (string));
    table2.Columns.Add(StringTable.bih(-389093480), typeof (string));
    table2.Columns.Add(StringTable.bih(-389093463), typeof (string));
    table2.Columns.Add(StringTable.bih(-389093448), typeof (string));
    table2.Columns.Add(StringTable.bih(-389087567), typeof (int));
    table2.Columns.Add(StringTable.bih(-389120161), typeof (string));
    table2.Columns.Add(StringTable.bih(-389120184), typeof (int));
    table2.Columns.Add(StringTable.bih(-389137611), typeof (bool));
    table2.Columns.Add(StringTable.bih(-389103053), typeof (bool));
    table2.Columns.Add(StringTable.bih(-389120194), typeof (int));
    table2.Columns.Add(StringTable.bih(-389120145), typeof (int));
    table2.Columns.Add(StringTable.bih(-389087523), typeof (string));
    table2.Columns.Add(StringTable.bih(-389087507), typeof (string));
    table2.Columns.Add(StringTable.bih(-389087501), typeof (string));
    table2.Columns.Add(StringTable.bih(-389099666), typeof (string));
    table2.Columns.Add(StringTable.bih(-389093607), typeof (int));
    table2.Columns.Add(StringTable.bih(-389122154), typeof (int));
    table2.Columns.Add(StringTable.bih(-389094690), typeof (string));
    table2.Columns.Add(StringTable.bih(-389093399), typeof (DateTime));
    table2.Columns.Add(StringTable.bih(-389093383), typeof (DateTime));
    table2.Columns.Add(StringTable.bih(-389093623), typeof (DateTime));
    table2.Columns.Add(StringTable.bih(-389087552), typeof (Decimal));
    this.GetDataSet().Tables.Add(table2);
    // The group table holds the key, label, count, amount and share used by AddToGroup and
    // CompleteGroups.
    DataTable table3 = new DataTable(StringTable.bih(-389095299));
    table3.Columns.Add(StringTable.bih(-389129542), typeof (System.Guid));
    table3.Columns.Add(StringTable.bih(-389113465), typeof (string));
    table3.Columns.Add(StringTable.bih(-389099686), typeof (string));
    table3.Columns.Add(StringTable.bih(-389087390), typeof (int));
    table3.Columns.Add(StringTable.bih(-389087552), typeof (Decimal));
    table3.Columns.Add(StringTable.bih(-389113452), typeof (Decimal));
    this.GetDataSet().Tables.Add(table3);
    // The address table is filled only by LoadDebtorRecords.
    DataTable table4 = new DataTable(StringTable.bih(-389095289));
    table4.Columns.Add(StringTable.bih(-389129542), typeof (System.Guid));
    table4.Columns.Add(StringTable.bih(-389095403), typeof (int));
    table4.Columns.Add(StringTable.bih(-389095386), typeof (string));
    table4.Columns.Add(StringTable.bih(-389095370), typeof (string));
    table4.Columns.Add(StringTable.bih(-389095354), typeof (string));
    table4.Columns.Add(StringTable.bih(-389095338), typeof (string));
    table4.Columns.Add(StringTable.bih(-389139165), typeof (string));
    table4.Columns.Add(StringTable.bih(-389095324), typeof (string));
    table4.Columns.Add(StringTable.bih(-389095314), typeof (string));
    this.GetDataSet().Tables.Add(table4);
    // These resets match those in ResetTables, so a new instance starts in the same state as a
    // reset one.
    this.SetTotalAmount(new Decimal(0));
    this.SetPaidLateCount(0);
    this.SetUnpaidLateCount(0);
    this.SetPaidOnTimeCount(0);
    this.SetUnpaidOnTimeCount(0);
    this.SetPaidLateDays(0);
    this.SetUnpaidLateDays(0);
    this.SetPaidOnTimeDays(0);
    this.SetUnpaidOnTimeDays(0);
    this.SetAverageDelay(new Decimal(0));
    this.SetMaxDelay(0);
    this.SetLastCaseNumber(string.Empty);
    this.SetPaidAmount(new Decimal(0));
    this.SetUnpaidLateAmount(new Decimal(0));
    this.SetUnpaidOnTimeAmount(new Decimal(0));
    this.SetDelayDaysSum(0);
    this.SetTotalCount(0);
    this.SetDelayDaysTotal(0);
  }
}
