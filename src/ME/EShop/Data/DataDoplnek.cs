/*
 * Pairs an add-on group with a product, compares instances by their IDs, and converts to and from
 * a checkout data record that carries only those two IDs. The data manager given at construction
 * creates those records and resolves the IDs back to entities.
 */
using System;
using System.Collections.Generic;
using ME.EShop.Common;
using ME.EShop.DataEx;
using Alvivel.Interfaces.Cms;
using Alvivel.Interfaces.Cms.VisitorStatus.Types;

namespace ME.EShop.Data
{
	public class DataDoplnek
	{
		public SkupinaDoplnku Skupina;
		public Produkt Produkt;

		private readonly IDataManager DataSource;

		public DataDoplnek( IDataManager dataSource )
		{
			this.DataSource = dataSource ?? throw new ArgumentNullException();
		}

		public override bool Equals( object obj )
		{
			DataDoplnek di = obj as DataDoplnek;
			if( di is null )
				return false;

			// Equality uses IDs only, and null on both sides counts as a match, so instances
			// holding different entity objects with the same IDs are equal.
			if( Skupina?.ID != di.Skupina?.ID )
				return false;
			if( Produkt?.ID != di.Produkt?.ID )
				return false;

			return true;
		}

		public override int GetHashCode()
		{
			// Equal instances share the group ID, so hashing by it alone stays consistent with
			// Equals. With no group the product ID is used, and with neither, null plus 18568422
			// stays null and 321561984 is returned.
			if( Skupina != null )
			{
				return Skupina.ID.GetHashCode();
			}
			else
			{
				int? a = Produkt?.ID.GetHashCode();
				return (a + 18568422) ?? 321561984;
			}
		}

		public I_DataDoplnek_Data SaveToData()
		{
			I_DataDoplnek_Data ii = DataSource.CF.Cms.VisitorCheckoutServices.New_DataDoplnek_Data(
				Skupina?.ID,
				Produkt?.ID
			);
			return ii;
		}

		public static DataDoplnek CreateFromData( I_DataDoplnek_Data src, IDataManager dataSource )
		{
			if( src is null )
				return null;

			DataDoplnek ii = new DataDoplnek( dataSource )
			{
				Skupina = dataSource.SelectByID<SkupinaDoplnku>( src.SkupinaDoplnku_ID ),
				Produkt = dataSource.SelectByID<Produkt>( src.Produkt_ID ),
			};

			return ii;
		}

		public static List<I_DataDoplnek_Data> SaveToData( IEnumerable<DataDoplnek> arrSrc )
		{
			// A null input gives null rather than an empty list; the same holds in CreateListFrom.
			if( arrSrc is null )
				return null;

			List<I_DataDoplnek_Data> arr = new List<I_DataDoplnek_Data>();

			foreach( var item in arrSrc )
			{
				var i1 = item.SaveToData();
				arr.Add( i1 );
			}

			return arr;
		}

		public static List<DataDoplnek> CreateListFrom( IEnumerable<I_DataDoplnek_Data> arrSrc, IDataManager dataSource )
		{
			if( arrSrc is null )
				return null;

			List<DataDoplnek> arr = new List<DataDoplnek>();

			foreach( var item in arrSrc )
			{
				// A null record yields a null entry, so the result can contain nulls.
				var i1 = DataDoplnek.CreateFromData( item, dataSource );
				arr.Add( i1 );
			}

			return arr;
		}
	}
}
