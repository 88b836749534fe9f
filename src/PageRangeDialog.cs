using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// This entity describes fields included in a form of range generation.
/// </summary>
internal sealed class PageRangeDialog
{
    #region Fields
    private ImportController document;
    private DelayMode mode;
    private ApprovalMode rangeFormat;
    private bool useDefaults;
    private DateTime startDate;
    private DateTime endDate;
    private bool skipBlank;
    private string pageSpec;
    private bool reverse;
    private bool collate;
    private string footer;
    private bool allPages;
    private bool oddOnly;
    private string header;
    private bool landscape;
    private bool duplex;
    private string selection;
    private bool printable;
    private bool preview;
    private int copies;
    private decimal scale;
    private MatchMode colorMode;
    private string summary;
    private FileMode2 output;
    private string printer;
    private string device;
    private PageLayout layout;
    private bool confirmed;
    private Dictionary<string, int> pageNames;
    private Dictionary<string, int> sectionNames;
    private Dictionary<string, int> printerNames;
    private Dictionary<string, int> layoutNames;
    private DateTime minDate;
    private DateTime maxDate;
    private DataTable rangeTable;
    private string cachedPages;

    #endregion

    #region Constructors

    /// <summary>
    /// Constructor for PageRangeDialog
    /// </summary>
    public PageRangeDialog(ImportController document, DelayMode mode)
    {
        this.SetDocument(document);
        this.SetMode(mode);
    }

    #endregion

    #region Methods

    /// <summary>
    /// Property: Document
    /// </summary>
    public ImportController GetDocument()
    {
        return this.document;
    }
    /// <summary>
    /// Property: Document
    /// </summary>
    public void SetDocument(ImportController value)
    {
        this.document = value;
    }
    /// <summary>
    /// Property: Mode
    /// </summary>
    public DelayMode GetMode()
    {
        return this.mode;
    }
    /// <summary>
    /// Property: Mode
    /// </summary>
    public void SetMode(DelayMode value)
    {
        this.mode = value;
    }
    /// <summary>
    /// Property: Range format
    /// </summary>
    public ApprovalMode GetRangeFormat()
    {
        return (this.rangeFormat);
    }
    /// <summary>
    /// Property: Range format
    /// </summary>
    public void SetRangeFormat(ApprovalMode value)
    {
        this.rangeFormat = value;
    }

    /// <summary>
    /// Property: Use the starting and ending dates
    /// </summary>
    public bool GetUseDefaults()
    {
        return this.useDefaults;
    }        
    /// <summary>
    /// Property: Use the starting and ending dates
    /// </summary>
    public void SetUseDefaults(bool bValue)
    {
        this.useDefaults = bValue;
    }

    /// <summary>
    /// Property: Starting date
    /// </summary>
    public DateTime GetStartDate()
    {
        return this.startDate;
    }
    /// <summary>
    /// Property: Starting date
    /// </summary>
    public void SetStartDate(DateTime dtValue)
    {
        this.startDate = dtValue;
    }

    /// <summary>
    /// Property: Ending date
    /// </summary>
    public DateTime GetEndDate()
    {
        return this.endDate;
    }
    /// <summary>
    /// Property: Ending date
    /// </summary>
    public void SetEndDate(DateTime dtValue)
    {
        this.endDate = dtValue;
    }
    /// <summary>
    /// Property: Skip blank
    /// </summary>
    public bool GetSkipBlank()
    {
        return this.skipBlank;
    }
    /// <summary>
    /// Property: Skip blank
    /// </summary>
    public void SetSkipBlank(bool bValue)
    {
        this.skipBlank = bValue;
    }
    /// <summary>
    /// Property: Page specification
    /// </summary>
    public string GetPageSpec()
    {
        return this.pageSpec;
    }
    /// <summary>
    /// Property: Page specification
    /// </summary>
    public void SetPageSpec(string sValue)
    {
        this.pageSpec = sValue;
    }

    /// <summary>
    /// Property: Reverse the page match
    /// </summary>
    public bool GetReverse()
    {
        return this.reverse;
    }
    /// <summary>
    /// Property: Reverse the page match
    /// </summary>
    public void SetReverse(bool bValue)
    {
        this.reverse = bValue;
    }
    /// <summary>
    /// Property: Collate
    /// </summary>
    public bool GetCollate()
    {
        return this.collate;
    }
    /// <summary>
    /// Property: Collate
    /// </summary>
    public void SetCollate(bool bValue)
    {
        this.collate = bValue;
    }
    /// <summary>
    /// Property: Footer
    /// </summary>
    public string GetFooter()
    {
        return this.footer;
    }
    /// <summary>
    /// Property: Footer
    /// </summary>
    public void SetFooter(string sValue)
    {
        this.footer = sValue;
    }

