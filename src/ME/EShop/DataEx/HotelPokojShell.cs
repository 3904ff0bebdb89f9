/*
 * Edits one hotel room together with its base price, seasonal prices, reservations, per-language
 * texts and selected features. The constructor loads the room by ID, works on its Clone() and
 * wraps each price and reservation in its own shell; texts and features go into dictionaries.
 * Edits go only to these in-memory collections until UpdateSmart. That call saves the room, then
 * each child collection in turn, deleting stored children that are no longer kept. Texts for the
 * default language live on the room itself; texts for other languages live in a HotelPokojLangSpec
 * made on first use.
 */
using FentaNex;
using ME.EShop.Common;
using ME.EShop.Data;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace ME.EShop.DataEx
{
    public class HotelPokojShell : ME.WinForm.IDataObjectBase, FentaNex.Sys.IHasID, FentaNex.Sys.IHasInsert, FentaNex.Sys.IHasUpdate, FentaNex.Sys.IHasDelete, ME.WinForm.IShell, FentaNex.Sys.IHasUpdateSmart, FentaNex.Sys.IHasStoredValue<HotelPokojShell>, FentaNex.Sys.IHasChanged, ILangObjectEdit, ILangObject, ME.EShop.Common.IHasIDataManager, IHasLanguage, FentaNex.Sys.IHasNazev
    {
        readonly List<HotelRezervaceShell> ArrRezervaceShell = new List<HotelRezervaceShell>();
        readonly List<HotelCenaPokojeShell> ArrSezonniCenyShell = new List<HotelCenaPokojeShell>();
        /// <summary>
        /// Language texts keyed by language ID. The indexer yields null for a missing language,
        /// which GetLangSpec relies on.
        /// </summary>
        readonly FentaNex.Collections.Generic.SafeDictionary<int, HotelPokojLangSpec> ArrLangSpec = new FentaNex.Collections.Generic.SafeDictionary<int, HotelPokojLangSpec>();
        /// <summary>
        /// Selected features keyed by feature ID; HasChanged compares these keys with the room's
        /// stored features.
        /// </summary>
        readonly FentaNex.Collections.Generic.SafeDictionary<int, HotelVlastnostPokoje> ArrVlastnosti = new FentaNex.Collections.Generic.SafeDictionary<int, HotelVlastnostPokoje>();

        public Language Language => DataSource.Status.CurrentLanguage;

        public ILangObject MasterLangVersion => this;
        public ILangObject[] SlaveLangSpec => null;
        /// <summary>
        /// The shell keeps its language texts itself (GetLangSpec), so no version object is created here.
        /// </summary>
        public ILangObject CreateLanguageVersionAndInsert(Language lang, bool bNastavHodnoty) => throw new NotSupportedException();

        public HotelCenaPokojeShell ZakladniCenaShell { get; } = null;

        public HotelPokoj Pokoj { get; set; } = null;

        public IDataManager DataSource { get; }

        public HotelPokojShell(IDataManager dataSource, HotelPokoj pokoj) : this(dataSource, pokoj != null ? pokoj.ID : 0) { }
        public HotelPokojShell(IDataManager dataSource, int nPokojID)
        {
            DataSource = dataSource;
            Pokoj = dataSource.SelectByID<HotelPokoj>(nPokojID);
            if (Pokoj != null) Pokoj = Pokoj.Clone();
            else Pokoj = new HotelPokoj(dataSource);

            // The base price shell gets the cloned room, so its saved record refers to the room
            // edited here.
            ZakladniCenaShell = new HotelCenaPokojeShell(dataSource, Pokoj.ZakladniCena) { Pokoj = this.Pokoj };

            foreach (var cp in Pokoj.SezonniCeny)
            {
                var shell = new HotelCenaPokojeShell(dataSource, cp);
                ArrSezonniCenyShell.Add(shell);
            }

            foreach (var r in Pokoj.Rezervace)
            {
                var shell = new HotelRezervaceShell(dataSource, r);
                ArrRezervaceShell.Add(shell);
            }

            foreach (var ls in Pokoj.Kids_HotelPokojLangSpec) ArrLangSpec.Add(ls.LanguageID, ls);
            foreach (var vp in Pokoj.Vlastnosti) ArrVlastnosti.Add(vp.ID, vp);
        }

        public void AddSezonniCena()
        {
            // ID 0 makes the shell create a new price record when nothing is stored under it. The
            // record is saved only by UpdateSmart.
            var cena = new HotelCenaPokojeShell(DataSource, 0) { Pokoj = this.Pokoj };
            ArrSezonniCenyShell.Add(cena);
        }
        public void RemoveSezonniCena(HotelCenaPokojeShell cenaShell)
        {
            // Removing the shell only drops it from the list; UpdateSmart deletes the stored
            // record later.
            ArrSezonniCenyShell.Remove(cenaShell);
        }
        public void UpdateSmart()
        {
            // The room is saved before its base price, because the price shell's UpdateSmart reads
            // the stored room by PokojID for its bed counts.
            Pokoj.UpdateSmart();

            ZakladniCenaShell.Pokoj = this.Pokoj;
            ZakladniCenaShell.UpdateSmart();
            // The base price's ID is known only after that save, so the room is saved a second
            // time to store it.
            Pokoj.ZakladniCenaID = ZakladniCenaShell.ID;
            Pokoj.UpdateSmart();

            FentaNex.Collections.Generic.Mnozina<int> ms = new FentaNex.Collections.Generic.Mnozina<int>();
            foreach (var cena in SezonniCenyShell)
            {
                cena.UpdateSmart();
                ms.Add(cena.ID);
            }

            // Stored seasonal prices whose IDs were not collected above were removed from the list
            // and are deleted. Reservations and language texts below follow the same pattern.
            foreach (var cena in Pokoj.SezonniCeny)
            {
                if (!ms.Contains(cena.ID)) cena.DeleteSmart();
            }

            ms = new FentaNex.Collections.Generic.Mnozina<int>();
            foreach (var r in RezervaceShells)
            {
                r.UpdateSmart();
                ms.Add(r.ID);
            }

            foreach (var r in Pokoj.Rezervace)
            {
                if (!ms.Contains(r.ID)) r.DeleteSmart();
            }
            ms = new FentaNex.Collections.Generic.Mnozina<int>();
            foreach (var ls in ArrLangSpec.Values)
            {
                // Each text is tied to the saved room before it is saved itself.
                ls.HotelPokoj = Pokoj;
                ls.UpdateSmart();
                ms.Add(ls.ID);
            }
            foreach (var ls in Pokoj.Kids_HotelPokojLangSpec)
            {
                if (!ms.Contains(ls.ID)) ls.DeleteSmart();
            }

            ms = new FentaNex.Collections.Generic.Mnozina<int>();
            foreach (var vp in ArrVlastnosti.Values)
            {
                // Features are linked through the room instead of being saved one by one; any
                // stored feature whose ID is not selected is unlinked.
                Pokoj.Add(vp);
                ms.Add(vp.ID);
            }
            foreach (var v in Pokoj.Vlastnosti) if (!ms.Contains(v.ID)) Pokoj.Remove(v);
        }



        public HotelCenaPokojeShell[] SezonniCenyShell 
        {
            get { return ArrSezonniCenyShell.ToArray(); }
        }
        public HotelRezervaceShell[] RezervaceShells 
        { 
            get { return ArrRezervaceShell.ToArray(); }
        }

        public string Popis
        {
            get { return Pokoj.Popis; }
            set { Pokoj.Popis = value; }
        }

        public string PopisLang
        {
            get 
            {
                // For the default language GetLangSpec returns null and the room's own Popis is
                // used. For any other language a text record is created if missing, so even
                // reading adds one that UpdateSmart will then save.
                var ls = GetLangSpec(DataSource.Status.CurrentLanguage);
                if (ls != null) return ls.Popis;
                return Pokoj.Popis;
            }
            set
            {
                var ls = GetLangSpec(DataSource.Status.CurrentLanguage);
                if (ls != null) ls.Popis = value;
                else Pokoj.Popis = value;
            }
        }

        public int CisloPokoje 
        {
            get { return Pokoj.CisloPokoje; }
            set { Pokoj.CisloPokoje = value; }
        }
        public int PocetLuzek
        {
            get { return Pokoj.PocetLuzek; }
            set { Pokoj.PocetLuzek = value; }
        }
        public int PocetPristylek
        {
            get { return Pokoj.PocetPristylek; }
            set { Pokoj.PocetPristylek = value; }
        }

        public HotelTypPokoje TypPokoje
        {
            get { return Pokoj.TypPokoje; }
            set { Pokoj.TypPokoje = value; }
        }

        public ImageOriginal Fotografie
        {
            get { return Pokoj.Fotografie; }
            set { Pokoj.Fotografie = value; }
        }

        
        public string Nazev
        {
            get { return Pokoj.Nazev; }
            set { Pokoj.Nazev = value; }
        }

        

        /// <summary>
        /// Lists every feature in the order of GetAllByPoradi, marking the ones this room has.
        /// </summary>
        public ME.EShop.Data.HotelVlastnostSelection[] GetVlastnostiSel()
        {
            var arr = new List<Data.HotelVlastnostSelection>();
            foreach (var vp in HotelVlastnostPokoje.GetAllByPoradi(DataSource))
            {
                var hs = new Data.HotelVlastnostSelection()
                {
                    Vlastnost = vp,
                    Used = ArrVlastnosti.ContainsKey(vp.ID)
                };
                arr.Add(hs);
            }
            return arr.ToArray();
        }
        public void UpdateVlastnostiSel(ME.EShop.Data.HotelVlastnostSelection[] arrSel)
        {
            foreach (var item in arrSel)
            {
                // Only entries whose flag differs from the current state change anything; repeated
                // or unchanged entries are left alone.
                if (item.Used && !MaVlastnost(item.Vlastnost)) AddVlastnost(item.Vlastnost);
                else if (!item.Used && MaVlastnost(item.Vlastnost)) RemoveVlastnost(item.Vlastnost);
            }
        }

        public HotelVlastnostPokoje[] VlastnostiPokoje { get { return ArrVlastnosti.Values.ToArray(); } }

        public bool MaVlastnost(HotelVlastnostPokoje vlast)
        {
            return ArrVlastnosti.ContainsKey(vlast.ID);
        }

        public void AddVlastnost(HotelVlastnostPokoje vlast)
        {
            if (!MaVlastnost(vlast)) ArrVlastnosti.Add(vlast.ID, vlast);
        }

        public void RemoveVlastnost(HotelVlastnostPokoje vlast)
        {
            ArrVlastnosti.Remove(vlast.ID);
        }

        /// <summary>
        /// The price for the given bed count, counted from 1: from the seasonal price whose period
        /// holds the date, else from the base price.
        /// </summary>
        public CenaShell GetCena(DateTime datum, int nPocetLuzek)
        {
            // The first seasonal price in list order whose period holds the date wins, so with
            // overlapping seasons the earlier one applies.
            var sezonni = ArrSezonniCenyShell.FirstOrDefault(a => a.CenaPokoje.ObsahujeDatum(datum));
            // For example, with a season covering the date and nPocetLuzek 2, the season's two-bed
            // line at index 1 is returned. Outside every season the base price's line is returned.
            return (sezonni ?? ZakladniCenaShell).GetCenaProLuzka(nPocetLuzek);
        }

        HotelPokojLangSpec GetLangSpec(Language lang)
        {            
            // The default language never gets a text record, so callers fall back to the room's
            // own fields.
            if (lang.IsDefaultLanguage) return null;
            var ls = ArrLangSpec[lang.ID];
            if (ls == null)
            {
                ls = new HotelPokojLangSpec(DataSource) 
                { 
                    Language = lang,
                    HotelPokoj = Pokoj 
                };
                ArrLangSpec.Add(lang.ID, ls);
            }
            return ls;
        }

        public bool HasChanged()
        {
            if (Pokoj.HasChanged() || ZakladniCenaShell.HasChanged()) return true;
            foreach (var r in RezervaceShells) if (r.HasChanged()) return true;
            foreach (var c in ArrSezonniCenyShell) if (c.HasChanged()) return true;
            foreach (var s in ArrLangSpec.Values) if (s.HasChanged()) return true;

            // Equal counts plus every stored ID being present means the same set. For example,
            // stored {3, 5} against selected {3, 7} has equal counts but 5 is missing, so it
            // reports a change.
            var arrVlastnosti = Pokoj.Vlastnosti;
            if (ArrVlastnosti.Count != arrVlastnosti.Length) return true;
            foreach (var v in arrVlastnosti) 
                if (!ArrVlastnosti.ContainsKey(v.ID)) return true;
            return false;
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
            Pokoj.Delete();
        }

        public ME.WinForm.IDataObjectBase CloneX()
        {
            Debug.Assert(false, "Unimplemented");
            return null;
        }

        public string NazevDoComba
        {
            get { return Pokoj.NazevDoComba; }
        }


        public int ID
        {
            get { return Pokoj.ID; }
            set { }
        }

        public bool NoDefaultLanguageVersion => false;

        public HotelPokojShell StoredValue()
        {
            // Reloads the stored room by this room's ID into a new shell, without the unsaved
            // edits held here.
            return new HotelPokojShell(DataSource, Pokoj);
        }
    }
}
