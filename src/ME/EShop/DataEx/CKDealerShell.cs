/*
 * Wraps a CKDealer record together with the FirmaShell of its firm, so a dealer and its company
 * data load, save and delete as one unit. The constructor loads the dealer first and then the firm
 * named by its FirmaID. The firm's subject, address, contact and bank details are reached through
 * the FirmaShell chain. Saving stores the firm before the dealer.
 */
namespace ME.EShop.DataEx
{
	using System.Windows.Forms;
	using ME.EShop.Common;
	using ME.WinForm;
	
	/// <summary>Dealer</summary>
	public class CKDealerShell:FentaNex.Sys.IHasInsert,FentaNex.Sys.IHasUpdate,FentaNex.Sys.IHasDelete, IDataObjectBase
	{
		public CKDealer Dealer { get; }
		public FirmaShell FirmaShell { get; }

		public Firma Firma { get { return FirmaShell.Firma; } }
		public Subjekt Subjekt { get { return this.FirmaShell.SubjektShell.Subjekt; } }
		public Adresa Adresa { get { return this.FirmaShell.SubjektShell.Adresa; } }
		public Kontakt Kontakt { get { return this.FirmaShell.SubjektShell.Kontakt; } }
		public BankovniSpojeni BankovniSpojeni { get { return this.FirmaShell.SubjektShell.BankovniSpojeniShell.BankovniSpojeni; } }
		public Adresa BankovniSpojeniAdresa { get { return this.FirmaShell.SubjektShell.BankovniSpojeniShell.Adresa; } }
		/// <summary>
		/// Builds a new formatter on every read, with one text column bound to Nazev, headed Název
		/// and 150 wide.
		/// </summary>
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
		/// A null dealer is turned into ID 0 and goes through the same lookup as any other ID.
		/// </summary>
		public CKDealerShell(ME.EShop.Common.IDataManager dataSource, CKDealer dealer) : this(dataSource, dealer != null ? dealer.ID : 0)
		{
		}
		
		public CKDealerShell(ME.EShop.Common.IDataManager dataSource,int nCKDealerID)
		{
			Dealer=dataSource.SelectByID<CKDealer>(nCKDealerID);
			// When SelectByID returns null, a new unsaved CKDealer is created, so Dealer is
			// non-null once construction ends.
			if ( Dealer==null) Dealer=new CKDealer(dataSource);
			FirmaShell=new FirmaShell(dataSource,Dealer.FirmaID);
		}

		/// <summary>Updatuje/Insertuje entitu a v ni zdroj tak, aby se pozdeji vsecko nacetlo. Neti chyba pokud jsou propojena neulozena data.</summary>		
		public void UpdateSmart()
		{
			// The firm is saved first so that Firma.ID, read on the next line, is the ID the firm
			// has after saving.
			FirmaShell.UpdateSmart();
			Dealer.FirmaID=FirmaShell.Firma.ID;
			Dealer.UpdateSmart();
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
			Dealer.Delete();
			FirmaShell.Delete();
		}

		public IDataObjectBase CloneX()
		{
			System.Diagnostics.Debug.Assert(false,"Unimplemented"+"");
			return null;
		}
		
		public string NazevDoComba { get { return Dealer.NazevDoComba; } }
		
		public int ID { 
			get { return 0; }
			set {}
		}
	}
}
