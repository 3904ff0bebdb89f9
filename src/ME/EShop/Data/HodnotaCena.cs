/*
 * Wraps product property values for selection grids and comparison. HodnotaCena holds one value
 * with its source ID and a checked flag, HodnotaHodnota pairs such values for a product version,
 * and their comparers order them or, through ComparerEx, deduplicate them by the first two values.
 * HodnotaVerzeProduktu gathers the versions sharing one property value along with a code and
 * guaranteed prices, and DanovaPolozka formats a VAT percentage and amount using the data
 * manager's current language and currency.
 */
using System.Collections;
using ME.DataGridEx;
using ME.EShop.Common;
using ME.EShop.DataEx;

using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using FentaNex.Sys;
using System.Linq;

namespace ME.EShop.Data
{
	public class HodnotaCena : FentaNex.Sys.IHasID, FentaNex.Sys.IHasCopyTo<HodnotaCena>, FentaNex.Sys.IHasClone<HodnotaCena>, FentaNex.Sys.IHasStoredValue<HodnotaCena>
	{
		public int HodnotaVyctovaID { get; }
		public int HodnotaNormalniID { get; }
		private object ObjValue { get; }
		public object Value { get => ObjValue; }
		/// <summary>
		/// Each constructor sets one source ID and leaves the other 0, so this returns whichever
		/// applies: an enumerated value with ID 7 gives 7, a plain value with ID 12 gives 12, and a
		/// null source gives 0.
		/// </summary>
		public int SomeID { get => HodnotaVyctovaID > 0 ? HodnotaVyctovaID : HodnotaNormalniID; }
		/// <summary>
		/// The setter discards its value, so the ID always comes from the constructor.
		/// </summary>
		public int ID { get => SomeID; set { } }
		public bool Checked { get => bChecked; set => bChecked = value; }

		public static GridFormatter GridFormat
		{
			get
			{
				// A new formatter is built on every read.
				GridFormatter ddd = new GridFormatter();
				ddd.AddColumnFormatter( "Value", "Hodnota", typeof( System.Windows.Forms.DataGridTextBoxColumn ), 150 );
				ddd.AddColumnFormatter( "Checked", "Použít", typeof( System.Windows.Forms.DataGridBoolColumn ), 40, true );
				ddd.AddColumnFormatter( "Cena", "Cena", typeof( System.Windows.Forms.DataGridTextBoxColumn ), 60 );

				return ddd;
			}

		}

		private bool bChecked = false;

		public HodnotaCena( HodnotaVyctova hodnota, bool bChecked )
		{
			// A null value yields an empty entry that is unchecked whatever bChecked says.
			if( hodnota != null )
			{
				HodnotaVyctovaID = hodnota.ID;
				ObjValue = hodnota.Hodnota;
				this.bChecked = bChecked;
			}
			else
			{
				HodnotaVyctovaID = 0;
				ObjValue = null;
				this.bChecked = false;
			}
			HodnotaNormalniID = 0;
		}

		public HodnotaCena( Hodnota hodnota )
		{
			if( hodnota != null )
			{
				HodnotaNormalniID = hodnota.ID;
				ObjValue = hodnota.Value;
				// Non-null plain values always start checked.
				bChecked = true;
			}
			else
			{
				HodnotaNormalniID = 0;
				ObjValue = null;
				bChecked = false;
			}
			HodnotaVyctovaID = 0;
		}




		/// <summary>
		/// Cloning and copying are not supported; StoredValue returns this same instance.
		/// </summary>
		public HodnotaCena Clone() { throw new NotSupportedException(); }
		public void CopyTo( HodnotaCena obj ) { throw new NotSupportedException(); }
		public HodnotaCena StoredValue() { return this; }


		public static MyComparer Comparer { get; } = new MyComparer();
		public static MyComparerNoCena ComparerNoCena { get; } = new MyComparerNoCena();

		public class MyComparer : IComparer
		{
			public int Compare( object objA, object objB )
			{
				HodnotaCena a = objA as HodnotaCena;
				// A null or non-HodnotaCena first argument returns -1 even when the second is also
				// null, so callers that need null equality check both sides first, as ComparerEx
				// does.
				if( a == null )
					return -1;
				HodnotaCena b = objB as HodnotaCena;
				if( b == null )
					return 1;


				// Values use the default comparer, then the checked flag breaks ties, with
				// unchecked ordered before checked.
				int n = System.Collections.Comparer.Default.Compare( a.Value, b.Value );
				if( n != 0 )
					return n;

				n = System.Collections.Comparer.Default.Compare( a.Checked, b.Checked );
				return n;
			}
		}

