using System;
using System.Collections.Generic;
using System.Linq;
using ME.EShop.Common;
using ME.EShop.DataEx;
using Alvivel.Interfaces.Cms.VisitorStatus.Types;

namespace ME.EShop.Data
{
	/// <summary>
	/// Variant pick in a visitor's checkout state: the product variant and the chosen items with
	/// their counts, stored by ID through SaveToData and resolved back through CreateFromData.
	/// </summary>
	public class DataVarianta
	{
		public ProduktVarianta Varianta;
		public List<DataVariantaPolozka> Polozky = new List<DataVariantaPolozka>();

		private readonly IDataManager DataSource;

		public DataVarianta( IDataManager dataSource )
		{
			this.DataSource = dataSource ?? throw new ArgumentNullException();
		}

		/// <summary>
		/// The variant's line in the order item name, like the add-on lines of
		/// ZboziSDoplnkyAVariantami ("\n" group: choice;): "\nBarva: červená, modrá (2);";
		/// null when nothing is chosen.
		/// </summary>
		public string NazevDoObjednavky
		{
			get
			{
				if( Polozky.Count == 0 )
					return null;
				var strPolozky = string.Join( ", ", Polozky.Select( p => p.Count == null ? p.Polozka?.Nazev : $"{p.Polozka?.Nazev} ({p.Count:0.###})" ) );
				return "\n" + Varianta?.Nazev + ": " + strPolozky + ";";
			}
		}

		/// <summary>
		/// Each chosen item's web price times its count; an item without a count counts once.
		/// </summary>
		public decimal GetCena_ForWeb( bool bSDPH )
		{
			return Polozky.Sum( p => p.Polozka.GetCena_ForWeb( bSDPH ) * ( p.Count ?? 1m ) );
		}

		public I_DataVarianta_Data SaveToData()
		{
			var arrPolozky = Polozky.Select( p => DataSource.CF.Cms.VisitorCheckoutServices.New_DataVariantaPolozka_Data( p.Polozka?.ID, p.Count ) ).ToList();
			return DataSource.CF.Cms.VisitorCheckoutServices.New_DataVarianta_Data( Varianta?.ID, arrPolozky );
		}

		/// <summary>
		/// A null source gives null, as DataDoplnek.CreateFromData does.
		/// </summary>
		public static DataVarianta CreateFromData( I_DataVarianta_Data src, IDataManager dataSource )
		{
			if( src is null )
				return null;

			return new DataVarianta( dataSource )
			{
				Varianta = dataSource.SelectByID<ProduktVarianta>( src.VariantaID ),
				Polozky = ( src.DataVariantaPolozky ?? new I_DataVariantaPolozka_Data[0] )
					.Select( p => new DataVariantaPolozka { Polozka = dataSource.SelectByID<ProduktVariantaPolozka>( p.ProduktVariantaPolozkaID ), Count = p.Count } )
					.ToList(),
			};
		}

		/// <summary>
		/// Null input gives null, not an empty list.
		/// </summary>
		public static List<I_DataVarianta_Data> SaveToData( IEnumerable<DataVarianta> arrSrc )
		{
			if( arrSrc is null )
				return null;
			return arrSrc.Select( a => a.SaveToData() ).ToList();
		}

		public static List<DataVarianta> CreateListFrom( IEnumerable<I_DataVarianta_Data> arrSrc, IDataManager dataSource )
		{
			if( arrSrc is null )
				return null;
			return arrSrc.Select( a => CreateFromData( a, dataSource ) ).ToList();
		}
	}

	/// <summary>
	/// One chosen item of a variant and how many of it.
	/// </summary>
	public class DataVariantaPolozka
	{
		public ProduktVariantaPolozka Polozka;
		public decimal? Count;
	}
}
