/*
 * Holds the state of an online booking: the arrival date, the number of nights, the counts in
 * L1–L4, the person counts and prices, the selected HotelPokojLuzek list, contact info and the
 * HotelSumaVlastnosti groups. Most members are plain get/set pairs over private fields. The
 * derived values, Odjezd and SimpleCena, are computed from those fields on each read. The
 * MaxL1–MaxL4 properties query the injected IDataManager on every read. SerializationNeeded
 * compares the fields with their initial values.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using FentaNex.Sys;
using FentaNex.Text;
using ME.DataGridEx;
using FentaNex.FileFormat.JavaScript;
using ME.Ut;
using ME.EShop.Common;
using ME.EShop.DataEx;

namespace ME.EShop.Data
{
	public class HotelOnlineStatus
	{
		#region Props
		/// <summary>
		/// Set once by the constructor. Only PocetPokojuSLuzky reads it, so the MaxL properties
		/// need a non-null data source.
		/// </summary>
		private IDataManager DataSource { get; } = null;
        /// <summary>
        /// Created on first read, so callers always get an instance and never null.
        /// </summary>
        public HotelKontaktniInfo KontaktniInfo
        {
            get
            {
                if (kontaktniInfo == null) kontaktniInfo = new HotelKontaktniInfo();
                return kontaktniInfo;
            }
        }

        /// <summary>
        /// Created empty on first read. Callers add to and remove from this same list instance.
        /// </summary>
        public List<HotelPokojLuzek> VybranePokoje
        {
            get
            {
                if (arrVybranePokoje == null) arrVybranePokoje = new List<HotelPokojLuzek>();
                return arrVybranePokoje;
            }
        }

        public HotelRezervaceShell HotelRezervaceShell
        {
			get { return shell; }
			set { shell = value; }
        }

		/// <summary>
		/// Is true as soon as any group in SumyVlastnosti has at least one selected HotelPokojNoci.
		/// With no groups it is false.
		/// </summary>
		public bool JeVolnyPokoj
		{
			get
			{
				foreach (var sv in SumyVlastnosti)
					if (sv.VybranePokoje.Length > 0) return true;
				return false;
			}
		}

		public int L1
		{
			get { return nL1; }
			set { nL1 = value; }
		}

		public int L2
		{
			get { return nL2; }
			set { nL2 = value; }
		}

		public int L3
		{
			get { return nL3; }
			set { nL3 = value; }
		}

		public int L4
		{
			get { return nL4; }
			set { nL4 = value; }
		}

		public int PocetDeti
		{
			get { return nPocetDeti; }
			set { nPocetDeti = value; }
		}

		public int PocetDospelych
		{
			get { return nPocetDospelych; }
			set { nPocetDospelych = value; }
		}

        public decimal CenaDospely
        {
            get { return decCenaDospely; }
            set { decCenaDospely = value; }
        }

        public decimal CenaDite
        {
            get { return decCenaDite; }
            set { decCenaDite = value; }
        }

        public bool UseSimpleCena
        {
            get { return bUseSimpleCena; }
            set { bUseSimpleCena = value; }
        }

        /// <summary>
        /// Worked example: 2 adults at 1000, 1 child at 500 and 3 nights gives (2*1000 + 1*500) * 3
        /// = 7500. It is recomputed on every read.
        /// </summary>
        public decimal SimpleCena
        {
            get { return (PocetDospelych * CenaDospely + PocetDeti * CenaDite) * PocetNoci; }
        }

        public bool JeVybrano
        {
			get { return bShowKrok2; }
			set { bShowKrok2 = value; }
        }

		/// <summary>
		/// Returns a copy of the stored array, or an empty array when none is set. Callers
		/// therefore never get null and cannot swap entries in the stored array.
		/// </summary>
		public HotelSumaVlastnosti[] SumyVlastnosti
		{
			get
			{
				if (arrSumyVlastnosti != null)
					return arrSumyVlastnosti.ToArray();
				else
					return new HotelSumaVlastnosti[0];
			}
		}

		/// <summary>
		/// Keeps only the groups whose PocetLuzek is exactly 2. SumyVlastnostiL3 does the same for
		/// 3.
		/// </summary>
		public HotelSumaVlastnosti[] SumyVlastnostiL2
		{
			get
			{
				return HotelSumaVlastnosti.FilterPodleLuzek(SumyVlastnosti, 2);
			}
		}

		public HotelSumaVlastnosti[] SumyVlastnostiL3
		{
			get
			{
				return HotelSumaVlastnosti.FilterPodleLuzek(SumyVlastnosti, 3);
			}
		}

		public DateTime Prijezd
		{
			get { return dtPrijezd; }
			set { dtPrijezd = value;}
		}

		/// <summary>
		/// Derived from Prijezd and has no setter. For example, arrival on the 10th with PocetNoci
		/// 3 gives the 13th.
		/// </summary>
		public DateTime Odjezd
		{
			get { return dtPrijezd.AddDays(PocetNoci); }
		}

		public int PocetNoci
		{
			get { return nPocetNoci; }
			set { nPocetNoci = value; }
		}

		/// <summary>
		/// Counts every HotelPokoj in the data source whose PocetLuzek is 1. This is a fresh full
		/// query on each read.
		/// </summary>
		public int MaxL1
		{
			get
			{
				return PocetPokojuSLuzky(1);
			}
		}

		public int MaxL2
		{
			get
			{
				return PocetPokojuSLuzky(2);
			}
		}

		public int MaxL3
		{
			get
			{
				return PocetPokojuSLuzky(3);
			}
		}

		public int MaxL4
		{
			get
			{
				return PocetPokojuSLuzky(4);
			}
		}

		/// <summary>
		/// Returns a fixed text when SerializationNeeded is true, otherwise null.
		/// </summary>
		public string SerializationNeededReason
		{
			get
			{
				if (SerializationNeeded) return "HotelOnlineStatus: !IsEmpty";
				else return null;
			}
		}

		/// <summary>
		/// Tests each field against its starting value from the Fields region. The shell and the
		/// contact info are asked through their own SerializationNeeded and
		/// SerializationNeededReason.
		/// </summary>
		private bool SerializationNeeded
		{
			get
			{
				if (arrSumyVlastnosti != null && arrSumyVlastnosti.Length > 0) return true;
				if (dtPrijezd != DateTime.Today) return true;
				if (dtPrijezd != DateTime.Today) return true;
				if (nPocetNoci != 1) return true;
				if (shell != null && shell.SerializationNeeded) return true;

				if (nL1 != 0) return true;
				if (nL2 != 0) return true;
				if (nL3 != 0) return true;
				if (nL4 != 0) return true;

				if (nPocetDeti != 0) return true;
				if (nPocetDospelych != 0) return true;
				if (decCenaDospely != 0m) return true;
				if (decCenaDite != 0m) return true;
				if (bUseSimpleCena) return true;
				if (bShowKrok2) return true;

				if (arrVybranePokoje != null && arrVybranePokoje.Count > 0) return true;
				if (kontaktniInfo != null && kontaktniInfo.SerializationNeededReason != null) return true;

				return true;
			}
		}

		#endregion

		#region Fields
		private HotelSumaVlastnosti[] arrSumyVlastnosti = null;
		/// <summary>
		/// Defaults to the date at construction. The serialization check compares it with
		/// DateTime.Today at check time, so the result depends on the day of the check.
		/// </summary>
		private DateTime dtPrijezd = DateTime.Today;
		private int nPocetNoci = 1;

		private HotelRezervaceShell shell = null;

		private int nL1 = 0;
		private int nL2 = 0;
		private int nL3 = 0;
		private int nL4 = 0;
        private int nPocetDeti = 0;
		private int nPocetDospelych = 0;

        private decimal decCenaDospely = 0m;
        private decimal decCenaDite = 0m;

		private bool bUseSimpleCena = false;
		private bool bShowKrok2 = false;

        private const string SUMY_VLASTNOSTI = "SumyVlastnosti";
        private const string PRIJEZD = "Prijezd";
        private const string POCET_NOCI = "PocetNoci";
        private const string HOTEL_REZERVACE_SHELL = "HotelRezervaceShell";

        private const string _L1 = "L1";
        private const string _L2 = "L2";
        private const string _L3 = "L3";
        private const string _L4 = "L4";
        private const string POCET_DETI = "PocetDeti";
        private const string POCET_DOSPELYCH = "PocetDospelych";
        private const string CENA_DOSPELY = "CenaDospely";
        private const string CENA_DITE = "CenaDite";
        private const string USE_SIMPLE_CENA = "UseSimpleCena";
        private const string SHOW_KROK_2 = "ShowKrok2";
        private const string VYBRANE_POKOJE = "VybranePokoje";
        private const string KONTAKTNI_INFO = "kontaktniInfo";


        List<HotelPokojLuzek> arrVybranePokoje = null;
		HotelKontaktniInfo kontaktniInfo = null;

        #endregion

        #region CTor
        public HotelOnlineStatus(IDataManager dataSource)
        {
            DataSource = dataSource;
        }

        #endregion

        #region Funcs

        /// <summary>
        /// Loads all HotelPokoj records through DataSource.SelectAll and counts those with exactly
        /// nLuzek; with no matches it returns 0.
        /// </summary>
        private int PocetPokojuSLuzky(int nLuzek)
        {
            return DataSource.SelectAll<HotelPokoj>().Where(a => a.PocetLuzek == nLuzek).Count();
        }
        #endregion
    }
}
