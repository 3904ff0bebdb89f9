/*
 * Wraps a VerzeProduktu record together with per-slot property values and per-property parameters,
 * so they can be edited and saved as one unit. The int constructor loads the version by ID, or
 * creates a new unsaved one, and then builds both sets. InitHodnoty makes a value shell for each
 * used version property slot of the product type. InitParametry merges stored parameters with new
 * ones for properties the type declares. Accessors route through these dictionaries, HasChanged
 * checks all three parts, and UpdateSmart writes value IDs into the version before saving it and
 * then saves the parameters.
 */
using ME.EShop.Common;
using System;
using System.Diagnostics;
using FentaNex.Sys;
using ME.WinForm;
using FentaNex.Collections.Generic;

namespace ME.EShop.DataEx
{
	#region VerzeProduktu

	// VerzeProduktuShell
	[DebuggerDisplay("{DebugText}")]
	public class VerzeProduktuShell : IDataObjectBase, IHasStoredValue<VerzeProduktuShell>
	{
		/// <summary>
		/// Maps each version property slot to the shell holding its current value; InitHodnoty
		/// fills it, and the value accessors, HasChanged and UpdateSmart read it.
		/// </summary>
		SafeDictionary<EVlastnostVerzeNo, HodnotaCombiShell> DictHodnotyVlastnostiVerze { get; set; }
		SafeDictionary<EVlastnostVerzeNo, Vlastnost> DictVlastnosti { get; set; }


		/// <summary>
		/// Debugger label: the product name followed by "property: value;" for each slot in
		/// ascending slot order, or the type name when the product name is blank.
		/// </summary>
		string DebugText
		{
			get
			{
				if (NazevProduktu.IsEmptyTrim())
					return this.GetType().FullName;
				else
				{
					string strCollg = NazevProduktu;
					foreach (EVlastnostVerzeNo vlast in DictHodnotyVlastnostiVerze.Keys.GetSortAsc())
					{
						var hodCombo = DictHodnotyVlastnostiVerze[vlast];
						strCollg += " " + hodCombo.Vlastnost.Nazev + ": " + hodCombo.ValueLang.ToStringSafe() + ";";
					}
					return strCollg;
				}
			}
		}

		void InitHodnoty()
		{
			// Prefers the product type from ProduktShell over the version's stored product, so a
			// product that is still being edited drives the slots; when no type is found, both
			// dictionaries are left unassigned.
			var typProduktu = this.ProduktShell != null ? this.ProduktShell.TypProduktu 
				: this.Verze.Produkt.TypProduktu;

			if (typProduktu != null)
			{

				DictVlastnosti = new SafeDictionary<EVlastnostVerzeNo, Vlastnost>();
				DictHodnotyVlastnostiVerze = new SafeDictionary<EVlastnostVerzeNo, HodnotaCombiShell>();
				foreach (var noVlast in typProduktu.EVlastnostiVerzeNoUsed)
				{
					var vlast = typProduktu.GetVlastnostVerze(noVlast);
					DictVlastnosti[noVlast] = vlast;

					var hodnotaCombiShell = Verze.CreateHodnotaCombiShell(noVlast, typProduktu);

					// Fills in the property from the product type when the created shell has none,
					// because DebugText reads Vlastnost.Nazev from every entry.
					if (hodnotaCombiShell.Vlastnost == null)
						hodnotaCombiShell.Vlastnost = vlast;

					DictHodnotyVlastnostiVerze[noVlast] = hodnotaCombiShell;

				}
			}
		}

		/// <summary>
		/// Keyed by Vlastnost.ID, holding one parameter per property.
		/// </summary>
		SafeDictionary<int, VerzeProduktuParametr> DictParametry { get; set; }

