using System.Data;

namespace FentaNex.Data
{
    /// <summary>
    /// Named access to a record's fields; Names lists the keys that the indexer accepts.
    /// </summary>
    public interface IDataRecord
    {
        string[] Names { get; }
        object this[string strName]{get;}
    } // End Interface IDataRecord 

} // End Namespace FentaNex.Data 
