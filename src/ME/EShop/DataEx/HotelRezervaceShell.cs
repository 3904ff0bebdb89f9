using System;
using System.Collections.Generic;

namespace ME.EShop.DataEx
{
#if !pPublisher
	public class HotelRezervaceShell : WinForm.IDataObjectBase, WinForm.IShell
	{
		//===============================================================================================
		// attributes
		public ME.EShop.Common.IDataManager DataSource
		{
			get;
		}
		private HotelRezervace rezervace = null;
		private DateTime dtDatumNastupu = DateTime.MinValue;
		private int nPocetNoci = 0;
		private OsobaShell objednavatelShell = null;
		private readonly System.Collections.Generic.List<EShop.Data.HotelRezervacePokoj> arrPokoje = new List<EShop.Data.HotelRezervacePokoj>( );

		//===============================================================================================
		// methods
		public HotelRezervaceShell(ME.EShop.Common.IDataManager dataSource)
		{
			this.DataSource = dataSource;
		}
		public HotelRezervaceShell(ME.EShop.Common.IDataManager dataSource, HotelRezervace rezervace)
			: this(dataSource, (rezervace != null) ? rezervace.ID : 0)
		{
		}
		public HotelRezervaceShell(ME.EShop.Common.IDataManager dataSource, int nRezervaceID)
			: this(dataSource)
		{
			this.rezervace = dataSource.SelectByID<HotelRezervace>(nRezervaceID);
			if (this.rezervace != null)
				this.rezervace = this.rezervace.Clone();
			else
				this.rezervace = new HotelRezervace(dataSource);

			this.objednavatelShell = new OsobaShell(dataSource, this.rezervace.Objednavatel);

			this.dtDatumNastupu = this.rezervace.DatumNastupu;
			this.nPocetNoci = this.rezervace.PocetNoci;

			foreach (EShop.Data.HotelRezervacePokoj rp in this.rezervace.RezervacePokoje)
				AddPokoj(rp.Pokoj, rp.PocetLuzek);

			this.nPuvodniPocetPokoju = this.arrPokoje.Count;
		}


		/// <exception cref="ExceptionMessage">When is trying to add the duplicated pokoj.</exception>
		public void AddPokoj(HotelPokoj pokoj, int nPocetLuzek)
		{
			if (FindRezervacePokojByOrig(pokoj) != null)
				throw new FentaNex.Sys.ExceptionMessage("Pokoj č. \"" + pokoj.CisloPokoje.ToString( ) + "\"už v rezervaci existuje");

			EShop.Data.HotelRezervacePokoj polozka = new EShop.Data.HotelRezervacePokoj(this.rezervace);
			polozka.Pokoj = pokoj;
			polozka.PokojOrig = pokoj;
			polozka.PocetLuzek = nPocetLuzek;

			this.arrPokoje.Add(polozka);
		}
		public EShop.Data.HotelRezervacePokoj FindRezervacePokojByOrig(HotelPokoj pokoj)
		{
			foreach (EShop.Data.HotelRezervacePokoj pp in this.arrPokoje)
				if (pp.PokojOrig.ID == pokoj.ID)
					return pp;
			return null;
		}
		private int nPuvodniPocetPokoju = 0;
		public bool HasChanged( )
		{
			if (this.rezervace.HasChanged( ))
				return true;
			if (this.objednavatelShell.HasChanged( ))
				return true;
			if (this.rezervace.PocetNoci != this.nPocetNoci)
				return true;
			if (this.rezervace.DatumNastupu != this.dtDatumNastupu)
				return true;
			if (this.nPuvodniPocetPokoju != this.arrPokoje.Count)
				return true;

			foreach (EShop.Data.HotelRezervacePokoj pk in this.arrPokoje)
			{
				if (pk.Pokoj.ID != pk.PokojOrig.ID)
					return true;
			}

			return false;
		}
		public HotelRezervace Rezervace
		{
			get
			{
				return this.rezervace;
			}
		}
		public OsobaShell ObjednavatelShell
		{
			get
			{
				return this.objednavatelShell;
			}
		}