		/// <summary>
		/// The typed getters below treat a null result as no parameter and return 0, 0m,
		/// DateTime.MinValue or null instead.
		/// </summary>
		public VerzeProduktuParametr GetParametrVerze(Vlastnost vlast)
		{
			return DictParametry[vlast.ID];
		}
		public int GetParametrVerzeInt(Vlastnost vlast)
		{
			var vlastParam = GetParametrVerze(vlast);
			return vlastParam == null ? 0 : vlastParam.GetInt();
		}
		public decimal GetParametrVerzeDec(Vlastnost vlast)
		{
			var vlastParam = GetParametrVerze(vlast);
			return vlastParam == null ? 0m : vlastParam.GetDecimal();
		}
		public DateTime GetParametrVerzeDateTime(Vlastnost vlast)
		{
			var vlastParam = GetParametrVerze(vlast);
			return vlastParam == null ? DateTime.MinValue : vlastParam.GetDateTime();
		}
		public DateTime? GetParametrVerzeDateTimeX(Vlastnost vlast)
		{
			var dt = GetParametrVerzeDateTime(vlast);
			// DateTime.MinValue serves as the "no value" marker and comes back as null.
			return dt == DateTime.MinValue ? null : dt;
		}
		public string GetParametrVerzeText(Vlastnost vlast)
		{
			var vlastParam = GetParametrVerze(vlast);
			return vlastParam == null ? null : vlastParam.GetText();
		}

		/// <summary>
		/// The setters do nothing when no parameter exists for the property.
		/// </summary>
		public void SetParametrVerzeInt(Vlastnost vlast, int nValue)
		{
			var vlastParam = GetParametrVerze(vlast);
			if (vlastParam != null)
				vlastParam.SetInt(nValue);
		}
		public void SetParametrVerzeDec(Vlastnost vlast, decimal decValue)
		{
			var vlastParam = GetParametrVerze(vlast);
			if (vlastParam != null)
				vlastParam.SetDecimal(decValue);
		}
		public void SetParametrVerzeDateTimeX(Vlastnost vlast, DateTime? dtValue)
		{
			// The reverse of GetParametrVerzeDateTimeX: null is stored as DateTime.MinValue.
			var dt = dtValue == null ? DateTime.MinValue : (DateTime)dtValue;
			this.SetParametrVerzeDateTime(vlast, dt);
		}
		public void SetParametrVerzeDateTime(Vlastnost vlast, DateTime dtValue)
		{
			var vlastParam = GetParametrVerze(vlast);
			if (vlastParam != null)
				vlastParam.SetDateTime(dtValue);
		}
		public void SetParametrVerzeText(Vlastnost vlast, string strValue)
		{
			var vlastParam = GetParametrVerze(vlast);
			if (vlastParam != null)
				vlastParam.SetText(strValue);
		}


		void InitParametry(IDataManager dataSource)
		{
			// Stored parameters are added first, so their values take precedence; the supplement
			// loop then adds a new, unsaved parameter bound to this version for each property of
			// the product type that has no stored row.
			DictParametry = new SafeDictionary<int, VerzeProduktuParametr>();
			// z databaze
			foreach (var vlastParamVerze in Verze.Parametry)
				this.DictParametry.Add(vlastParamVerze.VlastnostID, vlastParamVerze);

			// supplement
			foreach (var polozkaTyp in this.TypProduktu.ParametryVerzi)
			{
				if (!this.DictParametry.ContainsKey(polozkaTyp.VlastnostID))
				{
					var vlastVerze = new VerzeProduktuParametr(dataSource)
					{
						VerzeProduktu = this.Verze,
						Vlastnost = polozkaTyp.Vlastnost
					};
					DictParametry.Add(polozkaTyp.VlastnostID, vlastVerze);
				}
			}
		}

		private ProduktShell ProduktShell { get; set; }

		private IDataManager DataSource { get; }

		/// <summary>
		/// Static and shared by all instances; the two outer constructors increment it, so if it
		/// stands at 5, the next shell gets 6.
		/// </summary>
		static int LastUniqueID { get; set; }
		int UniqueID { get; set; }

		// databaze
		#region implementace z databaze

		public VerzeProduktu Verze { get; set; }
		public string NazevProduktu 
		{ 
			get => ProduktShell == null ? Verze.Produkt.Nazev : ProduktShell.Produkt.Nazev;
		}

		/// <summary>
		/// Returns at the first change it finds, checking the version first, then the value shells,
		/// then the parameters.
		/// </summary>
		public bool HasChanged()
		{
			if (Verze.HasChanged())
				return true;

			foreach (var hodnotaInfo in DictHodnotyVlastnostiVerze.Values)
				if (hodnotaInfo.HasChanged())
					return true;

			foreach (var vlastParamVerze in this.DictParametry.Values)
				if (vlastParamVerze.HasChanged())
					return true;

			return false;
		}

