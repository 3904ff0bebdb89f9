/*
 * Wraps a CKPartner record together with the FirmaShell of its firm, so the partner and its
 * company details can be edited through one object. The constructor finds the partner by ID, or
 * creates a new one, and then loads the firm named by its FirmaID. Subject, address, contact and
 * bank properties read through the FirmaShell chain. Saving stores the firm first, then writes its
 * ID into the partner before saving the partner.
 */
namespace ME.EShop.DataEx
{
	using System.Windows.Forms;
	using ME.EShop.Common;
	using ME.WinForm;
	
	/// <summary>Partner</summary>
	public class CKPartnerShell:FentaNex.Sys.IHasInsert,FentaNex.Sys.IHasUpdate,FentaNex.Sys.IHasDelete, IDataObjectBase
	{
		public CKPartner Partner { get; }
		public FirmaShell FirmaShell { get; }

		public Firma Firma { get { return FirmaShell.Firma; } }
		public Subjekt Subjekt { get { return this.FirmaShell.SubjektShell.Subjekt; } }
		public Adresa Adresa { get { return this.FirmaShell.SubjektShell.Adresa; } }
		public Kontakt Kontakt { get { return this.FirmaShell.SubjektShell.Kontakt; } }
		public BankovniSpojeni BankovniSpojeni { get { return this.FirmaShell.SubjektShell.BankovniSpojeniShell.BankovniSpojeni; } }
		public Adresa BankovniSpojeniAdresa { get { return this.FirmaShell.SubjektShell.BankovniSpojeniShell.Adresa; } }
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
		/// A null partner maps to ID 0 and then follows the integer constructor.
		/// </summary>
		public CKPartnerShell(ME.EShop.Common.IDataManager dataSource, CKPartner partner) : this(dataSource, partner != null ? partner.ID : 0)
		{
		}
		
		public CKPartnerShell(ME.EShop.Common.IDataManager dataSource, int nCKPartnerID)
		{
			Partner=dataSource.SelectByID<CKPartner>(nCKPartnerID);
			// Falling back to a new CKPartner keeps Partner non-null, so FirmaShell can be built
			// from its FirmaID.
			if ( Partner==null) Partner=new CKPartner(dataSource);
			FirmaShell=new FirmaShell(dataSource,Partner.FirmaID);
		}

		/// <summary>Updatuje/Insertuje entitu a v ni zdroj tak, aby se pozdeji vsecko nacetlo. Neti chyba pokud jsou propojena neulozena data.</summary>		
		public void UpdateSmart()
		{
			// Saving the firm before copying Firma.ID means the partner is stored with the ID the
			// firm has after saving.
			FirmaShell.UpdateSmart();
			Partner.FirmaID=FirmaShell.Firma.ID;
			Partner.UpdateSmart();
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
			Partner.Delete();
		}

		public IDataObjectBase CloneX()
		{
			System.Diagnostics.Debug.Assert(false,"Unimplemented"+"");
			return null;
		}

		public string NazevDoComba { get { return Partner.NazevDoComba; } }
		
		public int ID { 
			get { return 0; }
			set {}
		}
	}
}
