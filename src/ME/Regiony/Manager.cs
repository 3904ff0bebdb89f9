/*
 * Answers lookups about regions, districts, municipalities, their parts, streets and post offices
 * by PSC from tables of one Access file, Regiony.mdb. Each table is reached through a private
 * property that creates its DataBaseRaw on first use and keeps it. GetObec, GetObceAll,
 * GetObceProPSC and GetOkres(string) fill caches on first call; the other lookups query each time.
 * The Obec objects cached by GetObec and those cached by GetObceAll are loaded separately, so
 * FindObec and GetObcePodleJmena return different instances for the same row.
 */
using System;
using System.Collections;

using ME.DB;
using FentaNex.Collections.Generic;

namespace ME.Regiony
{
	public class Manager
	{
        /// <summary>
        /// Table file names are appended directly, so the path must end with a backslash, giving
        /// C:\Database\Regiony\Regiony.mdb.
        /// </summary>
        private const string PathDatabase = @"C:\Database\Regiony\";
		/// <summary>
		/// Creates one shared instance on first access; the public constructor still allows other
		/// instances, each with its own caches.
		/// </summary>
		public static Manager Master { get { return master ?? (master = new Manager()); } }
		public Manager()
		{
		}
		
		public Kraj GetKrajByPSC(int nPSC)
		{
			PostaPSC posta =	this.GetPosta(nPSC);
			// No post office row for the PSC gives null rather than an exception.
			if (posta == null) return null;
			return posta.Kraj;
		}
		
		//	vraD¡ pole obcø se zadan▀m jmØnem.
		public Obec[] FindObec(string strObec)
		{
			// Both quote kinds are removed because the name is placed inside a double-quoted
			// filter; a name containing quotes is then searched without them.
			strObec = strObec.Replace("\"", "");
			strObec = strObec.Replace("'", "");
			
			ArrayList al = new ArrayList();

			// Each matching ID is resolved through GetObec, so the first call loads the whole Obce
			// table into that cache.
			foreach(System.Data.OleDb.OleDbDataReader reader in this.DBObce.Select("NazevObce = \"" + strObec + "\""))
			{
				int nID_Obec = (int)reader["ID_Obec"];
				Obec obec = this.GetObec(nID_Obec);
				al.Add(obec);
			}
			return al.ToArray(typeof(Obec)) as Obec[];
		}

        //	vraD¡ pole obcø se zadan▀m jmØnem.
        public Obec[] GetObcePodleJmena(string strObec)
		{
            // Searches the cached full list from GetObceAll.
            return GetObcePodleJmena_Internal(strObec, this.Obce);
		}
        public Obec[] GetObcePodleJmena(string strObec, int nPSC)
        {
            // An unknown PSC yields an empty array, so the name search then returns nothing.
            Obec[] arrObce = this.GetObceProPSC(nPSC);
            return GetObcePodleJmena_Internal(strObec, arrObce);
        }

        private Obec[] GetObcePodleJmena_Internal(string strObec, Obec[] arrObce)
        {
            // Null or empty name returns an empty array instead of matching.
            if ((strObec == null) || (strObec == "")) return new Obec[0];

            System.Collections.ArrayList arrNajite = new System.Collections.ArrayList();

            foreach (Obec obec in arrObce)
            {
                // First pass keeps every obec whose name ME.Ut.Text.EqualNoCase accepts against
                // the searched text.
                if (ME.Ut.Text.EqualNoCase(obec.NazevObce, strObec)) arrNajite.Add(obec);
            }

            //	neroznamenal jsem ty nektere pocatecni znaky
            if (0 == arrNajite.Count)
            {
                strObec = strObec.ToLower();

                foreach (Obec obec in arrObce)
                {
                    // Keeps each obec whose lowercase name is a prefix of the searched text:
                    // searching "Brno-střed" keeps an obec named "Brno". An obec with an empty
                    // name matches any text.
                    if (strObec.StartsWith(obec.NazevObce.ToLower())) arrNajite.Add(obec);
                }
            }

            return arrNajite.ToArray(typeof(Obec)) as Obec[];
        }

