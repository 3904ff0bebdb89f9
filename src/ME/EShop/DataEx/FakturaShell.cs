/*
 * Wraps one invoice for editing. The constructor loads the Faktura by ID, works on its Clone(),
 * copies its items into a private list and wraps the supplier and customer firms in FirmaShell
 * objects. Callers change header fields through pass-through properties and change items only
 * through AddPolozku and RemovePolozku. UpdateSmart saves the firms first and links their subjects
 * into the invoice. It then saves the invoice, saves each listed item and deletes every stored
 * item no longer in the list.
 */
using ME.EShop.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using FentaNex;

namespace ME.EShop.DataEx
{
    public class FakturaShell : ME.WinForm.IDataObjectBase, FentaNex.Sys.IHasID, FentaNex.Sys.IHasInsert, FentaNex.Sys.IHasUpdate, FentaNex.Sys.IHasDelete
    {
        IDataManager DataSource { get; }

        public Faktura Faktura { get; } 
        /// <summary>
        /// Edited item list. It starts as the stored items and differs from Faktura.Polozky until
        /// UpdateSmart runs.
        /// </summary>
        List<FakturaPolozka> ArrPolozky { get; } = new List<FakturaPolozka>();

        public FirmaShell Dodavatel { get; }
        public FirmaShell Odberatel { get; }

        public bool HasChanged()
        {
            if (Faktura.HasChanged() || Dodavatel.HasChanged() || Odberatel.HasChanged()) return true;
            // A different item count counts as a change even when no single item reports one,
            // which is how pure additions and removals show up.
            if (ArrPolozky.Count != Faktura.Polozky.Length) return true;
            foreach (var polozka in ArrPolozky) if (polozka.HasChanged()) return true;
            return false;
        }

        /// <summary>
        /// Returns a new array on each call, so changing it does not change the invoice; use
        /// AddPolozku and RemovePolozku instead.
        /// </summary>
        public FakturaPolozka[] Polozky => ArrPolozky.ToArray();

        public string CisloFaktury 
        {
            get => Faktura.CisloFaktury;
            set => Faktura.CisloFaktury = value;
        }
        public string VariabilniSymbol 
        {
            get => Faktura.VariabilniSymbol;
            set => Faktura.VariabilniSymbol  = value;
        }
        public string KonstantniSymbol
        {
            get => Faktura.KonstantniSymbol;
            set => Faktura.KonstantniSymbol = value;
        }
        public string SpecifickySymbol
        {
            get => Faktura.SpecifickySymbol;
            set => Faktura.SpecifickySymbol = value;
        }

        public DateTime DatumVystaveni 
        {
            get => Faktura.DatumVystaveni;
            set => Faktura.DatumVystaveni = value;
        }
        public DateTime DatumSplatnosti
        {
            get => Faktura.DatumSplatnosti;
            set => Faktura.DatumSplatnosti = value;
        }
        public DateTime DatumUskutZdanPlneni
        {
            get => Faktura.DatumUskutZdanPlneni;
            set => Faktura.DatumUskutZdanPlneni = value;
        }


        public Currency Currency 
        {
            get => Faktura.Currency;
            set => Faktura.Currency = value;
        }
        public decimal ZbyvaUhradit => Faktura.ZbyvaUhradit;
        /// <summary>
        /// Totals the edited item list rather than the stored items, so unsaved additions and
        /// removals are already counted.
        /// </summary>
        public decimal CelkovaCenaSDPH => Faktura.GetCelkovaCenaSDPH(Polozky);

        public FakturaRada RadaFaktury
        {
            get => Faktura.RadaFaktury;
            set => Faktura.RadaFaktury = value;
        }
        public FakturaZpusobPlatby ZpusobPlatby
        {
            get => Faktura.ZpusobPlatby;
            set => Faktura.ZpusobPlatby = value;
        }
        public FakturaTypPlatby TypPlatby 
        {
            get => Faktura.TypPlatby;
            set => Faktura.TypPlatby = value;
        }

        public bool Odeslano 
        {
            get => Faktura.Odeslano;
            set => Faktura.Odeslano = value;
        }
        public decimal UhrazenoZalohou 
        {
            get => Faktura.UhrazenoZalohou;
            set => Faktura.UhrazenoZalohou = value;
        }
        public string Poznamka 
        {
            get => Faktura.Poznamka;
            set => Faktura.Poznamka = value;
        }