		public object GetValueLang(EVlastnostVerzeNo no)
		{
			var hodInfo = GetHodnotaCombiShell(no);
			return hodInfo == null ? null : hodInfo.ValueLang;
		}
		/// <summary>
		/// Skips equal values; otherwise it stores the value and writes the shell's ID into the
		/// version, as an enumerated or normal value ID depending on JeVyctova.
		/// </summary>
		public void SetValueLang(EVlastnostVerzeNo no, object objValue)
		{
			var hodInfo = GetHodnotaCombiShell(no);
			if (hodInfo != null)
			{
				if (hodInfo.ValueLang.EqualsSafe(objValue))
					return;

				hodInfo.ValueLang = objValue;
				if (hodInfo.JeVyctova)
					Verze.SetHodnotaVyctovaID(no, hodInfo.Shell.ID);
				else
					Verze.SetHodnotaNormalniID(no, hodInfo.Shell.ID);
			}
		}


		public HodnotaCombiShell GetHodnotaCombiShell(EVlastnostVerzeNo no)
		{
			return DictHodnotyVlastnostiVerze[no];
		}


		public TypProduktu TypProduktu
		{
			get => ProduktShell == null ? Verze.Produkt.TypProduktu : ProduktShell.TypProduktu;
		}
		#endregion


		/// <summary>
		/// Chains to the int constructor with ID 0, which goes through the same load-or-create
		/// path, and then takes the next UniqueID.
		/// </summary>
		public VerzeProduktuShell(IDataManager dataSource, ProduktShell produktShell)
			: this(dataSource, 0, produktShell)
		{
			int nNewID = ++LastUniqueID;
			this.UniqueID = nNewID;
		}

		public VerzeProduktuShell(IDataManager dataSource, VerzeProduktu verze, ProduktShell produktShell)
			: this(dataSource, verze.ID, produktShell)
		{
			int nNewID = ++LastUniqueID;
			this.UniqueID = nNewID;
		}

		public VerzeProduktuShell(IDataManager dataSource, int nVerzeID, ProduktShell produktShell)
		{
			// DataSource and ProduktShell must be assigned before InitHodnoty and InitParametry,
			// because TypProduktu and NazevProduktu read ProduktShell. A version that cannot be
			// loaded is replaced by a new one linked to produktShell.Produkt through TempProdukt.
			DataSource = dataSource;
			this.ProduktShell = produktShell;
			this.Verze = dataSource.SelectByID<VerzeProduktu>(nVerzeID);
			if (this.Verze == null)
			{

				var newVerze = new VerzeProduktu(dataSource) 
				{
					TempProdukt = produktShell.Produkt
				};
				this.Verze = newVerze;
			}

			InitHodnoty();
			InitParametry(dataSource);
		}

		public VerzeProduktuShell Duplicate(ProduktShell produktShellNew)
		{
			// The object initializer runs after the constructor, so the version built there is
			// replaced by a duplicate of this one. Both dictionaries are then rebuilt from each
			// entry's Duplicate() result instead of sharing this shell's entries.
			var newObj = new VerzeProduktuShell(this.DataSource, produktShellNew)
			{
				ProduktShell = produktShellNew,
				Verze = this.Verze.Duplicate()
			};

			var dictHodnotyVlastnostiVerzeNew = new SafeDictionary<EVlastnostVerzeNo, HodnotaCombiShell>();
			foreach (var kvp in DictHodnotyVlastnostiVerze)
			{
				var vlastNo = kvp.Key;
				var hodnotaCombiShellSrc = kvp.Value;
				var hodnotaCombiShellDup = hodnotaCombiShellSrc.Duplicate();
				dictHodnotyVlastnostiVerzeNew[vlastNo] = hodnotaCombiShellDup;
			}
			newObj.DictHodnotyVlastnostiVerze = dictHodnotyVlastnostiVerzeNew;

			newObj.DictParametry = new SafeDictionary<int, VerzeProduktuParametr>();
			foreach (var kvp in this.DictParametry)
			{
				var item = kvp.Value.Duplicate();
				newObj.DictParametry.Add(kvp.Key, item);
			}


			return newObj;
		}

		public void SetCenaBezDPHCheck(decimal cenaBezDPHSrc, decimal cenaSDPHSrc )
		{
			Verze.SetCenaBezDPHCheck(cenaBezDPHSrc, cenaSDPHSrc);
		}