    /// <summary>
    /// Property: Reverse the section match
    /// </summary>
    public bool GetAllPages()
    {
        return this.allPages;
    }
    /// <summary>
    /// Property: Reverse the section match
    /// </summary>
    public void SetAllPages(bool bValue)
    {
        this.allPages = bValue;
    }
    /// <summary>
    /// Property: Odd only
    /// </summary>
    public bool GetOddOnly()
    {
        return this.oddOnly;
    }
    /// <summary>
    /// Property: Odd only
    /// </summary>
    public void SetOddOnly(bool bValue)
    {
        this.oddOnly = bValue;
    }

    /// <summary>
    /// Property: Header
    /// </summary>
    public string GetHeader()
    {
        return this.header;
    }
    /// <summary>
    /// Property: Header
    /// </summary>
    public void SetHeader(string sValue)
    {
        this.header = sValue;
    }

    /// <summary>
    /// Property: Reverse the printer match
    /// </summary>
    public bool GetLandscape()
    {
        return this.landscape;
    }
    /// <summary>
    /// Property: Reverse the printer match
    /// </summary>
    public void SetLandscape(bool bValue)
    {
        this.landscape = bValue;
    }

    /// <summary>
    /// Property: Duplex
    /// </summary>
    public bool GetDuplex()
    {
        return this.duplex;
    }
    /// <summary>
    /// Property: Duplex
    /// </summary>
    public void SetDuplex(bool bValue)
    {
        this.duplex = bValue;
    }
    /// <summary>
    /// Property: Selection
    /// </summary>
    public string GetSelection()
    {
        return this.selection;
    }
    /// <summary>
    /// Property: Selection
    /// </summary>
    public void SetSelection(string sValue)
    {
        this.selection = sValue;
    }

    /// <summary>
    /// Property: Reverse the layout match
    /// </summary>
    public bool GetPrintable()
    {
        return this.printable;
    }
    /// <summary>
    /// Property: Reverse the layout match
    /// </summary>
    public void SetPrintable(bool bValue)
    {
        this.printable = bValue;
    }
    /// <summary>
    /// Property: Preview
    /// </summary>
    public bool GetPreview()
    {
        return this.preview;
    }
    /// <summary>
    /// Property: Preview
    /// </summary>
    public void SetPreview(bool bValue)
    {
        this.preview = bValue;
    }

    /// <summary>
    /// Property: Copies
    /// </summary>
    public int GetCopies()
    {
        return this.copies;
    }
    /// <summary>
    /// Property: Copies
    /// </summary>
    public void SetCopies(int iValue)
    {
        this.copies = iValue;
    }
    /// <summary>
    /// Property: Scale
    /// </summary>
    public decimal GetScale()
    {
        return this.scale;
    }
    /// <summary>
    /// Property: Scale
    /// </summary>
    public void SetScale(decimal nValue)
    {
        this.scale = nValue;
    }
    /// <summary>
    /// Property: Color mode
    /// </summary>
    public MatchMode GetColorMode()
    {
        return this.colorMode;
    }
    /// <summary>
    /// Property: Color mode
    /// </summary>
    public void SetColorMode(MatchMode value)
    {
        this.colorMode = value;
    }
    /// <summary>
    /// Property: Summary
    /// </summary>
    public string GetSummary()
    {
        return this.summary;
    }
    /// <summary>
    /// Property: Summary
    /// </summary>
    public void SetSummary(string sValue)
    {
        this.summary = sValue;
    }

    /// <summary>
    /// Property: Output
    /// </summary>
    public FileMode2 GetOutput()
    {
        return this.output;
    }
    /// <summary>
    /// Property: Output
    /// </summary>
    public void SetOutput(FileMode2 value)
    {
        this.output = value;
    }
    /// <summary>
    /// Property: Ranges string
    /// </summary>
    public string GetPrinter()
    {
        return this.printer;
    }
    /// <summary>
    /// Property: Ranges string
    /// </summary>
    public void SetPrinter(string sValue)
    {
        this.printer = sValue;
    }
    /// <summary>
    /// Property: Device
    /// </summary>

