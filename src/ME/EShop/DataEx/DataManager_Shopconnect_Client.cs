/*
 * Data manager that performs every operation remotely through a Shopconnect client instead of a
 * local database. Each data call maps the type to its table name with ClassFactoryAutogen and
 * sends an operation name, the table, an argument string, a protocol string and Status.IDataSource
 * to ProcessRequest, so Status must be set before any query. File and image calls pass straight to
 * the matching Shopconnect methods. It is the bottom of the manager chain, returning itself as the
 * lowest data source, and the factories wrap it in DataManagerCached.
 */
using ME.EShop;
using FentaNex;
using ME.EShop.Data;
using System;
using System.Linq;
using FentaNex.Sys;
using System.Runtime.CompilerServices;
using FentaNex.Data.RemoteSql;
using System.Security.Cryptography;
using System.Diagnostics;
using ME.EShop.DataEx;
using System.Drawing;

namespace ME.EShop.DataEx
{
    public class DataManager_Shopconnect_Client : DataManagerBase
    {




        #region IDataManager Members

        public override IDataExClassFactory ClassFactory { get; }
        public readonly Shopconnect Shopconnect;

        /// <summary>
        /// Sent with every request as the client's protocol string; Dispose clears it.
        /// </summary>
        private string strVersion = "0.87";

        public DataManager_Shopconnect_Client( Shopconnect Shopconnect, IDataExClassFactory dataExClassFactory )
        {
            this.Shopconnect = Shopconnect;
            ClassFactory = dataExClassFactory;
        }

        public override System.Collections.Generic.IEnumerable< T > SelectAll< T >()
        {
            string strTable = ClassFactoryAutogen.GetTableName< T >();

            DateTime dtStart = DateTime.Now;

            // The elapsed time of the remote call is written to debug output; a call taking 120 ms
            // prints "SelectAll", the table name and "120 ms", tab-separated.
            var x =
            Shopconnect.ProcessRequest< T >( "SelectAll", strTable, "", strVersion, Status.IDataSource, new CallInfo( "Select all " + strTable ));

            TimeSpan timeSpan = DateTime.Now - dtStart;
            string strDebug = String.Format( "SelectAll\t{0}\t{1} ms", strTable, (long) timeSpan.TotalMilliseconds );
            Debug.WriteLine( strDebug );

            return x;
        }

        public override T SelectByID< T >( int nID )
        {
            string strTable = ClassFactoryAutogen.GetTableName< T >();
            // Returns the first row sent back, or null when none matches the ID.
            return Shopconnect.ProcessRequest< T >( "SelectByID", strTable, nID.ToString(), strVersion, Status.IDataSource, new CallInfo( String.Format( "Select {0} by ID = {1}", strTable, nID ) ) ).FirstOrDefault();
        }

        public override System.Collections.Generic.IEnumerable< T > SelectWhere< T, VAL >( string strName, VAL objValue, Func< T, VAL > funcGetValue )
        {
            string strTable = ClassFactoryAutogen.GetTableName< T >();
            // The condition travels as a single "name=value" string; for strName "ID" and value 7
            // the argument is "ID=7".
            return Shopconnect.ProcessRequest< T >( "SelectWhere", strTable, strName + "=" + objValue.ToString(), strVersion, Status.IDataSource, new CallInfo( "Select " + strTable + " where " + strName + " = " + objValue.ToStringSafe() ) );
        }

        public override void InsertRaw< T >( T obj )
        {
            string strTable = ClassFactoryAutogen.GetTableName< T >();
            T[] xxx = new T[] { obj };
            // The object is sent as a one-element array and exactly one row must come back; its ID
            // is copied into obj, so the caller's instance takes the ID the remote side returned.
            var b = Shopconnect.ProcessRequest< T >( "Insert", strTable, "", strVersion, xxx, Status.IDataSource, new CallInfo( "Insert raw " + strTable ) );

            if ( b.Length != 1 ) throw new Exception( "Neznámá chyba při insertu" );
            obj.ID = b[ 0 ].ID;
        }

        public override void UpdateRaw< T >( T obj )
        {
            string strTable = ClassFactoryAutogen.GetTableName< T >();
            // Nothing is read back from the response.
            Shopconnect.ProcessRequest< T >( "Update", strTable, "", strVersion, new T[] { obj }, Status.IDataSource, new CallInfo( "Update raw " + strTable ) );
        }

        public override void DeleteRaw< T >( T obj )
        {
            string strTable = ClassFactoryAutogen.GetTableName< T >();
            Shopconnect.ProcessRequest< T >( "Delete", strTable, "", strVersion, new T[] { obj }, Status.IDataSource, new CallInfo( "Delete raw " + strTable ) );
        }

        public override byte[] LoadFileData( string strIdent, int nID )
        {
            return Shopconnect.ProcessLoadFileData( strIdent, nID );
        }

        public override void SaveFileData( string strIdent, int nID, byte[] arrBinary )
        {
            Shopconnect.ProcessSaveFileData( strIdent, nID, arrBinary );
        }

        public override void RemoveFileData( string strIdent, int nID )
        {
            Shopconnect.ProcessRemoveFileData( strIdent, nID );
        }

        public override System.DateTime GetLastFileWriteTime( string strIdent, int nID )
        {
            return Shopconnect.GetLastFileWriteTime( strIdent, nID );
        }
        public override ImageOriginal AddImage( string strPath, byte[] arrBinary )
        {
            return Shopconnect.ProcessAddImage( strPath, arrBinary, this );
        }

        public override byte[] GetImageData( ImageOriginal image )
        {
            return Shopconnect.ProcessGetImageData( image );
        }


        /// <summary>
        /// Disposes the Shopconnect client, then base Dispose releases Status.
        /// </summary>
        public override void Dispose()
        {
            if ( Shopconnect != null )
            {
                Shopconnect.Dispose();
            }
            strVersion = null;
            base.Dispose();
        }

        public override bool RunsAtServer => false;

        #endregion

        #region Client Manager Members

        public override int GetPocetProduktu()
        {
            // Counts by downloading every product, so the cost grows with the catalogue size.
            return ( SelectAll< Produkt >() ).Count();
        }


        public override void DeleteImageVersion( ImageVersion imageVersion )
        {
            // Image records are removed with the generic raw delete, with no separate file removal
            // here.
            DeleteRaw<ImageVersion>( imageVersion );
        }

        public override void DeleteImageOriginal( ImageOriginal imageOriginal )
        {
            DeleteRaw<ImageOriginal>( imageOriginal );
        }

        #endregion

        public override string GetDebugKey() => Shopconnect.GetDebugKey();

        /// <summary>
        /// Nothing lies beneath this manager, so it is its own lowest source.
        /// </summary>
        public override Common.IDataManager GetLowestDataSource() => this;

        public override ImageVersion GetImageVersion( ImageOriginal imageOrig, Size size, string strNazev = null )
        {
            return Shopconnect.GetImageVersion( imageOrig, size, strNazev );
        }
    }


}
