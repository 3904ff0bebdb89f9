/*
 * Keeps the lookup table of notification types sent to travel-agency users for reservation
 * actions, one row per ETyp member, storing the member name in the Enum column. Persistence works
 * as in the document-type class: reader, name/value, import and dictionary routines keyed by
 * "Enum" and "ID". Typ parses the stored name, and Nazev and NazevSablony map it to a display name
 * and a mail template name. Six of the nine types carry a document: MaPridruzenyDokument flags
 * them, DokumentETyp maps them to CKRezervaceDokumentTyp.ETyp, and DokumentTyp resolves that value
 * through CKRezervaceDokumentTyp.GetByTyp. GetByTyp and GetAllTypy look rows up by member name and
 * call UpdateSmart on new ones when no row exists.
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
using ME.Ut;

namespace ME.EShop.DataEx
{
	///<summary>
	///Evidenční tabulka typu oznámení náležejícího k rezervaci.
	///<summary>
	[STrace]
	public class CKRezervaceOznameniTyp : BaseDataObjectEx< CKRezervaceOznameniTyp >
	{
		/// <summary>
		/// Table name returned by DBTableName.
		/// </summary>
		public const string TABLE_NAME = "CKRezervaceOznameniTypy";
		/// <summary>
		/// Limit of 150 characters, checked by the Enum setter and the MaxLength attribute.
		/// </summary>
		public const int Enum_MaxLength = 150;

		///<summary>
		///Typy oznámení, které je posíláno CK při provedení nějaké akce nad rezervací.
		///<summary>
		public enum ETyp
		{
			///<summary>
			///Elektornické potvrzení objednávky cestovní kanceláři.
			///<summary>
			SchvaleniObjednavky,
			///<summary>
			///Smlouva o Ubytování
			///<summary>
			SmlouvaOUbytovani,
			///<summary>
			///Cestovní smlouva
			///<summary>
			CestovniSmlouva,
			///<summary>
			///Voucher na Ubytování
			///<summary>
			VoucherNaUbytovani,
			///<summary>
			///Voucher na dopravu
			///<summary>
			VoucherNaDopravu,
			///<summary>
			///Voucher na stravu
			///<summary>
			VoucherNaStravu,
			///<summary>
			///Voucher na ostatní služby
			///<summary>
			VoucherNaOstatniSluzby,
			///<summary>
			///Upozornění na nutnost zaplacení zálohy
			///<summary>
			UpozorneniNaNutnostZaplaceniZalohy,
			///<summary>
			///Nemožnost vyhovět objednávce
			///<summary>
			NemoznostVyhovetObjednavce,
		}

		public override string DBTableName { get { return TABLE_NAME; } }
		public override void ReadFrom( SqlDataReader rd )
		{
			// Reads both columns by name, then calls ReadFromFinish.
			Enum = rd.GetString( "Enum" );
			ID = rd.GetInt32( "ID" );
			ReadFromFinish();
		}

		public override void SetValue( string strName, object objValue )
		{
			switch( strName )
			{
			// Unknown names are ignored by the switch.
			case "Enum": Enum = objValue as string; break;
			case "ID": ID = objValue.ToIntOrDefault(); break;
			}
		}

		public override void SaveToDict( Collections::IDictionary<string, object> dict, bool bSaveID )
		{
			// ID is written only when bSaveID is true.
			dict[ "Enum" ]= Enum;
			if ( bSaveID ) dict[ "ID" ]= ID;
		}

		///<summary>
		///Header ke SqlToTextBuilder. Je zde, aby bylo možné se na něm podívat, 
		///aniž bychom vytvářeli TextBuilder.
		///</summary>
		public new const string SqlToTextBuilderHeader = "Enum;ID";

		/// <summary>
		/// Output order must match SqlToTextBuilderHeader ("Enum;ID").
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
			case "Enum": Enum= Utils.ToStringFromExport( strValue ); break;
			case "ID": ID= strValue.ToIntOrDefault(); break;
			}
		}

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
				// The length is checked before the field is assigned.
				Utils__.CheckLength( value, "Enum", Enum_MaxLength );
				_strEnum = value;
			}
		}

		/// <summary>
		/// With ID 0 or less, an empty array is returned without a query; otherwise this selects
		/// the notifications whose TypOznameniID equals this ID.
		/// </summary>
		public virtual CKRezervaceOznameni[] Kids_CKRezervaceOznameni => ID > 0 
			? DataSource.SelectWhereArray< CKRezervaceOznameni, int >( "TypOznameniID", ID, x => x.TypOznameniID )
			: new CKRezervaceOznameni[ 0 ];

		protected override bool IsEmptyRaw
		{
			get
			{
				// Only Enum decides emptiness.
				return Enum.IsEmpty();
			}
		}

		public override void CopyTo( CKRezervaceOznameniTyp a )
		{
			CopyToEx( a );
			a.Enum = Enum;
			a.ID = ID;
		}

		/// <summary>
		/// Equality compares data and ID through EqualsDataEx.
		/// </summary>
		public override bool Equals( CKRezervaceOznameniTyp b ) { return EqualsDataEx( b ); }

		public override bool EqualsDataEx( CKRezervaceOznameniTyp b )
		{
			if ( b == null ) return false;
			if ( !EqualsEx( b ) ) return false;
			if ( !Enum.EqualsNotNull( b.Enum ) ) return false;
			if ( ID != b.ID ) return false;
			return true;
		}

		public bool MaPridruzenyDokument
		{
			get
			{
				// True for exactly the six types that DokumentETyp maps to a document type;
				// SchvaleniObjednavky, UpozorneniNaNutnostZaplaceniZalohy,
				// NemoznostVyhovetObjednavce and an unknown Typ give false.
				switch ( Typ )
				{
				case ETyp.SmlouvaOUbytovani:
				case ETyp.CestovniSmlouva:
				case ETyp.VoucherNaUbytovani:
				case ETyp.VoucherNaDopravu:
				case ETyp.VoucherNaStravu:
				case ETyp.VoucherNaOstatniSluzby:
					return true;
				default:
					return false;
				}
			}
		}

		public CKRezervaceDokumentTyp.ETyp DokumentETyp
		{
			get
			{
				// Maps by matching member name. Any other type gives -1 cast to
				// CKRezervaceDokumentTyp.ETyp, which is not a declared member.
				switch( Typ )
				{
				case ETyp.SmlouvaOUbytovani: return CKRezervaceDokumentTyp.ETyp.SmlouvaOUbytovani;
				case ETyp.CestovniSmlouva: return CKRezervaceDokumentTyp.ETyp.CestovniSmlouva;
				case ETyp.VoucherNaUbytovani:	return CKRezervaceDokumentTyp.ETyp.VoucherNaUbytovani;
				case ETyp.VoucherNaDopravu:	return CKRezervaceDokumentTyp.ETyp.VoucherNaDopravu;
				case ETyp.VoucherNaStravu: return CKRezervaceDokumentTyp.ETyp.VoucherNaStravu;
				case ETyp.VoucherNaOstatniSluzby: return CKRezervaceDokumentTyp.ETyp.VoucherNaOstatniSluzby;
				default: return (CKRezervaceDokumentTyp.ETyp)(-1);
				}
			}
		}

		public CKRezervaceDokumentTyp DokumentTyp
		{
			get
			{
				// Every read calls GetByTyp, which queries the data source and can create the
				// document-type row.
				return CKRezervaceDokumentTyp.GetByTyp( DokumentETyp, DataSource );
			}
		}

		public string Nazev
		{
			get
			{
				// Unlike CKRezervaceDokumentTyp.Nazev, an unknown type throws here instead of
				// returning the numeric text.
				switch ( Typ )
				{
				case ETyp.SchvaleniObjednavky: return "Schválení objednávky";
				case ETyp.SmlouvaOUbytovani: return "Smlouva o ubytování";
				case ETyp.CestovniSmlouva: return "Cestovní smlouva";
				case ETyp.VoucherNaUbytovani: return "Voucher na ubytování";
				case ETyp.VoucherNaDopravu: return "Voucher na dopravu";
				case ETyp.VoucherNaStravu: return "Voucher na stravu";
				case ETyp.VoucherNaOstatniSluzby: return "Voucher na ostatní služby";
				case ETyp.UpozorneniNaNutnostZaplaceniZalohy: return "Upozornění na nutnost zaplacení zálohy";
				case ETyp.NemoznostVyhovetObjednavce: return "Nemožnost vyhovět objednávce";
				default: throw new Exception( "Nedefinovaný typ dokumentu: " + Enum );
				}
			}
		}
		public string NazevSablony
		{
			get
			{
				// Returns the mail template name for each type, and throws for an unknown one.
				switch ( Typ )
				{
				case ETyp.SchvaleniObjednavky: return "CKMailPrijetiObjednavky";
				case ETyp.SmlouvaOUbytovani: return "CKMailSmlouvaUbytovani";
				case ETyp.CestovniSmlouva: return "CKMailCestovniSmlouva";
				case ETyp.VoucherNaUbytovani: return	"CKMailVoucherUbytovani";
				case ETyp.VoucherNaDopravu: return	"CKMailVoucherDoprava";
				case ETyp.VoucherNaStravu: return "CKMailVoucherStrava";
				case ETyp.VoucherNaOstatniSluzby: return "CKMailVoucherOstatni";
				case ETyp.UpozorneniNaNutnostZaplaceniZalohy: return "CKMailZaplaceniZalohy";
				case ETyp.NemoznostVyhovetObjednavce: return "CKMailNemoznostVyhovet";
				default: throw new Exception( "Nedefinovaný typ dokumentu: " + Enum );
				}
			}
		}

		public ETyp Typ
		{
			get
			{
				// Exact, case-sensitive match of the stored text against each member name. On no
				// match, Debug.Fail reports it in debug builds and -1 is returned.
				foreach ( ETyp eTyp in Ut.Obj.GetEnumFields( typeof( ETyp ) ) )
					if ( eTyp.ToString() == this.Enum )
						return eTyp;

				Debug.Fail( "Nebyl nalezen typ: " + this.Enum );
				return (ETyp)(-1);
			}
		}

		/// <summary>
		/// Vrací všechny typy.
		/// <summary>
		public static CKRezervaceOznameniTyp[] GetAllTypy( IDataManager dataSource )
		{
			// Calls GetByTyp for every member, so this call can insert missing type rows.
			ArrayList arrTypy= new ArrayList();
			foreach ( ETyp eTyp in Ut.Obj.GetEnumFields( typeof( ETyp ) ) )
				arrTypy.Add( GetByTyp( eTyp, dataSource ) );

			// The typed ToArray call lets the as-cast yield CKRezervaceOznameniTyp[].
			return arrTypy.ToArray( typeof( CKRezervaceOznameniTyp ) ) as CKRezervaceOznameniTyp[];
		}

		/// <summary>
		/// Vrací konkrétní typ, nebo ho vytvoří.
		/// <summary>
		public static CKRezervaceOznameniTyp GetByTyp( ETyp eTyp, IDataManager dataSource )
		{
			string strEnum= eTyp.ToString();

			// Looks rows up by the Enum column and returns the first match when there are several.
			CKRezervaceOznameniTyp[] arrTypy= dataSource.SelectWhereArray< CKRezervaceOznameniTyp, string >( "Enum", strEnum, e => e.Enum );
			if ( arrTypy != null && arrTypy.Length > 0 )
				return arrTypy[ 0 ];

			// With no existing row, a new object is given the member name and UpdateSmart is
			// called on it before it is returned.
			CKRezervaceOznameniTyp typ= new CKRezervaceOznameniTyp( dataSource );
			typ.Enum= strEnum;
			
			typ.UpdateSmart();

			return typ;
		}

		/// <summary>
		/// The data source passed here is used by Kids_CKRezervaceOznameni and DokumentTyp.
		/// </summary>
		public CKRezervaceOznameniTyp( IDataManager dataSource ) : base( dataSource ) {}
	}
}