        /// <summary>
        /// Null until the first GetObceProPSC call, then maps each PSC to an Obec array.
        /// </summary>
        private SortedList arrObceProPSC = null;
        public Obec[] GetObceProPSC(int nPSC)
        {
            if (this.arrObceProPSC == null)
            {
                ME.Ut.SortedMultiList multipsc = new ME.Ut.SortedMultiList();

                // Every PSCObce row is added as a PSC and obec pair.
                // ChangeValuesToArrays(typeof(Obec)) then produces the SortedList read below.
                foreach (System.Data.OleDb.OleDbDataReader reader in this.DBPSCObce.SelectAll())
                {
                    int PSC = (int)reader["PSC"];
                    int nID_Obec = (int)reader["ID_Obec"];
                    Obec obec = this.GetObec(nID_Obec);
                    multipsc.Add(PSC, obec);
                }

                this.arrObceProPSC = multipsc.ChangeValuesToArrays(typeof(Obec));
            }

            // A PSC missing from the SortedList gives null here, which becomes an empty array
            // below.
            Obec[] arrObce = this.arrObceProPSC[nPSC] as Obec[];
            
            if (arrObce != null) return arrObce;

            return new Obec[0];
        }

        /// <summary>
        /// Reads the whole Okresy table and builds new Okres objects on every access, unlike Obce,
        /// which is cached.
        /// </summary>
        public Okres[] Okresy 
		{ 
			get 
			{
				return GetOkresyAll();
			}
		}

        public Obec[] Obce
		{
			get
			{
				return GetObceAll();
			}
		}

		
		//	pokusi se najit okres podle jmena
		public Okres GetOkres(string strOkres)
		{
			//	pomaly, ale zrejme zadne chyby nejsou
			strOkres = strOkres.ToLower();
			// The one alias maps the full name of Prague to "praha" before the cache lookup.
			switch(strOkres)
			{
				case "hlavní město praha":	strOkres = "praha"; break;
			}
			// Filled only while empty, so an empty Okresy table is reread on every call. Keys are
			// lowercase names; if two rows share a name, the later row wins. An unknown name
			// returns null.
			if (this.ArrOkresyByName.Count == 0)
			{
				foreach(System.Data.OleDb.OleDbDataReader reader in this.DBOkresy.SelectAll())
				{
					Okres okres = new Okres(this);
					okres.Load(reader);
					this.ArrOkresyByName[reader["NazevOkresu"].ToString().ToLower()] = okres;
				}
			}
			return this.ArrOkresyByName[strOkres] as Okres;
		}

		public PostaPSC GetPosta(int nPSC)
		{
			// Only the first matching row is loaded; the return inside the loop ends reading
			// there.
			foreach(System.Data.OleDb.OleDbDataReader reader in this.DBPosty.Select("PSC = " + nPSC.ToString()))
			{
				PostaPSC posta = new PostaPSC(this);
				posta.Load(reader);
				return posta;
			}
			return null;
		}

		private FentaNex.Collections.Generic.SafeDictionary<int, Obec> arrObceByID = null;
		public Obec GetObec(int nID_Obce)
		{
			// The first call loads every Obce row into the dictionary keyed by ID_Obec; later
			// calls only look up.
			if (this.arrObceByID == null)
			{
				this.arrObceByID = new SafeDictionary<int,Obec>();
				foreach(System.Data.OleDb.OleDbDataReader reader in this.DBObce.SelectAll())
				{
					Obec obec = new Obec();
					obec.Load(reader);
					this.arrObceByID[obec.ID_Obec] = obec;
				}
			}
			return this.arrObceByID[nID_Obce];
		}
		public Okres GetOkres(int nID_Okresu)
		{
			foreach(System.Data.OleDb.OleDbDataReader reader in this.DBOkresy.Select("ID_Okres = " + nID_Okresu.ToString()))
			{
				Okres okres = new Okres(this);
				okres.Load(reader);
				return okres;
			}
			return null;
		}
		public Kraj GetKraj(int nID_Kraje)
		{
			foreach(System.Data.OleDb.OleDbDataReader reader in this.DBKraje.Select("ID_Kraj = " + nID_Kraje.ToString()))
			{
				Kraj kraj = new Kraj();
				kraj.Load(reader);
				return kraj;
			}
			return null;
		}
		
