/*
 * Wraps one object that the master refers to. There is nothing to load, and changes are reported
 * from the object itself. On UpdateSmart the object is saved before it is handed to the master
 * through FceSetToMaster, which must be set by then.
 */
using FentaNex.Sys;
using System;

namespace ME
{
    public abstract class BridgeShellUpObject
    {
        public abstract void LoadData();
        public abstract bool HasChanged();
        public abstract void UpdateSmart();
    }

    public class BridgeShellUpObject<TMaster, TObject> : BridgeShellUpObject
        where TObject : IHasChanged, IHasUpdateSmart, IHasID
    {
        private TMaster Master { get; }
        private TObject UpObj { get; }
        public Action<TMaster, TObject> FceSetToMaster { get; set; }

        public TObject Object => UpObj;
        public BridgeShellUpObject(TMaster master, TObject upObj)
        {
            Master = master;
            UpObj = upObj;
        }

        public override void LoadData() { }
        public override bool HasChanged() => UpObj.HasChanged();

        public override void UpdateSmart()
        {
            UpObj.UpdateSmart();
            FceSetToMaster(Master, UpObj);
        }
    }
}
