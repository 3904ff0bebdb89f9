/*
 * Wraps a CKDopravce record together with the FirmaShell of its firm and a CenaShell holding its
 * pickup price. The constructor loads the carrier first, because both linked shells are built from
 * its FirmaID and CenaZaSvozID. Firm, address, contact and bank data are read through the
 * FirmaShell chain. Saving stores the firm and the price before the carrier, which then takes
 * their IDs.
 */
namespace ME.EShop.DataEx
{
	using System.Windows.Forms;
	using ME.EShop.Common;
	using ME.WinForm;
	
	/// <summary>Dopravce</summary>
	public class CKDopravceShell:FentaNex.Sys.IHasInsert,FentaNex.Sys.IHasUpdate,FentaNex.Sys.IHasDelete, IDataObjectBase
	{
		public CKDopravce Dopravce { get; }
		public FirmaShell FirmaShell { get; }
		public CenaShell CenaZaSvoz { get; }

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
		
		public CKDopravceShell(ME.EShop.Common.IDataManager dataSource, CKDopravce dopravce) : this(dataSource, dopravce != null ? dopravce.ID : 0)
		{
		}
		
		public CKDopravceShell(ME.EShop.Common.IDataManager dataSource,int nCKDopravceID)
		{
			Dopravce=dataSource.SelectByID<CKDopravce>(nCKDopravceID);
			// If no carrier is found for the ID, a new unsaved CKDopravce is used instead, and its
			// link IDs feed the two shells below.
			if ( Dopravce==null) Dopravce=new CKDopravce(dataSource);
			FirmaShell=new FirmaShell(dataSource,Dopravce.FirmaID);
			CenaZaSvoz=new CenaShell(dataSource,Dopravce.CenaZaSvozID);
		}

		/// <summary>Updatuje/Insertuje entitu a v ni zdroj tak, aby se pozdeji vsecko nacetlo. Neti chyba pokud jsou propojena neulozena data.</summary>		
		public void UpdateSmart()
		{
			// Both linked records are saved before their IDs are read, so the carrier is stored
			// with the IDs the firm and price have after saving.
			FirmaShell.UpdateSmart();	
			CenaZaSvoz.UpdateSmartEx();
			Dopravce.FirmaID=FirmaShell.Firma.ID;
			Dopravce.CenaZaSvozID=CenaZaSvoz.Cena.ID;
			Dopravce.UpdateSmart();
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
			Dopravce.Delete();
			FirmaShell.Delete();
		}

		public IDataObjectBase CloneX()
		{
			System.Diagnostics.Debug.Assert(false,"Unimplemented"+"");
			return null;
		}
		
		public string NazevDoComba { get { return Dopravce.NazevDoComba; } }
		
		/// <summary>
		/// The shell's own ID reads as 0 and ignores assignments; the carrier's ID is reached
		/// through Dopravce.
		/// </summary>
		public int ID { 
			get { return 0; }
			set {}
		}
	}
}
