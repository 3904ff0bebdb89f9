/*
 * Keeps an editable in-memory list of child objects that belong to a master. LoadData snapshots
 * what FceGetData returns, and callers then add, find or remove entries by ID. HasChanged compares
 * the list against a fresh FceGetData call, and UpdateSmart assigns the master to each remaining
 * child through FceSetMaster and saves it. Both delegates must be set before these calls.
 */
using FentaNex.Sys;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ME
{
    public abstract class BridgeShellList
    {
        public abstract void LoadData();
        public abstract bool HasChanged();
        public abstract void UpdateSmart();
    }

    public class BridgeShellList<TMaster, TObject> : BridgeShellList
        where TObject : IHasChanged, IHasUpdateSmart, IHasID
    {
        private TMaster Master { get; }
        public Func<IEnumerable<TObject>> FceGetData { get; set; }
        public Action<TObject, TMaster> FceSetMaster { get; set; }

        private List<TObject> ListData { get; set; } = new List<TObject>();
        /// <summary>
        /// Returns a new array, so changes to it do not affect the list.
        /// </summary>
        public TObject[] Objects => ListData.ToArray();

        public BridgeShellList(TMaster master) => this.Master = master;

        public TObject Find(Func<TObject, bool> funVyhovuje)
        {
            // Returns the first match in list order, or the default of TObject when nothing
            // matches.
            foreach (TObject a in ListData) if (funVyhovuje(a)) return a;
            return default;
        }

        public void Add(TObject obj) => ListData.Add(obj);

        public void AddIfNotExists(TObject obj)
        {
            // Matching is by ID, so a different instance carrying an existing ID is not added.
            TObject objRem = FindObject(obj);
            if (objRem != null) return;
            ListData.Add(obj);
        }

        public void Remove(TObject obj)
        {
            // Removes the held instance with the same ID, which need not be the instance passed
            // in.
            var objRem = FindObject(obj);
            if (objRem != null) ListData.Remove(objRem);
        }

        private TObject FindObject(TObject obj) => ListData.FirstOrDefault(a => a.ID == obj.ID);

        public override void LoadData() => ListData = new List<TObject>(FceGetData());

        public override bool HasChanged()
        {
            // Calls FceGetData again on every check. A different count, or any held object
            // reporting a change, counts as changed.
            if (ListData.Count != FceGetData().Count()) return true;
            if (ListData.Any(a => a.HasChanged())) return true;
            return false;
        }

        public override void UpdateSmart()
        {
            foreach (TObject obj in ListData)
            {
                FceSetMaster(obj, Master);
                obj.UpdateSmart();
            }
        }
    }
}
