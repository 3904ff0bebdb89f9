/*
 * Edits one room price record together with its per-bed and per-extra-bed price lines, each held
 * as a CenaShell at the index of its count minus one. FillDataGrid lays the shells out as grid
 * rows, with columns built from the bed counts. SuckDataGrid reads the edited cells back into the
 * same shells by column name and row position. UpdateSmart saves every line and writes it back
 * into the record by index. It then deletes stored lines no longer referenced, fills unset dates
 * and saves the record last.
 */
using ME.EShop.Common;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using ME.DataGridEx;
using System.Data;
using FentaNex;

namespace ME.EShop.DataEx
{ 
    public class HotelCenaPokojeShell : ME.WinForm.IDataObjectBase, FentaNex.Sys.IHasID, FentaNex.Sys.IHasInsert, FentaNex.Sys.IHasUpdate, FentaNex.Sys.IHasDelete, ME.WinForm.IShell, FentaNex.Sys.IHasUpdateSmart, FentaNex.Sys.IHasStoredValue<HotelCenaPokojeShell>, FentaNex.Sys.IHasClone<HotelCenaPokojeShell>, FentaNex.Sys.IHasCopyTo<HotelCenaPokojeShell>
    {
        IDataManager DataSource { get; }

        /// <summary>
        /// One shell per bed price, with index 0 for one bed, built once from CenyLuzek.
        /// </summary>
        CenaShell[] ArrCenyLuzekShell { get; }

        CenaShell[] ArrCenyPristylekShell { get; }

        public bool HasChanged()
        {
            if (cenaPokoje.HasChanged()) return true;
            foreach (var c in CenyLuzekShell) if (c.HasChanged()) return true;
            foreach (var c in CenyPristylekShell) if (c.HasChanged()) return true;
            return false;
        }

        public HotelPokoj Pokoj 
        { 
            get { return cenaPokoje.Pokoj; }
            set { cenaPokoje.Pokoj = value; }
        }

        public DateTime PlatiOd 
        { 
            get { return cenaPokoje.PlatiOd; }
            set { cenaPokoje.PlatiOd = value; }
        }

        public DateTime PlatiDo
        {
            get { return cenaPokoje.PlatiDo; }
            set { cenaPokoje.PlatiDo = value; }
        }

        public CenaShell[] CenyLuzekShell { get { return ArrCenyLuzekShell; } }
        public CenaShell[] CenyPristylekShell { get { return ArrCenyPristylekShell; } }

        public HotelCenaPokoje CenaPokoje { get { return cenaPokoje; } set { cenaPokoje = value; } }

        public static void SuckDataGrid(HotelCenaPokojeShell[] arrShell, int nLuzek, int nPristylek, bool bShowDatum, DataGridView dataGrid)
        {
            // Row i is read into shell i, so the grid must keep the row order FillDataGrid added
            // and use the same nLuzek, nPristylek and bShowDatum.
            Debug.Assert(dataGrid.Rows.Count == arrShell.Length);
            for (var i = 0; i < arrShell.Length; i++)
            {
                var row = dataGrid.Rows[i];
                var shell = arrShell[i];
                SuckDataRow(shell, nLuzek, nPristylek, bShowDatum, row);
            }
        }

        private static void SuckDataRow(HotelCenaPokojeShell shell, int nLuzek, int nPristylek, bool bShowDatum, DataRow row)
        {
            // Every price read from the grid is set through SetCenaSDPH with the CZK currency.
            var curr = Currency.CZK(shell.DataSource);
            if (bShowDatum)
            {
                shell.PlatiOd = (DateTime)row["Platí od:"];
                shell.PlatiDo = (DateTime)row["Platí do:"];
            }
            else
            {
                // Without date columns the price gets a fixed early start and DateTime.MaxValue as
                // its end, so its period is open-ended.
                shell.PlatiOd = new DateTime(2000, 1, 1);
                shell.PlatiDo = DateTime.MaxValue;
            }
            for (var nLuzka = 1; nLuzka <= nLuzek; nLuzka++)
            {
                // Column names must match those FillDataGrid builds; with nLuzek 2 the cells "1
                // Lůž.:" and "2 Lůž.:" go to indexes 0 and 1.
                var strSloupec = nLuzka.ToString() + " Lůž.:";
                // This is an unboxing cast, so a cell holding DBNull or a non-decimal value throws
                // InvalidCastException.
                var cena = (decimal)row[strSloupec];
                shell.CenyLuzekShell[nLuzka - 1].SetCenaSDPH(curr, null, cena);
            }

            for (var nPristylky = 1; nPristylky <= nPristylek; nPristylky++)
            {
                var strSloupec = nPristylky.ToString() + " Přist.:";
                var cena = (decimal)row[strSloupec];
                shell.CenyPristylekShell[nPristylky - 1].SetCenaSDPH(curr, null, cena);
            }
        }

