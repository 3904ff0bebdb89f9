/*
 * Coordinates one master object with the bridges attached to it: single objects the master refers
 * to, plain child lists and link lists. Bridges are registered through the Add overloads.
 * LoadData, HasChanged and UdateSmart then fan out to all of them, and UdateSmart saves them in a
 * fixed order around the master.
 */
using FentaNex.Sys;
using System.Collections.Generic;
using System.Linq;

namespace ME
{
    public class BridgeShellGroup<TMaster>
        where TMaster : class, IHasUpdateSmart, IHasDeleteSmart
    {
        /// <summary>
        /// Bridges are stored through their non-generic base types, so bridges of different types
        /// fit in one list.
        /// </summary>
        private List<BridgeShellVazbaList> ArrListVazby { get; } = new List<BridgeShellVazbaList>();
        private List<BridgeShellList> ArrListObjects { get; } = new List<BridgeShellList>();
        private List<BridgeShellUpObject> ArrUpObjects { get; } = new List<BridgeShellUpObject>();

        private TMaster master;

        public BridgeShellGroup(TMaster master)
        {
            this.master = master;
        }

        /// <summary>
        /// Replacing the master here does not reach bridges already added, because each one keeps
        /// the master it was constructed with.
        /// </summary>
        public TMaster Master { get => master; set => master = value; }

        public void Add<TObject>(BridgeShellUpObject<TMaster, TObject> up)
            where TObject : IHasChanged, IHasUpdateSmart, IHasID
        {
            ArrUpObjects.Add(up);
        }

        public void Add<TObject>(BridgeShellList<TMaster, TObject> list)
            where TObject : IHasChanged, IHasUpdateSmart, IHasID
        {
            ArrListObjects.Add(list);
        }

        public void Add<TVazba, TObject>(BridgeShellVazbaList<TMaster, TVazba, TObject> list)
            where TVazba : class, IHasChanged, IHasUpdateSmart, IHasDeleteSmart, IHasID
            where TObject : class, IHasChanged, IHasUpdateSmart, IHasDeleteSmart, IHasID
        {
            ArrListVazby.Add(list);
        }

        public void LoadData()
        {
            foreach (var a in ArrUpObjects) a.LoadData();
            foreach (var a in ArrListObjects) a.LoadData();
            foreach (var a in ArrListVazby) a.LoadData();
        }

        public bool HasChanged()
        {
            // Stops at the first bridge that reports a change; the master's own state is not
            // checked.
            if (ArrUpObjects.Any(a => a.HasChanged())) return true;
            if (ArrListObjects.Any(a => a.HasChanged())) return true;
            if (ArrListVazby.Any(a => a.HasChanged())) return true;
            return false;
        }

        /// <summary>
        /// Up objects are saved first and written into the master, so the master is saved with them
        /// already set. Link lists and child lists are saved afterwards, and child lists assign the
        /// master to each child just before saving it.
        /// </summary>
        public void UdateSmart()
        {
            foreach (var a in ArrUpObjects) a.UpdateSmart();
            master.UpdateSmart();
            foreach (var a in ArrListVazby) a.UpdateSmart();
            foreach (var a in ArrListObjects) a.UpdateSmart();
        }
    }
}
