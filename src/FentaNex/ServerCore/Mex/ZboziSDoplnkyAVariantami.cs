/*
 * Represents an item made of a Produkt ID, an optional VerzeProduktu ID, a DataDoplnek array and a
 * DataVarianta array. Produkt and Verze are loaded from the IDataManager through cached
 * properties. Zbozi resolves to the Verze when one loads and to the Produkt otherwise, and most
 * price, stock, weight and name members delegate to it. Prices add the Doplnky and Varianty prices
 * to the Zbozi price and round through the data source's current currency. The identifier built
 * from all four parts drives equality, and SaveToData and CreateFromData convert to and from the
 * checkout data interface.
 */
using System;
using System.Linq;
using ME.EShop.Common;
using ME.EShop.Data;
using ME.EShop.DataEx;
using FentaNex.Collections.Generic;
using FentaNex.Sys;
using Alvivel.Interfaces.Cms.VisitorStatus.Types;

namespace FentaNex.ServerCore.Mex
{
	public class ZboziSDoplnkyAVariantami
	{
		private CachedProperty<Produkt>	_Produkt;

		private CachedProperty<VerzeProduktu>	_Verze;


		public readonly IDataManager DataSource;

		public bool DopravaZdarma => Produkt.DopravaZdarma;

		public bool MohuProdavatJenSklad => Zbozi.MohuProdavatJenSklad;

		/// <summary>
		/// Without a SellingUnit the item counts as having the MaKusovyCharakter flag set (true).
		/// </summary>
		public bool MaKusovyCharakter => Zbozi.SellingUnit?.MaKusovyCharakter ?? true;

		public int ProduktID { get; private set; }

		public int VerzeID { get; private set; }

		public decimal CenaBaleniBezDPH_ForWeb => GetCenaBaleni( false );

		public decimal HmotnostProDopravuKg => GetHmotnostProDopravuKg();

		public decimal PocetKusuSkladem { get => Zbozi.PocetKusuSklademDec; set => Zbozi.PocetKusuSklademDec = value; }

		public decimal SpodniLimitKusuKeKoupi => Zbozi.SpodniLimitKusuKeKoupi;

		public decimal? HorniLimitKusuKeKoupi => Zbozi?.HorniLimitKusuKeKoupi;

		public string Identifikator => GetIdentifikator();

		/// <summary>
		/// Unlike Identifikator, this is the stored identifier of the Verze, or of the Produkt when
		/// no Verze loads.
		/// </summary>
		public string IdentifikatorEx => Verze?.Identifikator ?? Produkt.Identifikator;

		public string NazevDoObjednavky => NazevDoObjednavkyLang;

		public string NazevDoObjednavkyLang => GetNazevDoObjednavky();

		public string KodProduktu => Zbozi.KodProduktu;

		public DataDoplnek[] Doplnky { get; private set; }

		public DataVarianta[] Varianty { get; private set; }

		public ImageOriginal Image => Verze?.ImageEx ?? Produkt.MasterImage;

		public Produkt Produkt => _Produkt.GetValue( () => DataSource.SelectByID<Produkt>( ProduktID ) );

		public IZbozi Zbozi => GetIZbozi();

		public SellingUnit SellingUnit => Zbozi.SellingUnit;

		public TypDopravy[] TypyDopravy => Zbozi.TypyDopravy;

		/// <summary>
		/// With VerzeID 0 this still queries SelectByID for ID 0; Zbozi falls back to Produkt only
		/// when this returns null.
		/// </summary>
		public VerzeProduktu Verze => _Verze.GetValue( () => DataSource.SelectByID<VerzeProduktu>( VerzeID ) );

        public string SerializationNeededReason => GetSerializationNeededReason();

		public ZboziSDoplnkyAVariantami( IDataManager dataSource )
		{
			DataSource = dataSource ?? throw new ArgumentNullException( nameof( dataSource ) );
		}

		/// <summary>
		/// produkt must not be null because its ID is read for the chained constructor; a null
		/// verze becomes a null version ID.
		/// </summary>
		public ZboziSDoplnkyAVariantami( Produkt produkt, VerzeProduktu verze, DataDoplnek[] arrDoplnky, DataVarianta[] arrDataVarianta, IDataManager dataSource )
			: this( produkt.ID, verze?.ID, arrDoplnky, arrDataVarianta, dataSource )
		{ }

