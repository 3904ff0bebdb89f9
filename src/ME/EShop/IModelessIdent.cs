using FentaNex.Sys;

namespace ME.EShop
{
    /// <summary>
    /// A record that MasterInfo opens in at most one modeless form: by its ID once stored, by
    /// UniqueIdent before that (ID 0).
    /// </summary>
    public interface IModelessIdent : IHasID
    {
        string UniqueIdent { get; }
    }
}
