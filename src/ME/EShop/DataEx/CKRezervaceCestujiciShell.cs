/*
 * Edits one traveller on a reservation as a pair: a CKRezervaceCestujici and an OsobaShell for
 * that traveller's person. The name, address and contact properties forward to the OsobaShell, and
 * the insurance properties forward to the traveller record. The ID constructor works on Clone() of
 * the stored traveller, or on a new one. UpdateSmart saves the person first, links it, and then
 * saves the traveller. FillDataGrid shows a set of shells in a grid, FindByExternalIdent looks up
 * by ExternalSourceIdent, and SaveToData/CreateFromData convert to and from
 * I_CKRezervaceCestujiciShell_Data.
 */
namespace ME.EShop.DataEx
{
	public class CKRezervaceCestujiciShell : ME.WinForm.IDataObjectBase
	{
		private ME.EShop.Common.IDataManager DataSource {get;}

		/// <summary>
		/// The traveller record is checked first; the person shell is asked only if the traveller
		/// reports no change.
		/// </summary>
		public bool HasChanged()
		{
			if (cestujici.HasChanged())
				return true;

			if (osobaShell.HasChanged())
				return true;

			return false;
		}

		/// <summary>
		/// Set by the ID constructor or by CreateFromData; the single-argument constructor leaves
		/// this field and osobaShell null.
		/// </summary>
		private CKRezervaceCestujici cestujici = null;

		private OsobaShell osobaShell = null;

		public CKRezervaceCestujici Cestujici
		{
			get { return cestujici; }
		}

		/// <summary>
		/// This and the following personal properties up to Fax only forward to osobaShell, so
		/// changes land in the person shell and are saved by UpdateSmart.
		/// </summary>
		public string Jmeno
		{
			get { return osobaShell.Jmeno; }
			set { osobaShell.Jmeno=value; }
		}

		public string Prijmeni
		{
			get { return osobaShell.Prijmeni; }
			set { osobaShell.Prijmeni=value; }
		}

		public System.DateTime DatumNarozeni
		{
			get { return osobaShell.DatumNarozeni; }
			set { osobaShell.DatumNarozeni=value; }
		}

		public string CisloCestovnihoDokladu
		{
			get { return osobaShell.CisloCestovnihoDokladu; }
			set { osobaShell.CisloCestovnihoDokladu=value; }
		}

		public string Ulice
		{
			get { return osobaShell.Ulice; }
			set { osobaShell.Ulice=value; }
		}

		public string CisloPopisne
		{
			get { return osobaShell.CisloPopisne; }
			set { osobaShell.CisloPopisne=value; }
		}

		public string Obec
		{
			get { return osobaShell.Obec; }
			set { osobaShell.Obec=value; }
		}

		public string PSC
		{
			get { return osobaShell.PSC; }
			set { osobaShell.PSC=value; }
		}

		public string Telefon
		{
			get { return osobaShell.Telefon; }
			set { osobaShell.Telefon=value; }
		}

		public string Mobil
		{
			get { return osobaShell.Mobil; }
			set { osobaShell.Mobil=value; }
		}

		public string Email
		{
			get { return osobaShell.Email; }
			set { osobaShell.Email=value; }
		}

		public string Fax
		{
			get { return osobaShell.Fax; }
			set { osobaShell.Fax=value; }
		}

		public OsobaShell OsobaShell
		{
			get { return osobaShell; }
			set { osobaShell = value; }
		}

		/// <summary>
		/// The insurance properties forward to the traveller record itself, not to the person.
		/// </summary>
		public System.DateTime	PojisteniOd
		{
			get { return cestujici.PojisteniOd; }
			set { cestujici.PojisteniOd=value; }
		}

		public System.DateTime PojisteniDo
		{
			get { return cestujici.PojisteniDo; }
			set { cestujici.PojisteniDo=value; }
		}

		public CKTypPojisteni TypPojisteni
		{
			get { return cestujici.TypPojisteni; }
			set { cestujici.TypPojisteni=value; }
		}

		public string PojisteniTyp
		{
			get { return cestujici.PojisteniTyp; }
			set { cestujici.PojisteniTyp=value; }
		}

		/// <summary>
		/// Gives the insurance type's Nazev, or null when no type is set; FillDataGrid shows this
		/// value in the insurance column.
		/// </summary>
		public string PojisteniStr
		{
			get
			{
				CKTypPojisteni typPojisteni = TypPojisteni;

				if( typPojisteni != null )
					return typPojisteni.Nazev;

				return null;
			}
		}


