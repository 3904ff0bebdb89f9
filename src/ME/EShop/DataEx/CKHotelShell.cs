/*
 * Wraps a hotel record together with its URL, editable content, address and apartment shells, so
 * they load and save as one unit. The constructor loads the hotel by ID, or creates a new one, and
 * takes each related object from the hotel or creates a new instance. It then builds one
 * CKApartmanShell per stored apartment. UpdateSmart saves the parts in dependency order, copying
 * each saved ID onto the hotel before the hotel itself is saved. It then saves the apartment
 * shells and deletes stored apartments that are no longer in ArrApartmany. Insert and Update both
 * just call UpdateSmart.
 */
namespace ME.EShop.DataEx
{
	public class CKHotelShell : ME.WinForm.IDataObjectBase
	{
		public void  UpdateSmart()
		{
			// Runs on every save, before Url.UpdateSmart, so the URL is set from the hotel's
			// current Nazev.
			Url.SetURLByNazevAndLang( Hotel.Nazev, null );

			Url.UpdateSmart();
			// Order matters: each related object is saved before its ID is copied to the hotel,
			// and Hotel.UpdateSmart runs after all of them, so the hotel row stores the IDs as
			// they are after saving.
			this.Hotel.UrlID = Url.ID;

			// EditableContent is only inserted when its ID is 0; an existing one is not saved
			// here, and EditableContentID is left as it was.
			if (EditableContent.ID == 0)
			{
				EditableContent.Insert();
				Hotel.EditableContentID = EditableContent.ID;
			}

			Adresa.UpdateSmart();
			Hotel.AdresaID = Adresa.ID;

			Hotel.UpdateSmart();

			// Keys are the IDs of the apartment shells just saved; SortedList.Add throws
			// ArgumentException if two shells report the same ID.
			System.Collections.SortedList arrHodnotaIdentifikace = new System.Collections.SortedList();
			foreach( CKApartmanShell apartShell in this.ArrApartmany )
			{
				apartShell.Hotel = this.Hotel;
				apartShell.UpdateSmart();

				arrHodnotaIdentifikace.Add( apartShell.ID, true );

			}

			// A stored apartment whose ID is not among the saved shells is deleted, so a shell
			// dropped through RemoveApartman disappears from the database on the next save.
			foreach( CKApartman apartman in this.Hotel.Apartmany)
				if( !arrHodnotaIdentifikace.ContainsKey( apartman.ID ) )
					apartman.DeleteSmart();
		}
		
		ME.EShop.Common.IDataManager DataSource {get;}
		
		public CKHotel Hotel {get;}
		
		public Adresa Adresa {get;}
		
		public Url Url {get;}

		public EditableContent EditableContent { get; }

		public CKSezona[] Sezony
		{
			get
			{
				return this.Hotel.Sezony;
			}
		}

		/// <summary>
		/// Reads the settings from DataSource on every access. It keeps a season when its TerminDo
		/// is on or after ZacatekSezony, or when TerminDo equals DateTime.MinValue. For example, if
		/// ZacatekSezony is 1 May, a season ending 30 April is left out and one ending 1 May is
		/// kept.
		/// </summary>
		public CKSezona[] AktivniSezony
		{
			get
			{
				CKNastaveni nastaveni = CKNastaveni.GetNastaveni( this.DataSource );

				System.Collections.ArrayList arrSezona = new System.Collections.ArrayList();
				foreach( CKSezona sezona in this.Sezony )
					if( sezona.TerminDo >= nastaveni.ZacatekSezony || sezona.TerminDo == System.DateTime.MinValue )
						arrSezona.Add( sezona );

				return arrSezona.ToArray( typeof( CKSezona ) ) as CKSezona[];
			}
		}

		public CKRezervace[] Rezervace
		{
			get
			{
				return this.Hotel.Rezervace;
			}
		}

		public CKApartmanShell[] ApartmanyShell
		{
			get
			{
				return ArrApartmany.ToArray( typeof( CKApartmanShell ) ) as CKApartmanShell[];
			}
		}

		public bool IsNew
		{
			get
			{
				return Hotel.ID == 0;
			}
		}

		public static ME.DataGridEx.GridFormatter GridFormat
		{
			get
			{
				ME.DataGridEx.GridFormatter gridFormat = new ME.DataGridEx.GridFormatter();
				gridFormat.AddColumnFormatter( "Nazev", "Název", typeof( System.Windows.Forms.DataGridTextBoxColumn ), 150 );
				return gridFormat;
			}
		}

		/// <summary>
		/// A null hotel becomes ID 0; the hotel is then reloaded by ID in the other constructor
		/// rather than used directly.
		/// </summary>
		public CKHotelShell(ME.EShop.Common.IDataManager dataSource, CKHotel hotel) : this( dataSource, hotel== null? 0 : hotel.ID)
		{
		}

		public System.Collections.ArrayList ArrApartmany { get; } = new System.Collections.ArrayList();

		public CKHotelShell(ME.EShop.Common.IDataManager dataSource, int nCKHotelID)
		{
			DataSource = dataSource;

			this.Hotel = dataSource.SelectByID<CKHotel>( nCKHotelID );
			// When no record matches the ID, a new CKHotel is used, and IsNew reports true while
			// its ID stays 0.
			if( this.Hotel == null )
				this.Hotel = new CKHotel( dataSource ); 

			this.Url = Hotel.Url;
			if (Url == null)
				Url = new Url( dataSource ) { UrlTyp = UrlType.GetByType( UrlType.EType.CKHotel, dataSource ) };

			this.EditableContent = Hotel.EditableContent;
			if (EditableContent == null)
				EditableContent = new EditableContent( dataSource );

			this.Adresa = Hotel.Adresa;
			if( Adresa == null )
				Adresa = new Adresa( dataSource );


			this.ArrApartmany.Clear();

			foreach (CKApartman apartman in Hotel.Apartmany)
			{
				CKApartmanShell apartShell = new CKApartmanShell( dataSource, apartman );

				this.ArrApartmany.Add( apartShell );
			}
		}

		public void AddApartman(CKApartmanShell apartShell)
		{
			this.ArrApartmany.Add( apartShell );
		}

		public void RemoveApartman(CKApartmanShell apartShell)
		{
			this.ArrApartmany.Remove( apartShell );
		}

		#region IDataObjectBase Members
		public void Insert()
		{
			UpdateSmart();
		}

		public void Update()
		{
			UpdateSmart();
		}

		/// <summary>
		/// Only the hotel and its URL are deleted here; the address, editable content and apartment
		/// shells are not touched.
		/// </summary>
		public void Delete()
		{
			Hotel.DeleteSmart();
			this.Url.DeleteSmart();
		}

		public ME.WinForm.IDataObjectBase CloneX()
		{
			System.Diagnostics.Debug.Assert( false, "Unimplemented" );
			return null;
		}
		#endregion IDataObjectBase Members		

		public string NazevDoComba
		{
			get
			{
				return this.Hotel.NazevDoComba;
			}
		}

		#region IHasID Members

		public int ID
		{
			get {return 0;}
			set {;}
		}
		#endregion
	}
}