    public string GetDevice()
    {
        return this.device;
    }
    /// <summary>
    /// Property: Device
    /// </summary>
    public void SetDevice(string sValue)
    {
        this.device = sValue;
    }
    /// <summary>
    /// Property: Layout
    /// </summary>
    public PageLayout GetLayout()
    {
        return this.layout;
    }
    /// <summary>
    /// Property: Layout
    /// </summary>
    public void SetLayout(PageLayout value)
    {
        this.layout = value;
    }
    /// <summary>
    /// Property: Confirmed
    /// </summary>
    public bool GetConfirmed()
    {
        return this.confirmed;
    }
    /// <summary>
    /// Property: Confirmed
    /// </summary>
    public void SetConfirmed(bool bValue)
    {
        this.confirmed = bValue;
    }
    /// <summary>
    /// Property: page name-value pairs
    /// </summary>
    public Dictionary<string, int> GetPageNames()
    {
        return this.pageNames;
    }
    /// <summary>
    /// Property: page name-value pairs
    /// </summary>
    public void SetPageNames(Dictionary<string, int> value)
    {
        this.pageNames = value;
    }
    /// <summary>
    /// Property: section name-value pairs
    /// </summary>
    public Dictionary<string, int> GetSectionNames()
    {
        return this.sectionNames;
    }
    /// <summary>
    /// Property: section name-value pairs
    /// </summary>
    public void SetSectionNames(Dictionary<string, int> value)
    {
        this.sectionNames = value;
    }
    /// <summary>
    /// Property: printer name-value pairs
    /// </summary>
    public Dictionary<string, int> GetPrinterNames()
    {
        return this.printerNames;
    }
    /// <summary>
    /// Property: printer name-value pairs
    /// </summary>
    public void SetPrinterNames(Dictionary<string, int> value)
    {
        this.printerNames = value;
    }
    /// <summary>
    /// Property: layout name-value pairs
    /// </summary>
    public Dictionary<string, int> GetLayoutNames()
    {
        return this.layoutNames;
    }
    /// <summary>
    /// Property: layout name-value pairs
    /// </summary>
    public void SetLayoutNames(Dictionary<string, int> value)
    {
        this.layoutNames = value;
    }

    /// <summary>
    /// Property: converted starting date
    /// </summary>
    public DateTime GetMinDate()
    {
        return this.minDate;
    }
    /// <summary>
    /// Property: converted starting date
    /// </summary>
    public void SetMinDate(DateTime value)
    {
        this.minDate = value;
    }
    /// <summary>
    /// Property: converted ending date
    /// </summary>
    public DateTime GetMaxDate()
    {
        return this.maxDate;
    }
    /// <summary>
    /// Property: converted ending date
    /// </summary>
    public void SetMaxDate(DateTime value)
    {
        this.maxDate = value;
    }
    /// <summary>
    /// Property: DataTable of ranges
    /// </summary>
    public DataTable GetRangeTable()
    {
        return this.rangeTable;
    }

    /// <summary>
    /// Property: DataTable of ranges
    /// </summary>
    public void SetRangeTable(DataTable value)
    {
        this.rangeTable = value;
    }
    /// <summary>
    /// Property: Cached pages
    /// </summary>
    public string GetCachedPages()
    {
        return this.cachedPages;
    }

    /// <summary>
    /// Property: Cached pages
    /// </summary>
    private void SetCachedPages(string value)
    {
        this.cachedPages = value;
    }
    /// <summary>
    /// Get the store key of the current mode
    /// </summary>
    public string BuildStoreKey()
    {
        // The format string gets one part per mode. Unpaid has its own part; every other mode
        // shares the second one. Settings saved under one mode are never read under the other.
        string format = StringTable.Get(-389113603);

        if (this.GetMode() == DelayMode.Unpaid)
            return string.Format(format, StringTable.Get(-389134758));
        else
            return string.Format(format, StringTable.Get(-389093689));
    }

