using FentaNex.Sys;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ME
{
    /// <summary>
    /// Non-generic base so link lists with different types can be held in one collection.
    /// </summary>
    public abstract class BridgeShellVazbaList
    {
        public abstract void LoadData();
        public abstract bool HasChanged();
        public abstract void UpdateSmart();
    }

    /// <summary>
    /// M:N list of a master: the objects joined to it through link records (TVazba). The form edits
    /// the objects; on save a link is made for each added object and removed for each dropped one.
    /// </summary>
    public class BridgeShellVazbaList<TMaster, TVazba, TObject> : BridgeShellVazbaList
        where TVazba : class, IHasChanged, IHasUpdateSmart, IHasDeleteSmart, IHasID
        where TObject : class, IHasChanged, IHasUpdateSmart, IHasDeleteSmart, IHasID
    {
        private TMaster Master { get; }
        private Func<TVazba> FceCreateVazba { get; }

        public Func<IEnumerable<TVazba>> FceGetData { get; set; }
        public Func<TVazba, TObject> FceGetObject { get; set; }
        /// <summary>Sets the master into a link; false means the link cannot be stored.</summary>
        public Func<TVazba, TMaster, bool> FceSetMaster { get; set; }
        /// <summary>Sets the joined object into a link; false means the link cannot be stored.</summary>
        public Func<TVazba, TObject, bool> FceSetSlave { get; set; }
        public Action<TVazba> FceInitVazba { get; set; }
        public Action<TVazba> FceDeleteVazba { get; set; }

        private List<TVazba> ListVazby { get; set; } = new List<TVazba>();
        private List<TObject> ListObjects { get; set; } = new List<TObject>();
        public TObject[] Objects => ListObjects.ToArray();

        public BridgeShellVazbaList(TMaster master, Func<TVazba> fceCreateVazba)
        {
            Master = master;
            FceCreateVazba = fceCreateVazba;
        }

        /// <summary>
        /// Identity is by ID only, so a second object with an existing ID is ignored.
        /// </summary>
        public void AddIfNotExists(TObject obj)
        {
            if (ListObjects.Any(a => a.ID == obj.ID)) return;
            ListObjects.Add(obj);
        }

        /// <summary>
        /// Reads the stored links and the objects they join.
        /// </summary>
        public override void LoadData()
        {
            ListVazby = new List<TVazba>(FceGetData());
            ListObjects = ListVazby.Select(FceGetObject).Where(a => a != null).ToList();
        }

        /// <summary>
        /// Changed when the set of joined object IDs differs from the stored links.
        /// </summary>
        public override bool HasChanged()
        {
            var stored = FceGetData().Select(FceGetObject).Where(a => a != null).Select(a => a.ID).OrderBy(a => a);
            var now = ListObjects.Select(a => a.ID).OrderBy(a => a);
            return !stored.SequenceEqual(now);
        }

        /// <summary>
        /// Links whose object was dropped are deleted; each added object gets a new link joined to
        /// the master. Runs after the master is saved, so its ID is known.
        /// </summary>
        public override void UpdateSmart()
        {
            foreach (TVazba vazba in ListVazby.ToArray())
            {
                TObject obj = FceGetObject(vazba);
                if (obj == null || !ListObjects.Any(a => a.ID == obj.ID))
                {
                    FceDeleteVazba(vazba);
                    ListVazby.Remove(vazba);
                }
            }

            foreach (TObject obj in ListObjects)
            {
                if (ListVazby.Any(v => FceGetObject(v)?.ID == obj.ID)) continue;

                TVazba vazba = FceCreateVazba();
                FceInitVazba?.Invoke(vazba);
                if (!FceSetMaster(vazba, Master)) continue;
                if (!FceSetSlave(vazba, obj)) continue;
                vazba.UpdateSmart();
                ListVazby.Add(vazba);
            }
        }
    }
}
