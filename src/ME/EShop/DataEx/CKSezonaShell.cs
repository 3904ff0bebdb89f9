/*
 * Edits a CKSezona together with two in-memory lists, its price items wrapped as
 * CKSezonaCenovaPolozkaShell and its CKTerminVSezone terms. The constructor fills both lists from
 * the stored season. Callers then change the lists through the add and remove methods. UpdateSmart
 * saves the season and every listed item, and removes stored items that are no longer listed. The
 * two copy methods build a new shell with season ID 0 holding duplicated price items, one leaving
 * out the terms and the other shifting them forward by 364 days.
 */
namespace ME.EShop.DataEx
{
	using System.Collections;
	using System.Web;
	using System.Windows.Forms;
	using ME.EShop.Common;
	using ME.WinForm;
	
	/// <summary>Obal nad CKSezona</summary>
	public class CKSezonaShell:IDataObjectBase,FentaNex.Sys.IHasInsert,FentaNex.Sys.IHasUpdate,FentaNex.Sys.IHasDelete
	{
		private CKSezona sezona;
		private IDataManager DataSource{get;} 
		/// <summary>
		/// Working lists that the shell owns; stored rows missing from them are deleted by
		/// UpdateSmart.
		/// </summary>
		private ArrayList arrCenovePolozky=new ArrayList();
		private ArrayList arrTerminy=new ArrayList();
		
		public CKSezonaShell CreateCopyBezTerminu() {
			// The new shell is built with ID 0 and its season and lists are replaced next, so
			// whatever the constructor loaded is discarded.
			CKSezonaShell ret=new CKSezonaShell(DataSource,null);
			ret.sezona=sezona.Duplicate();
			ret.sezona.ID=0;
			// Clearing is needed because the constructor filled these lists from the season it
			// loaded for ID 0.
			ret.arrCenovePolozky.Clear();
			ret.arrTerminy.Clear();
			foreach(CKSezonaCenovaPolozkaShell o in this.CenovePolozkyCK) {
				CKSezonaCenovaPolozkaShell copy=o.Duplicate();
				// Detaching the copy from this season lets UpdateSmart of the new shell attach it
				// to the new season.
				copy.Sezona=null;
				ret.arrCenovePolozky.Add(copy);
			}
			return ret;
		}
		
		public CKSezonaShell CreateCopyPlus1Rok() {
			CKSezonaShell ret=new CKSezonaShell(DataSource,null);
			ret.sezona=sezona.Clone();
			ret.sezona.ID=0;
			ret.arrTerminy.Clear();
			foreach(CKTerminVSezone o in this.Terminy) {
				CKTerminVSezone copy=o.Clone();
				copy.ID=0;
				// Shifting by 364 days, which is 52 weeks, keeps the weekday: a term starting on a
				// Saturday still starts on a Saturday a year later.
				copy.TerminOd=copy.TerminOd.AddDays(364);
				copy.TerminDo=copy.TerminDo.AddDays(364);
				ret.AddTermin(copy);
			}
			ret.arrCenovePolozky.Clear();
			foreach(CKSezonaCenovaPolozkaShell o in this.CenovePolozkyCK) {			
				CKSezonaCenovaPolozkaShell copy=o.Duplicate();
				copy.Sezona=null;
				ret.arrCenovePolozky.Add(copy);
			}		
			return ret;
		}

		public CKSezona Sezona { get {return sezona; } }
		public CKSezonaCenovaPolozkaShell[] CenovePolozkyCK {
			get {
				// Each read returns a new array, so changing the array does not change the shell's
				// list.
				return arrCenovePolozky.ToArray(typeof(CKSezonaCenovaPolozkaShell)) as CKSezonaCenovaPolozkaShell[];
			}
		}
		/// <summary>
		/// Maps each price item shell to its CenovaPolozkaShell, in the same order as
		/// CenovePolozkyCK.
		/// </summary>
		public CenovaPolozkaShell[] CenovePolozkyOrig {
			get {
				ArrayList ret=new ArrayList();
				foreach (CKSezonaCenovaPolozkaShell cssh in this.CenovePolozkyCK) {
					CenovaPolozkaShell ptsn=cssh.CenovaPolozkaShell;
					ret.Add(ptsn);
				}
				return ret.ToArray(typeof(CenovaPolozkaShell)) as CenovaPolozkaShell[];
			}
		}
		public CKTerminVSezone[] Terminy {
			get {
				return arrTerminy.ToArray(typeof(CKTerminVSezone)) as CKTerminVSezone[];
			}
		}
		
