/*
 * Holds BankovniSpojeni details as settable strings, IBAN and SWIFT among them. The one exception
 * is AdresaID, which refers to an address by nullable ID rather than embedding one.
 */
namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public interface I_BankovniSpojeni_Data
    {
        string         NazevUctu       { get; set; }
        string         PredcisliUctu   { get; set; }
        string         CisloUctu       { get; set; }
        string         KodBanky        { get; set; }
        string         NazevBanky      { get; set; }
        int?           AdresaID        { get; set; }
        string         IBAN            { get; set; }
        string         SWIFT           { get; set; }
    }
}