    /// <summary>
    /// Check ranges and convert them to DataTable
    /// </summary>
    public static DataTable ParseRanges(string sPeriods, out string sMessage)
    {
        // Splits a comma-separated threshold list into a table of consecutive integer ranges. Each
        // row holds a running index, a label, a lower bound and an upper bound. Example: "0,5,10"
        // gives [0..0], [1..5], [6..10] and a final [11..int.MaxValue]. On the first bad value it
        // returns null and puts the reason in sMessage; on success sMessage stays empty.
        char[] separator;
        // Stays null until every value has passed, so every early return hands back null rather
        // than a partly built table.
        DataTable dtReturn = null;

        sMessage = string.Empty;

        DataTable dtResult = new DataTable();

        dtResult.Columns.Add(StringTable.Get(-389093786), typeof(int));
        dtResult.Columns.Add(StringTable.Get(-389129533), typeof(string));
        dtResult.Columns.Add(StringTable.Get(-389113838), typeof(int));
        dtResult.Columns.Add(StringTable.Get(-389113822), typeof(int));

        DataRow drRow = null;

        int i = 0; //number of a row

        // This text is removed from the whole string before splitting, so it may appear anywhere
        // in the input.
        string sWork = sPeriods.Replace(StringTable.Get(-389129751), string.Empty);

        separator = new char[1];
        separator = new char[] {
			','
		};

        // An empty input still splits into one empty item, which fails TryParse. An empty list
        // therefore gives null with a message, never an empty table.
        string[] sArr = sWork.Split(separator);

        foreach (string sValue in sArr)
        {
            //=================
            //checking a value
            //=================
            int iValue = 0;

            //check integer
            if (!int.TryParse(sValue, out iValue))
            {
                sMessage = string.Format(StringTable.Get(-389113808), sValue);

                return (dtReturn);
            }

            //positive
            if (iValue < 0)
            {
                sMessage = StringTable.Get(-389113741);

                return (dtReturn);
            }

            //the first value must be zero
            if (i == 0 && iValue != 0)
            {
                sMessage = StringTable.Get(-389112878);

                return (dtReturn);
            }

            //=================
            //saving a row
            //=================
            drRow = dtResult.NewRow();

            drRow[StringTable.Get(-389093786)] = i;

            if (i == 0)
            {
                drRow[StringTable.Get(-389113838)] = 0;
                drRow[StringTable.Get(-389113822)] = 0;
                drRow[StringTable.Get(-389129533)] = StringTable.Get(-389113027);
            }
            else
            {
                // Finds the previous row by its index and starts the new range one past that row's
                // upper bound, so ranges touch without overlap or gaps.
                int iPrevLeft = (int)(dtResult.Select(string.Format(StringTable.Get(-389113545), i - 1))[0][StringTable.Get(-389113822)]) + 1;

                // A threshold must be at least one more than the previous upper bound. Equal or
                // falling values, such as "0,5,5", are rejected.
                if (iValue < iPrevLeft)
                {
                    sMessage = StringTable.Get(-389113007);

                    return (dtReturn);
                }

                drRow[StringTable.Get(-389113838)] = iPrevLeft;
                drRow[StringTable.Get(-389113822)] = iValue;
                drRow[StringTable.Get(-389129533)] = string.Format(StringTable.Get(-389113100), iPrevLeft, iValue);
            }

            dtResult.Rows.Add(drRow);

            i++;
        }

        //=================
        //add the latest range (plus unlimited)
        //=================
        drRow = dtResult.NewRow();

        // Once the loop has finished, at least row 0 exists, so the lookup for index i - 1 always
        // finds a row.
        drRow[StringTable.Get(-389093786)] = i;
        drRow[StringTable.Get(-389113838)] = (int)(dtResult.Select(string.Format(StringTable.Get(-389113545), i - 1))[0][StringTable.Get(-389113822)]) + 1;
        // The last range is open-ended. int.MaxValue stands for no upper limit, so any value above
        // the final threshold falls in this row.
        drRow[StringTable.Get(-389113822)] = int.MaxValue;
        drRow[StringTable.Get(-389129533)] = string.Format(StringTable.Get(-389113308), (int)(drRow[StringTable.Get(-389113838)]));

        dtResult.Rows.Add(drRow);

        dtReturn = dtResult;

        return (dtReturn);

    }

    /// <summary>
    /// Get the default ranges string
    /// </summary>
    public static string DefaultStoreKey()
    {
        return (StringTable.Get(-389113268));
    }

    /// <summary>
    /// Load settings, show the editor and save settings
    /// </summary>
    public bool ShowEditor()
    {
        // Returns true only when the form was confirmed with OK and the save succeeded. Cancel and
        // load or save failures all return false.
        bool bReturn = false;

        //load
        if (!this.LoadSettings())
        {
            // The cached pages text is what is shown as the error message here.
            this.GetDocument().ShowErrorMessage(this.GetCachedPages(), false);

            return (bReturn);
        }

        using (SettingsForm form = new SettingsForm())
        {
            // The form is given this instance and edits its fields directly. SaveSettings then
            // writes whatever the form left in them.
            form.SetSettings(this);

            if (form.ShowDialog() == DialogResult.OK)
            {
                if (!this.SaveSettings())
                {
                    this.GetDocument().ShowErrorMessage(this.GetCachedPages(), false);

                    return bReturn;
                }

                bReturn = true;
            }
        }

        return (bReturn);
    }

