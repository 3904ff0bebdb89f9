/*
 * Generic base for persisted data objects, where T is the concrete subclass itself so that methods
 * can take and return the exact type. Every persistence call goes through DataSource: the smart
 * methods use ID (positive means stored) and a comparison with a freshly loaded copy to decide
 * whether to insert, update or delete, then call the raw methods, which hand the object to the
 * manager. Field-level reading and writing is left to the abstract SetValue and SaveToDict, which
 * the SQL reader, dictionary, JSON and transaction-request paths all reuse. Cloning also goes
 * through a data manager, which creates the empty instance that CopyTo fills.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Xml.Serialization;

using FentaNex.Collections.Generic;
using FentaNex.Data.RemoteSql;
using FentaNex.Data.Sql;
using FentaNex.FileFormat.JavaScript;
using FentaNex.Sys;
using ME.WinForm;

using ME.EShop;
using ME.EShop.Data;
using System.Runtime.CompilerServices;

namespace ME.EShop.DataEx
{
    [Serializable]
    public abstract class BaseDataObjectEx<T> : ME.EShop.Common.IDataX<T>, IDataExObject, IHasUpdateSmart, IDataMemberNames, IHasClone<T>, IHasCopyTo<T>, IHasStoredValue<T>, IHasDuplicate<T>, ICanReadWrite, IHasDeleteSmart, IHasDuplicatingCleanup<T>, IHasReadFrom<SqlDataReader>, IModelessIdent
        where T : BaseDataObjectEx<T>
    {
        public abstract string[] DataMemberNames { get; }

        public abstract void CopyTo( T target );

        public abstract bool Equals( T b );

        public abstract bool EqualsDataEx( T b );

        public abstract void SetImportValue( string strName, string strValue );

        /// <summary>
        /// Backing field of ID; zero or negative means the object is not stored yet, and Delete
        /// resets it to 0.
        /// </summary>
        protected int nID;

        /// <summary>
        /// A null manager is rejected here; the protected parameterless constructor instead leaves
        /// DataSource null until it is assigned, and any persistence call before that dereferences
        /// null.
        /// </summary>
        public BaseDataObjectEx( ME.EShop.Common.IDataManager dataSource ) { DataSource = dataSource ?? throw new ArgumentNullException( nameof( dataSource ) ); }

        protected BaseDataObjectEx() { }

        public int ID { get => nID; set => nID = value; }

        public virtual bool IsEmpty { get => IsEmptyRaw; }

        public virtual bool JsemCombo { get => false; }

        /// <summary>
        /// The default throws NotSupportedException, so IsEmpty, UpdateSmartEx and
        /// UpdateOrDeleteSmart fail for a subclass that overrides neither this nor IsEmpty.
        /// </summary>
        protected virtual bool IsEmptyRaw { get => throw new NotSupportedException(); }

        public virtual string NazevDoComba { get => "-- nevíme --"; }

        public ME.EShop.Common.IDataManager DataSource { get; set; }

        public virtual bool IsVolatile { get => false; }

        private string uniqueIdent = null;

        /// <summary>
        /// Generated lazily on first read and then kept for the life of this instance.
        /// </summary>
        public string UniqueIdent
        {
            get
            {
                if ( uniqueIdent == null )
                    uniqueIdent = ME.Ut.Random.GenerateUniqueID();
                return uniqueIdent;
            }
        }


        public virtual void CheckCanDelete()
        {

        }

        public virtual void Serialize( XmlSerializer xs )
        {

        }


        public abstract string DBTableName { get; }

        public virtual void Insert()
        {
            InsertRaw();
        }

        public virtual void InsertRaw()
        {
            DataSource.InsertRaw( this as T );
        }

        public virtual void UpdateSmart()
        {
            // An unsaved object is always inserted; a stored one is written only when it differs
            // from the copy in the data source, which costs one SelectByID round trip.
            if ( ID <= 0 ) Insert();
            else if ( HasChanged() ) Update();
        }

        public virtual void UpdateSmartEx()
        {
            // Same as UpdateSmart, except an unsaved object that reports IsEmpty is skipped
            // instead of inserted.
            if ( ID <= 0 )
            {
                if ( !IsEmpty ) Insert();
            }
            else if ( HasChanged() ) Update();
        }

        public virtual T UpdateSmartAndReturn()
        {
            UpdateSmart();
            return this as T;
        }

        public virtual void UpdateOrDeleteSmart()
        {
            // A non-empty object is saved; an empty one is removed, which does nothing when it was
            // never stored.
            if ( !IsEmpty ) UpdateSmart();
            else DeleteSmart();
        }

        public virtual void Update()
        {
            UpdateRaw();
        }

        public virtual void UpdateRaw()
        {
            DataSource.UpdateRaw( this as T );
        }

        public virtual void DeleteSmart()
        {
            if ( ID > 0 ) Delete();
        }

        public virtual void Delete()
        {
            DeleteRaw();
            // Cleared after the raw delete so the instance counts as unsaved; a later UpdateSmart
            // would insert it again as a new row.
            nID = 0;
        }

        public virtual void DeleteRaw()
        {
            DataSource.DeleteRaw( this as T );
        }

        public virtual T Clone( ME.EShop.Common.IDataManager dataSource )
        {
            return CloneRaw( dataSource );
        }

        public virtual T Clone()
        {
            return CloneRaw( DataSource );
        }

        public virtual T Duplicate()
        {
            // Cloned in the same data source, then DuplicatingCleanup clears the ID (and whatever
            // a subclass override clears), so saving the copy creates a new record.
            T x = Clone();
            x.DuplicatingCleanup();
            return x;
        }

        public virtual T KeepOrDuplicate( bool bDuplicate )
        {
            if ( bDuplicate )
                return Duplicate();
            else
                return this as T;
        }

        public virtual void DuplicatingCleanup()
        {
            ID = 0;
        }

        public virtual T Duplicate( ME.EShop.Common.IDataManager tgt )
        {
            // Unlike Duplicate(), only the ID is cleared here; DuplicatingCleanup overrides are
            // not run for a copy into another data source.
            T x = Clone( tgt );
            x.ID = 0;
            return x;
        }



        public virtual T CloneRaw( ME.EShop.Common.IDataManager dataSource )
        {
            // The target manager creates the empty instance, so the clone belongs to that manager;
            // CopyTo then fills it from this object.
            T x = dataSource.CreateDataExObject< T >();
            CopyTo( x );
            return x;
        }

        public static bool CanRead( ME.EShop.Common.IDataManager dataSource )
        {
            // A throwaway instance is created only to ask its virtual CanRead, so the answer
            // reflects the subclass override without needing an existing object.
            T t = dataSource.CreateDataExObject<T>();
            return t.CanRead();
        }

        public static bool CanWrite( ME.EShop.Common.IDataManager dataSource )
        {
            T t = dataSource.CreateDataExObject<T>();
            return t.CanWrite();
        }

        public static bool CanReadWrite( ME.EShop.Common.IDataManager dataSource )
        {
            return CanRead( dataSource ) && CanWrite( dataSource );
        }

        public static void CheckRead( ME.EShop.Common.IDataManager dataSource )
        {
            if ( !CanRead( dataSource ) )
                throw new Exception( "Nemáte právo číst objekt typu " + typeof( T ).FullName );
        }

        public static void CheckWrite( ME.EShop.Common.IDataManager dataSource )
        {
            if ( !CanWrite( dataSource ) )
                throw new Exception( "Nemáte právo zapisovat objekt typu " + typeof( T ).FullName );
        }

        static public T FindByJsonExportIdent( JSDict a ) => default( T );

        public override bool Equals( object b )
        {
            // A non-T argument becomes null through the as cast, so the comparison is left to the
            // typed Equals with null.
            return Equals( b as T );
        }

        public override int GetHashCode() => base.GetHashCode( );

        protected virtual bool EqualsEx( T obj )
        {
            return true;
        }

        public virtual bool HasChanged()
        {
            // Otherwise the stored copy is reloaded by ID and compared with the typed Equals; an
            // object with ID 5 reports a change whenever Equals with the copy loaded for ID 5
            // returns false.
            if ( ID <= 0 ) return true;
            T x = StoredValue();
            return !Equals( x );
        }

        protected virtual void CopyToEx( T obj )
        {
        }

        protected virtual void ReadFromFinish()
        {
        }

        public virtual T StoredValue()
        {
            return DataSource.SelectByID< T >( ID );
        }

        public IDataObjectBase CloneX() => Clone( );

        public virtual bool CanRead() => true;

        public virtual bool CanWrite() => true;

        public void CheckRead() { if ( !CanRead() ) throw new ExceptionMessage( "Nemáte právo číst tento objekt." ); }

        public void CheckWrite() { if ( !CanWrite() ) throw new ExceptionMessage( "Nemáte právo vytvářet, měnit ani mazat tento objekt." ); }


        public virtual void NotifyUpdateBeforeOnServer()
        {

        }

        public virtual void NotifyUpdateAfterOnServer()
        {
        }


        public virtual void CheckBeforeRawUpdate()
        {
            // Only 0 is rejected, so a negative ID passes this check; the shared insert-or-update
            // hook runs after the ID test.
            if ( ID == 0 )
                throw new Exception( "Updatovaný objekt musí mít nastaveno ID!" );
            CheckBeforeRawInsertOrUpdate();
        }

        public virtual void CheckBeforeRawInsert()
        {
            // Any positive ID is rejected, so a stored object cannot be inserted a second time;
            // zero and negatives pass.
            if ( ID > 0 )
                throw new Exception( "Insertovaný objekt nesmí mít nastaveno ID!" );
            CheckBeforeRawInsertOrUpdate();
        }

        public virtual void CheckBeforeRawInsertOrUpdate()
        {

        }

        // save and load JSon

        public virtual JSDict IdentForJsonExport() => new JSDict( );

        public virtual JSDict SaveToJSDict( bool bSaveID )
        {
            // The runtime type name is saved alongside the field values so LoadFromJSDict can
            // refuse data written for another class.
            JSDict dict = new JSDict()
            {
                ["CLASS_TYPE"] = GetType().FullName,
                ["SIMPLE_DATA"] = SaveSimpleDataToJSDict( bSaveID ),
            };
            SaveToJSDictComplex( dict );
            return dict;
        }

        public virtual void SaveToJSDictComplex( JSDict dict )
        {

        }

        public virtual void LoadFromJSDict( JSDict dict )
        {
            string strClassTypeLoadedData = dict.GetStringChecked( "CLASS_TYPE" );
            string strClassTypeRequired = GetType().FullName;

            // Requires an exact match of full type names, so data saved from a subclass cannot be
            // loaded into its base type or the other way round.
            if ( strClassTypeLoadedData != strClassTypeRequired ) throw new ArgumentOutOfRangeException( "CLASS_TYPE" );

            JSDict dictSimpleData = dict.GetDictChecked( "SIMPLE_DATA" );
            LoadSimpleDataFromJSDict( dictSimpleData );
        }
        
        // SqlDataRecord Extensions

        public void InsertRaw( TransactionRequest transactionRequest )
        {
            RequestInsert ri = transactionRequest.Insert( DBTableName );

            // Saved without the ID, while UpdateRaw includes it because the update locates the row
            // by the ID column.
            DataRecord drec = SaveToDataRecord( false );
            ri.AddRow( drec );

        }

        public void UpdateRaw( TransactionRequest transactionRequest )
        {
            RequestUpdate ri = transactionRequest.Update( DBTableName, "ID" );

            DataRecord drec = SaveToDataRecord( true );
            ri.AddRow( drec );

        }

        public void DeleteRaw( TransactionRequest transactionRequest )
        {
            transactionRequest.DeleteByID( DBTableName, ID );
        }

        public virtual void DeleteSmart( TransactionRequest transactionRequest )
        {
            // Skips only ID 0, while the parameterless DeleteSmart skips any ID that is not
            // positive.
            if ( ID == 0 ) return;
            transactionRequest.DeleteByID( DBTableName, ID );
        }

        public void LoadFromDict( IDictionary< string, object > dict )
        {
            foreach ( KeyValuePair<string, object> kvp in dict )
                SetValue( kvp.Key, kvp.Value );
        }

        public void LoadSimpleDataFromJSDict( JSDict dict )
        {
            // Keys are cast to string, so a non-string key throws InvalidCastException.
            foreach ( KeyValuePair<object, object> kvp in dict )
                SetValue( (string)kvp.Key, kvp.Value );
        }

        public virtual void ReadFrom( SqlDataReader rd )
        {
            int nFieldCount = rd.FieldCount;

            // Each result column is handed to SetValue under its column name, so the subclass
            // decides which columns it uses; ReadFromFinish runs once after all values are set.
            for ( int n = 0; n < nFieldCount; n++ )
            {
                string strName = rd.GetName( n );
                object objValue = rd.GetValue( n );
                SetValue( strName, objValue );
            }

            ReadFromFinish();
        }

        public virtual SafeDictionary<string, object> SaveToSafeDictionary( bool bSaveID )
        {
            SafeDictionary<string, object> x = new SafeDictionary<string, object>();
            SaveToDict( x, bSaveID );
            return x;
        }

        public DataRecord SaveToDataRecord( bool bSaveID )
        {
            DataRecord x = new DataRecord();
            SaveToDict( x, bSaveID );
            return x;
        }

        public virtual JSDict SaveSimpleDataToJSDict( bool bSaveID )
        {
            // Goes through a SafeDictionary filled by SaveToDict, so JSON export and SQL records
            // share the same field list.
            return SaveToSafeDictionary( bSaveID ).ToJSDict();
        }

        public abstract void SetValue( string strName, object objValue );

        public abstract void SaveToDict( IDictionary<string, object> dict, bool bSaveID );

        public virtual void PrefetchData( IStatusCache statusCache )
        {

        }
    }


    public static class BaseDataObjectEx_Extenstions
    {
        public static void DeleteAll<T>( this IEnumerable< BaseDataObjectEx<T> > arrData ) where T : BaseDataObjectEx< T >
        {
            // Uses DeleteSmart, so items that were never stored are skipped rather than sent to
            // the data source.
            foreach ( var v in arrData )
                v.DeleteSmart();
        }
    }

}
