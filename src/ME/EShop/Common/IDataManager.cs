/*
 * Declares the data access that every record type goes through: typed selects by ID or by one
 * column value, raw insert, update and delete, file blobs keyed by an identifier and a record ID,
 * and image originals with versions at given sizes. Record classes such as Customer keep only
 * foreign-key IDs. They resolve references by calling SelectByID and SelectWhereArray on the
 * manager passed to their constructor, and IHasIDataManager exposes that manager on an object.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Alvivel.Interfaces.Main.ClassFactory;
using ME.EShop.DataEx;

namespace ME.EShop.Common
{
    /// <summary>
    /// The data source that every list and edit form reads and writes through: typed select,
    /// insert, update and delete of records, plus file and image storage. DataManagerBase
    /// implements it.
    /// </summary>
    public interface IDataManager : IDisposable
    {
        NastaveniEshop Nastaveni { get; }
        Modules Modules { get; }
        IDataExClassFactory ClassFactory { get; }
        Status Status { get; set; }
        IClassFactoryMain CF { get; }
        bool RunsAtServer { get; }

        T SelectByID<T>( int? nxID ) where T : BaseDataObjectEx<T>;
        T SelectByID<T>( int nID ) where T : BaseDataObjectEx<T>;
        IEnumerable<T> SelectAll<T>() where T : BaseDataObjectEx<T>, IDataX<T>;
        T[] SelectAllArray<T>() where T : BaseDataObjectEx<T>;
        /// <summary>
        /// Callers name the column twice, once as strColName and once as funcGetValue reading the
        /// same property, for example "DarkovyPoukazKampanID" with a =&gt; a.DarkovyPoukazKampanID.
        /// </summary>
        IEnumerable<T> SelectWhere<T, VAL>( string strColName, VAL objValue, Func<T, VAL> funcGetValue ) where T : BaseDataObjectEx<T>;
        T[] SelectWhereArray<T, VAL>( string strColName, VAL objValue, Func<T, VAL> funcGetValue ) where T : BaseDataObjectEx<T>;
        T SelectWhereFirst<T, VAL>( string strColName, VAL objValue, Func<T, VAL> funcGetValue ) where T : BaseDataObjectEx<T>;
        void InsertRaw<T>( T obj ) where T : BaseDataObjectEx<T>;
        void UpdateRaw<T>( T obj ) where T : BaseDataObjectEx<T>;
        void DeleteRaw<T>( T obj ) where T : BaseDataObjectEx<T>;
        T CreateDataExObject<T>() where T : BaseDataObjectEx<T>;
        int GetPocetProduktu();

        /// <summary>
        /// File data is addressed by the pair of strIdent and a record ID, and the same pair is
        /// used to load, save and remove it and to read its write time.
        /// </summary>
        byte[] LoadFileData( string strIdent, int nID );
        void SaveFileData( string strIdent, int nID, byte[] arrBinary );
        void RemoveFileData( string strIdent, int nID );
        DateTime GetLastFileWriteTime( string strIdent, int ID );

        ImageOriginal AddImage( string strPath, byte[] arrBinary );
        byte[] GetImageData( ImageOriginal image );
        ImageVersion GetImageVersion( ImageOriginal imageOrig, Size size, string strNazev = null );
        void DeleteImageVersion( ImageVersion imageVersion );
        void DeleteImageOriginal( ImageOriginal imageOriginal );

        string GetDebugKey();
        IDataManager GetLowestDataSource();
    }

    /// <summary>
    /// An object that knows the data source it was read from.
    /// </summary>
    public interface IHasIDataManager
    {
        IDataManager DataSource { get; }
    }
}
