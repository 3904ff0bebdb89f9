/*
 * Describes a tree and its nodes whose behaviour comes entirely from delegates the caller assigns,
 * with no stored data. TreeSpec reaches the root through FceGetRoot, and each TreeNodeSpec reports
 * its ID, name, root status, change state and children through its own delegates. Clone creates a
 * blank instance and fills it through CopyTo, so a copy calls the same delegates as its source.
 */
using FentaNex;
using FentaNex.Data;
using FentaNex.Net;
using FentaNex.Sys;
using ME.ThirdParty;
using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;


#region CalcControl

namespace ME
{
    public partial class TreeSpec : IHasChanged, IHasStoredValue<TreeSpec>, IHasUpdateSmart, IHasCopyTo<TreeSpec>, IHasClone<TreeSpec>
    {
        public Func<TreeNodeSpec> FceGetRoot { get; set; }



        public Func<bool> FceHasChanged { get; set; }

        public bool HasChanged()
        {
            // FceHasChanged must be assigned first, because invoking a null delegate throws
            // NullReferenceException.
            return this.FceHasChanged();
        }

        public TreeSpec StoredValue()
        {
            // No snapshot is kept, so this returns null.
            return null;
        }

        public void UpdateSmart()
        {
        }

        public void CopyTo(TreeSpec obj)
        {
            // Only the delegate references are copied, so both objects read the same underlying
            // state.
            obj.FceGetRoot = this.FceGetRoot;
            obj.FceHasChanged = this.FceHasChanged;
        }

        public TreeSpec Clone()
        {
            var obj = new TreeSpec();
            this.CopyTo(obj);
            return obj;
        }
    }
    public partial class TreeNodeSpec : IHasChanged, IHasStoredValue<TreeNodeSpec>, IHasClone<TreeNodeSpec>, IHasCopyTo<TreeNodeSpec>
    {

        public Func<bool> FceIsRoot { get; set; }
        public bool IsRoot
        {
            get
            {
                // Runs the delegate on every read, with no caching.
                return FceIsRoot();
            }
        }

        public Func<int> FceGetID { get; set; }
        public Func<bool> FceHasChanged { get; set; }

        public Func<string> FceGetNazev { get; set; }

        public Func<TreeNodeSpec[]> GetAllKids { get; set; }

        public bool HasChanged()
        {
            return this.FceHasChanged();
        }

        public TreeNodeSpec StoredValue()
        {
            return null;
        }

        public void CopyTo(TreeNodeSpec obj)
        {
            obj.FceIsRoot = this.FceIsRoot;
            obj.FceGetID = this.FceGetID;
            obj.FceHasChanged = this.FceHasChanged;
            obj.FceGetNazev = this.FceGetNazev;
            // The children are not cloned, so the copy lists the same nodes.
            obj.GetAllKids = this.GetAllKids;
        }

        public TreeNodeSpec Clone()
        {
            var obj = new TreeNodeSpec();
            this.CopyTo(obj);
            return obj;
        }
    }
}

#endregion
