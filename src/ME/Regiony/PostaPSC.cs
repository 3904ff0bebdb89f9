/*
 * Represents one PSC with its NazevPosty and reaches the related Ulice, CastObce, Obec, Okres and
 * Kraj objects through the Manager passed to the constructor. Load must set the PSC first, because
 * every lazy property asks the Manager for data keyed by it and caches the array. Obce is derived
 * from the cached Ulice and CastiObce, Okresy from Obce, and Kraj from the single Okres, so a
 * first read of Kraj triggers the whole chain.
 */
using System;

namespace ME.Regiony
{
	public class PostaPSC
	{
		public PostaPSC(Manager manager)
		{
			this.Manager = manager;
		}
		public void Load(System.Data.OleDb.OleDbDataReader reader)
		{
			nPSC = (int)reader["PSC"];
			strNazevPosty = reader["NazevPosty"] as string;
		}
		
		private int nPSC = 0;
		public int PSC{ get { return this.nPSC; } }
		
		private string strNazevPosty = null;
		public string NazevPosty{ get { return this.strNazevPosty; } }

		private Ulice[] arrUlice = null;
		public Ulice[] Ulice
		{
			get
			{
                // A null array from the Manager is not cached, so the lookup is repeated on the
                // next read.
                if (this.arrUlice == null)
                {
                    this.arrUlice = this.Manager.GetUliceForPSC(this.nPSC);
                }
				return this.arrUlice;
			}
		}
    
		
		private CastObce[] arrCastiObce = null;
		public CastObce[] CastiObce
		{
			get
			{
                if (this.arrCastiObce == null)
                {
                    this.arrCastiObce = this.Manager.GetCastiObceForPSC(this.nPSC);
                }
                
                return this.arrCastiObce;
			}
		}
		private Obec[] arrObce = null;
		public Obec[] Obce
		{
			get
			{
                if (this.arrObce == null)
                {
                    this.arrObce = this.GetObce();
                }
				return this.arrObce;
			}
		}
		private Okres[] arrOkresy = null;
		public Okres[] Okresy
		{
			get
			{
				if (this.arrOkresy == null) this.arrOkresy = this.GetOkresy();
				return this.arrOkresy;
			}
		}
		public Okres Okres
		{
			get
			{
				// Both zero okresy and several okresy throw. Zero happens when the PSC has no
				// Ulice or CastiObce. Several happens when its obce lie in okresy 3 and 7. Kraj
				// inherits this exception.
				if (this.Okresy.Length != 1) throw new System.Exception("Chyba v databázi regionů");
				return this.Okresy[0];
			}
		}
		public Kraj Kraj { get { return this.Okres.Kraj; } }
		/// <summary>
		/// Unlike Obce, this public method rebuilds the array on every call, although it reuses the
		/// cached Ulice and CastiObce.
		/// </summary>
		public Obec[] GetObce()
        {
			//	zmenseni poctu obci podle poctu ulic a castiobci
			System.Collections.SortedList arrObce = new System.Collections.SortedList();
			// The SortedList keys remove duplicate IDs and keep them ascending. For example,
			// streets in obce 5 and 3 plus a CastObce in 5 give the keys 3 and 5.
			foreach(Ulice ulice in this.Ulice)
			{
				arrObce[ulice.ID_Obce] = ulice.ID_Obce;
			}
			foreach(CastObce castobce in this.CastiObce)
			{
				arrObce[castobce.ID_Obec] = castobce.ID_Obec;
			}
			
			System.Collections.ArrayList alObce = new System.Collections.ArrayList();
			foreach(System.Collections.DictionaryEntry entry in arrObce)
			{
				int nID_Obec = (int)entry.Key;
				Obec obec = this.Manager.GetObec(nID_Obec);
				// IDs the Manager cannot resolve are dropped, so the result can be shorter than
				// the number of keys.
				if (obec != null) alObce.Add(obec);
			}
			return alObce.ToArray(typeof(Obec)) as Obec[];
        }
        public Okres[] GetOkresy()
        {
			//	zrusit duplicity okresu
			System.Collections.SortedList arrOkresy = new System.Collections.SortedList();
			// This is the same dedupe-and-sort step as in GetObce, applied to ID_Okres of the
			// cached Obce.
			foreach(Obec obec in this.Obce)
			{
				arrOkresy[obec.ID_Okres] = obec.ID_Okres;
			}
			
			System.Collections.ArrayList alOkresy = new System.Collections.ArrayList();
			foreach(System.Collections.DictionaryEntry entry in arrOkresy)
			{
				int nID_Okres = (int)entry.Key;
				Okres okres = this.Manager.GetOkres(nID_Okres);
				if (okres != null) alOkresy.Add(okres);
			}
			return alOkresy.ToArray(typeof(Okres)) as Okres[];
        }
        
        private Manager Manager
		{
			get;
		}
	}
}
