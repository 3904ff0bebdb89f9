/*
 * Wraps a CKDestinaceCountry, CKDestinaceOblast or CKDestinaceStredisko record together with its
 * Url and EditableContent, and a CKApartman together with its RezervacniJednotka, so that each
 * group is loaded, saved and deleted as one object. Each constructor loads the main record by ID
 * and creates new unsaved objects for whatever is missing. UpdateSmart saves the dependent objects
 * first and writes their IDs into the main record before saving it. Insert and Update both go
 * through UpdateSmart. Apart from CKApartmanShell, the ID property always reads 0 and ignores
 * assignments.
 */
using System;

using System.Diagnostics;

using ME.EShop.Common;
using ME.WinForm;

using FentaNex.Sys;

namespace ME.EShop.DataEx
{
	#region // CKDestinaceCountryShell
	/// <summary>
	/// Holds the country together with the Url and EditableContent it points to. HasChanged is true
	/// when any of the three has changed.
	/// </summary>
	public class CKDestinaceCountryShell : IDataObjectBase, IHasChanged, IHasStoredValue<CKDestinaceCountryShell>, IHasUpdateSmart, IHasClone<CKDestinaceCountryShell>, IHasCopyTo<CKDestinaceCountryShell> {
		IDataManager DataSource { get; }
		public CKDestinaceCountry Country { get; }
		public Url Url { get; }

		/// <summary>
		/// A null country passes ID 0, which goes through the same lookup and ends with a new
		/// CKDestinaceCountry when nothing is found.
		/// </summary>
		public CKDestinaceCountryShell( IDataManager dataSource, CKDestinaceCountry country )
			: this( dataSource, country != null ? country.ID : 0 )
		{ }

		/// <summary>
		/// Public field, set in the constructor to the country's EditableContent or to a new one,
		/// which is inserted on the first save.
		/// </summary>
		public EditableContent editableContent = null;
		public CKDestinaceCountryShell( IDataManager dataSource, int nCKDestinaceCountryID )
		{
			DataSource = dataSource;

			this.Country = dataSource.SelectByID<CKDestinaceCountry>( nCKDestinaceCountryID );
			if( this.Country == null )
				this.Country = new CKDestinaceCountry( dataSource );

			// When the country has no Url yet, a new one typed as UrlType.EType.CKDestinaceCountry
			// is created. It gets its ID only when UpdateSmart saves it.
			this.Url = this.Country.Url;
			if( this.Url == null )
			{
				this.Url = new Url( dataSource )
				{
					UrlTyp = UrlType.GetByType( UrlType.EType.CKDestinaceCountry, dataSource )
				};
			}

			editableContent = this.Country.EditableContent;
			if( editableContent == null )
				editableContent = new EditableContent( dataSource );

		}

		/// <summary>
		/// Order matters. The Url is saved before its ID is copied into Country.UrlID, and a new
		/// EditableContent (ID 0) is inserted so that its ID exists before Country.UpdateSmart
		/// stores it. The Url text is rebuilt from CeskyNazev with a null language on every call.
		/// </summary>
		public void UpdateSmart()
		{
			this.Url.SetURLByNazevAndLang( this.Country.CeskyNazev, null );
			this.Url.UpdateSmart();
			this.Country.UrlID = this.Url.ID;

			if( editableContent.ID == 0 )
			{
				editableContent.Insert();
				this.Country.EditableContentID = editableContent.ID;
			}
			this.Country.UpdateSmart();
		}

		public void Insert()
		{
			UpdateSmart();
		}
		public void Update()
		{
			UpdateSmart();
		}
		/// <summary>
		/// The country, which stores UrlID, is deleted before the Url it refers to.
		/// </summary>
		public void Delete()
		{
			this.Country.DeleteSmart();
			this.Url.DeleteSmart();
		}
		public IDataObjectBase CloneX()
		{
			Debug.Assert( false, "Unimplemented" );
			return null;
		}

		public string NazevDoComba { get { return this.Country.NazevDoComba; } }


		public int ID
		{
			get { return 0; }
			set { }
		}
		#region // IHasStoredValue Members
		/// <summary>
		/// Builds a fresh shell from the same data manager and country, so its objects come from
		/// the SelectByID lookup and not from this instance.
		/// </summary>
		public CKDestinaceCountryShell StoredValue()
		{
			return new CKDestinaceCountryShell( DataSource, Country );
		}
		#endregion // IHasStoredValue Members
		#region // IHasChanged Members
		public bool HasChanged()
		{
			return this.Country.HasChanged() || this.Url.HasChanged() || editableContent.HasChanged();
		}

		#region // Implementace interface IHasUpdateSmart Members
		public CKDestinaceCountryShell Clone()
		{
			throw new NotImplementedException();
		}
		public void CopyTo( CKDestinaceCountryShell obj )
		{
			throw new NotImplementedException();
		}
		#endregion
		#endregion // IHasChanged
	}
	#endregion //CKDestinaceCountryShell
	#region // CKDestinaceOblastShell
	/// <summary>
	/// Same pattern as the country shell for a CKDestinaceOblast, with EditableContent exposed as a
	/// read-only property.
	/// </summary>
	public class CKDestinaceOblastShell : IDataObjectBase {
		IDataManager DataSource { get; }
		public CKDestinaceOblast Oblast { get; }
		public Url Url { get; }
		public EditableContent EditableContent { get; }

