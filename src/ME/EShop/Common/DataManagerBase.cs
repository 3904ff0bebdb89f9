/*
 * Abstract base for data managers. Derived classes supply storage access (select, raw
 * insert/update/delete, file and image data), and this class adds convenience queries that all
 * funnel into the abstract SelectAll, SelectWhere and SelectByID. Settings and module lists are
 * not stored here but read through Status, which a derived class or factory must assign before
 * they are used. Object creation is delegated to ClassFactoryAutogen with this manager passed in,
 * so new objects are bound to the manager that created them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

using FentaNex.Sys;
using FentaNex;
using FentaNex.Collections.Generic;
using FentaNex.Data.Sql;
using ME.EShop.Data;

using System.Runtime.CompilerServices;
using Alvivel.Interfaces.Main.ClassFactory;
using Alvivel.Main.ClassFactory;
using ME.EShop.DataEx;

namespace ME.EShop.Common
{
    public abstract class DataManagerBase : IDataManager

    {
        /// <summary>
        /// Dereferences Status on every read, so while Status is still null this throws
        /// NullReferenceException.
        /// </summary>
        public NastaveniEshop Nastaveni => Status.Nastaveni;

        public Modules Modules => Status.Modules;

        public abstract IDataExClassFactory ClassFactory { get; }


        public abstract DataEx.Status Status { get; set; }


        /// <summary>
        /// Treats both null and 0 as "no record" and returns null without querying; any other
        /// value, including negatives, goes to the abstract SelectByID(int).
        /// </summary>
        public virtual T SelectByID<T>( int? nxID ) where T : BaseDataObjectEx<T>
        {
            if ( nxID == null || nxID == 0 ) return null;
            return SelectByID<T>( nxID.Value );
        }

        public T[] SelectAllArray<T>()
            where T : BaseDataObjectEx<T>
        {
            return SelectAll<T>().ToArray();
        }
        
        public T[] SelectWhereArray<T, VAL>( string strColName, VAL objValue, Func<T, VAL> funcGetValue )
            where T : BaseDataObjectEx<T>
        {
            return SelectWhere<T, VAL>( strColName, objValue, funcGetValue ).ToArray();
        }

        /// <summary>
        /// Materializes every match before taking the first, so the whole result of SelectWhere is
        /// fetched even when only one row is used; returns null when nothing matches.
        /// </summary>
        public T SelectWhereFirst<T, VAL>( string strColName, VAL objValue, Func<T, VAL> funcGetValue )
            where T : BaseDataObjectEx<T>
            {
            T[] arrFound = SelectWhere<T, VAL>( strColName, objValue, funcGetValue ).ToArray();
            return arrFound.FirstOrDefault();
        }

        public abstract int GetPocetProduktu();

        public virtual void Dispose() { }

        public virtual T CreateDataExObject<T>() where T : BaseDataObjectEx<T>
        {
            return ClassFactoryAutogen.CreateDataExObject<T>( this );
        }

        public abstract void DeleteImageVersion( ImageVersion imageVersion );

        public abstract void DeleteImageOriginal( ImageOriginal imageOriginal );
        public abstract IEnumerable<T> SelectAll<T>() where T : BaseDataObjectEx<T>, IDataX<T>;
        public abstract IEnumerable<T> SelectWhere<T, VAL>( string strColName, VAL objValue, Func<T, VAL> funcGetValue ) where T : BaseDataObjectEx<T>;
        public abstract T SelectByID<T>( int nID ) where T : BaseDataObjectEx<T>;
        public abstract void InsertRaw<T>( T obj ) where T : BaseDataObjectEx<T>;
        public abstract void UpdateRaw<T>( T obj ) where T : BaseDataObjectEx<T>;
        public abstract void DeleteRaw<T>( T obj ) where T : BaseDataObjectEx<T>;

        public abstract byte[] LoadFileData( string strIdent, int nID );

        public abstract void SaveFileData( string strIdent, int nID, byte[] arrBinary );

        public abstract void RemoveFileData( string strIdent, int nID );
        public abstract ImageOriginal AddImage( string strPath, byte[] arrBinary );
        public abstract byte[] GetImageData( ImageOriginal image );

        public abstract System.DateTime GetLastFileWriteTime( string strIdent, int ID );

        public abstract bool RunsAtServer { get; }
        /// <summary>
        /// Each manager instance gets its own ClassFactoryMain, created at construction.
        /// </summary>
        public IClassFactoryMain CF { get; } = new ClassFactoryMain();

        public abstract string GetDebugKey();

        public abstract IDataManager GetLowestDataSource();

        public abstract ImageVersion GetImageVersion( ImageOriginal imageOrig, Size size, string strNazev = null );
    }



}
