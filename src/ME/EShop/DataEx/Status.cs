using System;
using System.Collections.Generic;
using System.Linq;

using FentaNex.Cms.WebServer;
using FentaNex.Sys;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
	/// <summary>
	/// The forms' window to the program's master object (ME.EShop.MasterInfo); callers cast it back.
	/// </summary>
	public interface IMasterInfo
	{
	}

	/// <summary>
	/// State of one data manager: the shop's web address, the settings and modules read once,
	/// the visitor's current language, currency, user and customer (read and written through the
	/// feeder), and lookups that several records share.
	/// </summary>
	public class Status : IDisposable
	{
		public IDataManager IDataSource { get; private set; }

		public CurrentStatusFeeder StatusFeeder { get; private set; }

		public IMasterInfo IMasterInfo { get; set; }

		/// <summary>
		/// When a price is missing in a foreign currency, it is computed from the default currency
		/// by the rate instead of throwing.
		/// </summary>
		public bool ComputeForeignPriceWhenMissing { get; set; } = true;

		public bool DopravaZdarmaModeRallazo { get; set; }

		public string UserName { get; private set; }

		/// <summary>
		/// WebURL is taken with its protocol; a missing one becomes http://.
		/// </summary>
		public Status(IDataManager dataSource, string WebURL, CurrentStatusFeeder feeder)
		{
			IDataSource = dataSource ?? throw new ArgumentNullException(nameof(dataSource));
			StatusFeeder = feeder;
			WebURL_WithProtocol = FentaNex.IO.Path.AddHTTPtoURL(WebURL);
		}

		/// <summary>
		/// Runs after the login: keeps the user name and the user's group.
		/// </summary>
		public void Init(string strUserName, UserGroup userGroup, IDataManager dataSource)
		{
			IDataSource = dataSource ?? IDataSource;
			UserName = strUserName;
			CurrentUserGroup = userGroup;
			CurrentUser = strUserName == null ? null : IDataSource.SelectWhereFirst<User, string>("AccountName", strUserName, a => a.AccountName);
		}

		#region Web address
		public string WebURL_WithProtocol { get; }

		public string WebURL_NoProtocol
		{
			get
			{
				string s = WebURL_WithProtocol;
				int n = s.IndexOf("://", StringComparison.Ordinal);
				return n < 0 ? s : s.Substring(n + 3);
			}
		}

		/// <summary>
		/// The web address with https:// replaced by http://.
		/// </summary>
		public string WebURLNoHttps => WebURL_WithProtocol.StartsWith("https://", StringComparison.OrdinalIgnoreCase) ? "http://" + WebURL_NoProtocol : WebURL_WithProtocol;

		/// <summary>
		/// A site-relative address ("kategorie/boty") as the web shows it: rooted with a slash.
		/// Null and absolute addresses are returned unchanged.
		/// </summary>
		public string GetURLForWeb(string strURL)
		{
			if (strURL == null || strURL.Contains("://")) return strURL;
			return "/" + strURL.TrimStart('/');
		}

		/// <summary>
		/// A site-relative address made absolute with the shop's web address.
		/// </summary>
		public string GetURLForWebAbsolute(string strURL)
		{
			if (strURL == null || strURL.Contains("://")) return strURL;
			return WebURL_WithProtocol.TrimEnd('/') + "/" + strURL.TrimStart('/');
		}

		public string GetAbsoluteURL(string strURL) => GetURLForWebAbsolute(strURL);
		#endregion

		#region Current visitor (through the feeder)
		public Language CurrentLanguage
		{
			get => StatusFeeder.FunGetCurrentLanguage();
			set => StatusFeeder.FunSetCurrentLanguage(value);
		}

		public Currency CurrentCurrency
		{
			get => StatusFeeder.FunGetCurrentCurrency();
			set => StatusFeeder.FunSetCurrentCurrency(value);
		}

		public User CurrentUser
		{
			get => StatusFeeder.FunGetCurrentUser();
			set => StatusFeeder.FunSetCurrentUser(value);
		}

		public UserGroup CurrentUserGroup
		{
			get => StatusFeeder.FunGetCurrentUserGroup();
			set => StatusFeeder.FunSetCurrentUserGroup(value);
		}

		public Customer CurrentCustomer => StatusFeeder.FunGetCurrentCustomer();

		public Url CurrentUrl => StatusFeeder.FunGetCurrentUrl();

		/// <summary>
		/// The price group of the current customer's group; null (the base prices) without a
		/// customer or group.
		/// </summary>
		public CenovaSkupinaZakazniku CurrentCenovaSkupinaZakazniku => CurrentCustomer?.CustomerGroup?.CenovaSkupinaZakazniku;

		public CenovaSkupinaZakazniku CurrentICenovaSkupinaZakazniku => CurrentCenovaSkupinaZakazniku;

		/// <summary>
		/// A price with the current customer's group discount (SlevaProcent) taken off.
		/// </summary>
		public decimal GetZakaznickaCena(decimal decCena)
		{
			decimal decSleva = CurrentCustomer?.CustomerGroup?.SlevaProcent ?? 0m;
			return decCena * (100m - decSleva) / 100m;
		}

		public IFormatProvider CurrentFormatProvider => CurrentLanguage?.Culture ?? System.Globalization.CultureInfo.CurrentCulture;

		public bool IsDefaultLanguage => CurrentLanguage == null || CurrentLanguage.ID == DefaultLanguage.ID;
		#endregion

		#region Settings, read once
		private NastaveniEshop nastaveni;
		public NastaveniEshop Nastaveni => nastaveni ??= NastaveniEshop.GetMe(IDataSource);

		private Modules modules;
		public Modules Modules => modules ??= Modules.GetMe(IDataSource);

		public NastaveniEShopOrder NastaveniEshopOrder => IDataSource.SelectAll<NastaveniEShopOrder>().FirstOrDefault();

		/// <summary>
		/// Called after the settings were written, so the next read loads them again.
		/// </summary>
		public void NotifyUpdate(NastaveniEshop nastaveniEshop) => nastaveni = null;

		public void ReloadModule() => modules = null;

		public Language DefaultLanguage => Nastaveni.DefaultLanguage;

		public Currency DefaultCurrency => Nastaveni.DefaultCurrency;

		public UsedLanguage[] UsedLanguages => UsedLanguage.UsedLanguages(IDataSource);

		public UsedCurrency[] UsedCurrencies => UsedCurrency.GetAll(IDataSource);

		public UsedCurrency[] UsedCurrenciesExceptDefault => UsedCurrencies.Where(a => a.CurrencyID != Nastaveni.DefaultCurrencyID).ToArray();

		public Vlastnost HmotnostProDopravuVlastnost => Vlastnost.HmotnostProDopravu(IDataSource);

		public decimal MultiplikatorHmotnostiProDopravu => Vlastnost.MultiplikatorHmotnostiProDopravu(IDataSource);

		public void CheckCurrencies() => Currency.CheckMe(IDataSource);

		public void CheckLanguages() => Language.CheckMe(IDataSource);

		public void CheckCountries() => Country.CheckMe(IDataSource);

		public void CheckUsedCurrencies() => UsedCurrency.CheckMe(IDataSource);

		public void CheckUsedLanguages() => UsedLanguage.CheckMe(IDataSource);

		public void CheckUsedCountries() => UsedCountry.CheckMe(IDataSource);

		public void CheckNastaveni() => NastaveniEshop.CheckMe(IDataSource);

		/// <summary>
		/// Drops everything read and cached so far: the settings here and the tables of a caching
		/// manager.
		/// </summary>
		public void ClearAllCaches()
		{
			nastaveni = null;
			modules = null;
			arrFulltextWordLocationTyp = null;
			(IDataSource as DataManagerCached)?.ResetAllCaches();
		}
		#endregion

		#region Lookups
		public CiselnikDPH Find_CiselnikDPH_ByDPHProc(decimal decDphProc) => CiselnikDPH.FindByDPHProc(decDphProc, IDataSource);

		public Vlastnost Get_Vlastnost_ByID(int nID) => IDataSource.SelectByID<Vlastnost>(nID);

		public Vlastnost Find_Vlastnost_ByNazev(string strNazev) => IDataSource.SelectWhereFirst<Vlastnost, string>("Nazev", strNazev, a => a.Nazev);

		public Hodnota Get_Hodnota_ByID(int nID) => IDataSource.SelectByID<Hodnota>(nID);

		public HodnotaVyctova Get_HodnotaVyctova_ByID(int nID) => IDataSource.SelectByID<HodnotaVyctova>(nID);

		public IEnumerable<HodnotaVyctova> Find_HodnotaVyctova_ByVlastnost(Vlastnost vlastnost) => IDataSource.SelectWhereArray<HodnotaVyctova, int>("VlastnostID", vlastnost.ID, a => a.VlastnostID);

		public IEnumerable<Hodnota> Find_Hodnota_ByVlastnostAndValue(Vlastnost vlastnost, int nValue) =>
			IDataSource.SelectWhereArray<Hodnota, int>("VlastnostID", vlastnost.ID, a => a.VlastnostID).Where(a => a.HodnotaInt == nValue);

		public ImageOriginal Get_ImageOriginal_ByID(int nID) => IDataSource.SelectByID<ImageOriginal>(nID);

		public ImageVersion Get_ImageVersion_ByID(int? nID) => IDataSource.SelectByID<ImageVersion>(nID);

		public Cena Get_Cena_ByID(int nID) => IDataSource.SelectByID<Cena>(nID);

		public Url Find_Url_ByURL(string strURL) => IDataSource.SelectWhereFirst<Url, string>("URL", strURL, a => a.URL);

		public MenuItem[] Find_MenuItem_ByKategorie(Kategorie kategorie) => IDataSource.SelectWhereArray<MenuItem, int>("KategorieID", kategorie.ID, a => a.KategorieID);

		public TypDopravyTypPlatby[] Find_TypDopravyTypPlatby_ByTypDopravy(TypDopravy typDopravy) => IDataSource.SelectWhereArray<TypDopravyTypPlatby, int>("TypDopravyID", typDopravy.ID, a => a.TypDopravyID);

		public TypPlatby[] All_TypPlatby() => IDataSource.SelectAllArray<TypPlatby>();

		private FulltextWordLocationTyp[] arrFulltextWordLocationTyp;
		public FulltextWordLocationTyp[] All_FulltextWordLocationTyp => arrFulltextWordLocationTyp ??= IDataSource.SelectAllArray<FulltextWordLocationTyp>();

		public void Reset_FulltextWordLocationTyp() => arrFulltextWordLocationTyp = null;
		#endregion

		#region New records bound to this data source
		public VyrobceLangSpec New_VyrobceLangSpec(IDataManager dataSource) => new VyrobceLangSpec(dataSource);

		public VerzeProduktuParametr New_VerzeProduktuParametr(VerzeProduktu verze, Vlastnost vlastnost) => new VerzeProduktuParametr(verze, vlastnost);

		public Url New_Url(UrlType.EType eTyp) => new Url(eTyp, IDataSource);

		public CenaJedneMeny New_CenaJedneMeny(Currency currency, CenovaSkupinaZakazniku skupina, CiselnikDPH dph) =>
			new CenaJedneMeny(IDataSource) { Currency = currency, CenovaSkupinaZakazniku = skupina, Dph = dph };
		#endregion

		public void Dispose()
		{
			nastaveni = null;
			modules = null;
			arrFulltextWordLocationTyp = null;
		}
	}
}