		public static ME.DataGridEx.GridFormatter GridFormat
		{
			get
			{
				ME.DataGridEx.GridFormatter ret = new ME.DataGridEx.GridFormatter();
				ret.AddColumnFormatter( "Nazev", "Název", typeof( System.Windows.Forms.DataGridTextBoxColumn ), 150 );
				return ret;
			}
		}
		/// <summary>
		/// oblast must not be null, because its ID is read directly.
		/// </summary>
		public CKDestinaceOblastShell( IDataManager dataSource, CKDestinaceOblast oblast )
			: this( dataSource, oblast.ID )
		{ }
		public CKDestinaceOblastShell( IDataManager dataSource, int nCKDestinaceOblastID )
		{
			DataSource = dataSource;

			Oblast = dataSource.SelectByID<CKDestinaceOblast>( nCKDestinaceOblastID );
			if( Oblast == null )
				Oblast = new CKDestinaceOblast( dataSource );

			this.Url = Oblast.Url;
			if( this.Url == null )
			{
				this.Url = new Url( dataSource ) {
					UrlTyp = UrlType.GetByType( UrlType.EType.CKDestinaceOblast, dataSource )
				};
			}

			this.EditableContent = Oblast.EditableContent;
			if( this.EditableContent == null )
				this.EditableContent = new EditableContent( dataSource );
		}

		public void UpdateSmart()
		{
			// Unlike the country shell, the Url text is built from Nazev with
			// DataSource.Status.DefaultLanguage.
			this.Url.SetURLByNazevAndLang( Oblast.Nazev, DataSource.Status.DefaultLanguage );
			this.Url.UpdateSmart();
			Oblast.UrlID = this.Url.ID;

			if( this.EditableContent.ID == 0 ) {
				this.EditableContent.Insert();
				Oblast.EditableContentID = this.EditableContent.ID;
			}
			Oblast.UpdateSmart();
		}

		public void Insert()
		{
			UpdateSmart();
		}
		public void Update()
		{
			UpdateSmart();
		}
		/// <summary>
		/// The region, which stores UrlID, is deleted before its Url, as in the country shell.
		/// </summary>
		public void Delete()
		{
			Oblast.DeleteSmart();
			this.Url.DeleteSmart();
		}
		public IDataObjectBase CloneX()
		{
			Debug.Assert( false, "Unimplemented" );
			return null;
		}

		public string NazevDoComba { get { return Oblast.NazevDoComba; } }


		public int ID
		{
			get { return 0; }
			set { }
		}
	}
	#endregion // CKDestinaceOblastShell

	#region // CKDestinaceStrediskoShell
	/// <summary>
	/// Same pattern again for a CKDestinaceStredisko.
	/// </summary>
	public class CKDestinaceStrediskoShell : IDataObjectBase {
		IDataManager DataSource { get; }
		public CKDestinaceStredisko Stredisko { get; }
		public Url Url { get; }
		public EditableContent EditableContent { get; }

		public static ME.DataGridEx.GridFormatter GridFormat
		{
			get
			{
				ME.DataGridEx.GridFormatter ret = new ME.DataGridEx.GridFormatter();
				ret.AddColumnFormatter( "Nazev", "Název", typeof( System.Windows.Forms.DataGridTextBoxColumn ), 150 );
				return ret;
			}
		}
		/// <summary>
		/// stredisko must not be null, because its ID is read directly.
		/// </summary>
		public CKDestinaceStrediskoShell( IDataManager dataSource, CKDestinaceStredisko stredisko )
			: this( dataSource, stredisko.ID )
		{ }
		public CKDestinaceStrediskoShell( IDataManager dataSource, int nCKDestinaceStrediskoID )
		{
			DataSource = dataSource;

			Stredisko = dataSource.SelectByID<CKDestinaceStredisko>( nCKDestinaceStrediskoID );
			if( Stredisko == null )
				Stredisko = new CKDestinaceStredisko( dataSource );

			this.Url = Stredisko.Url;
			if( this.Url == null )
			{
				this.Url = new Url( dataSource )
				{
					UrlTyp = UrlType.GetByType( UrlType.EType.CKDestinaceStredisko, dataSource )
				};
			}

			this.EditableContent = Stredisko.EditableContent;
			if( this.EditableContent == null )
				this.EditableContent = new EditableContent( dataSource );
		}

		/// <summary>
		/// Same save order as the region shell: the Url first, then a new EditableContent when its
		/// ID is 0, then the resort record with both IDs set.
		/// </summary>
		public void UpdateSmart()
		{
			this.Url.SetURLByNazevAndLang( Stredisko.Nazev, DataSource.Status.DefaultLanguage );
			this.Url.UpdateSmart();
			Stredisko.UrlID = this.Url.ID;

			if( this.EditableContent.ID == 0 )
			{
				this.EditableContent.Insert();
				Stredisko.EditableContentID = this.EditableContent.ID;
			}
			Stredisko.UpdateSmart();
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
			Stredisko.DeleteSmart();
			this.Url.DeleteSmart();
		}
		public IDataObjectBase CloneX()
		{
			Debug.Assert( false, "Unimplemented" );
			return null;
		}