    /// <summary>
    /// Intro: loading settings from the settings store
    /// Must only be called by ShowEditor()
    /// </summary>
    public bool LoadSettings()
    {
        //=================
        //range format
        //=================
        this.SetRangeFormat((ApprovalMode)(int)this.GetDocument().GetSettingsStore().GetValue(string.Format(StringTable.Get(-389113250), this.BuildStoreKey()), SettingKind.Integer, 0));

        //=================
        //use dates
        //=================
        this.SetUseDefaults((bool)this.GetDocument().GetSettingsStore().GetValue(string.Format(StringTable.Get(-389113232), this.BuildStoreKey()), SettingKind.Boolean, false));

        //=================
        //start
        //=================
        this.SetStartDate(System.Convert.ToDateTime(this.GetDocument().GetSettingsStore().GetValue(string.Format(StringTable.Get(-389112428), this.BuildStoreKey()), SettingKind.String, System.Convert.ToString(DateTime.MinValue, CultureInfo.InvariantCulture)).ToString(), CultureInfo.InvariantCulture));
        // Dates are stored as invariant-culture strings so they parse the same on any machine
        // locale. A missing value falls back to DateTime.MinValue, which RebuildIndexes treats as
        // no date set.
        this.SetEndDate(System.Convert.ToDateTime(this.GetDocument().GetSettingsStore().GetValue(string.Format(StringTable.Get(-389112401), this.BuildStoreKey()), SettingKind.String, System.Convert.ToString(DateTime.MinValue, CultureInfo.InvariantCulture)).ToString(), CultureInfo.InvariantCulture));

        //=================
        //skip blank
        //=================
        this.SetSkipBlank((bool)this.GetDocument().GetSettingsStore().GetValue(string.Format(StringTable.Get(-389112382), this.BuildStoreKey()), SettingKind.Boolean, false));

        //=================
        //page specification
        //=================
        this.SetPageSpec(this.GetDocument().GetSettingsStore().GetValue(string.Format(StringTable.Get(-389112360), this.BuildStoreKey()), SettingKind.String, string.Empty).ToString());

        //=================
        //reverse
        //=================
        this.SetReverse((bool)this.GetDocument().GetSettingsStore().GetValue(string.Format(StringTable.Get(-389112341), this.BuildStoreKey()), SettingKind.Boolean, false));

        //=================
        //collate
        //=================
        this.SetCollate((bool)this.GetDocument().GetSettingsStore().GetValue(string.Format(StringTable.Get(-389112564), this.BuildStoreKey()), SettingKind.Boolean, false));

        //=================
        //footer
        //=================
        this.SetFooter(this.GetDocument().GetSettingsStore().GetValue(string.Format(StringTable.Get(-389112549), this.BuildStoreKey()), SettingKind.String, string.Empty).ToString());

        //=================
        //all pages
        //=================
        this.SetAllPages((bool)this.GetDocument().GetSettingsStore().GetValue(string.Format(StringTable.Get(-389112521), this.BuildStoreKey()), SettingKind.Boolean, false));

        //=================
        //odd only
        //=================
        this.SetOddOnly((bool)this.GetDocument().GetSettingsStore().GetValue(string.Format(StringTable.Get(-389112503), this.BuildStoreKey()), SettingKind.Boolean, false));

        //=================
        //header
        //=================
        this.SetHeader(this.GetDocument().GetSettingsStore().GetValue(string.Format(StringTable.Get(-389112474), this.BuildStoreKey()), SettingKind.String, string.Empty).ToString());

        //=================
        //landscape
        //=================
        this.SetLandscape((bool)this.GetDocument().GetSettingsStore().GetValue(string.Format(StringTable.Get(-389112464), this.BuildStoreKey()), SettingKind.Boolean, false));

        //=================
        //duplex
        //=================
        this.SetDuplex((bool)this.GetDocument().GetSettingsStore().GetValue(string.Format(StringTable.Get(-389112696), this.BuildStoreKey()), SettingKind.Boolean, false));

        //=================
        //selection
        //=================
        this.SetSelection(this.GetDocument().GetSettingsStore().GetValue(string.Format(StringTable.Get(-389112666), this.BuildStoreKey()), SettingKind.String, string.Empty).ToString());

        //=================
        //printable
        //=================
        this.SetPrintable((bool)this.GetDocument().GetSettingsStore().GetValue(string.Format(StringTable.Get(-389112655), this.BuildStoreKey()), SettingKind.Boolean, false));

        //=================
        //preview
        //=================
        this.SetPreview((bool)this.GetDocument().GetSettingsStore().GetValue(string.Format(StringTable.Get(-389112630), this.BuildStoreKey()), SettingKind.Boolean, false));

        //=================
        //copies
        //=================
        this.SetCopies((int)this.GetDocument().GetSettingsStore().GetValue(string.Format(StringTable.Get(-389112579), this.BuildStoreKey()), SettingKind.Integer, 0));

        //=================
        //scale
        //=================
        this.SetScale(System.Convert.ToDecimal(this.GetDocument().GetSettingsStore().GetValue(string.Format(StringTable.Get(-389112804), this.BuildStoreKey()), SettingKind.String, StringTable.Get(-389129735)).ToString(), CultureInfo.InvariantCulture));

        //=================
        //color mode
        //=================
        this.SetColorMode((MatchMode)(int)this.GetDocument().GetSettingsStore().GetValue(string.Format(StringTable.Get(-389112770), this.BuildStoreKey()), SettingKind.Integer, 0));

        //=================
        //summary
        //=================
        this.SetSummary(this.GetDocument().GetSettingsStore().GetValue(string.Format(StringTable.Get(-389112742), this.BuildStoreKey()), SettingKind.String, string.Empty).ToString());

        //=================
        //output
        //=================
        this.SetOutput((FileMode2)(int)this.GetDocument().GetSettingsStore().GetValue(string.Format(StringTable.Get(-389111931), this.BuildStoreKey()), SettingKind.Integer, 0));

        //=================
        //ranges
        //=================
        this.SetPrinter(this.GetDocument().GetSettingsStore().GetValue(string.Format(StringTable.Get(-389111911), this.BuildStoreKey()), SettingKind.String, PageRangeDialog.DefaultStoreKey()).ToString());

        //=================
        //device
        //=================
        this.SetDevice(this.GetDocument().GetSettingsStore().GetValue(string.Format(StringTable.Get(-389111873), this.BuildStoreKey()), SettingKind.String, string.Empty).ToString());

        //=================
        //layout
        //=================
        this.SetLayout((PageLayout)(int)this.GetDocument().GetSettingsStore().GetValue(string.Format(StringTable.Get(-389111835), this.BuildStoreKey()), SettingKind.Integer, 0));

        //=================
        //confirmed
        //=================
        this.SetConfirmed((bool)this.GetDocument().GetSettingsStore().GetValue(string.Format(StringTable.Get(-389112043), this.BuildStoreKey()), SettingKind.Boolean, false));


        // The shown code has no path that returns false, so ShowEditor's load-error branch is not
        // reached from here.
        return (true);

    }