        public static void FillDataGrid(HotelCenaPokojeShell[] arrShell, int nLuzek, int nPristylek, bool bShowDatum, DataGridView dataGrid)
        {
            // Columns go in a fixed order: dates, bed prices, extra-bed prices, then the shell
            // object itself. Each row below adds its values in the same order.
            dataGrid.EnterDesignMode();
            if (bShowDatum)
            {
                dataGrid.AddDateTimeColumn("Platí od:", 80, true);
                dataGrid.AddDateTimeColumn("Platí do:", 80, true);
            }
            for (var nLuzka = 1; nLuzka <= nLuzek; nLuzka++)
            {
                var strSloupec = nLuzka.ToString() + " Lůž.:";
                dataGrid.AddDecimalColumn(strSloupec, 60, "N0", true, true);
            }
            for (var nPristylky = 1; nPristylky <= nPristylek; nPristylky++)
            {
                var strSloupec = nPristylky.ToString() + " Přist.:";
                dataGrid.AddDecimalColumn(strSloupec, 60, "N0", true, true);
            }
            dataGrid.AddObjectColumn(typeof(HotelCenaPokojeShell));
            dataGrid.FinishDesignMode();

            foreach (var hcp in arrShell)
            {
                var list = new List<dynamic>();
                if (bShowDatum)
                {
                    list.Add(hcp.PlatiOd);
                    list.Add(hcp.PlatiDo);
                }
                var luzka = hcp.CenyLuzekShell;
                // Each shell needs at least nLuzek bed lines and nPristylek extra-bed lines, or
                // the index throws.
                for (var i = 0; i < nLuzek; i++) list.Add(luzka[i].CenaSDPH_ForWeb);
                var pristylky = hcp.CenyPristylekShell;
                for (var i = 0; i < nPristylek; i++) list.Add(pristylky[i].CenaSDPH_ForWeb);
                // The shell itself fills the object column added last.
                list.Add(hcp);
                dataGrid.AddRowObjects(list.ToArray());
            }
        }

        /// <summary>
        /// Passes only the ID, so the record is reloaded from the data source rather than taken
        /// from the argument; a null record means ID 0.
        /// </summary>
        public HotelCenaPokojeShell(IDataManager dataSource, HotelCenaPokoje cenaPokoje)
            : this(dataSource, cenaPokoje != null ? cenaPokoje.ID : 0) { }

        private HotelCenaPokoje cenaPokoje = null;

        public HotelCenaPokojeShell(IDataManager dataSource, int nCenaID) 
        {
            this.DataSource = dataSource;
            cenaPokoje = dataSource.SelectByID<HotelCenaPokoje>(nCenaID);
            // The shell edits the result of Clone(), and a new record is created when nothing is
            // found.
            if (cenaPokoje != null) cenaPokoje = cenaPokoje.Clone();
            else cenaPokoje = new HotelCenaPokoje(dataSource);

            this.ArrCenyLuzekShell = GetCenyShell(cenaPokoje.CenyLuzek);
            this.ArrCenyPristylekShell = GetCenyShell(cenaPokoje.CenyPristylek);
        }


        /// <summary>
        /// Builds one CenaShell per Cena at the same index, keeping the count-minus-one layout.
        /// </summary>
        private CenaShell[] GetCenyShell(Cena[] arrCeny)
        {
            var arr = new CenaShell[arrCeny.Length];
            for (int i = 0; i < arrCeny.Length; i++)
            {
                var c = arrCeny[i];
                arr[i] = new CenaShell(DataSource, c);
            }
            return arr;
        }