		public string PlatbaKartouResult
		{
			get
			{
				return this.rezervace.PlatbaKartouResult;
			}
		}
		public EShop.Data.HotelRezervacePokoj[] HotelRezervacePokoje
		{
			get
			{
				return this.arrPokoje.ToArray( );
			}
		}

		public int CisloRezervace
		{
			get
			{
				return this.rezervace.CisloRezervace;
			}
			set
			{
				this.rezervace.CisloRezervace = value;
			}
		}
		public HotelZpusobPlatby.ETyp ZpusobPlatbyTyp
		{
			get
			{
				return this.rezervace.ZpusobPlatbyTyp;
			}
			set
			{
				this.rezervace.ZpusobPlatbyTyp = value;
			}
		}
		public string ZpusobPlatbyStr
		{
			get
			{
				return ZpusobPlatbyTyp.ToString();
			}
		}
		public int PocetDospelych
		{
			get
			{
				return this.rezervace.PocetDospelych;
			}
			set
			{
				this.rezervace.PocetDospelych = value;
			}
		}
		public int PocetDeti
		{
			get
			{
				return this.rezervace.PocetDeti;
			}
			set
			{
				this.rezervace.PocetDeti = value;
			}
		}
		public bool UseSimpleCena
		{
			get
			{
				return this.rezervace.UseSimpleCena;
			}
			set
			{
				this.rezervace.UseSimpleCena = value;
			}
		}
		public decimal CenaDospely
		{
			get
			{
				return this.rezervace.CenaDospely;
			}
			set
			{
				this.rezervace.CenaDospely = value;
			}
		}
		public decimal CenaDite
		{
			get
			{
				return this.rezervace.CenaDite;
			}
			set
			{
				this.rezervace.CenaDite = value;
			}
		}
		public decimal SimpleCena
		{
			get
			{
				return (this.PocetDospelych * this.CenaDospely + this.PocetDeti * this.CenaDite) * this.PocetNoci;
			}
		}
		public DateTime DatumNastupu
		{
			get
			{
				return this.dtDatumNastupu;
			}
			set
			{
				this.dtDatumNastupu = value;
			}
		}

		public int PocetNoci
		{
			get
			{
				return this.nPocetNoci;
			}
			set
			{
				this.nPocetNoci = value;
			}
		}

		public bool PouzeBlokace
		{
			get
			{
				return this.rezervace.PouzeBlokace;
			}
			set
			{
				this.rezervace.PouzeBlokace = value;
			}
		}

		public string Jmeno
		{
			get
			{
				return this.objednavatelShell.Jmeno;
			}
			set
			{
				this.objednavatelShell.Jmeno = value;
			}
		}
		public string Prijmeni
		{
			get
			{
				return this.objednavatelShell.Prijmeni;
			}
			set
			{
				this.objednavatelShell.Prijmeni = value;
			}
		}
		public string Email
		{
			get
			{
				return this.objednavatelShell.Email;
			}
			set
			{
				this.objednavatelShell.Email = value;
			}
		}
		public string Telefon
		{
			get
			{
				return this.objednavatelShell.Telefon;
			}
			set
			{
				this.objednavatelShell.Telefon = value;
			}
		}
		public string Ulice
		{
			get
			{
				return this.objednavatelShell.Ulice;
			}
			set
			{
				this.objednavatelShell.Ulice = value;
			}
		}
		public string Obec
		{
			get
			{
				return this.objednavatelShell.Obec;
			}
			set
			{
				this.objednavatelShell.Obec = value;
			}
		}
		public string Stat
		{
			get
			{
				return this.rezervace.Stat;
			}
			set
			{
				this.rezervace.Stat = value;
			}
		}
		public string PSC
		{
			get
			{
				return this.objednavatelShell.PSC;
			}
			set
			{
				this.objednavatelShell.PSC = value;
			}
		}

		public string Poznamka
		{
			get
			{
				return this.rezervace.Poznamka;
			}
			set
			{
				this.rezervace.Poznamka = value;
			}
		}

