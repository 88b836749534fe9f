/// <summary>
/// Definuje možnosti vyplnění dat ve formuláři tiskového sestavy
/// </summary>
enum PaymentStatus
{
    /// <summary>
    /// načte data povolující tisk pohledávek, které jsou již uhrazeny po splatnosti
    /// </summary>
    UhrazenoPoSplatnosti,
    /// <summary>
    /// načte data povolující tisk pohledávek, které jsou stále neuhrazeny
    /// a uplynula doba splatnosti
    /// </summary>
    NeuhrazenoPoSplatnosti,
    /// <summary>
    /// načte data povolující tisk pohledávek, které jsou již uhrazeny,
    /// ale ještě ve lhůtě splatnosti
    /// </summary>
    UhrazenoVeSplatnosti,
    /// <summary>
    /// načte data povolující tisk pohledávek, které jsou stále neuhrazeny,
    /// ale ještě ve lhůtě splatnosti
    /// </summary>
    NeuhrazenoVeSplatnosti
} 
