using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Drawing;
using FentaNex.Cms.Api;
using FentaNex.Collections.Generic;
using FentaNex.Data.RemoteSql;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
    /// <summary>
    /// Datamanager, který cachuje podporované objekty.
    /// </summary>
    public class DataManagerCached : DataManagerBase, ICmsDataSource
    {
        /// <summary>
        /// Slovníky objektů dle ID, dle typu obsahu tabulek.
        /// </summary>
        [SuppressMessage("ReSharper", "MergeConditionalExpression", Justification = "Netransformovat enum dle R#")]
        private SafeDictionary<Type, ISafeDictionaryBase<int>> ArrDictsByType { get; } =
              new SafeDictionary<Type, ISafeDictionaryBase<int>>();

        /// <summary>
        /// Fulltext indexy dle typu obsahu tabulek.
        /// </summary>
        [SuppressMessage("ReSharper", "MergeConditionalExpression", Justification = "Netransformovat enum dle R#")]
        private SafeDictionary<Type, IIndexPoolBase> ArrPoolsByType { get; } =
              new SafeDictionary<Type, IIndexPoolBase>();

        /// <param name="DataSource">Zdroj dat. Je zlikvidován v Dispose().</param>
        public DataManagerCached(DataManager_Shopconnect_Client DataSource, IDataExClassFactory dataExClassFactory, RemoteConnectorClient RemoteConnectorClient)
        {
            myDataSource = DataSource;
            this.RemoteConnectorClient = RemoteConnectorClient;
            this.ClassFactory = dataExClassFactory;
        }

        public override IDataExClassFactory ClassFactory { get; }

        /// <summary>
        /// Datové zdroje, na které hodí
        /// </summary>
        private DataManager_Shopconnect_Client myDataSource;

        /// <summary>
        /// Datové zdroje, na které hodí
        /// </summary>
        public Shopconnect Shopconnect { get => myDataSource.Shopconnect; }
        public RemoteConnectorClient RemoteConnectorClient { get; }

        public override bool RunsAtServer { get => false; }

        /// <summary>
        /// Vrátí klony všech objektů typu T. Tabulku načte, pokud dosud načtena nebyla.
        /// </summary>
        public override IEnumerable<T> SelectAll<T>()
        {
            this.LoadTable<T>();
            var dict = this.GetDictObjectsOfTypeTByID<T>();

            // Each call hands out new clones, so callers cannot change the cached objects.
            return dict.Values.Select(a => a.Clone(this));
        }

        /// <summary>
        /// Sundá tabulku z cache.
        /// </summary>
        public void ResetCache<T>()
              where T : class, IDataX<T>
        {
            // Setting the dictionary to null marks the table as unloaded, so the next read reloads
            // it from the source.
            this.SetDictByID<T>(null);

            var poolOfType = this.GetPool<T>();
            poolOfType.Clear();
        }
        public void Reset<T>()
            where T : BaseDataObjectEx<T>
        {
            this.SetDictByID<T>(null);

            var poolOfType = this.GetPool<T>();
            poolOfType.Clear();
        }

        /// <summary>
        /// Select jednoho objektu.
        /// </summary>
        public override T SelectByID<T>(int nID)
        {
            // ID 0 means no object, so the method returns null without loading the table.
            if (nID == 0) return null;

            this.LoadTable<T>();
            var dict = this.GetDictObjectsOfTypeTByID<T>();
            // A missing ID gives null, so the method returns null rather than throwing.
            var obj = dict[nID];

            return obj?.Clone(this);
        }

        /// <summary>
        /// Select where objektu dle libovolné hodnoty, která je v DB taknebo onak jednoznačně navázána na ten to model.
        /// </summary>
        public override IEnumerable<T> SelectWhere<T, VAL>(string strColName, VAL objValue, Func<T, VAL> funcGetValue)
        {
            // The property must exist on T and have exactly the type VAL, or the index lookup by
            // column name would not match funcGetValue.
            var propertyInfo = typeof(T).GetProperty(strColName);
            if (propertyInfo == null) throw new Exception("Objekt typu " + typeof(T).FullName + " neobsahuje property " + strColName);
            if (propertyInfo.PropertyType != typeof(VAL)) throw new Exception("Nesprávný typ VAL");

            this.LoadTable<T>();
            var poolOfType = this.GetPool<T>();
            var dict = this.GetDictObjectsOfTypeTByID<T>();

            // The lookup goes through the index pool and returns the cached instances themselves,
            // not clones.
            return poolOfType.SelectWhere(strColName, objValue, dict.Values, funcGetValue);
        }

        /// <summary>
        /// Insert. Pokud při updatu doplní nové ID
        /// </summary>
        public override void InsertRaw<T>(T obj)
        {
            obj.CheckBeforeRawInsert();

            this.BeforeIndexRaw(obj);
            myDataSource.InsertRaw(obj);
            this.AfterInsertRaw(obj);
        }

        private void BeforeIndexRaw<T>(T obj)
            where T : BaseDataObjectEx<T>
        {
            // The table is loaded before the source insert; loading afterwards would read the new
            // row from the source and then add it to the index a second time.
            this.LoadTable<T>();
            // A negative ID is reset to 0 before insert so the source treats the object as new.
            if (obj.ID < 0) obj.ID = 0;
        }

        private void AfterInsertRaw<T>(T obj)
            where T : BaseDataObjectEx<T>
        {
            // Volatile objects are re-read from the source after insert, so the cache and index
            // hold the values the source stored, not the caller's copy.
            if (obj.IsVolatile) obj = myDataSource.SelectByID<T>(obj.ID);
            // The cache keeps its own clone, so later changes the caller makes to obj do not reach
            // the cached object.
            var objClone = obj.Clone(this);

            var dict = this.GetDictObjectsOfTypeTByID<T>();
            // Keyed by the ID the source assigned during InsertRaw, which is why this step runs
            // after the source insert and not before.
            dict[objClone.ID] = objClone;

            var poolOfType = this.GetPool<T>();
            poolOfType.OnInsert(objClone);
        }

        /// <summary>
        /// Update jednoho objektu.
        /// </summary>
        public override void UpdateRaw<T>(T obj)
        {
            var (dict, objOld) = this.BeforeUpdateRaw(obj);

            myDataSource.UpdateRaw(obj);

            this.AfterUpdateRaw(obj, dict, objOld);
        }

        private (SafeDictionary<int, TYP> dict, TYP objOld) BeforeUpdateRaw<TYP>(TYP obj)
            where TYP : BaseDataObjectEx<TYP>
        {
            if (obj.ID == 0) throw new Exception("Updatovaný objekt musí mít nastaveno ID!");
            obj.CheckBeforeRawUpdate();

            this.LoadTable<TYP>();
            var dict = this.GetDictObjectsOfTypeTByID<TYP>();
            // objOld is the cached instance from before the update, and the index pool needs it in
            // OnUpdate to remove the old values.
            var objOld = dict[obj.ID];
            if (objOld == null)
                throw new Exception($@"ID = {obj.ID} objektu '{typeof(TYP).FullName}' je chybné");
            return (dict, objOld);
        }

        private void AfterUpdateRaw<TYP>(TYP obj, SafeDictionary<int, TYP> dict, TYP objOld)
            where TYP : BaseDataObjectEx<TYP>
        {
            if (obj.IsVolatile) obj = myDataSource.SelectByID<TYP>(obj.ID);
            // Unlike on insert, the clone is made without this manager.
            var objClone = obj.Clone();

            dict[objClone.ID] = objClone;

            var poolOfType = this.GetPool<TYP>();
            poolOfType.OnUpdate(objClone, objOld);
        }

        /// <summary>
        /// Umožňuje odsledovat insert/update uskutečněné objektem, který má nastaveno nějaké uživatelské ID a chceme se udeřit, jestli je objekt insertován/updatován zčasti i tímto manažerem.
        /// Typicky se používá u ImageOriginal a ImageVersion, kde nestačí, že manažer našeho image bude měnit, protože se většinou uskuteční většinou na jiném manažeru v refreshImageVersions().
        /// Pokud jde o úplně jiný manažer, než ten curent, tento způsob nefunguje.
        /// </summary>
        public void OnInsertOrUpdate<TYP>(TYP obj)
            where TYP : BaseDataObjectEx<TYP>
        {
            // Used when another manager has already written obj to the source, so only the cache
            // and index are brought up to date here.
            var dict = this.GetDictObjectsOfTypeTByID<TYP>();
            // If the table is not loaded, the object counts as new; BeforeIndexRaw then loads the
            // table, and the object is stored and indexed as an insert.
            var objOld = dict is null ? null : dict[obj.ID];
            if (objOld is null)
            {
                this.BeforeIndexRaw(obj);
                this.AfterInsertRaw(obj);
            }
            else
            {
                // BeforeUpdateRaw throws when obj.ID is 0 and when the ID is missing from the
                // cache, so this branch needs a known, cached ID.
                var (dictTmp, objOldTmp) = this.BeforeUpdateRaw(obj);
                this.AfterUpdateRaw(obj, dictTmp, objOldTmp);
            }
        }


        internal void NotifyImageOriginalCreated(ImageOriginal image)
        {
            this.OnInsertOrUpdate(image);
        }

        internal void NotifyImageVersionCreated(ImageVersion imageVersion)
        {
            this.OnInsertOrUpdate(imageVersion);
        }

        /// <summary>
        /// Delete jednoho objektu.
        /// </summary>
        public override void DeleteRaw<T>(T obj)
        {
            // The source delete runs first; if it throws, the cache and index still hold the
            // object.
            myDataSource.DeleteRaw(obj);

            // The dictionary is null if the table was never loaded, and then nothing is cached.
            var dict = this.GetDictObjectsOfTypeTByID<T>();
            if (dict == null) return;
            dict.Remove(obj.ID);

            var poolOfType = this.GetPool<T>();
            poolOfType.OnDelete(obj);
        }


        /// <summary>
        /// Vrátí data uložaná nad objektem dané třídy a indexem.
        /// </summary>
        public override byte[] LoadFileData(string strIdent, int nID)
        {
            return myDataSource.LoadFileData(strIdent, nID);
        }

        /// <summary>
        /// Vrací čas, kdy byla aktualizovaná file daného typu a daného objektu.
        /// </summary>
        public override DateTime GetLastFileWriteTime(string strIdent, int nID)
        {
            return myDataSource.GetLastFileWriteTime(strIdent, nID);
        }

        /// <summary>
        /// Uloží data nad objektem daného typu a daným id.
        /// </summary>
        public override void SaveFileData(string strIdent, int nID, byte[] arrBinary)
        {
            myDataSource.SaveFileData(strIdent, nID, arrBinary);
        }

        /// <summary>
        /// Vymaže data.
        /// </summary>
        public override void RemoveFileData(string strIdent, int nID)
        {
            myDataSource.RemoveFileData(strIdent, nID);
        }

        /// <summary>
        /// Předá data zdroji dat a vrátí vytvořený image.
        /// </summary>
        public override ImageOriginal AddImage(string strPath, byte[] arrBinary)
        {
            return myDataSource.AddImage(strPath, arrBinary);
        }

        /// <summary>
        /// Vrátí binary pro daný image.
        /// </summary>
        public override byte[] GetImageData(ImageOriginal image)
        {
            return myDataSource.GetImageData(image);
        }

        public void ResetAllCaches()
        {
            // Only the index pools are cleared; the object dictionaries stay loaded.
            foreach (var pool in ArrPoolsByType.Values) pool.Clear();
        }

        /// <summary>
        /// Zavře připojení k datasource, na kterém data manager hodí
        /// </summary>
        public override void Dispose()
        {
            // myDataSource is set to null so a second Dispose does not dispose it again.
            if (myDataSource != null)
            {
                myDataSource.Dispose();
                myDataSource = null;
            }

            base.Dispose();
        }

        /// <summary>
        /// Vrátí počet produktů.
        /// </summary>
        public override int GetPocetProduktu()
        {
            return this.SelectAll<Produkt>().Count();
        }

        public override void DeleteImageVersion(ImageVersion imageVersion)
        {
            this.DeleteRaw(imageVersion);
        }

        public override void DeleteImageOriginal(ImageOriginal imageOriginal)
        {
            this.DeleteRaw(imageOriginal);
        }

        /// <summary>
        /// Vrátí slovník objektů daného typu dle ID.
        /// </summary>
        [SuppressMessage("ReSharper", "MergeConditionalExpression", Justification = "Netransformovat enum dle R#")]
        private SafeDictionary<int, T> GetDictObjectsOfTypeTByID<T>()
        {
            // Returns null when the type has never been loaded or has been reset.
            return ArrDictsByType[typeof(T)] as SafeDictionary<int, T>;
        }

        /// <summary>
        /// Nastaví slovník objektů daného typu dle ID.
        /// </summary>
        private void SetDictByID<T>(SafeDictionary<int, T> a)
        {
            ArrDictsByType[typeof(T)] = a;
        }

        /// <summary>
        /// Vrátí fulltextový index objektů daného typu.
        /// </summary>
        [SuppressMessage("ReSharper", "MergeConditionalExpression", Justification = "Netransformovat enum dle R#")]
        private IndexPool<T> GetPool<T>()
              where T : class, IDataX<T>
        {
            // The pool is created on first use, so this never returns null.
            var index = ArrPoolsByType[typeof(T)] as IndexPool<T>;
            if (index == null)
            {
                index = new IndexPool<T>();
                ArrPoolsByType[typeof(T)] = index;
            }

            return index;
        }

        /// <summary>
        /// Načte tabulku daného typu.
        /// </summary>
        private void LoadTable<T>() where T : BaseDataObjectEx<T>
        {
            // A null dictionary means the table is not loaded; ResetCache clears the stale index
            // pool first, so the index is never left holding entries from an earlier load.
            var dict = this.GetDictObjectsOfTypeTByID<T>();
            if (dict == null)
            {
                this.ResetCache<T>();
                var dictNew = new SafeDictionary<int, T>();

                foreach (var o in myDataSource.SelectAll<T>())
                    dictNew[o.ID] = o.Clone(this);

                // The dictionary is published only after every row is cloned in, so a failed load
                // leaves the table marked as unloaded and the next call retries.
                this.SetDictByID<T>(dictNew);
            }
        }

        public void MakeChanges(CmsApiChangedObjects changedObjects)
        {
            // Each listed type is dropped and reloaded on its next read; a type without a case
            // here throws, and the remaining items are not processed.
            foreach (var item in changedObjects.NeedReload)
            {
                switch (item)
                {
                    case ECmsObjectType.Hodnota:
                        this.Reset<Hodnota>();
                        break;
                    case ECmsObjectType.HodnotaVyctova:
                        this.Reset<HodnotaVyctova>();
                        break;
                    case ECmsObjectType.Produkt:
                        this.Reset<Produkt>();
                        break;
                    case ECmsObjectType.Vlastnost:
                        this.Reset<Vlastnost>();
                        break;

                    default: throw new NotImplementedException($@"Neimplementováno: {item}");
                }
            }
        }

        public override string GetDebugKey() => myDataSource.GetDebugKey();

        public override IDataManager GetLowestDataSource() => myDataSource.GetLowestDataSource();

        public override ImageVersion GetImageVersion(ImageOriginal imageOrig, Size size, string strNazev)
        {
            return myDataSource.GetImageVersion(imageOrig, size, strNazev);
        }
    }
}