		public ZboziSDoplnkyAVariantami( int produktID, int? nxVerzeID, DataDoplnek[] arrDoplnky, DataVarianta[] arrDataVarianta, IDataManager dataSource )
			: this( dataSource )
		{
			// A null and a 0 version ID both mean no version. In that case the product must exist
			// and have no VerzeProduktu; e.g. product 5 with two versions and no version ID
			// throws.
			var bHasValidVerzeId = nxVerzeID.HasValue && nxVerzeID.Value != 0;
			if ( !bHasValidVerzeId )
			{
				var produkt = dataSource.SelectByID<Produkt>( produktID )
					?? throw new ExceptionMessage( $"Produkt ID={produktID} nenalezen" );
				if ( produkt.VerzeProduktu.Length > 0 )
					throw new ExceptionMessage( "Produkt '" + produkt.Nazev + "' má jednu nebo více verzí, ale žádná verze nebyla zvolena. Proto nelze tento požadavek zpracovat." );
			}
			ProduktID = produktID;
			// A null version ID is stored as 0, the same value used for no version everywhere else
			// in this class.
			VerzeID = nxVerzeID ?? 0;
			Doplnky = arrDoplnky ?? new DataDoplnek[0];
			Varianty = arrDataVarianta ?? new DataVarianta[0];
		}

        public decimal VypoctiSpecialniHodnotuProduktSpecific(string strName)
        {
            switch (strName)
            {
                // Adds each DataDoplnek product's shipping weight to the Zbozi weight, e.g. 1.2 kg
                // plus two items of 0.3 kg gives 1.8; other names are passed to Zbozi.
                case "Suma.Hmotnost": return Zbozi.HmotnostProDopravuKg_Decimal + Doplnky.Sum(a => a.Produkt.HmotnostProDopravuKg_Decimal);
            }
			return Zbozi.VypoctiSpecialniHodnotuProduktSpecific(strName);
        }

		public decimal CenaDoplnku( bool bSDPH )
		{
			// The DataDoplnek prices are summed first and rounded once, not per item.
			var decSum = Doplnky.Sum(a => a.Produkt.GetCena_ForWeb(bSDPH));
			return DataSource.Status.CurrentCurrency.RoundCena( decSum, bSDPH );
		}

		public decimal CenaVerzi( bool bSDPH )
		{
			// Variant prices are summed without rounding here; GetCenaBaleni rounds the total.
			return Varianty.Sum( a => a.GetCena_ForWeb( bSDPH ) );
		}

		public decimal GetCenaBaleni( bool bSDPH )
		{
			// Zbozi is null only when neither Verze nor Produkt loads.
			if ( Zbozi == null ) return 0;

			var decCenaBaleni = Zbozi.GetCenaBaleni( bSDPH );
			decCenaBaleni += CenaDoplnku( bSDPH );
			decCenaBaleni += CenaVerzi( bSDPH );
			// The whole sum goes through GetZakaznickaCena before the final currency rounding,
			// e.g. packaging 100 plus Doplnky 20 plus Varianty 5 gives 125 before customer
			// pricing.
			var decCenaUs = DataSource.Status.GetZakaznickaCena( decCenaBaleni );

			return DataSource.Status.CurrentCurrency.RoundCena( decCenaUs, bSDPH );
		}

		public decimal CenaZakaznicka( bool bSDPH )
		{
			// Unlike GetCenaBaleni, this leaves out Varianty and customer pricing; with Zbozi null
			// the nullable sum is null and the result is 0.
			var jednotlivosti = Zbozi?.GetCena( bSDPH ) + CenaDoplnku( bSDPH );
			var zakaznik = jednotlivosti ?? 0;
			return DataSource.Status.CurrentCurrency.RoundCena( zakaznik, bSDPH );
		}

		public string GetIdentifikator()
		{
			var doplnkyIdent = GetDoplnkyIdent();
			var variantyIdent = GetVariantyIdent();
			// Example: product 12, version 3, Doplnky with product IDs 40 and 41, and one variant
			// 7 with item 8 of count 2 gives p12-v3-d0x40_1x41-r7[8:2].
			return $"p{ProduktID}-v{VerzeID}-d{doplnkyIdent}-r{variantyIdent}";
		}

		private string GetVariantyIdent()
		{
			var b = new System.Text.StringBuilder();
			for ( var a = 0; a < Varianty.Length; a++ )
			{
				if ( a > 0 ) b.Append( "_" );
				var v = Varianty[a];
				// A variant with no items still gets its separator but adds no text, so it shows
				// up as an empty segment between underscores.
				if ( v.Polozky.Count > 0 )
				{
					var polozky = v.Polozky
						.Select( p => $"{p.Polozka.ID}:{p.Count}" )
						.JoinStrings( "," );
					b.Append( $"{v.Varianta.ID}[{polozky}]" );
				}
			}
			return b.ToString();
		}

		private string GetDoplnkyIdent()
		{
			var b = new System.Text.StringBuilder();
			for ( var a = 0; a < Doplnky.Length; a++ )
			{
				if ( a > 0 ) b.Append( "_" );
				var o = Doplnky[a];
				b.Append( $"{a}x{o.Produkt.ID}" );
			}
			return b.ToString();
		}

