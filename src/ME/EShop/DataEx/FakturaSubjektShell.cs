/*
 * Wraps an invoice subject for editing together with its firm. The constructor loads the
 * FakturaSubjekt by ID, works on its Clone() or on a new instance when none is found, and wraps
 * its Firma in a FirmaShell. Saving goes firm first, then subject, and deleting removes both.
 */
using FentaNex;
using ME.EShop.Common;
using System.Diagnostics;

namespace ME.EShop.DataEx
{
    public class FakturaSubjektShell : ME.WinForm.IDataObjectBase, FentaNex.Sys.IHasID, FentaNex.Sys.IHasInsert, FentaNex.Sys.IHasUpdate, FentaNex.Sys.IHasDelete
    {
        public FakturaSubjekt FakturaSubjekt { get { return fakturaSubjekt; } }
        public string NazevVzoru { 
            get { return FakturaSubjekt.NazevVzoru; }
            set { FakturaSubjekt.NazevVzoru = value; }
        }

        public FirmaShell FirmaShell { get { return firmaShell; } }

        public FakturaSubjektShell(IDataManager dataSource, FakturaSubjekt fakturaSubjekt)
            : this(dataSource, fakturaSubjekt != null ? fakturaSubjekt.ID : 0) {  }

        private FakturaSubjekt fakturaSubjekt = null;
        private FirmaShell firmaShell = null;

        public FakturaSubjektShell(IDataManager dataSource, int nFakturaSubjektID)
        {
            fakturaSubjekt = dataSource.SelectByID<FakturaSubjekt>(nFakturaSubjektID);
            if (fakturaSubjekt != null) fakturaSubjekt = fakturaSubjekt.Clone();
            else fakturaSubjekt = new FakturaSubjekt(dataSource);

            firmaShell = new FirmaShell(dataSource, fakturaSubjekt.Firma);
            
        }

        public void UpdateSmart()
        {
            firmaShell.UpdateSmart();
            // The firm is saved before it is assigned, so the subject is saved pointing at the
            // firm shell's saved Firma.
            fakturaSubjekt.Firma = firmaShell.Firma;
            fakturaSubjekt.UpdateSmart();
        }
        public void Insert()
        {
            UpdateSmart();
        }

        public void Update()
        {
            UpdateSmart();
        }

        public void Delete()
        {
            // Each part is deleted once and its field set to null, so a second Delete call skips
            // both.
            if (fakturaSubjekt != null)
            {
                fakturaSubjekt.DeleteSmart();
                fakturaSubjekt = null;
            }
            if (firmaShell != null)
            {
                firmaShell.DeleteSmart();
                firmaShell = null;
            }
        }

        public ME.WinForm.IDataObjectBase CloneX()
        {
            Debug.Assert(false, "Unimplemented");
            return null;
        }
        
    public string NazevDoComba
    {
        // The combo text is the firm's name, not the pattern name held in NazevVzoru.
        get { return firmaShell.Nazev; }
    }

        public int ID { get { return 0; } set { } }
    }
}