    /// <summary>
    /// Save settings
    /// </summary>
    public bool SaveSettings()
    {
        //=================
        //range format
        //=================
        this.GetDocument().GetSettingsStore().SetValue(string.Format(StringTable.Get(-389113250), this.BuildStoreKey()), SettingKind.Integer, (int)this.GetRangeFormat());

        //=================
        //use dates
        //=================
        this.GetDocument().GetSettingsStore().SetValue(string.Format(StringTable.Get(-389113232), this.BuildStoreKey()), SettingKind.Boolean, this.GetUseDefaults());

        //=================
        //start
        //=================
        this.GetDocument().GetSettingsStore().SetValue(string.Format(StringTable.Get(-389112428), this.BuildStoreKey()), SettingKind.String, System.Convert.ToString(this.GetStartDate(), CultureInfo.InvariantCulture));
        // Written with the invariant culture to match the parse in LoadSettings. With a different
        // culture the stored text could fail to load or load as another date.
        this.GetDocument().GetSettingsStore().SetValue(string.Format(StringTable.Get(-389112401), this.BuildStoreKey()), SettingKind.String, System.Convert.ToString(this.GetEndDate(), CultureInfo.InvariantCulture));

        //=================
        //skip blank
        //=================
        this.GetDocument().GetSettingsStore().SetValue(string.Format(StringTable.Get(-389112382), this.BuildStoreKey()), SettingKind.Boolean, this.GetSkipBlank());

        //=================
        //page specification
        //=================
        this.GetDocument().GetSettingsStore().SetValue(string.Format(StringTable.Get(-389112360), this.BuildStoreKey()), SettingKind.String, this.GetPageSpec());

        //=================
        //reverse
        //=================
        this.GetDocument().GetSettingsStore().SetValue(string.Format(StringTable.Get(-389112341), this.BuildStoreKey()), SettingKind.Boolean, this.GetReverse());

        //=================
        //collate
        //=================
        this.GetDocument().GetSettingsStore().SetValue(string.Format(StringTable.Get(-389112564), this.BuildStoreKey()), SettingKind.Boolean, this.GetCollate());

        //=================
        //footer
        //=================
        this.GetDocument().GetSettingsStore().SetValue(string.Format(StringTable.Get(-389112549), this.BuildStoreKey()), SettingKind.String, this.GetFooter());

        //=================
        //all pages
        //=================
        this.GetDocument().GetSettingsStore().SetValue(string.Format(StringTable.Get(-389112521), this.BuildStoreKey()), SettingKind.Boolean, this.GetAllPages());

        //=================
        //odd only
        //=================
        this.GetDocument().GetSettingsStore().SetValue(string.Format(StringTable.Get(-389112503), this.BuildStoreKey()), SettingKind.Boolean, this.GetOddOnly());

        //=================
        //header
        //=================
        this.GetDocument().GetSettingsStore().SetValue(string.Format(StringTable.Get(-389112474), this.BuildStoreKey()), SettingKind.String, this.GetHeader());

        //=================
        //landscape
        //=================
        this.GetDocument().GetSettingsStore().SetValue(string.Format(StringTable.Get(-389112464), this.BuildStoreKey()), SettingKind.Boolean, this.GetLandscape());

        //=================
        //duplex
        //=================
        this.GetDocument().GetSettingsStore().SetValue(string.Format(StringTable.Get(-389112696), this.BuildStoreKey()), SettingKind.Boolean, this.GetDuplex());

        //=================
        //selection
        //=================
        this.GetDocument().GetSettingsStore().SetValue(string.Format(StringTable.Get(-389112666), this.BuildStoreKey()), SettingKind.String, this.GetSelection());

        //=================
        //printable
        //=================
        this.GetDocument().GetSettingsStore().SetValue(string.Format(StringTable.Get(-389112655), this.BuildStoreKey()), SettingKind.Boolean, this.GetPrintable());

        //=================
        //preview
        //=================
        this.GetDocument().GetSettingsStore().SetValue(string.Format(StringTable.Get(-389112630), this.BuildStoreKey()), SettingKind.Boolean, this.GetPreview());

        //=================
        //copies
        //=================
        this.GetDocument().GetSettingsStore().SetValue(string.Format(StringTable.Get(-389112579), this.BuildStoreKey()), SettingKind.Integer, this.GetCopies());

        //=================
        //scale
        //=================
        this.GetDocument().GetSettingsStore().SetValue(string.Format(StringTable.Get(-389112804), this.BuildStoreKey()), SettingKind.String, System.Convert.ToString(this.GetScale(), CultureInfo.InvariantCulture));

        //=================
        //color mode
        //=================
        this.GetDocument().GetSettingsStore().SetValue(string.Format(StringTable.Get(-389112770), this.BuildStoreKey()), SettingKind.Integer, (int)this.GetColorMode());

        //=================
        //summary
        //=================
        this.GetDocument().GetSettingsStore().SetValue(string.Format(StringTable.Get(-389112742), this.BuildStoreKey()), SettingKind.String, this.GetSummary());

        //=================
        //output
        //=================
        this.GetDocument().GetSettingsStore().SetValue(string.Format(StringTable.Get(-389111931), this.BuildStoreKey()), SettingKind.Integer, (int)this.GetOutput());

        //=================
        //ranges
        //=================
        this.GetDocument().GetSettingsStore().SetValue(string.Format(StringTable.Get(-389111911), this.BuildStoreKey()), SettingKind.String, this.GetPrinter());

        //=================
        //device
        //=================
        this.GetDocument().GetSettingsStore().SetValue(string.Format(StringTable.Get(-389111873), this.BuildStoreKey()), SettingKind.String, this.GetDevice());

        //=================
        //layout
        //=================
        this.GetDocument().GetSettingsStore().SetValue(string.Format(StringTable.Get(-389111835), this.BuildStoreKey()), SettingKind.Integer, (int)this.GetLayout());

        //=================
        //confirmed
        //=================
        this.GetDocument().GetSettingsStore().SetValue(string.Format(StringTable.Get(-389112043), this.BuildStoreKey()), SettingKind.Boolean, this.GetConfirmed());


        // The shown code always returns true.
        return (true);

    }