		public string NazevDoComba { get { return Stredisko.NazevDoComba; } }


		public int ID
		{
			get { return 0; }
			set { }
		}
	}
	#endregion // CKDestinaceStrediskoShell

	#region // CKApartmanShell
	/// <summary>
	/// Pairs a CKApartman with the RezervacniJednotka it references. CisloApartmanu, TypApartmanu
	/// and Hotel read and write the apartment directly.
	/// </summary>
	public class CKApartmanShell : IDataObjectBase {
		CKApartman Apartman { get; }
		RezervacniJednotka RezJednotka { get; }

		public string CisloApartmanu
		{
			get { return Apartman.CisloApartmanu; }
			set { Apartman.CisloApartmanu = value; }
		}
		public CKTypApartmanu TypApartmanu
		{
			get { return Apartman.TypApartmanu; }
			set { Apartman.TypApartmanu = value; }
		}
		public CKHotel Hotel
		{
			get { return Apartman.Hotel; }
			set { Apartman.Hotel = value; }
		}

		public RezervacniJednotka RezervacniJednotka { get { return RezJednotka; } }

		/// <summary>
		/// True until the apartment has been saved and has received a nonzero ID.
		/// </summary>
		public bool IsNew
		{
			get { return Apartman.ID == 0; }
		}

		public static ME.DataGridEx.GridFormatter GridFormat
		{
			get
			{
				ME.DataGridEx.GridFormatter ret = new ME.DataGridEx.GridFormatter();
				ret.AddColumnFormatter( "Nazev", "Název", typeof( System.Windows.Forms.DataGridTextBoxColumn ), 150 );
				return ret;
			}
		}

		/// <summary>
		/// Rebuilds the grid's columns, then adds one row per shell: the type name (empty when
		/// TypApartmanu or its Nazev is null), the number, and the shell itself in an object column
		/// so a selected row can be mapped back. For example, three shells give three rows.
		/// </summary>
		public static void FillDataGrid( CKApartmanShell[] arrApartmany, ME.DataGridEx.DataGridView dataGrid )
		{
			dataGrid.EnterDesignMode();
			dataGrid.AddTextColumn( "Typ pokoje", 400, false, false );
			dataGrid.AddTextColumn( "Číslo pokoje", 90, false, true );
			dataGrid.AddObjectColumn( typeof( CKApartmanShell ) );
			dataGrid.FinishDesignMode();

			foreach( CKApartmanShell a in arrApartmany )
				dataGrid.AddRow( new object[] { a.TypApartmanu?.Nazev ?? string.Empty, a.CisloApartmanu, a } );
		}

		public CKApartmanShell( IDataManager dataSource, CKApartman apartman )
			: this( dataSource, apartman != null ? apartman.ID : 0 )
		{ }
		public CKApartmanShell( IDataManager dataSource, int nCKApartmanID )
		{
			Apartman = dataSource.SelectByID<CKApartman>( nCKApartmanID );
			if( Apartman == null )
				Apartman = new CKApartman( dataSource );
			// The reservation unit is looked up by the apartment's RezervacniJednotkaID. When none
			// is found, a new one is made with its CasovaJednotka from
			// RezervaceCasovaJednotka.ETyp.Noc.
			RezJednotka = dataSource.SelectByID<RezervacniJednotka>( Apartman.RezervacniJednotkaID );
			if( RezJednotka == null )
			{
				RezJednotka = new RezervacniJednotka( dataSource )
				{
					CasovaJednotka = RezervaceCasovaJednotka.FindByTyp( RezervaceCasovaJednotka.ETyp.Noc, dataSource )
				};
			}
		}

		/// <summary>
		/// The reservation unit is saved first, so that its ID can be stored on the apartment
		/// before the apartment is saved.
		/// </summary>
		public void UpdateSmart()
		{
			RezJednotka.UpdateSmart();
			Apartman.RezervacniJednotkaID = RezJednotka.ID;
			Apartman.UpdateSmart();
		}

		public void Insert()
		{
			UpdateSmart();
		}
		public void Update()
		{
			UpdateSmart();
		}
		/// <summary>
		/// The apartment is deleted first, then the reservation unit it referenced.
		/// </summary>
		public void Delete()
		{
			Apartman.DeleteSmart();
			RezJednotka.DeleteSmart();
		}
		public IDataObjectBase CloneX()
		{
			Debug.Assert( false, "Unimplemented" );
			return null;
		}

		public string NazevDoComba { get { return Apartman.NazevDoComba; } }


		/// <summary>
		/// Unlike the other shells, ID returns the apartment's ID. Assignments are ignored.
		/// </summary>
		public int ID
		{
			get { return Apartman.ID; }
			set { }
		}
	}
	#endregion // CKApartmanShell
}