		/// <summary>
		/// Reads back only the p and v parts; d, r and other prefixes are ignored, missing parts
		/// stay 0, and int.Parse throws on a malformed number.
		/// </summary>
		public static void ParseIdentifikator( string strIdent, out int nProduktID, out int nVerzeID )
		{
			nProduktID = 0;
			nVerzeID = 0;

			var arrVal = strIdent.Split( '-' );
			// Segments of one character, such as a bare d or r with nothing after it, are dropped
			// before parsing.
			var arr2 = arrVal.Where( a => a.Length > 1 );
			foreach ( var val in arr2 )
			{
				var first = val.FirstChar();
				var strVal = val.Substring( 1 );
				switch ( first )
				{
					case 'p': nProduktID = int.Parse( strVal ); break;
					case 'v': nVerzeID = int.Parse( strVal ); break;
				}
			}
		}

		public decimal KolikKusuLzeDatDoKosiku(decimal decPocet)
		{
			var horniLimit = HorniLimitKusuKeKoupi;
			// Only the upper limit is applied, e.g. a limit of 10 and a request of 15 gives 10;
			// the lower limit is not checked here.
			if (horniLimit.HasValue && horniLimit.Value < decPocet)
				return horniLimit.Value;
			return decPocet;
		}

		public void Update()
		{
			Zbozi.Update();
		}

		public I_ZboziSDoplnkyAVariantami_Data SaveToData()
		{
			var data = DataSource.CF.Cms.VisitorCheckoutServices.New_ZboziSDoplnkyAVariantami_Data(
				ProduktID,
				VerzeID,
				DataDoplnek.SaveToData( Doplnky ),
				DataVarianta.SaveToData( Varianty ) );
			return data;
		}

		public static ZboziSDoplnkyAVariantami CreateFromData( I_ZboziSDoplnkyAVariantami_Data src, IDataManager dataSource )
		{
			if ( src == null ) return null;
			// Unlike the validating constructor, this sets IDs directly and skips the version
			// check. Doplnky or Varianty become empty when the source list is null.
			return new ZboziSDoplnkyAVariantami( dataSource )
			{
				ProduktID = src.Produkt_ID ?? 0,
				VerzeID = src.Verze_ID ?? 0,
				Doplnky = DataDoplnek.CreateListFrom( src.Doplnky, dataSource )?.ToArray() ?? new DataDoplnek[0],
				Varianty = DataVarianta.CreateListFrom( src.Varianty, dataSource )?.ToArray() ?? new DataVarianta[0]
            };
		}

        public override bool Equals(Object obj)
        {
            ZboziSDoplnkyAVariantami bazic = obj as ZboziSDoplnkyAVariantami;
            // Equality compares the full identifier, including Doplnky and Varianty, while
            // GetHashCode uses only the two IDs, so items that differ only in Doplnky or Varianty
            // share a hash but are not equal.
            return bazic != null && Identifikator == bazic.Identifikator;
        }

        public override int GetHashCode()
        {
            return ProduktID.GetHashCode() + VerzeID.GetHashCode();
        }

        private decimal GetHmotnostProDopravuKg()
        {
            return Zbozi.HmotnostProDopravuKg_Decimal + Doplnky.Select(a => a.Produkt.HmotnostProDopravuKg_Decimal).Sum();
        }
        private IZbozi GetIZbozi()
        {
            // The resolved Zbozi is kept after the first call, so later changes to ProduktID or
            // VerzeID do not change which object Zbozi returns.
            if (zboziCached == null)
            {
                zboziCached = Verze;
                if (zboziCached == null)
                    zboziCached = Produkt;
            }
            return zboziCached;
        }
        IZbozi zboziCached = null;

        private string GetNazevDoObjednavky()
        {
            // Each DataDoplnek adds a new line with its group name and product name ending in a
            // semicolon, placed after the variant names.
            var doplnky = Doplnky.Select(a => "\n" + a.Skupina.Nazev + ": " + a.Produkt.Nazev + ";").JoinStrings();
            var varianty = Varianty.Select(a => a.NazevDoObjednavky ?? "").JoinStrings();
            return Zbozi.NazevDoObjednavkyLang + varianty + doplnky;
        }

        private string GetSerializationNeededReason()
        {
            // Returns the first reason that applies, checked in this order, or null when the item
            // has no positive ID, no Doplnky and no Varianty.
            if (ProduktID > 0) return "ProduktVerzeDoplnky: nProduktID > 0";

            if (VerzeID > 0) return "ProduktVerzeDoplnky: nVerzeID > 0";

            if (Doplnky.Length > 0) return "ProduktVerzeDoplnky: Doplnky.Length > 0";

            if (Varianty.Length > 0) return "ProduktVerzeDoplnky: Varianty.Length > 0";

            return null;
        }
	}
}
