/// <summary>
/// Definuje způsob třídění výpisu dat
/// </summary>
enum InvoiceColumn
{
    /// <summary>
    /// Číslo vydané faktury
    /// </summary>
    CisloDokladu,
    /// <summary>
    /// Datum vystavení faktury
    /// </summary>
    DatumVystaveni,
    /// <summary>
    /// Datum splatnosti faktury
    /// </summary>
    DatumSplatnosti,
    /// <summary>
    /// Datum uhrazení faktury
    /// </summary>
    DatumUhrazeni,
    /// <summary>
    /// Celková částka faktury
    /// </summary>
    CelkovaCastka,
    /// <summary>
    /// Částka, která je stále ještě neuhrazena
    /// </summary>
    CastkaZbyvaUhradit,
    /// <summary>
    /// Počet dnů po splatnosti
    /// </summary>
    DnyPoSplatnosti
}
