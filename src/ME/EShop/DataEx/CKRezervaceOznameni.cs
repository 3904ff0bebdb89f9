/*
 * Holds a record of a notification sent for a travel-agency reservation: the reservation, the
 * notification type, the issuing user, the e-mail address and the issue time. The same reader,
 * dictionary, name/value and import routines as its sibling types move these fields in and out,
 * all keyed by the private column-name constants. Navigation properties load the related
 * reservation, type and user by ID from DataSource on each read, and store only the ID when set.
 * FillDataGrid lists notifications in a grid. SaveToData, CreateFromData and their list forms
 * convert to and from I_CKRezervaceOznameni_Data for the service layer, passing zeros and empty
 * values through the Nullify helpers on the way out and turning nulls back into 0 or
 * DateTime.MinValue on the way in.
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
using System.Collections.Generic;
using FentaNex.Data.Sql;

using Collections = System.Collections.Generic;
using ME.EShop.DataEx;
using ME.Ut;
using Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types;
using ME.DataGridEx;

namespace ME.EShop.DataEx
{
	///<summary>
	///Evidence o oznámení uživatelům travelagency
	///<summary>
	[STrace]
	public class CKRezervaceOznameni : BaseDataObjectEx< CKRezervaceOznameni >
	{
		public const string TABLE_NAME = "CKRezervaceOznameni";
		public const int Email_MaxLength = 250;

		/// <summary>
		/// Column names shared by ReadFrom, SetValue, SaveToDict, SqlToTextBuilder and
		/// SetImportValue, so a rename is made in one place.
		/// </summary>
		private const string CK_REZERVACE_ID="CKRezervaceID";
		private const string TYP_OZNAMENI_ID="TypOznameniID";
		private const string VYSTAVIL_USER_ID="VystavilUserID";
		private const string EMAIL="Email";
		private const string DATUM_VYSTAVENI="DatumVystaveni";

		public override string DBTableName { get { return TABLE_NAME; } }
		public override void ReadFrom( SqlDataReader rd )
		{
			// Each column is read by name, so the order of these calls does not matter;
			// ReadFromFinish runs last.
			CKRezervaceID= rd.GetInt32( CK_REZERVACE_ID );
			DatumVystaveni= rd.GetDateTime( DATUM_VYSTAVENI );
			Email= rd.GetString( EMAIL );
			ID= rd.GetInt32( "ID" );
			TypOznameniID= rd.GetInt32( TYP_OZNAMENI_ID );
			VystavilUserID= rd.GetInt32( VYSTAVIL_USER_ID );
			ReadFromFinish();
		}

		public override void SetValue( string strName, object objValue )
		{
			switch( strName )
			{
			case CK_REZERVACE_ID: CKRezervaceID= objValue.ToIntOrDefault(); break;
			// SetValue parses the date with en-US culture, but SetImportValue uses cs-CZ, so the
			// same date text can be read differently on the two paths.
			case DATUM_VYSTAVENI: DatumVystaveni= objValue.ToDateTimeOrDefault( Culture.enUS ); break;
			case EMAIL: Email = objValue as string; break;
			case "ID": ID= objValue.ToIntOrDefault(); break;
			case TYP_OZNAMENI_ID: TypOznameniID= objValue.ToIntOrDefault(); break;
			case VYSTAVIL_USER_ID: VystavilUserID= objValue.ToIntOrDefault(); break;
			}
		}

		public override void SaveToDict( Collections::IDictionary<string, object> dict, bool bSaveID )
		{
			// The three foreign-key IDs go through NullifyZero, while DatumVystaveni and Email are
			// stored as they are.
			dict[ CK_REZERVACE_ID ]= CKRezervaceID.NullifyZero();
			dict[ DATUM_VYSTAVENI ]= DatumVystaveni;
			dict[ EMAIL ]= Email;
			dict[ TYP_OZNAMENI_ID ]= TypOznameniID.NullifyZero();
			dict[ VYSTAVIL_USER_ID ]= VystavilUserID.NullifyZero();
			// The key is included only on request, as in the other data classes.
			if ( bSaveID ) dict[ "ID" ]= ID;
		}

		///<summary>
		///Header ke SqlToTextBuilder. Je zde, aby bylo možné se na něm podívat, 
		///aniž bychom vytvářeli TextBuilder.
		///</summary>
		public new const string SqlToTextBuilderHeader = 
			"CKRezervaceID;DatumVystaveni;Email;ID;TypOznameniID;VystavilUserID";

		/// <summary>
		/// Values are appended in the same order as SqlToTextBuilderHeader, and that header must
		/// change whenever a column changes.
		/// </summary>
		public static void SqlToTextBuilder( SqlDataReader rd, TextBuilder sb )
		{
			Utils.AddInt( rd[ CK_REZERVACE_ID ], sb );
			Utils.AddDateTime( rd[ DATUM_VYSTAVENI ], sb );
			Utils.AddString( rd[ EMAIL ], sb );
			Utils.AddInt( rd[ "ID" ], sb );
			Utils.AddInt( rd[ TYP_OZNAMENI_ID ], sb );
			Utils.AddInt( rd[ VYSTAVIL_USER_ID ], sb );
		}

		public override void SetImportValue( string strName, string strValue )
		{
			switch( strName )
			{
			case CK_REZERVACE_ID: CKRezervaceID= strValue.ToIntOrDefault(); break;
			// Imported dates are parsed with cs-CZ culture.
			case DATUM_VYSTAVENI: DatumVystaveni= strValue.ToDateTimeOrDefault( Culture.csCZ ); break;
			case EMAIL: Email= Utils.ToStringFromExport( strValue ); break;
			case "ID": ID= strValue.ToIntOrDefault(); break;
			case TYP_OZNAMENI_ID: TypOznameniID= strValue.ToIntOrDefault(); break;
			case VYSTAVIL_USER_ID: VystavilUserID= strValue.ToIntOrDefault(); break;
			}
		}

		public static new string[] DATA_MEMBER_NAMES= new string[] 
		{
			"CKRezervaceID",
			"DatumVystaveni",
			"Email",
			"ID",
			"TypOznameniID",
			"VystavilUserID",
		};
		public override string[] DataMemberNames => DATA_MEMBER_NAMES;
		/// <summary>
		/// Foreign key of the reservation; the CKRezervace setter writes 0 when it is given null.
		/// </summary>
		public virtual int CKRezervaceID { get; set; }
		public virtual System.DateTime DatumVystaveni { get; set; }
		protected string _strEmail;
		[MaxLength( Email_MaxLength )]
		public virtual string Email
		{
			get { return _strEmail; }
			set
			{
				// The length is checked against Email_MaxLength (250) before the field is set.
				Utils__.CheckLength( value, EMAIL, Email_MaxLength );
				_strEmail = value;
			}
		}
		public virtual int TypOznameniID { get; set; }
		public virtual int VystavilUserID { get; set; }
		/// <summary>
		/// Each read runs SelectByID on DataSource, and no instance is kept; the setter stores only
		/// value.ID, or 0 for null.
		/// </summary>
		public virtual CKRezervace CKRezervace
		{
			get => DataSource.SelectByID<CKRezervace>( CKRezervaceID );
			set => CKRezervaceID = value?.ID ?? 0;
		}
		public virtual CKRezervaceOznameniTyp TypOznameni
		{
			get => DataSource.SelectByID<CKRezervaceOznameniTyp>( TypOznameniID );
			set => TypOznameniID = value?.ID ?? 0;
		}
		public virtual User VystavilUser
		{
			get => DataSource.SelectByID<User>( VystavilUserID );
			set => VystavilUserID = value?.ID ?? 0;
		}

		/// <summary>
		/// The record counts as empty only when all five data fields are empty; ID is ignored.
		/// </summary>
		protected override bool IsEmptyRaw
		{
			get
			{
				return CKRezervaceID.IsEmpty()
					&& DatumVystaveni.IsEmpty()
					&& Email.IsEmpty()
					&& TypOznameniID.IsEmpty()
					&& VystavilUserID.IsEmpty()
					;
			}
		}

		public override void CopyTo( CKRezervaceOznameni a )
		{
			CopyToEx( a );
			a.CKRezervaceID = CKRezervaceID;
			a.DatumVystaveni = DatumVystaveni;
			a.Email = Email;
			a.ID = ID;
			a.TypOznameniID = TypOznameniID;
			a.VystavilUserID = VystavilUserID;
		}

		public override bool Equals( CKRezervaceOznameni b ) { return EqualsDataEx( b ); }

		public override bool EqualsDataEx( CKRezervaceOznameni b )
		{
			if ( b == null ) return false;
			if ( !EqualsEx( b ) ) return false;
			if ( CKRezervaceID != b.CKRezervaceID ) return false;
			if ( DatumVystaveni != b.DatumVystaveni ) return false;
			if ( !Email.EqualsNotNull( b.Email ) ) return false;
			if ( ID != b.ID ) return false;
			if ( TypOznameniID != b.TypOznameniID ) return false;
			if ( VystavilUserID != b.VystavilUserID ) return false;
			return true;
		}

		/// <summary>
		/// Null when the record is empty; otherwise a fixed text naming the class and the
		/// condition.
		/// </summary>
		public string SerializationNeededReason 
			=> IsEmpty 
			? null
			: "CKRezervaceOznameni: !IsEmpty";

		/// <summary>
		/// Columns are declared between EnterDesignMode and FinishDesignMode, and rows are added
		/// only after that.
		/// </summary>
		public static void FillDataGrid( CKRezervaceOznameni[] arrOznameni, DataGridView dataGrid )
		{
			dataGrid.EnterDesignMode();
			dataGrid.AddDateTimeColumn( "Vystaveno", 120, false );
			dataGrid.AddTextColumn( "Dokument", 150, false, true );
			dataGrid.AddTextColumn( EMAIL, 160, false, true );
			dataGrid.AddTextColumn( "Schválil", 150, false, true );
			// Neviditelný sloupec s objektem
			dataGrid.AddObjectColumn( typeof( CKRezervaceOznameni ) );
			dataGrid.FinishDesignMode();

			// Each row passes four visible values plus the object itself, in column order.
			// TypOznameni and VystavilUser each load from DataSource for every row.
			foreach ( CKRezervaceOznameni obj in arrOznameni )
			dataGrid.AddRow( obj.DatumVystaveni, obj.TypOznameni.Nazev, obj.Email, obj.VystavilUser.AccountName, obj );
		}

		public CKRezervaceOznameni( IDataManager dataSource ) : base( dataSource ) { }

		/// <summary>
		/// Vrací data pro posílání přes WCF.
		/// </summary>
		public I_CKRezervaceOznameni_Data SaveToData()
		{
			// Unset values are passed through the Nullify helpers before the service factory
			// builds the transfer object.
			I_CKRezervaceOznameni_Data returnValue = DataSource.CF.Cms.VisitorStatusServices.NewCKRezervaceOznameni(
CKRezervaceID.NullifyZero(), 
TypOznameniID.NullifyZero(), 
VystavilUserID.NullifyZero(), 
Email.NullifyEmpty(), 
DatumVystaveni.NullifyZero()
				);
			return returnValue;
		}

		/// <summary>
		/// Vrací data pro posílání přes WCF.
		/// </summary>
		public static CKRezervaceOznameni CreateFromData( I_CKRezervaceOznameni_Data src, IDataManager dataSource )
		{
			// A null source gives null. Missing IDs become 0 and a missing date becomes
			// DateTime.MinValue, and ID is not among the copied fields.
			return src == null ? null : new CKRezervaceOznameni( dataSource )
{
CKRezervaceID = src.CKRezervaceID.GetValueOrDefault(), 
TypOznameniID = src.TypOznameniID.GetValueOrDefault(), 
VystavilUserID = src.VystavilUserID.GetValueOrDefault(), 
Email = src.Email, 
DatumVystaveni = src.DatumVystaveni ?? DateTime.MinValue, 
};
		}

		/// <summary>
		/// Vrací data pro posílání přes WCF.
		/// </summary>
		public static List<I_CKRezervaceOznameni_Data> SaveToList( IEnumerable<CKRezervaceOznameni> arrSrc )
		{
			// A null input gives null rather than an empty list; otherwise there is one entry per
			// element, in order.
			if ( arrSrc == null ) return null;
			List<I_CKRezervaceOznameni_Data> arrDst= new List<I_CKRezervaceOznameni_Data>();
			foreach ( CKRezervaceOznameni src in arrSrc )
			{
				I_CKRezervaceOznameni_Data dst= src.SaveToData();
				arrDst.Add( dst );
			}
			return arrDst;
		}

		/// <summary>
		/// Vrací list daného objektu z WCF
		/// </summary>
		public static List<CKRezervaceOznameni> CreateListFrom( IEnumerable<I_CKRezervaceOznameni_Data> arrSrc, IDataManager dataSource )
		{
			// A null input gives null. A null element becomes a null entry, because CreateFromData
			// returns null for it.
			if ( arrSrc == null ) return null;
			List<CKRezervaceOznameni> arrDst= new List<CKRezervaceOznameni>();
			foreach ( I_CKRezervaceOznameni_Data src in arrSrc )
			{
				CKRezervaceOznameni dst= CreateFromData( src, dataSource );
				arrDst.Add( dst );
			}
			return arrDst;
		}
	}
}