		public string CisloPopisne
		{
			get
			{
				return this.objednavatelShell.CisloPopisne;
			}
			set
			{
				this.objednavatelShell.CisloPopisne = value;
			}
		}
		public Country Country
		{
			get
			{
				return this.objednavatelShell.Country;
			}
			set
			{
				this.objednavatelShell.Country = value;
			}
		}
		public string FakturaURL
        {
			get
            {
				return this.rezervace.FakturaURL;
            }
			set
            {
				this.rezervace.FakturaURL = value;
            }
        }

		/// <summary>
		/// tohle nemam cas vylepsovat, protze tahle hodnota se da vzdy pouze do CZK
		/// </summary>
		public decimal TotalPriceCZK_SDPH
		{
			get
			{
				return this.TotalPriceSDPH(this.DataSource.Status.DefaultCurrency, null);
			}
		}

		public decimal TotalPriceSDPH(Currency currency, CenovaSkupinaZakazniku skupina)
		{
			decimal total = 0m;

			foreach (EShop.Data.HotelRezervacePokoj rp in this.arrPokoje)
			{
				HotelPokoj pokoj = rp.Pokoj;
				decimal pokojTotalPriceSDPH = pokoj.ComputeCenaSDPH(currency, skupina, this.dtDatumNastupu, this.nPocetNoci, rp.PocetLuzek);

				total = total + pokojTotalPriceSDPH;
			}

			return total;
		}
		public static HotelRezervaceShell CreateRezervace(HotelPokoj[] arrPokojSrc, DateTime dtOd)
		{
			HotelRezervaceShell rezervace = new HotelRezervaceShell(arrPokojSrc[0].DataSource, 0);
			rezervace.GenerujCisloRezervace( );
			rezervace.DatumNastupu = dtOd;
			rezervace.PocetNoci = 1;
			rezervace.PouzeBlokace = true;

			foreach (HotelPokoj p in arrPokojSrc)
				rezervace.AddPokoj(p, 1);

			return rezervace;
		}

		// Update smart part --------------------------------------------------------------------------------
		public void UpdateSmart( )
		{
			GenerujCisloRezervace( );
			this.objednavatelShell.UpdateSmart( );
			this.rezervace.Objednavatel = this.objednavatelShell.Osoba;

			this.rezervace.UpdateSmart( );

			EShop.Data.HotelRezervacePokoj[] arrPokoje = this.HotelRezervacePokoje;
			this.rezervace.SetDatumAPocetNoci(arrPokoje, this.dtDatumNastupu, this.nPocetNoci);
		}
		/// <summary>
		/// Pokud cislo rezervace je 0, generuje volne cislo rezervace. 
		/// </summary>
		private void GenerujCisloRezervace( )
		{
			if (this.rezervace.CisloRezervace == 0)
				this.rezervace.CisloRezervace = HotelRezervace.PrvniVolneCisloRezervace(this.DataSource);
		}

		#region IDataObjectBase s IHasInsert, IHasUpdate, IHasDelete

		public void Insert( ) { this.UpdateSmart( ); }
		public void Update( ) { this.UpdateSmart( ); }
		public void Delete( ) { this.rezervace.Delete( ); }

		#endregion

		#region Clonable + CloneX

		public WinForm.IDataObjectBase CloneX( )
		{
			System.Diagnostics.Debug.Assert(false, "Unimplemented");
			return null;
		}

		#endregion

		#region IDataObjectBase

		public string NazevDoComba
		{
			get
			{
				return this.rezervace.NazevDoComba;
			}
		}
		public int ID
		{
			get { return this.rezervace.ID; }
			set { }
		}

		#endregion
		//===============================================================================================
		#region [Serialization] 05-12-2015 23:59

		public bool SerializationNeeded
		{
			get
			{
				if (this.rezervace?.SerializationNeeded ?? false ) return true;
				if (this.dtDatumNastupu != DateTime.MinValue ) return true;
				if (this.nPocetNoci != default) return true;
				if (this.objednavatelShell?.SerializationNeededReason != default ) return true;
				if (this.arrPokoje != null ) return true;
				if (this.nPuvodniPocetPokoju != default) return true;
				return false;
			}
		}
		public string SerializationNeededReason => (this.SerializationNeeded==true) 
			? ": !IsEmpty" 
			: null;
		#endregion




		//===============================================================================================
	}
#endif
}