        /// <summary>
        /// Works in two phases. It gathers street IDs from PSCUlice, then loads each street from
        /// Ulice. IDs with no Ulice row are skipped, and repeated IDs give repeated entries.
        /// </summary>
        public Ulice[] GetUliceForPSC(int nPSC )
        {
			System.Collections.ArrayList al = new System.Collections.ArrayList();
			foreach(System.Data.OleDb.OleDbDataReader reader in this.DBPSCUlice.Select("PSC = " + nPSC.ToString()))
			{
				int nID_Ulice = (int)reader["ID_Ulice"];
				al.Add(nID_Ulice);
			}
			System.Collections.ArrayList al2 = new System.Collections.ArrayList();
			foreach(int nID_Ulice in al)
			{
				foreach(System.Data.OleDb.OleDbDataReader reader in this.DBUlice.Select("ID_Ulice = " + nID_Ulice.ToString()))
				{
					Ulice ulice = new Ulice();
					ulice.Load(reader);
					al2.Add(ulice);
				}
			}
			return al2.ToArray(typeof(Ulice)) as Ulice[];
        }
        /// <summary>
        /// Same two-phase pattern as GetUliceForPSC, over PSCCastiObce and CastiObci.
        /// </summary>
        public CastObce[] GetCastiObceForPSC(int nPSC )
        {
			System.Collections.ArrayList al = new System.Collections.ArrayList();
			foreach(System.Data.OleDb.OleDbDataReader reader in this.DBPSCCastiObci.Select("PSC = " + nPSC.ToString()))
			{
				int nID_CastObce = (int)reader["ID_CastObce"];
				al.Add(nID_CastObce);
			}
			System.Collections.ArrayList al2 = new System.Collections.ArrayList();
			foreach(int nID_CastObce in al)
			{
				foreach(System.Data.OleDb.OleDbDataReader reader in this.DBCastiObci.Select("ID_CastObce = " + nID_CastObce.ToString()))
				{
					CastObce castobce = new CastObce();
					castobce.Load(reader);
					al2.Add(castobce);
				}
			}
			return al2.ToArray(typeof(CastObce)) as CastObce[];
        }

		//	vrati ID okresu podle jmena okresu.
		public int GetIDOkresu(string strOkres)
		{
			// Only double quotes are stripped, because the name sits inside a double-quoted
			// filter.
			if (strOkres != null) strOkres = strOkres.Replace("\"", "");
			foreach(System.Data.OleDb.OleDbDataReader reader in this.DBOkresy.Select("NazevOkresu = \"" + strOkres + "\""))
				return (int)reader["ID_Okres"];
			// Reached only when no district row matches; otherwise the first row's ID is returned.
			throw new System.ArgumentException("Chybný název okresu");
		}
		//	vrati vsechny obce jednoho okresu.
		public int[] GetIDObciVOkresu(int nIDOkres)
		{
			System.Collections.ArrayList al = new System.Collections.ArrayList();
			foreach(System.Data.OleDb.OleDbDataReader reader in this.DBObce.Select("ID_Okres = " + nIDOkres.ToString()))
			{
				int nID_Obec = (int)reader["ID_Obec"];
				al.Add(nID_Obec);
			}
			return al.ToArray(typeof(int)) as int[];
		}

		//	vrati vsechny PSC obce.
		public int[] GetPSCObce(int nObecID)
		{
			// The SortedList serves as a set: PSCs are keys with null values, so duplicates
			// collapse and keys come out ascending.
			System.Collections.SortedList	arrPSC = new SortedList();
			foreach(System.Data.OleDb.OleDbDataReader reader in this.DBCastiObci.Select("ID_Obec = " + nObecID.ToString()))
			{
				int nCastObceID = (int)reader["ID_CastObce"];
				foreach(System.Data.OleDb.OleDbDataReader r2 in this.DBPSCCastiObci.Select("ID_CastObce = " + nCastObceID.ToString()))
				{
					int nPSC = (int)r2["PSC"];
					// Zero and negative PSCs are skipped.
					if (nPSC > 0) arrPSC[nPSC] = null;
				}
			}
			// Street PSCs are merged with those of the municipality's parts. For example, parts
			// giving 60200 and 60300 plus a street giving 60200 result in {60200, 60300}.
			foreach(System.Data.OleDb.OleDbDataReader reader in this.DBUlice.Select("ID_Obce = " + nObecID.ToString()))
			{
				int nUliceID = (int)reader["ID_Ulice"];
				foreach(System.Data.OleDb.OleDbDataReader r2 in this.DBPSCUlice.Select("ID_Ulice = " + nUliceID.ToString()))
				{
					int nPSC = (int)r2["PSC"];
					if (nPSC > 0) arrPSC[nPSC] = null;
				}
			}
			
			int[]	arrDefPSC = new int[arrPSC.Count];
			int		nC = 0;
			// Copies the keys in ascending order into the result array.
			foreach(System.Collections.DictionaryEntry entry in arrPSC)
			{
				int nPSC = (int)entry.Key;
				arrDefPSC[nC++] = nPSC;
			}

			return arrDefPSC;
		}
		
		/// <summary>
		/// Builds new Okres objects on every call, with no cache.
		/// </summary>
		private Okres[] GetOkresyAll()
        {
			System.Collections.ArrayList al = new System.Collections.ArrayList();
			foreach(System.Data.OleDb.OleDbDataReader reader in this.DBOkresy.SelectAll())
			{
				Okres okres = new Okres(this);
				okres.Load(reader);
				al.Add(okres);
			}
			return al.ToArray(typeof(Okres)) as Okres[];
		}