    /// <summary>
    /// Convert name lists from strings to Dictionary&lt;string, int&gt;, convert dates to a period and check ranges
    /// </summary>
    public void RebuildIndexes()
    {
        // Must run after the settings are loaded or edited. It rebuilds every lookup from the
        // current strings, and the Is...Match methods read only these lookups.
        char[] separator;

        //=================
        //page names
        //=================
        this.SetPageNames(new Dictionary<string, int>());

        separator = new char[] {
			';'
		};

        // Names are separated by ';'. Duplicates are stored only once, and the stored int is
        // always 0 because only key presence matters. An empty spec, or a trailing ';', adds the
        // empty string as a key.
        foreach (string sPage in this.GetPageSpec().Split(separator))
        {
            if (!this.GetPageNames().ContainsKey(sPage))
                this.GetPageNames().Add(sPage, 0);
        }

        //=================
        //section names
        //=================
        this.SetSectionNames(new Dictionary<string, int>());

        separator = new char[] {
			';'
		};

        // The footer text feeds the section lookup used by IsSectionMatch.
        foreach (string sSection in this.GetFooter().Split(separator))
        {
            if (!this.GetSectionNames().ContainsKey(sSection))
                this.GetSectionNames().Add(sSection, 0);
        }

        //=================
        //printer names
        //=================
        this.SetPrinterNames(new Dictionary<string, int>());

        separator = new char[] {
			';'
		};

        // The header text feeds the printer lookup used by IsPrinterMatch.
        foreach (string sPrinter in this.GetHeader().Split(separator))
        {
            if (!this.GetPrinterNames().ContainsKey(sPrinter))
                this.GetPrinterNames().Add(sPrinter, 0);
        }
        //=================
        //layout names
        //=================
        this.SetLayoutNames(new Dictionary<string, int>());

        separator = new char[] {
			';'
		};
        // The selection text feeds the layout lookup used by IsLayoutMatch.
        foreach (string sLayout in this.GetSelection().Split(separator))
        {
            if (!this.GetLayoutNames().ContainsKey(sLayout))
                this.GetLayoutNames().Add(sLayout, 0);
        }

        //=================
        //period
        //=================
        SetMinDate(DateTime.MinValue.Date);
        SetMaxDate(DateTime.MaxValue.Date);
        if (this.GetUseDefaults())
        {
            // DateTime.MinValue means the bound was never set. In that case only the other bound
            // narrows the period, and time parts are dropped from both bounds.
            if (this.GetStartDate().Date != DateTime.MinValue.Date)
            {
                SetMinDate(this.GetStartDate().Date);
            }

            if (this.GetEndDate().Date != DateTime.MinValue.Date)
            {
                SetMaxDate(this.GetEndDate().Date);
            }
        }
        string sMessage = string.Empty;

        // The range table becomes null when the ranges string fails ParseRanges. The message is
        // not kept here.
        this.SetRangeTable(PageRangeDialog.ParseRanges(this.GetPrinter(), out sMessage));
    }

