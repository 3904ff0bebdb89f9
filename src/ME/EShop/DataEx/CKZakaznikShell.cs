/*
 * Wraps a CKZakaznik customer record together with the OsobaShell of the person it points to, so
 * both can be edited as one object. The constructor loads the customer by ID, or creates a new
 * one, and then loads the person named by OsobaID. Most simple properties read and write the
 * person's fields, while NeposilatKatalog is stored on the customer record itself. Saving stores
 * the person first and then the customer with the person's ID.
 */
namespace ME.EShop.DataEx
{
	using System.Windows.Forms;
	using ME.EShop.Common;
	using ME.WinForm;
	
	/// <summary>Zakaznik</summary>
	public class CKZakaznikShell: FentaNex.Sys.IHasInsert,FentaNex.Sys.IHasUpdate,FentaNex.Sys.IHasDelete, IDataObjectBase
	{
		/// <summary>
		/// Both wrapped objects are private; outside code reaches the person through OsobaShell and
		/// the customer only through the forwarding properties.
		/// </summary>
		private CKZakaznik Zakaznik { get; }
		private OsobaShell Osoba { get; }
		
		public OsobaShell OsobaShell { get { return Osoba; } }
		public Subjekt Subjekt { get { return this.OsobaShell.SubjektShell.Subjekt; } }
		public Adresa Adresa { get { return this.OsobaShell.Adresa; } }
		public Kontakt Kontakt { get { return this.OsobaShell.Kontakt; } }
		public BankovniSpojeni BankovniSpojeni { get { return this.OsobaShell.BankovniSpojeni; } }
		
		public string Email
		{
			get { return Osoba.Email; }
			set { Osoba.Email=value; }
		}
		public string Fax
		{
			get { return Osoba.Fax; }
			set { Osoba.Fax = value; }
		}	
		public string Jmeno
		{
			get { return Osoba.Jmeno; }
			set { Osoba.Jmeno = value; }
		}
		public string Prijmeni
		{
			get { return Osoba.Prijmeni; }
			set { Osoba.Prijmeni = value; }	
		}
		/// <summary>
		/// This flag lives on the customer record, unlike the neighbouring properties, which live
		/// on the person.
		/// </summary>
		public bool NeposilatKatalog
		{
			get { return Zakaznik.NeposilatKatalog; }
			set { Zakaznik.NeposilatKatalog = value; }
		}
		public string Osloveni
		{
			get { return Osoba.Osloveni; }
			set { Osoba.Osloveni = value; }
		}
		public string Poznamka
		{
			get { return Osoba.Poznamka; }
			set { Osoba.Poznamka = value; }
		}
		public string PSC
		{
			get { return Osoba.PSC; }
			set { Osoba.PSC = value; }
		}
		public string Telefon
		{
			get { return Osoba.Telefon; }
			set { Osoba.Telefon = value; }
		}
		public string Ulice
		{
			get { return Osoba.Ulice; }
			set { Osoba.Ulice = value; }
		}
		public string CisloPopisne
		{
			get { return Osoba.CisloPopisne; }
			set { Osoba.CisloPopisne=value; }
		}
		public string Obec
		{
			get { return Osoba.Obec; }
			set { Osoba.Obec=value; }
		}
		public static ME.DataGridEx.GridFormatter GridFormat
		{
			get
			{
				ME.DataGridEx.GridFormatter gf=new ME.DataGridEx.GridFormatter();
				gf.AddColumnFormatter("Nazev","Název",typeof(System.Windows.Forms.DataGridTextBoxColumn),150);
				return gf;
			}
		}
		
		/// <summary>
		/// A null customer becomes ID 0 and is then treated like any other ID.
		/// </summary>
		public CKZakaznikShell(ME.EShop.Common.IDataManager dataSource, CKZakaznik zakaznik) : this(dataSource, zakaznik != null ? zakaznik.ID : 0)
		{
		}
		
		public CKZakaznikShell(ME.EShop.Common.IDataManager dataSource, int nCKZakaznikID)
		{
			Zakaznik=dataSource.SelectByID<CKZakaznik>(nCKZakaznikID);
			// A missing customer is replaced by a new unsaved CKZakaznik, whose OsobaID then
			// selects the person to load.
			if ( Zakaznik==null) Zakaznik=new CKZakaznik(dataSource);
			Osoba=new OsobaShell(dataSource, Zakaznik.OsobaID);
		}

		/// <summary>Updatuje/Insertuje entitu a v ni zdroj tak, aby se pozdeji vsecko nacetlo. Neti chyba pokud jsou propojena neulozena data.</summary>		
		public void UpdateSmart()
		{
			// The person is saved first, so OsobaID receives the ID the person has after saving
			// before the customer is stored.
			Osoba.UpdateSmart();
			Zakaznik.OsobaID=Osoba.Osoba.ID;			
			Zakaznik.UpdateSmart();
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
			Zakaznik.Delete();
		}

		public IDataObjectBase CloneX()
		{
			System.Diagnostics.Debug.Assert(false,"Unimplemented"+"");
			return null;
		}

		public string NazevDoComba { get { return Zakaznik.NazevDoComba; } }
		
		/// <summary>
		/// This shell reports ID 0 and drops any assigned value.
		/// </summary>
		public int ID { 
			get { return 0; }
			set {}
		}
	}
}