		public class MyComparerNoCena : IComparer
		{
			public int Compare( object objA, object objB )
			{
				HodnotaCena a = objA as HodnotaCena;
				if( a == null )
					return -1;
				HodnotaCena b = objB as HodnotaCena;
				if( b == null )
					return 1;


				// Same as MyComparer but ignores the checked flag.
				return System.Collections.Comparer.Default.Compare( a.Value, b.Value );
			}
		}

	}



	public class HodnotaHodnota
	{

		/// <summary>
		/// Constructors set only the first two values; the rest are set through these properties
		/// and read via GetHodCena.
		/// </summary>
		public HodnotaCena HodCena1 { get; set; }
		public HodnotaCena HodCena2 { get; set; }
		public HodnotaCena HodCena3 { get; set; }
		public HodnotaCena HodCena4 { get; set; }
		public HodnotaCena HodCena5 { get; set; }
		public VerzeProduktu Verze { get; set; }
		public VerzeProduktuShell VerzeShell { get; set; }


		public HodnotaHodnota( HodnotaCena hod1, HodnotaCena hod2, VerzeProduktuShell verzeShell )
		{
			HodCena1 = hod1;
			HodCena2 = hod2;
			VerzeShell = verzeShell;
		}

		public HodnotaHodnota( HodnotaCena hod1, HodnotaCena hod2, VerzeProduktu verze )
		{
			HodCena1 = hod1;
			HodCena2 = hod2;
			Verze = verze;
		}


		public HodnotaHodnota( HodnotaCena hod1, HodnotaCena hod2 )
		{
			HodCena1 = hod1;
			HodCena2 = hod2;
		}

		public HodnotaCena GetHodCena( EVlastnostVerzeNo no )
		{
			// Maps V1 to V5 to the matching property; any other enum value throws.
			switch( no )
			{
				case EVlastnostVerzeNo.V1: return HodCena1;
				case EVlastnostVerzeNo.V2: return HodCena2;
				case EVlastnostVerzeNo.V3: return HodCena3;
				case EVlastnostVerzeNo.V4: return HodCena4;
				case EVlastnostVerzeNo.V5: return HodCena5;
				default: throw new Exception( "Hodnota mimo rozsah" );
			}
		}

		/// <summary>
		/// Only the first two values are hashed, matching ComparerEx, which compares only those
		/// two. The values are hashed rather than the HodnotaCena instances, so equal-valued
		/// pairs hash alike.
		/// </summary>
		public override int GetHashCode() // pro rychlejsi porownani v DistinctBy
		{
			int n = 0;
			if( HodCena1 != null )
				n += HodCena1.Value?.GetHashCode() ?? 0;
			if( HodCena2 != null )
				n += HodCena2.Value?.GetHashCode() ?? 0;

			return n;
		}

		public static MyComparer Comparer { get; } = new MyComparer();
		public static MyComparerNoCena ComparerNoCena { get; } = new MyComparerNoCena();


		/// <summary>
		/// dovoluje používat DistinctBy()
		/// </summary>
		public class ComparerEx : IEqualityComparer<HodnotaHodnota>
		{
			private bool UseCena { get; }
			public ComparerEx( bool bUseCena ) { UseCena = bUseCena; }

			public bool Equals( HodnotaHodnota a, HodnotaHodnota b ) // IEqualityComparer<HodnotaHodnota>
			{
				// Both-null pairs are handled first because the element comparers return -1
				// whenever the first argument is null.
				if( a == null && b == null )
					return true;
				if( a == null || b == null )
					return false;

				// With UseCena the checked flag also counts, otherwise only values are compared;
				// two pairs with the same values that differ only in checked state are equal only
				// when UseCena is false.
				if( UseCena )
				{
					int n1 = ( a.HodCena1 == null && b.HodCena1 == null ) ? 0 : HodnotaCena.Comparer.Compare( a.HodCena1, b.HodCena1 );
					if( n1 != 0 )
						return false;
					int n2 = ( a.HodCena2 == null && b.HodCena2 == null ) ? 0 : HodnotaCena.Comparer.Compare( a.HodCena2, b.HodCena2 );
					if( n2 != 0 )
						return false;
					return true;
				}
				else
				{
					int n1 = ( a.HodCena1 == null && b.HodCena1 == null ) ? 0 : HodnotaCena.ComparerNoCena.Compare( a.HodCena1, b.HodCena1 );
					if( n1 != 0 )
						return false;
					int n2 = ( a.HodCena2 == null && b.HodCena2 == null ) ? 0 : HodnotaCena.ComparerNoCena.Compare( a.HodCena2, b.HodCena2 );
					if( n2 != 0 )
						return false;
					return true;
				}
			}

			public int GetHashCode( HodnotaHodnota a ) // IEqualityComparer<HodnotaHodnota>
			{
				// Delegates to HodnotaHodnota.GetHashCode, which hashes only the first two values
				// and ignores the checked flag.
				return a.GetHashCode();
			}
		}