    //=======================================================
    // methods to validate form fields
    //=======================================================
    /// <summary>
    /// Validate page name for existance
    /// </summary>
    public bool IsPageMatch(string sPage)
    {
        bool bReturn = false;

        bReturn = this.GetPageNames().ContainsKey(sPage);

        // The reverse flag turns the page test into "not in the list".
        if (this.GetReverse())
            bReturn = !bReturn;

        return (bReturn);
    }
    /// <summary>
    /// Validate section name for existance
    /// </summary>
    public bool IsSectionMatch(string sSection)
    {
        bool bReturn = false;

        bReturn = this.GetSectionNames().ContainsKey(sSection);

        // The all-pages flag inverts the section test.
        if (this.GetAllPages())
            bReturn = !bReturn;

        return (bReturn);
    }
    /// <summary>
    /// Validate printer name for existance
    /// </summary>
    public bool IsPrinterMatch(string sPrinter)
    {
        bool bReturn = false;

        bReturn = this.GetPrinterNames().ContainsKey(sPrinter);

        // The landscape flag inverts the printer test.
        if (this.GetLandscape())
            bReturn = !bReturn;

        return (bReturn);
    }
    /// <summary>
    /// Validate layout names for existance
    /// </summary>
    public bool IsLayoutMatch(string sLayout)
    {
        char[] separator;

        bool bReturn = false;

        // When both the value and the configured selection are empty, this returns true at once
        // and the printable flag does not invert it.
        if (string.IsNullOrEmpty(sLayout))
        {
            if (string.IsNullOrEmpty(this.GetSelection()))
            {
                bReturn = true;

                return (bReturn);
            }
        }
        separator = new char[] {
			';'
		};

        // The tested value may itself hold several ';'-separated names. One non-empty name found
        // in the lookup is enough for a match, and empty parts never match.
        foreach (string sValue in sLayout.Split(separator))
        {
            if ((!string.IsNullOrEmpty(sValue) && this.GetLayoutNames().ContainsKey(sValue)))
            {
                bReturn = true;

                break;
            }
        }

        // The printable flag inverts the layout result. This is skipped only by the early return
        // above for the both-empty case.
        if (this.GetPrintable())
            bReturn = !bReturn;

        return (bReturn);
    }
    #endregion

}