		/// <summary>
		/// Columns are defined between EnterDesignMode and FinishDesignMode. Each row array must
		/// follow the same order: ten display values, then the shell itself for the object column,
		/// which makes eleven values for eleven columns.
		/// </summary>
		public static void FillDataGrid(CKRezervaceCestujiciShell[] arrShell, ME.DataGridEx.DataGridView dataGrid)
		{
			dataGrid.EnterDesignMode();

			dataGrid.AddTextColumn("Jméno", 90, false, true);
			dataGrid.AddTextColumn("Příjmení", 90, false, true);
			dataGrid.AddDateTimeColumn("Narozen", 70, true);
			dataGrid.AddTextColumn("Věk", 35, false, true);
			dataGrid.AddTextColumn("Ulice", 90, false, true);
			dataGrid.AddTextColumn("č.p.", 40, false, true);
			dataGrid.AddTextColumn("PSČ", 50, false, true);
			dataGrid.AddTextColumn("Obec", 90, false, true);
			dataGrid.AddTextColumn("Cest. doklad", 70, false, true);
			dataGrid.AddTextColumn("Pojištění", 70, false, true);
			dataGrid.AddObjectColumn( typeof ( CKRezervaceCestujiciShell ) );

			dataGrid.FinishDesignMode();

			System.DateTime dtPobyt;

			// With an empty array only the columns are built and no rows are added.
			if (arrShell.Length > 0)
			{
				// The reference date for the age column comes from the first shell's reservation
				// TerminOd and is used for every row; when that traveller has no reservation,
				// today's date is used.
				CKRezervaceCestujiciShell shell = arrShell[0];
				CKRezervaceCestujici cestujici = shell.Cestujici;
				CKRezervace rezervace = cestujici.CKRezervace;

				if (rezervace != null)
					dtPobyt = rezervace.TerminOd;
				else
					dtPobyt = System.DateTime.Today;

				foreach (CKRezervaceCestujiciShell shellRow in arrShell)
				{
					dataGrid.AddRow( new object[]{ 
													 shellRow.Jmeno
													,shellRow.Prijmeni
													,shellRow.DatumNarozeni
													,ME.Ut.Obj.PocetCelychLet(shellRow.DatumNarozeni, dtPobyt)
													,shellRow.Ulice
													,shellRow.CisloPopisne
													,shellRow.PSC
													,shellRow.Obec
													,shellRow.CisloCestovnihoDokladu
													,shellRow.PojisteniStr
													,shellRow
												} );
				}
			}
		}

		/// <summary>
		/// Returns null for no match and the single record for exactly one match; two or more
		/// matches throw System.Exception with the ident in the message.
		/// </summary>
		public static CKRezervaceCestujici FindByExternalIdent(string strExternalSourceIdent, ME.EShop.Common.IDataManager dataSource)
		{
			CKRezervaceCestujici[] arrSelect = dataSource.SelectWhereArray<CKRezervaceCestujici, string>( "ExternalSourceIdent"
																								, strExternalSourceIdent
																								, ( CKRezervaceCestujici src ) => { return src.ExternalSourceIdent; } );

			if( arrSelect.Length == 0 )
				return null;

			if( arrSelect.Length == 1 )
				return arrSelect[0];

			throw new System.Exception( "Více cestujících má stejný ExternalSourceIdent: " + strExternalSourceIdent );
		}

		/// <summary>
		/// Leaves both wrapped objects null; CreateFromData fills them through an object
		/// initializer instead of loading from the database.
		/// </summary>
		public CKRezervaceCestujiciShell(ME.EShop.Common.IDataManager dataSource)
		{
			this.DataSource = dataSource;
		}

		/// <summary>
		/// A null traveller becomes ID 0, and the record is reloaded by ID in the other
		/// constructor.
		/// </summary>
		public CKRezervaceCestujiciShell(ME.EShop.Common.IDataManager dataSource, CKRezervaceCestujici cestujici) : this( dataSource, cestujici != null ? cestujici.ID : 0 )
		{
		}

		public CKRezervaceCestujiciShell(ME.EShop.Common.IDataManager dataSource, int nCKRezervaceCestujiciID)
		{
			DataSource = dataSource;
			this.cestujici = dataSource.SelectByID<CKRezervaceCestujici>( nCKRezervaceCestujiciID );
			// A found record is replaced by the result of its Clone(); an ID with no record, such
			// as 0, gives a new CKRezervaceCestujici.
			if( this.cestujici != null )
				this.cestujici = this.cestujici.Clone( );
			else
				this.cestujici = new CKRezervaceCestujici( dataSource );

			this.osobaShell = new OsobaShell(dataSource, this.cestujici.Osoba);
		}

