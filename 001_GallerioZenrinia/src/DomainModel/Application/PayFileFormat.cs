/*
 * Names the pay export file formats. Undefined comes first, so it is the default 0; the rest take
 * positional values, with Custom as 9 and JobWithAmounts as 21.
 */
namespace Gallerio.Zenrinia.DomainModel.Application
{
    /// <summary>
    /// Pay export file formats
    /// </summary>
    public enum PayFileFormat
    {
        Undefined,
        TeamSystem,
        Zucchetti,
        CLSystem,
        JobSimplified,
        GisPaghe,
        Sixtema,
        Sct,
        Osra,
        Custom,
        OsraTotals,
        Seac,
        Inaz,
        TeamSystemRilPre,
        ZucchettiTrripwXml,
        TeamSystemTipoRecordI,
        PlanetHR,
        NamirialPayup,
        DatevKoinos,
        TrRileva,
        Buffetti,
        JobWithAmounts
    }
}