		public class MyComparer : IComparer
		{
			public int Compare( object objA, object objB )
			{
				HodnotaHodnota a = objA as HodnotaHodnota;
				if( a == null )
					return -1;
				HodnotaHodnota b = objB as HodnotaHodnota;
				if( b == null )
					return 1;


				// Orders by the first value, then the second, each through HodnotaCena.Comparer.
				int n1 = HodnotaCena.Comparer.Compare( a.HodCena1, b.HodCena1 );
				if( n1 != 0 )
					return n1;

				return HodnotaCena.Comparer.Compare( a.HodCena2, b.HodCena2 );
			}
		}

		public class MyComparerNoCena : IComparer
		{
			public int Compare( object objA, object objB )
			{
				HodnotaHodnota a = objA as HodnotaHodnota;
				if( a == null )
					return -1;
				HodnotaHodnota b = objB as HodnotaHodnota;
				if( b == null )
					return 1;


				// Same ordering, but checked flags are ignored.
				int n1 = HodnotaCena.ComparerNoCena.Compare( a.HodCena1, b.HodCena1 );
				if( n1 != 0 )
					return n1;

				return HodnotaCena.ComparerNoCena.Compare( a.HodCena2, b.HodCena2 );
			}
		}

	}

	/// <summary>
	/// Hodnota verze
	/// </summary>
	public class HodnotaVerzeProduktu
	{
		public object Value { get; }
		public int Poradi { get; private set; }

		public decimal CenaBezDPHZarucena { get; }
		public decimal CenaSDPHZarucena { get; }
		public string Kod { get; }

		public IHodnotaCommon HodnotaNormalni { get; }
		public HodnotaVyctova Hodnota { get; }
		public DataEx.Produkt Produkt { get; }
		/// <summary>
		/// Returns a new array copy of the versions added through AddVerze on each read.
		/// </summary>
		public VerzeProduktu[] VerzeProduktu { get => ArrVerze.ToArray(); }

		/// <summary>
		/// Takes the enumerated and plain values for the given property number from the version,
		/// plus its code and web prices; the plain value passes as null when the version has none.
		/// </summary>
		public HodnotaVerzeProduktu( DataEx.Produkt produkt, VerzeProduktu verze, EVlastnostVerzeNo no )
			: this( produkt, verze.GetHodnotaVyctova( no ), verze.GetHodnota( no )?.Value, verze.Kod, verze.CenaBezDPH_ForWeb, verze.CenaSDPH_ForWeb )
		{
		}

		private readonly List<VerzeProduktu> ArrVerze = new List<VerzeProduktu>();

		public HodnotaVerzeProduktu( DataEx.Produkt produkt, HodnotaVyctova hodnota, object objValue, string strKod, decimal decCenaBezDPHZarucena, decimal decCenaSDPHZarucena )
		{
			Produkt = produkt;
			Hodnota = hodnota;
			HodnotaNormalni = null;
			CenaBezDPHZarucena = decCenaBezDPHZarucena;
			CenaSDPHZarucena = decCenaSDPHZarucena;
			Value = objValue;
			Kod = strKod;
			// Poradi is copied only from an enumerated value; it stays 0 when hodnota is null or
			// when the other constructor is used.
			if( hodnota != null )
				Poradi = hodnota.Poradi;
		}

		public HodnotaVerzeProduktu( DataEx.Produkt produkt, IHodnotaCommon hodnotaNormalni, object objValue, string strKod, decimal decCenaBezDPHZarucena, decimal decCenaSDPHZarucena )
		{
			Produkt = produkt;
			Hodnota = null;
			HodnotaNormalni = hodnotaNormalni;
			CenaBezDPHZarucena = decCenaBezDPHZarucena;
			CenaSDPHZarucena = decCenaSDPHZarucena;
			Value = objValue;
			Kod = strKod;
		}

		public void AddVerze( VerzeProduktu verze ) => ArrVerze.Add( verze );
	}

	public class DanovaPolozka
	{
		private IDataManager DataSource { get; }

		public decimal DPHProc { get; set; }
		public decimal Cena { get; set; }

		/// <summary>
		/// Language and currency are read from the data manager on every get, so the text follows
		/// the status at the time of reading.
		/// </summary>
		public string DPHProc_ForWeb { get => DPHProc.RoundOptimal().ToString( DataSource.Status.CurrentLanguage.Culture ) + "%"; }
		public string CenaString_ForWeb { get => DataSource.Status.CurrentCurrency.MenaToString( Cena ); }

		public DanovaPolozka( decimal decDPHProc, decimal decCena, IDataManager dataSource )
		{
			DPHProc = decDPHProc;
			Cena = decCena;
			DataSource = dataSource;
		}
	}
}