		/// <summary>
		/// The person is saved first, so the traveller's Osoba is set to the saved person before
		/// the traveller itself is saved.
		/// </summary>
		public void UpdateSmart( )
		{
			osobaShell.UpdateSmart( );
			this.cestujici.Osoba = osobaShell.Osoba;
			this.cestujici.UpdateSmart( );
		}

		#region IDataObjectBase Members

		public void Insert()
		{
		}

		public ME.WinForm.IDataObjectBase CloneX()
		{
			return null;
		}

		public string NazevDoComba
		{
			get
			{
				return this.OsobaShell.Osoba.JmenoAPrijmeni;
			}
		}

		public void Delete()
		{
		}

		public void Update()
		{
		}

		/// <summary>
		/// Reports the wrapped traveller's ID; assigned values are ignored.
		/// </summary>
		public int ID
		{
			get {return cestujici.ID;}
			set {;}
		}
		#endregion

		/// <summary>
		/// Gives the fixed text ": !IsEmpty" whenever SerializationNeeded is true, and null
		/// otherwise.
		/// </summary>
		public string SerializationNeededReason
		{
			get
			{
				if (SerializationNeeded )
					return ": !IsEmpty";

				return null;
			}
		}

		/// <summary>
		/// True when the traveller reports SerializationNeeded, or when the person shell gives a
		/// non-null reason; a missing traveller or person shell counts as not needing
		/// serialization.
		/// </summary>
		public bool SerializationNeeded
		{
			get
			{
				if( this.Cestujici?.SerializationNeeded ?? false ) 
					return true;

				if (this.OsobaShell?.SerializationNeededReason != null)
					return true;

				return false;
			}
		}

		/// <summary>
		/// Built through the services on DataSource.CF; a missing traveller or person shell is
		/// passed as null.
		/// </summary>
		public Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_CKRezervaceCestujiciShell_Data SaveToData()
		{
			Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_CKRezervaceCestujiciShell_Data save =
				DataSource.CF.Cms.VisitorStatusServices.NewCKRezervaceCestujiciShell(
					Cestujici?.SaveToData()
					, this.OsobaShell?.SaveToData()
				);

			return save;
		}

		/// <summary>
		/// A null src returns null. Otherwise both parts are rebuilt from src, with no database
		/// lookup by ID.
		/// </summary>
		public static CKRezervaceCestujiciShell CreateFromData(Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_CKRezervaceCestujiciShell_Data src, ME.EShop.Common.IDataManager dataSource)
		{
			if( src == null )
				return null;

			CKRezervaceCestujiciShell result = new CKRezervaceCestujiciShell( dataSource )
			{cestujici = CKRezervaceCestujici.CreateFromData( src.Cestujici, dataSource )
			,osobaShell= ME.EShop.DataEx.OsobaShell.CreateFromData( src.OsobaShell, dataSource )
			};

			return result;
		}

		/// <summary>
		/// Null input returns null; otherwise there is one entry per item, in input order.
		/// </summary>
		public static System.Collections.Generic.List<Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_CKRezervaceCestujiciShell_Data> SaveToList(System.Collections.Generic.IEnumerable<CKRezervaceCestujiciShell> arrSrc)
		{
			if( arrSrc == null )
				return null;

			var result = new System.Collections.Generic.List<Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_CKRezervaceCestujiciShell_Data>();
			foreach( var item in arrSrc )
			{
				var save = item.SaveToData();

				result.Add( save );
			}
			return result;
		}

		/// <summary>
		/// Null input returns null; a null item in the input becomes a null entry, because
		/// CreateFromData returns null for it.
		/// </summary>
		public static System.Collections.Generic.List<CKRezervaceCestujiciShell> CreateListFrom(System.Collections.Generic.IEnumerable<Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_CKRezervaceCestujiciShell_Data> arrSrc, ME.EShop.Common.IDataManager dataSource)
		{
			if (arrSrc == null)
				return null;

			var result = new System.Collections.Generic.List<CKRezervaceCestujiciShell>();
			foreach (var item in arrSrc)
			{
				var param = CreateFromData( item, dataSource );

				result.Add( param );
			}
			return result;
		}
	}
}