        /// <summary>
        /// The count minus one is used as the array index, so index 0 holds the one-bed price, the
        /// same layout SuckDataRow writes.
        /// </summary>
        public CenaShell GetCenaProLuzka(int nPocetLuzek)
        {
            // A count of 0, or one above the number of lines, throws IndexOutOfRangeException.
            return ArrCenyLuzekShell[nPocetLuzek - 1];
        }
        public void UpdateSmart()
        {
            // The stored room gives the bed and extra-bed counts. The room must already be stored
            // under PokojID, since a null result would fail at pokoj.PocetLuzek.
            var pokoj = DataSource.SelectByID<HotelPokoj>(cenaPokoje.PokojID);
            var ms = new FentaNex.Collections.Generic.Mnozina<int>();
            var arrLuzka = CenyLuzekShell;
            for (var i = 0; i < arrLuzka.Length; i++)
            {
                var shell = arrLuzka[i];
                shell.UpdateSmart();
                // Each line is saved before it is set into the record, and its ID is collected.
                cenaPokoje.SetCenaLuzka(i, shell.Cena);
                ms.Add(shell.ID);
            }
            // Stored bed lines, up to the room's bed count, whose IDs were not collected above are
            // deleted.
            foreach (var cena in cenaPokoje.GetCenyLuzek(pokoj.PocetLuzek))
            {
                if (!ms.Contains(cena.ID)) cena.DeleteSmart();
            }

            ms = new FentaNex.Collections.Generic.Mnozina<int>();
            var arrPristylky = CenyPristylekShell;
            // Only the first pokoj.PocetPristylek extra-bed shells are saved, so the count comes
            // from the stored room, not from the array length.
            for (var i = 0; i < pokoj.PocetPristylek; i++)
            {
                var shell = arrPristylky[i];
                shell.UpdateSmart();
                cenaPokoje.SetCenaPristylky(i, shell.Cena);
                ms.Add(shell.ID);
            }
            foreach (var cena in cenaPokoje.GetCenyPristylek(pokoj.PocetPristylek))
            {
                if (!ms.Contains(cena.ID)) cena.DeleteSmart();
            }

            // DateTime.MinValue marks an unset date. An unset start gets a fixed default and an
            // unset end gets DateTime.MaxValue before the record is saved last.
            if (cenaPokoje.PlatiOd == DateTime.MinValue) cenaPokoje.PlatiOd = new DateTime(2015, 1, 1);
            if (cenaPokoje.PlatiDo == DateTime.MinValue) cenaPokoje.PlatiDo = DateTime.MaxValue;
            cenaPokoje.UpdateSmart();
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
            cenaPokoje.Delete();
        }

        public ME.WinForm.IDataObjectBase CloneX()
        {
            Debug.Assert(false, "Unimplemented");
            return null;
        }

        public string NazevDoComba
        {
            get { return cenaPokoje.NazevDoComba; }
        }


        public int ID
        {
            get { return cenaPokoje.ID; }
            set 
            {
            }
        }

        /// <summary>
        /// Builds a fresh shell from the stored record with this ID, leaving out any unsaved edits
        /// in this shell.
        /// </summary>
        public HotelCenaPokojeShell StoredValue()
        {
            return new HotelCenaPokojeShell(DataSource, CenaPokoje);
        }

        /// <summary>
        /// A shell over a copy of the edited price, with the price lines built from that copy.
        /// </summary>
        public HotelCenaPokojeShell Clone() => new HotelCenaPokojeShell(DataSource, cenaPokoje.Clone(), true);

        /// <summary>
        /// Takes the given record as it is, without reloading, and wraps its price lines.
        /// </summary>
        private HotelCenaPokojeShell(IDataManager dataSource, HotelCenaPokoje cenaPokojeClone, bool bClone)
        {
            this.DataSource = dataSource;
            cenaPokoje = cenaPokojeClone;
            this.ArrCenyLuzekShell = GetCenyShell(cenaPokoje.CenyLuzek);
            this.ArrCenyPristylekShell = GetCenyShell(cenaPokoje.CenyPristylek);
        }

        /// <summary>
        /// Copies the edited price values into the target's price.
        /// </summary>
        public void CopyTo(HotelCenaPokojeShell target) => cenaPokoje.CopyTo(target.cenaPokoje);
    }

}