        private Obec[] GetObceAll()
		{
			// Cached after the first call. Callers all receive the same array instance, so
			// changing its elements changes later results.
			if (this.arrObceAll == null)
			{
				System.Collections.ArrayList al = new System.Collections.ArrayList();
				foreach(System.Data.OleDb.OleDbDataReader reader in this.DBObce.SelectAll())
				{
					Obec obec = new Obec();
					obec.Load(reader);
					al.Add(obec);
				}
				this.arrObceAll = al.ToArray(typeof(Obec)) as Obec[];
			}
			return this.arrObceAll;
		}
		public Obec[] GetObce(Okres okres)
        {
			System.Collections.ArrayList al = new System.Collections.ArrayList();
			// Queries on each call; a null okres throws when its ID is read.
			foreach(System.Data.OleDb.OleDbDataReader reader in this.DBObce.Select("ID_Okres = " + okres.ID_Okres.ToString()))
			{
				Obec obec = new Obec();
				obec.Load(reader);
				al.Add(obec);
			}
			return al.ToArray(typeof(Obec)) as Obec[];
        }

		/// <summary>
		/// Lowercase district names mapped to Okres, filled by GetOkres(string).
		/// </summary>
		private System.Collections.SortedList	ArrOkresyByName = new SortedList();
		private Obec[]		arrObceAll = null;

		/// <summary>
		/// Each of the nine table properties opens its DataBaseRaw once per Manager and reuses it;
		/// all of them point at Regiony.mdb with different table names.
		/// </summary>
		private DataBaseRaw DBKraje
		{
			get
			{
				if (this.dbKraje == null) this.dbKraje = new DataBaseRaw(PathDatabase + "Regiony.mdb", "Kraje");
				return this.dbKraje;
			}
		}
		
		private DataBaseRaw DBOkresy
		{
			get
			{
				if (this.dbOkresy == null) this.dbOkresy = new DataBaseRaw(PathDatabase + "Regiony.mdb", "Okresy");
				return this.dbOkresy;
			}
		}

		private DataBaseRaw DBPosty
		{
			get
			{
				if (this.dbPosty == null) this.dbPosty = new DataBaseRaw(PathDatabase + "Regiony.mdb", "Posty");
				return this.dbPosty;
			}
		}

		private DataBaseRaw DBObce
		{
			get
			{
				if (this.dbObce == null) this.dbObce = new DataBaseRaw(PathDatabase + "Regiony.mdb", "Obce");
				return this.dbObce;
			}
		}
		private DataBaseRaw DBCastiObci
		{
			get
			{
				if (this.dbCastiObci == null) this.dbCastiObci = new DataBaseRaw(PathDatabase + "Regiony.mdb", "CastiObci");
				return this.dbCastiObci;
			}
		}
		private DataBaseRaw DBUlice
		{
			get
			{
				if (this.dbUlice == null) this.dbUlice = new DataBaseRaw(PathDatabase + "Regiony.mdb", "Ulice");
				return this.dbUlice;
			}
		}
		private DataBaseRaw DBPSCCastiObci
		{
			get
			{
				if (this.dbPSCCastiObci == null) this.dbPSCCastiObci = new DataBaseRaw(PathDatabase + "Regiony.mdb", "PSCCastiObce");
				return this.dbPSCCastiObci;
			}
		}
		
		private DataBaseRaw DBPSCUlice
		{
			get
			{
				if (this.dbPSCUlice == null) this.dbPSCUlice = new DataBaseRaw(PathDatabase + "Regiony.mdb", "PSCUlice");
				return this.dbPSCUlice;
			}
		}
		
		private DataBaseRaw DBPSCObce
		{
			get
			{
				if (this.dbPSCObce == null) this.dbPSCObce = new DataBaseRaw(PathDatabase + "Regiony.mdb", "PSCObce");
				return this.dbPSCObce;
			}
		}
        private DataBaseRaw dbKraje = null;
		private DataBaseRaw dbOkresy = null;
		private DataBaseRaw dbPosty = null;
		private DataBaseRaw dbObce = null;
		private DataBaseRaw dbCastiObci = null;
		private DataBaseRaw dbUlice = null;
		private DataBaseRaw dbPSCCastiObci = null;
		private DataBaseRaw dbPSCUlice = null;
		private DataBaseRaw dbPSCObce = null;

        static private Manager master = null;
    }
}