		public Currency NakupniCenyCurrency {
			get { return sezona.NakupniCenyCurrency;}
			set { sezona.NakupniCenyCurrency=value; }
		}
		public Currency NakupniCenyZaAutobusovouDopravuCurrency {
			get { return sezona.NakupniCenyZaAutobusovouDopravuCurrency;}
			set { sezona.NakupniCenyZaAutobusovouDopravuCurrency=value; }
		}
		public Currency NakupniCenyZaLeteckouDopravuCurrency {
			get { return sezona.NakupniCenyZaLeteckouDopravuCurrency;}
			set { sezona.NakupniCenyZaLeteckouDopravuCurrency=value; }
		}
		public CKHotel Hotel {
			get { return sezona.Hotel; }
			set { sezona.Hotel=value; }
		}
		public int NakupniCenyJsouZaDni {
			get { return sezona.NakupniCenyJsouZaDni;}
			set { sezona.NakupniCenyJsouZaDni=value;}
		}
		public decimal ProvizeDealerUbytovaniProc {
			get { return sezona.ProvizeDealerUbytovaniProc;}
			set { sezona.ProvizeDealerUbytovaniProc=value;}
		}
		public decimal ProvizeDealerDopravaProc {
			get { return sezona.ProvizeDealerDopravaProc;}
			set { sezona.ProvizeDealerDopravaProc=value;}
		}
		public decimal ProvizeDealerStravaProc {
			get { return sezona.ProvizeDealerStravaProc;}
			set { sezona.ProvizeDealerStravaProc=value;}
		}
		public decimal ProvizeDealerTaxaProc {
			get { return sezona.ProvizeDealerTaxaProc;}
			set { sezona.ProvizeDealerTaxaProc=value;}
		}
		public decimal ProvizeDealerPriplatkyDoc {
			get { return sezona.ProvizeDealerPriplatkyDoc;}
			set { sezona.ProvizeDealerPriplatkyDoc=value;}
		}
		public bool DopravaVlastni {
			get { return sezona.DopravaVlastni;}
			set { sezona.DopravaVlastni=value;}
		}
		public bool DopravaAutobus {
			get { return sezona.DopravaAutobus;}
			set { sezona.DopravaAutobus=value;}
		}
		public bool DopravaLetadlo {
			get { return sezona.DopravaLetadlo;}
			set { sezona.DopravaLetadlo=value;}
		}
		public bool LetistePraha {
			get { return sezona.LetistePraha;}
			set { sezona.LetistePraha=value;}
		}
		public bool LetisteBrno {
			get { return sezona.LetisteBrno;}
			set { sezona.LetisteBrno=value;}
		}
		public bool LetisteOstrava {
			get { return sezona.LetisteOstrava;}
			set { sezona.LetisteOstrava=value;}
		}
		public bool LetisteBratislava {
			get { return sezona.LetisteBratislava;}
			set { sezona.LetisteBratislava=value;}
		}
		public bool LetisteViden {
			get { return sezona.LetisteViden;}
			set { sezona.LetisteViden=value;}
		}
				
		public CKSezonaShell(ME.EShop.Common.IDataManager dataSource,CKSezona sezona) : this(dataSource, sezona != null ? sezona.ID : 0)
		{
		}
		
		public CKSezonaShell(ME.EShop.Common.IDataManager dataSource,int nCKSezonaID)
		{
			this.DataSource=dataSource;
			this.sezona=dataSource.SelectByID<CKSezona>(nCKSezonaID);
			if (this.sezona==null) this.sezona=new CKSezona(dataSource);
			foreach (CKSezonaCenovaPolozka cspol in sezona.Kids_CKSezonyCenovePolozky) {
				CKSezonaCenovaPolozkaShell cspsh=new CKSezonaCenovaPolozkaShell(dataSource,cspol);
				arrCenovePolozky.Add(cspsh);
			}
			foreach (CKTerminVSezone term in sezona.Terminy) arrTerminy.Add(term);
		}
		
		public void AddTermin(CKTerminVSezone term)
		{
			// The term takes the season's current ID, which is 0 for an unsaved season;
			// UpdateSmart later sets term.Sezona again after the season is saved.
			term.SezonaID=sezona.ID;
			arrTerminy.Add(term);
		}
		
		public void RemoveTermin(CKTerminVSezone term)
		{
			arrTerminy.Remove(term);
		}
		
		public void AddCenovaPolozka(CKSezonaCenovaPolozkaShell polShell)
		{
			arrCenovePolozky.Add(polShell);
		}
		
		public void RemoveCenovaPolozka(CKSezonaCenovaPolozkaShell polShell)
		{
			arrCenovePolozky.Remove(polShell);
		}
		
		/// <summary>Updatuje/Insertuje entitu a v ni zdroj tak, aby se pozdeji vsecko nacetlo. Neti chyba pokud jsou propojena neulozena data.</summary>		
		public void UpdateSmart()
		{
			// The season is saved first so that the price items and terms can be linked to it
			// below.
			sezona.UpdateSmart();
			SortedList processed=new SortedList();
			foreach(CKSezonaCenovaPolozkaShell cspsh in CenovePolozkyCK)
			{						
				cspsh.CKPolozka.Sezona=sezona;				
				cspsh.UpdateSmart();
				// SortedList.Add throws ArgumentException on a duplicate key, so two listed items
				// that share an ID after saving stop the save at this point.
				processed.Add(cspsh.CKPolozka.ID,true);
			}
			// Stored price items whose IDs were not just saved have been removed from the list, so
			// they are deleted.
			foreach (CKSezonaCenovaPolozka p in sezona.CenovePolozky) if (!processed.ContainsKey(p.ID)) p.DeleteSmart();
			
			processed=new SortedList();		
			foreach (CKTerminVSezone term in Terminy) {
				term.Sezona=sezona;
				term.UpdateSmart();
				processed.Add(term.ID,true);
			}
			// Terms are reconciled in the same way: listed ones are saved, and stored ones not in
			// the list are deleted.
			foreach (CKTerminVSezone t in sezona.Terminy) if (!processed.ContainsKey(t.ID)) t.DeleteSmart();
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
			// Price items are deleted before the season they belong to.
			foreach(CKSezonaCenovaPolozkaShell cspsh in CenovePolozkyCK)
			{
				cspsh.DeleteSmart();
			}
			sezona.Delete();
		}

		public IDataObjectBase CloneX()
		{
			System.Diagnostics.Debug.Assert(false,"Unimplemented"+"");
			return null;
		}
		
		public string NazevDoComba { get { return sezona.NazevDoComba; } }
		
		public int ID { 
			get { return 0; }
			set {}
		}

	}
}
