/*
 * Checks two data-layer pieces without a server. BridgeShellVazbaList runs entirely on delegates
 * over a plain list of link records, so the test can see which links saving adds and which master
 * each one gets. DataCache is fed by a source subclass whose SelectAll returns built objects, so
 * no request is ever made.
 */
using System.Collections.Generic;
using System.Linq;
using FentaNex.Sys;
using ME;
using ME.EShop.DataEx;
using Xunit;

namespace ME.EShop.Tests
{
    public class DataLayerTests
    {
        /// <summary>
        /// Serves as both link record and linked object. HasChanged is always false, so only the
        /// list's own bookkeeping marks changes. UpdateSmart adds the record to Store once, and
        /// DeleteSmart removes it.
        /// </summary>
        class Rec : IHasChanged, IHasUpdateSmart, IHasDeleteSmart, IHasID
        {
            public int ID { get; set; }
            public int MasterID, TargetID;
            public List<Rec> Store;
            public bool HasChanged() => false;
            public void UpdateSmart() { if (!Store.Contains(this)) Store.Add(this); }
            public void DeleteSmart() => Store.Remove(this);
        }

        [Fact]
        public void BridgeShellVazbaList_SavingLinksAddedObjectsOnceToTheMaster()
        {
            var store = new List<Rec>();
            // The linkable objects get their own empty stores, so only links ever land in the
            // shared store.
            var objects = new[] { 1, 2, 3 }.Select(n => new Rec { ID = n, Store = new List<Rec>() }).ToArray();
            // An existing link from master 7 to object 1.
            store.Add(new Rec { ID = 10, MasterID = 7, TargetID = 1, Store = store });

            // Master ID 7, and a factory whose new links save into the shared store.
            var list = new BridgeShellVazbaList<int, Rec, Rec>(7, () => new Rec { Store = store })
            {
                FceGetData = () => store.ToArray(),
                FceGetObject = a => objects.FirstOrDefault(o => o.ID == a.TargetID),
                FceSetMaster = (a, master) => { a.MasterID = master; return true; },
                FceSetSlave = (a, obj) => { a.TargetID = obj.ID; return true; },
                FceDeleteVazba = a => a.DeleteSmart(),
            };
            // Loads the current links from FceGetData, so object 1 starts as linked.
            list.LoadData();
            Assert.False(list.HasChanged());

            list.AddIfNotExists(objects[2]);
            list.AddIfNotExists(objects[0]); // already linked: ignored
            Assert.True(list.HasChanged());

            // Saving should create one link for object 3, set its master through FceSetMaster and
            // save it through the link's UpdateSmart.
            list.UpdateSmart();

            // Object 1 keeps its single existing link and object 3 gets one new link, which gives
            // exactly 1 and 3 with no duplicate.
            Assert.Equal(new[] { 1, 3 }, store.Select(a => a.TargetID).OrderBy(a => a).ToArray());
            Assert.All(store, a => Assert.Equal(7, a.MasterID));
            Assert.False(list.HasChanged());
        }

        /// <summary>
        /// A minimal data object with no columns, whose copying and equality compare only the ID.
        /// </summary>
        class CacheRec : BaseDataObjectEx<CacheRec>
        {
            public CacheRec() { }
            public CacheRec(ME.EShop.Common.IDataManager ds) : base(ds) { }
            public override string[] DataMemberNames => new string[0];
            public override string DBTableName => "CacheRec";
            public override void CopyTo(CacheRec target) => target.ID = ID;
            public override bool Equals(CacheRec b) => b.ID == ID;
            public override bool EqualsDataEx(CacheRec b) => b.ID == ID;
            public override void SetImportValue(string strName, string strValue) { }
            public override void SetValue(string strName, object objValue) { }
            public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID) { }
        }

        /// <summary>A source that holds the records 1 and 2 and is never asked over the network.</summary>
        class TwoRecSource : DataManager_Shopconnect_Client
        {
            public TwoRecSource() : base(new Shopconnect("http://127.0.0.1:9", "admin", "x", a => { }, a => { }), new DataExClassFactory()) { }
            /// <summary>
            /// Each call builds new objects with IDs 1 and 2.
            /// </summary>
            public override IEnumerable<T> SelectAll<T>() => new[] { 1, 2 }.Select(n => (T)(object)new CacheRec(this) { ID = n });
            public override T CreateDataExObject<T>() => (T)(object)new CacheRec(this);
        }

        [Fact]
        public void DataCache_FirstSelectAll_ReadsTheRecordsOfItsSource()
        {
            // The cache starts empty, so its first SelectAll has to read from TwoRecSource.
            var cache = new ME.EShop.DataCache<CacheRec>(new TwoRecSource());

            Assert.Equal(new[] { 1, 2 }, cache.SelectAll().Select(a => a.ID).OrderBy(a => a).ToArray());
            // SelectByID is answered from the records that the cache read.
            Assert.Equal(2, cache.SelectByID(2).ID);
        }
    }
}
