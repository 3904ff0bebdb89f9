/*
 * Extends Cena so that its per-currency price rows (CenaJedneMeny) live in a ComboManager slave
 * list. Reads, writes and saving all go through in-memory rows, and UpdateSmart and DeleteSmart
 * are handed to the manager. Clone and Duplicate differ only in the bDuplicate flag passed to the
 * copying constructor. The web-facing price and VAT setters, like SetCenaBezDPH, create a missing
 * row for the currency and price group on demand.
 */
using ME.EShop.Common;
using System.Linq;
using FentaNex.Sys;

namespace ME.EShop.DataEx
{
    public class CenaCombo 
        : Cena
        , IComboReferenced
        , ICombo<CenaCombo>
        , IHasClone<CenaCombo>
        , IHasDuplicate<CenaCombo>
    {
        readonly ComboManager<Cena> ComboManager;
        readonly ComboList_1N<Cena, CenaJedneMeny> ListCenaJedneMeny;

        public override Cena Duplicate() => new CenaCombo(this, true);
        public override CenaJedneMeny[] Kids_CenyJedneMeny => ListCenaJedneMeny.SlaveObjects;

        public new decimal CenaBezDPH_ForWeb
        {
            get => GetCenaBezDPH_Current();
            // The callback lets the base setter add a new row when no row exists yet for the
            // current currency and group.
            set => SetCenaBezDPH_Current(value, (cena, currency, skupina) => CreateNewCJM(currency, skupina));
        }

        public new decimal DPHProc_ForWeb
        {
            get => GetDPHProc_Current();
            set => SetDPHProc_Current(value, (cena, currency, skupina) => CreateNewCJM(currency, skupina));
        }

        /// <summary>
        /// Vytvoří instanci třídy a nastaví její parametry na hodnoty předané jako parametr
        /// </summary>
        /// <param name="cena"></param>
        /// <param name="bDuplicate"></param>
        /// <returns></returns>
        public static CenaCombo Create(Cena cena, bool bDuplicate = false)
        {
            // ignore exception at cena == null
            return cena != null ? new CenaCombo(cena, bDuplicate) : null;
        }

        /// <summary>
        /// Vytvoří kopii instance třídy objektu na kterém je metoda volána
        /// </summary>
        /// <returns></returns>
        public CenaCombo Clone() => new CenaCombo(this, false);

		/// <summary>
		/// Class constructor called from WebCompiler.
		/// </summary>
		/// <param name="dataSource"></param>
		public CenaCombo(IDataManager dataSource) : base(dataSource)
        {
            // A combo built from a data source alone starts from a blank Cena and an empty row
            // list.
            ComboManager = new ComboManager<Cena>(this, new Cena(DataSource), false);
            ListCenaJedneMeny = ComboManager.AddSlaveObjectList<CenaJedneMeny>(new CenaJedneMeny[] { });
        }


        /// <summary>
        /// Konstruktor, který má za úkol zkopírovat stav předaného objektu do sebe...
        /// </summary>
        public CenaCombo(Cena cenaSrc,bool bDuplicate) : base(cenaSrc.DataSource)
        {
            if (cenaSrc == null)
                cenaSrc = new Cena(DataSource);

            if (bDuplicate)
                DuplicatingCleanup();

            ComboManager = new ComboManager<Cena>(this, cenaSrc, bDuplicate);
            ListCenaJedneMeny = ComboManager.AddSlaveObjectList<CenaJedneMeny>(cenaSrc.Kids_CenyJedneMeny);
        }

        public void SetCenaBezDPH(decimal decCenaBezDPH, Currency currency, CenovaSkupinaZakazniku skupina, CiselnikDPH dph)
        {
            // Reuses the row for this currency and group when there is one; otherwise it adds a
            // row, whose default VAT is then overwritten here.
            var cjm = FindExactOrCreate(currency, skupina);

            cjm.CenaBezDPH = decCenaBezDPH;
            cjm.Dph = dph;
        }

        CenaJedneMeny FindExactOrCreate(Currency currency, CenovaSkupinaZakazniku skupina) => FindExact(currency, skupina) ?? CreateNewCJM(currency, skupina);

        /// <summary>
        /// A null group matches only rows whose CenovaSkupinaZakaznikuID is 0, so a null skupina
        /// and a group with ID 0 select the same row.
        /// </summary>
        CenaJedneMeny FindExact(Currency currency, CenovaSkupinaZakazniku skupina) => Kids_CenyJedneMeny.FirstOrDefault(a => a.CurrencyID == currency.ID && a.CenovaSkupinaZakaznikuID == (skupina?.ID ?? 0));

        public override void UpdateSmart() => ComboManager.UpdateSmart();
        public override void DeleteSmart() => ComboManager.DeleteSmart();

        #region Explicit implementation

        CenaCombo IHasDuplicate<CenaCombo>.Duplicate() => new CenaCombo(this, true);

        /// <summary>
        /// New rows default to the VAT entry returned by CiselnikDPH.GetHigh and are registered in
        /// the slave list, so the manager saves them.
        /// </summary>
        CenaJedneMeny CreateNewCJM(Currency currency, CenovaSkupinaZakazniku skupina) => ListCenaJedneMeny.AddSlave(new CenaJedneMeny(this, currency, skupina, CiselnikDPH.GetHigh(DataSource)));

        #endregion Explicit implementation
    }
}
