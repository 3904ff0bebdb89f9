/*
 * Wraps an invoice (FakturaUni) together with working lists of item rows and per-VAT-rate summary
 * rows. A shell can start as a new blank invoice, from a stored invoice, or from an order
 * shipment. Items are edited in Polozky, and AktualizujDanovePolozky regroups them by VAT
 * percentage into the summary rows. UpdateSmart recomputes those rows, saves the invoice, items
 * and summaries, and deletes stored rows that are no longer in the working lists.
 * GenerateCisloFaktury numbers the invoice from a yearly series and the first unused sequence
 * number found in storage, so Faktura must exist before it is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FentaNex.Collections.Generic;
using FentaNex.Sys;
using Class = ME.EShop.DataEx.FakturaUniShell;
using ClassInner = ME.EShop.DataEx.FakturaUni;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
   public partial class FakturaUniShell : IHasChanged, IHasStoredValue<Class>, IHasUpdateSmart, IHasCopyTo<Class>
   {
      /// <summary>
      /// Used when searching stored invoices for a free number and when creating rows from a
      /// shipment.
      /// </summary>
      IDataManager dataSource;

      public FakturaUni Faktura { get; private set; }

      /// <summary>
      /// Summary rows, with at most one row for each VAT rate, as AddDanovaPolozka enforces.
      /// </summary>
      List<FakturaUniDanovaPolozka> arrDanovePolozky;

      public List<FakturaUniPolozka> Polozky { get; private set; }

      /// <summary>
      /// Each read returns a new array. Loops over it can therefore remove rows from
      /// arrDanovePolozky, but the row objects themselves are shared.
      /// </summary>
      public FakturaUniDanovaPolozka[] DanovePolozky { get { return this.arrDanovePolozky.ToArray(); } }
      /// <summary>
      /// Builds a new dictionary keyed by rate on every read, so keep the result rather than
      /// calling this repeatedly inside a loop.
      /// </summary>
      public SafeDictionary<decimal, FakturaUniDanovaPolozka> DanovePolozkyPodleSazby
      {
         get
         {
            SafeDictionary<decimal, FakturaUniDanovaPolozka> dict = new SafeDictionary<decimal, FakturaUniDanovaPolozka>();
            foreach (FakturaUniDanovaPolozka pol in this.DanovePolozky)
               dict[pol.SazbaDPHProc] = pol;

            return dict;
         }
      }

      public void UpdateSmart()
      {
         // Runs first so that the summary rows saved below match the current items.
         AktualizujDanovePolozky();

         this.Faktura.UpdateSmart();
         foreach (FakturaUniPolozka pol in this.Polozky)
         {
            // Each item is pointed at this invoice before saving. Rows built from a shipment have
            // no invoice set until this point.
            pol.FakturaUni = this.Faktura;
            pol.UpdateSmart();
         }

         // vymazat zbytecne
         foreach (FakturaUniPolozka pol in this.Faktura.Polozky.JustInTheFirst(this.Polozky, a => a.ID))
            pol.DeleteSmart();

         foreach (var pol in this.DanovePolozky)
         {
            pol.FakturaUni = this.Faktura;
            pol.UpdateSmart();
         }

         // Stored VAT rows that AktualizujDanovePolozky dropped, as no item is left at their rate,
         // are deleted too.
         foreach (FakturaUniDanovaPolozka pol in this.Faktura.DanovePolozky.JustInTheFirst(this.DanovePolozky, a => a.ID))
            pol.DeleteSmart();
      }


      public void AddDanovaPolozka(FakturaUniDanovaPolozka pol)
      {
         // Throws when a row with the same SazbaDPHProc already exists, which keeps one summary
         // row per rate.
         if (this.arrDanovePolozky.Exists(a => a.SazbaDPHProc == pol.SazbaDPHProc))
            throw new Exception("AddDanovaPolozka() - duplicitní sazba");
         this.arrDanovePolozky.Add(pol);
      }



      /// <summary>
      /// Sums CenaBezDPH, DPH and CenaSDPH of all items for each ProcentoDPH. An existing row takes
      /// its rate's sums, and a row whose three sums are all zero is dropped. Rates that no row
      /// claimed get new rows. For example, items at 21 with 100/21/121 and 50/10.5/60.5 set an
      /// existing 21 row to 150/31.5/181.5. A 15 item of 200/30/230 with no row adds a new 15 row.
      /// </summary>
      public void AktualizujDanovePolozky()
      {
         MultiCounterDecimal<decimal> arrCenaBezDPH = new MultiCounterDecimal<decimal>();
         MultiCounterDecimal<decimal> arrDPH = new MultiCounterDecimal<decimal>();
         MultiCounterDecimal<decimal> arrCenaSDPH = new MultiCounterDecimal<decimal>();


         foreach (FakturaUniPolozka pol in this.Polozky)
         {
            arrCenaBezDPH.Add(pol.ProcentoDPH, pol.CenaBezDPH);
            arrDPH.Add(pol.ProcentoDPH, pol.DPH);
            arrCenaSDPH.Add(pol.ProcentoDPH, pol.CenaSDPH);
         }

         // Iterates a copy because rows are removed from arrDanovePolozky inside the loop.
         foreach (FakturaUniDanovaPolozka ffp in this.DanovePolozky.ToArray())
         {
            decimal procDPH = ffp.SazbaDPHProc;
            decimal c = arrDPH[procDPH];
            decimal d = arrCenaBezDPH[procDPH];
            decimal e = arrCenaSDPH[procDPH];
            if (d == 0 && c == 0 && e == 0)
               this.arrDanovePolozky.Remove(ffp);
            else
            {
               ffp.DPH = c;
               ffp.CelkemBezDPH = d;
               ffp.CelkemSDPH = e;

               // Removing a claimed rate from the counters means the next loop creates rows only
               // for rates without an existing row.
               arrDPH.Remove(procDPH);
               arrCenaBezDPH.Remove(procDPH);
               arrCenaSDPH.Remove(procDPH);
            }
         }



         // pridat nove v arr, mezi arrDanovePolozky
         foreach (var procDPH in arrCenaBezDPH.Keys)
         {
            decimal c = arrDPH[procDPH];
            decimal d = arrCenaBezDPH[procDPH];
            decimal e = arrCenaSDPH[procDPH];

            FakturaUniDanovaPolozka ffp = new FakturaUniDanovaPolozka(this.Faktura) { DPH = c, CelkemBezDPH = d, CelkemSDPH = e, SazbaDPHProc = procDPH };
            this.arrDanovePolozky.Add(ffp);
         }


      }



      public bool HasChanged()
      {
         // Checks the invoice, then the items, then the summary rows, and stops at the first
         // change it finds.
         if (this.Faktura.HasChanged())
            return true;
         if (this.Polozky.Exists(a => a.HasChanged()))
            return true;
         if (this.DanovePolozky.Any(array => array.HasChanged()))
            return true;



         return false;
      }

      public Class StoredValue()
      {
         // Builds a shell from the invoice's stored state; that constructor reloads the item and
         // summary rows and recomputes the summaries.
         return new FakturaUniShell(this.Faktura.StoredValue());
      }

      /// <summary>
      /// Copies the invoice values and its item and VAT rows into the target.
      /// </summary>
      public void CopyTo(Class target)
      {
         this.Faktura.CopyTo(target.Faktura);
         // The target gets new lists that hold the same row objects, so editing a row through
         // either shell changes it for both.
         target.Polozky = new List<FakturaUniPolozka>(this.Polozky);
         target.arrDanovePolozky = new List<FakturaUniDanovaPolozka>(this.arrDanovePolozky);
      }



      public FakturaUniShell(IDataManager dataSource)
      {
         CommonInit(dataSource);

         this.Faktura = new FakturaUni(dataSource);
        // Must run after Faktura is created, because it writes the series, numbers and header into
        // Faktura.
        GenerateCisloFaktury();
         this.Faktura.DatumVystaveni = DateTime.Today;
         this.Faktura.DatumUskutecneniPlneni = DateTime.Today;
         // The due date is 14 days after the issue date.
         this.Faktura.DatumSplatnosti = DateTime.Today.AddDays(14);
      }

      public FakturaUniShell(FakturaUni faktura)
      {
         CommonInit(this.dataSource);

         // Edits go to a clone of the invoice, while the item and summary rows are taken from the
         // passed invoice, and the summaries are then recomputed from those items.
         this.Faktura = faktura.Clone();

         this.Polozky.AddRange(faktura.Polozky);

         this.arrDanovePolozky.AddRange(faktura.DanovePolozky);
         this.AktualizujDanovePolozky();
      }


      public FakturaUniShell(ObjednavkaExpedice expedice)
      {
         this.dataSource = expedice.DataSource;
         CommonInit(this.dataSource);
         this.Faktura = new FakturaUni(this.dataSource) { DatumVystaveni = DateTime.Today, DatumUskutecneniPlneni = DateTime.Today, DatumSplatnosti = DateTime.Today.AddDays(14), ObjednavkaCislo = expedice.Objednavka.CisloObjednavky.ToStr(), ObjednavkaDatum = expedice.Objednavka.DatumVznikuObjednavky };

         LoadDodavatel();
         GenerateCisloFaktury();

         // Runs after numbering and the supplier data, and fills in the customer, the items and
         // the totals.
         LoadExpediceData(expedice);
      }


      /// <summary>
      /// Copies customer and delivery fields from the order and adds one item per shipment line.
      /// Shipping and payment become single-quantity items only when their net price is above zero.
      /// The invoice totals come from the shipment's own totals, not from the summed items.
      /// </summary>
      void LoadExpediceData(ObjednavkaExpedice expedice)
      {
         Objednavka ob = expedice.Objednavka;
         this.Faktura.Odberatel_Nazev1 = ob.Jmeno + " " + ob.Prijmeni;
         this.Faktura.Odberatel_Nazev2 = ob.Firma;
         this.Faktura.Odberatel_Ulice = ob.Ulice;
         this.Faktura.Odberatel_CisloPopisne = ob.CisloPopisne;
         this.Faktura.Odberatel_Mesto = ob.Obec;
         this.Faktura.Odberatel_PSC = ob.PSC;
         this.Faktura.Odberatel_IC = ob.IC;
         this.Faktura.Odberatel_DIC = ob.DIC;

         this.Faktura.Odberatel_Dodaci_Nazev1 = ob.DodaciJmeno + " " + ob.DodaciPrijmeni;
         this.Faktura.Odberatel_Dodaci_Nazev2 = ob.DodaciFirma;
         this.Faktura.Odberatel_Dodaci_Ulice = ob.DodaciUlice;
         this.Faktura.Odberatel_Dodaci_CisloPopisne = ob.DodaciCisloPopisne;
         this.Faktura.Odberatel_Dodaci_Mesto = ob.DodaciObec;
         this.Faktura.Odberatel_Dodaci_PSC = ob.DodaciPSC;

         this.Faktura.ObjednavkaCislo = ob.CisloObjednavky.ToStr();
         this.Faktura.ObjednavkaDatum = ob.DatumVznikuObjednavky;
         foreach (ObjednavkaExpedicePolozka poz in expedice.Polozky)
         {
            PolozkaObjednavky pol = poz.PolozkaObjednavky;
            pol.Cisteni();
            this.Polozky.Add(new FakturaUniPolozka(this.dataSource) { Nazev = pol.NazevProFakturu, Mnozstvi = poz.PocetInt, JednotkovaCena = poz.JednotkovaCena, CenaBezDPH = poz.CenaBezDPH, ProcentoDPH = (int)poz.DPHProc, DPH = poz.DPH, CenaSDPH = poz.CenaSDPH });
         }
         if (expedice.TypDopravyCenaBezDPH > 0)
         {
            this.Polozky.Add(new FakturaUniPolozka(this.dataSource) { Nazev = expedice.TypDopravyNazev, Mnozstvi = 1, JednotkovaCena = expedice.TypDopravyCenaBezDPH, CenaBezDPH = expedice.TypDopravyCenaBezDPH, ProcentoDPH = (int)expedice.TypDopravyDPHProc, DPH = expedice.TypDopravyDPH, CenaSDPH = expedice.TypDopravyCenaSDPH });
         }
         if (expedice.TypPlatbyCenaBezDPH > 0)
         {
            this.Polozky.Add(new FakturaUniPolozka(this.dataSource) { Nazev = expedice.TypPlatbyNazev, Mnozstvi = 1, JednotkovaCena = expedice.TypPlatbyCenaBezDPH, CenaBezDPH = expedice.TypPlatbyCenaBezDPH, ProcentoDPH = (int)expedice.TypPlatbyDPHProc, DPH = expedice.TypPlatbyDPH, CenaSDPH = expedice.TypPlatbyCenaSDPH });
         }

         this.AktualizujDanovePolozky();

         this.Faktura.CenaBezDPH = expedice.TotalCenaBezDPH;
         this.Faktura.DPH = expedice.TotalDPH;
         this.Faktura.CenaSDPH = expedice.TotalCenaSDPH;
      }

      /// <summary>
      /// Every constructor calls this before it touches Polozky or arrDanovePolozky, and both lists
      /// start empty here.
      /// </summary>
      private void CommonInit(IDataManager dataSource)
      {
         this.dataSource = dataSource;
         this.Polozky = new List<FakturaUniPolozka>();
         this.arrDanovePolozky = new List<FakturaUniDanovaPolozka>();
      }

      /// <summary>
      /// Writes fixed supplier, payment-method and constant-symbol values into Faktura without
      /// reading storage.
      /// </summary>
      public void LoadDodavatel()
      {
         this.Faktura.Dodavatel_Nazev1 = "Mgr. Jana Vzorová";
         this.Faktura.Dodavatel_Nazev2 = "Ukázkový spolek o.s.";
         this.Faktura.Dodavatel_Ulice = "Vzorová 1/1";
         this.Faktura.Dodavatel_Mesto = "Vzorov";
         this.Faktura.Dodavatel_PSC = "100 00";
         this.Faktura.Dodavatel_IC = "00000000";
         this.Faktura.Dodavatel_DIC = "CZ0000000000";
         this.Faktura.Dodavatel_Mobil = "000 000 000";
         this.Faktura.Dodavatel_Email = "fakturace@dodavatel.example";
         this.Faktura.Dodavatel_CisloUctu = "0000000000";
         this.Faktura.Dodavatel_KodBanky = "2010";
         this.Faktura.FormaUhrady = "Dobírkou";
         this.Faktura.KonstantniSymbol = 308;
      }

      /// <summary>
      /// Moc nemenit
      /// nastaví ČO i VS
      /// </summary>
      public void GenerateCisloFaktury()
      {
         // The series is set first because the free-number search and the variable symbol both
         // read it. For example, series 5 with free number 7 gives the complete number 5CH007E and
         // variable symbol 5007, and the header shows the complete number.
         this.Faktura.CisloRady = this.AktualniRadaFaktury();
         this.GeneratePrvniVolneCisloFa();
         this.Faktura.VariabilniSymbol = this.ComputeVariabil(this.Faktura.CisloRady, this.Faktura.CisloFakturyInt);
         this.Faktura.Zahlavi = "FAKTURA - DAŇOVÝ DOKLAD č. " + this.Faktura.CisloFakturyKomplet;
      }

      void GeneratePrvniVolneCisloFa()
      {
         // Starts one above the highest stored number in the current series. It then counts up
         // until no stored invoice has that complete number and writes both forms into Faktura.
         long nCislo = PrvniVolneSekvencniCislo();
         while (true)
         {
            string strCislo = ComputeKompletniCislo(this.Faktura.CisloRady, nCislo);

            if (FakturaUni.FindByCisloFakturyKomplet(strCislo, dataSource) == null)
            {
               this.Faktura.CisloFakturyInt = nCislo;
               this.Faktura.CisloFakturyKomplet = strCislo;
               break;
            }

            nCislo++;
         }

      }

      private string ComputeKompletniCislo(int nRada, long nCislo)
      {
         // Pads the sequence number to at least three digits; longer numbers stay whole, so series
         // 5 with 1234 gives 5CH1234E.
         string strCisloFa = nCislo.ToString();
         if (strCisloFa.Length < 3)
            strCisloFa = strCisloFa.FillLeft('0', 3);

         return nRada + "CH" + strCisloFa + "E";
      }

      private long ComputeVariabil(int nRada, long nCislo)
      {
         // Uses the same padding, with the series digits placed first, and parses the result as a
         // number: series 5 with 42 gives 5042.
         string strCisloFa = nCislo.ToString();
         if (strCisloFa.Length < 3)
            strCisloFa = strCisloFa.FillLeft('0', 3);

         string s = nRada + strCisloFa;
         return long.Parse(s);
      }

      private int AktualniRadaFaktury()
      {
         // The series is the last two digits of the current year, so sequence numbers start again
         // for each new series.
         return DateTime.Today.Year % 100;
      }

      private long PrvniVolneSekvencniCislo()
      {
         int nRada = this.AktualniRadaFaktury();

         // znovu prepocitat od hardisku - neco jineho mohlo mezitim zapsat na HDD
         var arr = dataSource.SelectAll<FakturaUni>().ToArray();
         // Reads every stored invoice on each call and keeps only those in the current series.
         return arr.Where(a => a.CisloRady == nRada).MaxOrDefault(a => a.CisloFakturyInt) + 1;
      }

   }
}
