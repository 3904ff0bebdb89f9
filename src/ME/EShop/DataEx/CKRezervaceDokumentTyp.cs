/*
 * Keeps the lookup table of document types for travel-agency reservations, one row per ETyp
 * member, storing the member name in the Enum column. ReadFrom, SetValue and SetImportValue fill
 * the object from a reader, a name/value pair or imported text, and SaveToDict writes it back, all
 * keyed by the column names "Enum" and "ID". Typ turns the stored string back into an ETyp. Nazev
 * and NazevSablony map that value to a display name and a template name. GetByTyp looks a row up
 * by member name and otherwise builds one and calls UpdateSmart on it, and GetAllTypy does this
 * for every member.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.ComponentModel.DataAnnotations;
using System.Text;
using DORRELIO;
using ME.EShop.Common;
using FentaNex.Text;
using FentaNex.Sys;
using ME.EShop;
using FentaNex.Sys.Globalization;
using System.Diagnostics;
using System.Collections.Generic;
using FentaNex.Data.Sql;

using Collections = System.Collections.Generic;
using ME.EShop.DataEx;
using Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types;

namespace ME.EShop.DataEx
{
	///<summary>
	///Tabulka pro evidenci typu dokumentu u CK.
	///<summary>
	[STrace]
	public class CKRezervaceDokumentTyp : BaseDataObjectEx< CKRezervaceDokumentTyp >
	{
		/// <summary>
		/// Table name returned by DBTableName for this object's rows.
		/// </summary>
		public const string TABLE_NAME = "CKRezervaceDokumentyTypy";
		/// <summary>
		/// Limit of 150 characters, checked by the Enum setter and exposed through the MaxLength
		/// attribute.
		/// </summary>
		public const int Enum_MaxLength = 150;

		///<summary>
		///Typy dokumentu u pobytoveho programu CK
		///<summary>
		public enum ETyp
		{
			///<summary>
			///Smlouva o ubytování u pobytoveho programu CK
			///<summary>
			SmlouvaOUbytovani,
			///<summary>
			///Cestovní smlouva u pobytoveho programu CK
			///<summary>
			CestovniSmlouva,
			///<summary>
			///Voucher na ubytování u pobytoveho programu CK
			///<summary>
			VoucherNaUbytovani,
			///<summary>
			///Voucher na dopravu u pobytoveho programu CK
			///<summary>
			VoucherNaDopravu,
			///<summary>
			///Voucher na stravu u pobytoveho programu CK
			///<summary>
			VoucherNaStravu,
			///<summary>
			///Voucher na ostatní služby u pobytoveho programu CK
			///<summary>
			VoucherNaOstatniSluzby,
			///<summary>
			///Přihláška autobusové dopravy
			///<summary>
			PrihlaskaAutobusoveDopravy,
			///<summary>
			///Potvrzení obálky (rezervace)
			///<summary>
			Obalka,
			///<summary>
			///Potvrzení obálky pro dealer
			///<summary>
			ObalkaDealer,
		}

		public override string DBTableName { get { return TABLE_NAME; } }
		public override void ReadFrom( SqlDataReader rd )
		{
			// Columns are read by name, and ReadFromFinish is called only after both fields are
			// set.
			Enum = rd.GetString( "Enum" );
			ID = rd.GetInt32( "ID" );
			ReadFromFinish();
		}

		public override void SetValue( string strName, object objValue )
		{
			// Names other than "Enum" and "ID" fall through the switch and are ignored.
			switch( strName )
			{
			case "Enum": Enum = objValue as string; break;
			case "ID": ID = objValue.ToIntOrDefault(); break;
			}
		}

		public override void SaveToDict( Collections::IDictionary<string, object> dict, bool bSaveID )
		{
			dict[ "Enum" ]= Enum;
			// ID is written only when bSaveID is true, so a caller can build the dictionary
			// without the key column.
			if ( bSaveID ) dict[ "ID" ]= ID;
		}

		///<summary>
		///Header ke SqlToTextBuilder. Je zde, aby bylo možné se na něm podívat, 
		///aniž bychom vytvářeli TextBuilder.
		///</summary>
		public new const string SqlToTextBuilderHeader = "Enum;ID";

		/// <summary>
		/// Values are appended in the same order as SqlToTextBuilderHeader ("Enum;ID"), so a column
		/// change must be made in both places.
		/// </summary>
		public static void SqlToTextBuilder( SqlDataReader rd, TextBuilder sb )
		{
			Utils.AddString( rd[ "Enum" ], sb );
			Utils.AddInt( rd[ "ID" ], sb );
		}

		public override void SetImportValue( string strName, string strValue )
		{
			switch( strName )
			{
			// Imported text goes through Utils.ToStringFromExport, while SetValue takes the object
			// as a plain string.
			case "Enum": Enum= Utils.ToStringFromExport( strValue ); break;
			case "ID": ID= strValue.ToIntOrDefault(); break;
			}
		}

		/// <summary>
		/// Member names in the same order as the text header.
		/// </summary>
		public static new string[] DATA_MEMBER_NAMES= new string[] 
		{
			"Enum",
			"ID",
		};
		public override string[] DataMemberNames => DATA_MEMBER_NAMES;
		protected string _strEnum;
		[MaxLength( Enum_MaxLength )]
		public virtual string Enum
		{
			get { return _strEnum; }
			set
			{
				// The length check against Enum_MaxLength runs before the backing field is
				// assigned.
				Utils__.CheckLength( value, "Enum", Enum_MaxLength );
				_strEnum = value;
			}
		}

		/// <summary>
		/// An object with ID 0 or less returns an empty array without a query; otherwise it selects
		/// the CKRezervaceDokument rows whose TypDokumentuID equals this ID.
		/// </summary>
		public virtual CKRezervaceDokument[] Kids_CKRezervaceDokumenty => ID > 0 
			? DataSource.SelectWhereArray< CKRezervaceDokument, int >( "TypDokumentuID", ID, x => x.TypDokumentuID )
			: new CKRezervaceDokument[ 0 ];

		protected override bool IsEmptyRaw
		{
			get
			{
				// Only Enum decides emptiness; ID is not considered.
				return Enum.IsEmpty();
			}
		}

		public override void CopyTo( CKRezervaceDokumentTyp a )
		{
			// Base-class fields are copied first, then Enum and ID.
			CopyToEx( a );
			a.Enum = Enum;
			a.ID = ID;
		}

		/// <summary>
		/// Equality is the full data comparison, so two objects with the same Enum but different
		/// IDs are not equal.
		/// </summary>
		public override bool Equals( CKRezervaceDokumentTyp b ) { return EqualsDataEx( b ); }

		public override bool EqualsDataEx( CKRezervaceDokumentTyp b )
		{
			if ( b == null ) return false;
			if ( !EqualsEx( b ) ) return false;
			if ( !Enum.EqualsNotNull( b.Enum ) ) return false;
			if ( ID != b.ID ) return false;
			return true;
		}

		public string Nazev
		{
			get
			{
				// An Enum that matches no member gives Typ the value -1, which falls to default
				// and returns its ToString, the text "-1", instead of throwing.
				switch ( Typ )
				{
				case ETyp.SmlouvaOUbytovani: return "Smlouva o ubytování";
				case ETyp.CestovniSmlouva: return "Cestovní smlouva";
				case ETyp.VoucherNaUbytovani: return "Voucher na ubytování";
				case ETyp.VoucherNaDopravu: return "Voucher na dopravu";
				case ETyp.VoucherNaStravu: return "Voucher na stravu";
				case ETyp.VoucherNaOstatniSluzby: return "Voucher na ostatní služby";
				case ETyp.PrihlaskaAutobusoveDopravy: return "Přihláška autobusové dopravy";
				case ETyp.Obalka: return "Obálka";
				case ETyp.ObalkaDealer: return "Obálka - dealer";
				default: return Typ.ToString();
				}
			}
		}
		public string NazevSablony
		{
			get
			{
				switch ( Typ )
				{
				case ETyp.SmlouvaOUbytovani: return "CKSmlouvaUbytovani";
				case ETyp.CestovniSmlouva: return "CKCestovniSmlouva";
				case ETyp.VoucherNaUbytovani: return	"CKVoucherUbytovani";
				case ETyp.VoucherNaDopravu: return	"CKVoucherDoprava";
				case ETyp.VoucherNaStravu: return "CKVoucherStrava";
				case ETyp.VoucherNaOstatniSluzby: return "CKVoucherOstatni";
				case ETyp.PrihlaskaAutobusoveDopravy: return "CKBusDoprava";
				case ETyp.Obalka: return "CKObalka";
				case ETyp.ObalkaDealer: return "CKObalkaDealer";
				// Unlike Nazev, an unknown type throws here, with the raw Enum text in the
				// message.
				default: throw new Exception( "Nedefinovaný typ dokumentu: " + Enum );
				}
			}
		}

		public ETyp Typ
		{
			get
			{
				// Matches the stored text exactly and case-sensitively against each member name,
				// e.g. "CestovniSmlouva" yields ETyp.CestovniSmlouva.
				foreach ( ETyp eTyp in Ut.Obj.GetEnumFields( typeof( ETyp ) ) )
					if ( eTyp.ToString() == this.Enum )
						return eTyp;

				// On no match, Debug.Fail reports it in debug builds, and the method then returns
				// -1 cast to ETyp, which is not a declared member.
				Debug.Fail( "Nebyl nalezen typ: " + this.Enum );
				return (ETyp)(-1);
			}
		}

		/// <summary>
		/// Vrací všechny typy.
		/// <summary>
		public static CKRezervaceDokumentTyp[] GetAllTypy( IDataManager dataSource )
		{
			// Calls GetByTyp once for each member, so reading all types can also create rows for
			// members not yet stored.
			ArrayList arrTypy= new ArrayList();
			foreach ( ETyp eTyp in Ut.Obj.GetEnumFields( typeof( ETyp ) ) )
				arrTypy.Add( GetByTyp( eTyp, dataSource ) );

			// ToArray with the element type produces a typed array that the as-cast can return.
			return arrTypy.ToArray( typeof( CKRezervaceDokumentTyp ) ) as CKRezervaceDokumentTyp[];
		}

		/// <summary>
		/// Vrací konkrétní typ, nebo ho vytvoří.
		/// <summary>
		public static CKRezervaceDokumentTyp GetByTyp( ETyp eTyp, IDataManager dataSource )
		{
			string strEnum= eTyp.ToString();

			// Rows are looked up by the Enum column; if several match, the first one is returned.
			CKRezervaceDokumentTyp[] arrTypy= dataSource.SelectWhereArray< CKRezervaceDokumentTyp, string >( "Enum", strEnum, e => e.Enum );
			if ( arrTypy != null && arrTypy.Length > 0 )
				return arrTypy[ 0 ];

			// When no row exists, a new object is built with the member name and UpdateSmart is
			// called on it before it is returned.
			CKRezervaceDokumentTyp typ= new CKRezervaceDokumentTyp( dataSource );
			typ.Enum= strEnum;
			
			typ.UpdateSmart();

			return typ;
		}

		/// <summary>
		/// The data source given here is the one used later by Kids_CKRezervaceDokumenty.
		/// </summary>
		public CKRezervaceDokumentTyp( IDataManager dataSource ) : base( dataSource ) {}
	}
}
