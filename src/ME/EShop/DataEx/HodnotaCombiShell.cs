/*
 * Wraps an IHodnotaShell, which is either a plain HodnotaShell or a HodnotaVyctovaCombo, behind
 * IDataObjectBase, and swaps that inner shell when its value changes. On an enumerated property,
 * setting ValueLang replaces the shell with a combo for the matching enumerated value. On a plain
 * property, the shared Hodnota is edited in place only when this is its sole use. Otherwise a new
 * Hodnota is inserted and the shell is pointed at it. Insert, Update and UpdateSmart all end in
 * Shell.UpdateSmart.
 */
using ME.DataGridEx;
using ME.EShop.Common;
using ME.WinForm;
using System;
using System.Windows.Forms;
using FentaNex.Sys;
using System.Diagnostics;

namespace ME.EShop.DataEx
{
    // Existující Hodnota nebo HodnotaVyctova
    //================================================================
    [DebuggerDisplay("{DebugText}")]
    public class HodnotaCombiShell : IDataObjectBase
    {
        IDataManager DataSource { get; }

        string DebugText
        {
            get
            {
                // Without a property the debugger shows only the type name, since the name and
                // value need Vlastnost.
                if (Vlastnost == null) return GetType().FullName;
                return string.Format("{0}: {1}", this.Vlastnost.NazevLang, ValueLang);
            }
        }
        public IHodnotaShell Shell { get; set; }
        public bool HasChanged() => Shell.HasChanged();
        public bool JeVyctova
        {
            get => Shell.JeVyctova;
        }
        public object ValueLang
        {
            get
            {
                return Shell.ValueLang;
            }
            set
            {
                if (JeVyctova)
                {
                    // If no enumerated value matches, the assignment does nothing and the current
                    // shell stays.
                    HodnotaVyctova hv = Vlastnost.FindHodnotaVyctovaByValue(value);
                    if (hv != null) Shell = new HodnotaVyctovaCombo(hv,false);
                }
                else
                {
                    HodnotaShell hds = (Shell as HodnotaShell);
                    if (hds.ValueLang == value) return;
                    // UsedCount tells how many places use this Hodnota. With a count of 1 only
                    // this one does, so it is edited directly. With a count of 3, a new Hodnota is
                    // created so that the other two keep the old value.
                    int nCnt = hds.Hodnota.UsedCount;
                    if (nCnt == 1)
                    {
                        hds.ValueLang = value;
                    }
                    else
                    {
                        Hodnota nh = new Hodnota(DataSource);
                        nh.Vlastnost = this.Vlastnost;
                        nh.Value = value;
                        // The new value is written to storage at once, before any Update call on
                        // this object.
                        nh.Insert();
                        Shell = new HodnotaShell(DataSource , nh);
                    }
                }
   
            }
        }
        public Vlastnost Vlastnost
        {
            get
            {
                return Shell.Vlastnost;
            }
            set
            {
                Shell.Vlastnost = value;
            }
        }
        //========================================
        public HodnotaCombiShell(IDataManager dataSource, IHodnotaShell shell)
        {
            // Keeps a clone of the given shell, not the instance the caller passed.
            this.Shell = shell.Clone();
            DataSource = dataSource;
        }
        public HodnotaCombiShell(IDataManager dataSource, HodnotaVyctovaCombo hodnotaVyctovaCombo)
        {
            this.Shell = hodnotaVyctovaCombo.Clone();
            DataSource = dataSource;
        }

        public HodnotaCombiShell Duplicate()
        {
            // A plain shell is duplicated through HodnotaShell.Duplicate. Any other shell is
            // passed to the constructor, which clones it.
            if (this.Shell is HodnotaShell)
            {
                HodnotaShell shell = (this.Shell as HodnotaShell).Duplicate();

                return new HodnotaCombiShell(this.DataSource, shell);
            }
            else
                return new HodnotaCombiShell(this.DataSource, Shell);
        }
        public void UpdateSmart() => Shell.UpdateSmart();
        /// <summary>
        /// Insert and Update behave like UpdateSmart, so the shell decides whether to insert or
        /// update.
        /// </summary>
        public void Insert() => Shell.UpdateSmart();
        public void Update()
        {
            Shell.UpdateSmart();
        }
        public void Delete() => Shell.Delete();
        public IDataObjectBase CloneX()
        {
            System.Diagnostics.Debug.Assert(false, "Unimplemented"); return null;
        }
        public string NazevDoComba
        {
            get { return Convert.ToString(ValueLang); }
        }
        /// <summary>
        /// Always reports 0, and setting ID has no effect.
        /// </summary>
        public int ID { get { return 0; } set { } }
    }
}
