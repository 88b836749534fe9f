/// <summary>
/// Three report kinds; None comes first, so it is the default zero value.
/// </summary>
enum ReportType
{
    None,
    AktualniDluzniciEmailovyReport,
    OdeslaniUpominek
}