		/// <summary>
		/// Nastavi hodnotu.
		/// Pokud je definováno vlastnost a je aktivní ve vynedenem typu produktu, nastavi se hodnota. Jinak hodí výjimku
		/// </summary>
		/// <param name="vlast"></param>
		/// <param name="value"></param>
		public void SetValue(Vlastnost vlast,string value )
		{
			SetValue(vlast, value, this.TypProduktu);
		}

		/// <summary>
		/// Nastavi hodnotu.
		/// Pokud je definováno vlastnost a je aktivní ve vynedenem typu produktu, nastavi se hodnota. Jinak hodí výjimku
		/// </summary>
		/// <param name="vlast"></param>
		/// <param name="value"></param>
		public void SetValue(Vlastnost vlast, string value, TypProduktu typProduktu)
		{
			// A null slot means the property is not a version property of the given type. Unlike
			// SetValueLang, this only sets ValueLang; the version's value IDs are written later by
			// UpdateSmart.
			var no = typProduktu.GetNoVlastnostiVerze(vlast);

			if (no == null)
				throw new Exception($"Nelze nastavit hodnotu pro vlastnost '{vlast.Nazev}', není dofinovaná v typu produktu '{typProduktu.Nazev}'");

			var info = this.GetHodnotaCombiShell(no.Value);
			if (info == null)
				throw new Exception($"Není vytvořena HodnotaCombiShell pro vlastnost '{vlast.Nazev}'");

			info.ValueLang = value;
		}



		#region IHasStoredValue<VerzeProduktu> Members

		public void UpdateSmart()
		{
			// A new version gets its product ID from the shell's product, which must already have
			// one at this point.
			if (Verze.ProduktID == 0)
				Verze.ProduktID = this.ProduktShell.Produkt.ID;

			foreach (var vlast in TypProduktu.EVlastnostiNoAll)
			{

				var hCombiShell = DictHodnotyVlastnostiVerze[vlast];
				if (hCombiShell != null)
				{
					// An enumerated combo already carries its ID; any other shell is saved before
					// its ID is written into the version.
					var hodVycCombo = hCombiShell.Shell as HodnotaVyctovaCombo;
					if (hodVycCombo != null)
					{
						this.Verze.SetHodnotaVyctovaID(vlast, hodVycCombo.ID);
					}
					else
					{
						hCombiShell.UpdateSmart();
						Verze.SetHodnotaNormalniID(vlast, (hCombiShell.Shell as HodnotaShell).ID);
					}
				}
			}

			// The version is saved before its parameters, and each parameter is re-pointed to this
			// Verze first, because Duplicate may have replaced it.
			Verze.UpdateSmart();

			foreach (var vlastParamVerze in this.DictParametry.Values)
			{
				vlastParamVerze.VerzeProduktu = this.Verze;
				vlastParamVerze.UpdateSmart();
			}
		}

		/// <summary>
		/// Insert and Update both go through UpdateSmart, which decides what to save.
		/// </summary>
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
			// Removes only the version record, not the value shells or parameters held here.
			Verze.Delete();
		}

		public IDataObjectBase CloneX()
		{
			Debug.Assert(false, "Unimplemented");	
			return null;
		}

		public string NazevDoComba 
		{
			get { return Verze.NazevDoComba;  }
		}

		#endregion

		#region IHasID Members

		/// <summary>
		/// Exposes the in-memory UniqueID, not the database ID; assigned values are ignored.
		/// </summary>
		public int ID
		{
			get
			{
				return this.UniqueID;
			}
			set
			{
			}
		}

		#endregion

		#region IHasStoredValue<VerzeProduktuShell> Members

		/// <summary>
		/// Rebuilds the shell through the data source from the version's ID, without using this
		/// shell's dictionaries.
		/// </summary>
		public VerzeProduktuShell StoredValue()
		{
			// Passes the stored version's ID to the loading constructor.
			return new VerzeProduktuShell(DataSource, Verze.ID, ProduktShell); 
		}

		#endregion

		#region IHasClone<VerzeProduktu> Members

		public VerzeProduktuShell Clone()
		{
			throw new NotImplementedException();

		}

		public void CopyTo(VerzeProduktuShell obj)
		{
			throw new NotImplementedException();
		}

		#endregion

	}

	#endregion VerzeProduktuShell
}
