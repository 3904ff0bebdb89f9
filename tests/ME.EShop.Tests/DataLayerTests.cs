using System.Collections.Generic;
using System.Linq;
using FentaNex.Sys;
using ME;
using Xunit;

namespace ME.EShop.Tests
{
    public class DataLayerTests
    {
        /// <summary>
        /// Rec is both the link record and the linked object; HasChanged is false, so only the
        /// list's own changes count.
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
            // The linked objects get their own Store lists, so they never show up in store.
            var objects = new[] { 1, 2, 3 }.Select(n => new Rec { ID = n, Store = new List<Rec>() }).ToArray();
            // The existing link: master 7, target 1.
            store.Add(new Rec { ID = 10, MasterID = 7, TargetID = 1, Store = store });

            var list = new BridgeShellVazbaList<int, Rec, Rec>(7, () => new Rec { Store = store })
            {
                FceGetData = () => store.ToArray(),
                FceGetObject = a => objects.FirstOrDefault(o => o.ID == a.TargetID),
                FceSetMaster = (a, master) => { a.MasterID = master; return true; },
                FceSetSlave = (a, obj) => { a.TargetID = obj.ID; return true; },
                FceDeleteVazba = a => a.DeleteSmart(),
            };
            list.LoadData();
            Assert.False(list.HasChanged());

            // Object 3 is not linked yet, so this adds a link.
            list.AddIfNotExists(objects[2]);
            list.AddIfNotExists(objects[0]); // already linked: ignored
            Assert.True(list.HasChanged());

            list.UpdateSmart();

            // After saving, store holds links to 1 and 3, the new one added once, and every link
            // points at master 7.
            Assert.Equal(new[] { 1, 3 }, store.Select(a => a.TargetID).OrderBy(a => a).ToArray());
            Assert.All(store, a => Assert.Equal(7, a.MasterID));
            // A save leaves the list unchanged again.
            Assert.False(list.HasChanged());
        }
    }
}