        /// <summary>
        /// Groups items by VAT percentage and sums tax, gross and net per group. For example, two
        /// items at 21% with net 100 and 200 and one at 12% with net 50 give two rows: 21% with
        /// base 300 and 12% with base 50.
        /// </summary>
        public FakturaDanovaPolozka[] DanovePolozky
        {
            get
            {
                var sd = new FentaNex.Collections.Generic.SafeDictionary<decimal, FakturaDanovaPolozka>();
                foreach (var polozka in Polozky)
                {
                    var proc = polozka.Dph.ProcentoDPH;
                    // The indexer yields null for a rate not seen yet, which starts a new group.
                    var dan = sd[proc];
                    if (dan == null)
                    {
                        dan = new FakturaDanovaPolozka();
                        sd[proc] = dan;
                        dan.DPHProc = proc;
                        dan.CurrSymbol = Currency.Symbol;
                    }
                    dan.DPH += polozka.DPH;
                    dan.VcetneDPH += polozka.CenaSDPH;
                    dan.Zaklad += polozka.CenaBezDPH;
                }
                return sd.Values.ToArray();
            }
        }
        /// <summary>
        /// A null invoice passes ID 0, so the other constructor creates a new Faktura when nothing
        /// is found.
        /// </summary>
        public FakturaShell(IDataManager dataSource, Faktura faktura) : this(dataSource, faktura != null ? faktura.ID : 0) { }
        public FakturaShell(IDataManager dataSource, int nFakturaID)
        {
            DataSource = dataSource;
            // Edits are made on the result of Clone() rather than on the instance SelectByID
            // returned.
            Faktura = dataSource.SelectByID<Faktura>(nFakturaID);
            if (Faktura != null) Faktura = Faktura.Clone();
            else Faktura = new Faktura(dataSource);

            foreach (var p in Faktura.Polozky) ArrPolozky.Add(p);
            // GetFirmaStrict turns each invoice subject into the firm wrapped for editing;
            // UpdateSmart later writes the saved subjects back.
            Dodavatel = new FirmaShell(dataSource, Firma.GetFirmaStrict(Faktura.DodavatelSubjekt));
            Odberatel = new FirmaShell(dataSource, Firma.GetFirmaStrict(Faktura.OdberatelSubjekt));
        }
        public void AddPolozku(FakturaPolozka polozka)
        {
            ArrPolozky.Add(polozka);
        }
        public void RemovePolozku(FakturaPolozka polozka)
        {
            ArrPolozky.Remove(polozka);
        }
        /// <summary>
        /// Each entry is removed through List.Remove, so entries not in the list are ignored.
        /// </summary>
        public void RemovePolozky(FakturaPolozka[] arrPolozka)
        {
            foreach (var p in arrPolozka) RemovePolozku(p);
        }
        public void UpdateSmart()
        {
            Dodavatel.UpdateSmart();
            Odberatel.UpdateSmart();
            // The firm shells are saved before their subjects are assigned, so the invoice points
            // at the saved subjects when it is saved next.
            Faktura.DodavatelSubjekt = Dodavatel.SubjektShell.Subjekt;
            Faktura.OdberatelSubjekt = Odberatel.SubjektShell.Subjekt;
            Faktura.UpdateSmart();

            var sl = new SortedList();
            foreach (var polozka in ArrPolozky)
            {
                // Each item is tied to this invoice after the invoice itself is saved, and is then
                // saved on its own.
                polozka.Faktura = Faktura;
                polozka.UpdateSmart();
                // SortedList.Add throws on a duplicate key, so every saved item must end with a
                // distinct ID.
                sl.Add(polozka.ID, true);
            }

            // Stored items whose ID no longer appears in the edited list were removed by the
            // caller and are deleted here.
            foreach (FakturaPolozka polozka in Faktura.Polozky)
            {
                if (!sl.ContainsKey(polozka.ID))
                    polozka.DeleteSmart();
            }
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
            // Deletes the stored items, not the edited list, before removing the invoice row
            // itself with DeleteRaw.
            foreach (var p in Faktura.Polozky) p.DeleteSmart();
            DataSource.DeleteRaw(Faktura);
        }

        public ME.WinForm.IDataObjectBase CloneX()
        {
            Debug.Assert(false, "Unimplemented");
            return null;
        }

        public string NazevDoComba => Faktura.CisloFaktury;

        

        public int ID
        {
            get { return Faktura.ID; }
            set { }
        }
    }

}
