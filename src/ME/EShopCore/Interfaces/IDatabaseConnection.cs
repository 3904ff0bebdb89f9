/*
 * Declares a contract exposing only a read-only connection string.
 */
namespace ME.EShopCore.Interfaces
{
    public interface IDatabaseConnection
    {
        /// <summary>
        /// Getter only; each implementer decides how the value is supplied.
        /// </summary>
        string ConnectionString { get; }
    }
}
