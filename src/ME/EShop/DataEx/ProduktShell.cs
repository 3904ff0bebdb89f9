/*
 * Wraps one Produkt record and keeps editable in-memory copies of everything attached to it:
 * language variants, versions, categories, extra images, bundle items, related products in both
 * directions, accessories, info values, shipping types and four price sets. The constructor loads
 * each list from the stored children, and the edit methods change only these lists. UpdateSmart
 * then writes everything back in a fixed order: prices, URL and the product first, then each child
 * with its product reassigned, then deletion of stored children that are no longer listed.
 * HasChanged compares list sizes with the stored children and asks each child for its own change
 * flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;

using ME.EShop.Data;
using ME.EShop.Common;

using FentaNex.Sys;

using FentaNex.Data;
using FentaNex.Collections.Generic;

namespace ME.EShop.DataEx
{
	/// <summary>
	/// After any constructor has run, Produkt is never null, because an ID of 0 or an ID with no
	/// stored row gets a new Produkt. Most members read from and write to that object, or to the
	/// lists and price shells built from it.
	/// </summary>
	public class ProduktShell : ME.WinForm.IDataObjectBase, FentaNex.Sys.IHasID, FentaNex.Sys.IHasInsert, FentaNex.Sys.IHasUpdate, FentaNex.Sys.IHasDelete, FentaNex.Sys.IHasChanged, FentaNex.Sys.IHasStoredValue<ProduktShell>, FentaNex.Sys.IHasUpdateSmart, FentaNex.Sys.IHasDuplicate<ProduktShell>, ILangObjectEditUrl, ILangObjectEdit, ILangObject, ME.EShop.Common.IHasIDataManager, IHasLanguage, FentaNex.Sys.IHasNazev, ILangObjectUrl, IHasUrl, IProduktLangSpecData, ILangCommonData
	{
		/// <summary>
		/// Keyed by Language ID. It is filled from the stored language records in the constructor
		/// and by CreateLanguageVersionAndInsert. UpdateSmart saves every entry and deletes stored
		/// language records that are not in the dictionary.
		/// </summary>
		private SafeDictionary<int, ProduktLangSpecShell> DictLangSpec { get; } = new SafeDictionary<int, ProduktLangSpecShell>();

		private List<TypDopravyInfo> ListTypDopravyInfo { get; } = new List<TypDopravyInfo>();

		/// <summary>
		/// The array is a new copy of the list each time, but its elements are the same
		/// TypDopravyInfo objects that UpdateSmart reads the Used flag from.
		/// </summary>
		public TypDopravyInfo[]TypyDopravyInfo { get { return this.ListTypDopravyInfo.ToArray(); } }

		public string URLLang { get { return this.Produkt.URLLang; } } 

		/// <summary>
		/// These Lang properties go through LangSpecData for the current language, while Nazev,
		/// Popis, MetaDescription and Title further down go straight to Produkt.
		/// </summary>
		public string NazevLang { get { return this.LangSpecData.Nazev; } set { this.LangSpecData.Nazev = value; } }
		public string PopisLang { get { return this.LangSpecData.Popis; } set { this.LangSpecData.Popis = value; } }

		public string MetaDescrLang { get { return this.LangSpecData.MetaDescription; } set { this.LangSpecData.MetaDescription = value; } }
		public string TitleLang { get { return this.LangSpecData.Title; } set { this.LangSpecData.Title = value; } }

		#region Images 
		public int MasterImageID
		{
			get
			{
				return this.Produkt.MasterImageID;
			}
			set
			{
				this.Produkt.MasterImageID = value;
			}
		}

		public ImageOriginal MasterImage
		{
			get
			{
				return this.Produkt.MasterImage;
			}
			set
			{
				this.Produkt.MasterImage = value;
			}
		}

		public int FotogalerieID
		{
			get
			{
				return this.Produkt.FotogalerieID;
			}
			set
			{
				this.Produkt.FotogalerieID = value;
			}
		}

		public Fotogalerie Fotogalerie
		{
			get
			{
				return this.Produkt.Fotogalerie;
			}
			set
			{
				this.Produkt.Fotogalerie = value;
			}
		}

		/// <summary>
		/// Loaded from Produkt.DalsiObrazky. Removing an entry here deletes the stored link only
		/// when UpdateSmart matches stored image links by ID, except in SetDalsiObrazky, which
		/// deletes dropped links at once.
		/// </summary>
		private List<ProduktImage> ListDalsiObrazky { get; }= 
			new List<ProduktImage>();

		public ProduktImage[] DalsiObrazky
		{
			get
			{
				return this.ListDalsiObrazky.ToArray();
			}
		}

		/// <summary>
		/// Same as the two-argument overload with no description.
		/// </summary>
		public void AddDalsiIfNotExists(string strURL)
		{
			this.AddDalsiIfNotExists(strURL, null);
		}

		public void AddDalsiIfNotExists(string strAbsoluteURL, string strPopis)
		{
			// The URL is first registered as an ImageOriginal, and the image is then added only if
			// no listed link already points to the same image ID.
			ImageOriginal image = ImageOriginal.RegisterImageByAbsoluteURL_OnKlient(strAbsoluteURL, DataSource);
			this.AddDalsiObrazekIfNotExists(image, strPopis);
		}

		public void SetMasterImage(string strAbsoluteURL)
		{
			ImageOriginal image = ImageOriginal.RegisterImageByAbsoluteURL_OnKlient(strAbsoluteURL, DataSource);
			this.Produkt.MasterImage = image;
		}

		/// <summary>
		/// Replaces the list with links to the given images, in the given order. Existing links are
		/// reused by image ID, new ones are created, and links left out are deleted at once with
		/// DeleteSmart rather than at save time.
		/// </summary>
		public void SetDalsiObrazky(ImageOriginal[] arrImages)
		{
			// Quick exit only when the lengths match and every position holds the same image ID. A
			// reorder such as current [5, 7] and new [7, 5] counts as a difference and rebuilds
			// the list.
			if (arrImages.Length == this.ListDalsiObrazky.Count)
			{
				bool bDiff = false;
				for(int i=0; i< arrImages.Length; i++)
				{
					if (arrImages[i].ID != this.ListDalsiObrazky[i].ImageID)
					{
						bDiff = true;
						break;
					}
				}
				if (bDiff==false) return;
			}

			// Indexes the current links by image ID. If two links share an image ID, only the last
			// one is kept here.
			SafeDictionary<int, ProduktImage> dictImages = new SafeDictionary<int, ProduktImage>();

			foreach (ProduktImage prodImage in this.ListDalsiObrazky)
				dictImages[prodImage.ImageID] = prodImage;

			this.ListDalsiObrazky.Clear();

			foreach ( ImageOriginal img in arrImages)
			{
				// A null lookup result means the image had no link before, so a new ProduktImage
				// is made with the current product ID.
				ProduktImage prodImage = dictImages[img.ID];
				if (prodImage == null)
				{
					prodImage = new ProduktImage(DataSource) 
					{
						ProduktID = this.Produkt.ID,
						ImageID = img.ID
					};
				}
				this.ListDalsiObrazky.Add(prodImage);
			}

			// The set is keyed by ImageID, so a link counts as kept when any new entry has the
			// same image ID, even if it is a different object.
			Mnozina<ProduktImage> setMen = new Mnozina<ProduktImage>(a => a.ImageID);
			setMen.AddRange(this.ListDalsiObrazky);

			// ToArray iterates over a copy of the dictionary values. Every old link whose image is
			// not in the new list is deleted.
			foreach(ProduktImage prodImage in dictImages.Values.ToArray())
			{
				if (setMen.Contains(prodImage) ==false) prodImage.DeleteSmart();
			}
		}

		/// <summary>
		/// The new link gets no ProduktID here. UpdateSmart assigns Produkt to every listed image
		/// before saving it.
		/// </summary>
		public void AddDalsiObrazekIfNotExists(ImageOriginal imageNew, string strPopis)
		{
			if (this.ListDalsiObrazky.FirstOrDefault(pi => pi.ImageID == imageNew.ID) != null) return;

			ProduktImage prodImage = new ProduktImage(DataSource)
			{
				Image = imageNew,
				Popis = strPopis
			};
			this.ListDalsiObrazky.Add(prodImage);
		}

		/// <summary>
		/// Unlike AddDalsiObrazekIfNotExists, this adds the link without checking for duplicates
		/// and returns it so the caller can set the image.
		/// </summary>
		public ProduktImage CreateDalsiObrazek()
		{
			ProduktImage prodImage = new ProduktImage(DataSource) { Produkt = this.Produkt };
			this.ListDalsiObrazky.Add(prodImage);
			return prodImage;
		}

		/// <summary>
		/// Only the in-memory list changes. The stored link is deleted by the ID comparison in
		/// UpdateSmart.
		/// </summary>
		public void RemoveDalsiObrazek(ProduktImage prodImage)
		{
			this.ListDalsiObrazky.Remove(prodImage);
		}

		public ME.WinForm.IDataObjectBase CloneX()
		{
			System.Diagnostics.Debug.Assert(false, "Unimplemented");
			return null;
		}
		#endregion

		#region Produkt_Kategorie
		/// <summary>
		/// Holds link records rather than categories. The Kategorie property maps each link to its
		/// category.
		/// </summary>
		private List<ProduktKategorie> ListKategorie { get; } = new List<ProduktKategorie>();

		public Kategorie[] Kategorie { get { return this.ListKategorie.Select(pk => pk.Kategorie).ToArray(); } }

		public void AddKategorie(IEnumerable<Kategorie> arrKat)
		{
			arrKat.ForEach(a => this.AddKategorie(a));
		}

		/// <summary>
		/// Removes links whose category ID is not in the source, then adds the missing ones. For
		/// example, with current {1, 2} and source {2, 3}, link 1 is dropped, 2 is kept and 3 is
		/// added.
		/// </summary>
		public void SetKategorie(IEnumerable<Kategorie> arrKatSrc)
		{
			var setKat = new Mnozina<Kategorie>(arrKatSrc, a => a.ID);

			foreach(ProduktKategorie prodKat in this.ListKategorie.ToArray())
				if (setKat.Contains(prodKat.Kategorie) == false) this.ListKategorie.Remove(prodKat);

			this.AddKategorie(arrKatSrc);
		}

		/// <summary>
		/// Returns early if a link with this category ID is listed. Otherwise it looks for a stored
		/// link for this product and category first, so a category removed and re-added in one
		/// session gets its existing record back instead of a new one.
		/// </summary>
		public void AddKategorie(Kategorie kat)
		{
			foreach (ProduktKategorie prodKat in this.ListKategorie)
				if (prodKat.KategorieID == kat.ID) return;

			ProduktKategorie pk = ProduktKategorie.FindForProduktKategorie(this.Produkt, kat);
			if (pk == null)
			{
				pk = new ProduktKategorie(DataSource)
				{
					ProduktID = this.Produkt.ID,
					KategorieID = kat.ID
				};
			}
			this.ListKategorie.Add(pk);
		}

		/// <summary>
		/// Removes only the first matching link. Breaking right after Remove also ends the foreach
		/// before the changed list is enumerated again.
		/// </summary>
		public void RemoveKategorie(Kategorie kat)
		{
			foreach (ProduktKategorie prodKat in this.ListKategorie)
				if (prodKat.KategorieID == kat.ID)
				{
					this.ListKategorie.Remove(prodKat);
					break;
				}
		}

		public void ClearKategorie()
		{
			this.ListKategorie.Clear();
		}
		#endregion

		#region Doplnky
		/// <summary>
		/// Holds the accessory products themselves, not link records. UpdateSmart creates links
		/// with ProduktDoplnek.AddDoplnek and removes them with ProduktDoplnek.RemoveDoplnek.
		/// </summary>
		private List<Produkt> ListDoplnky { get; } = new List<Produkt>();

		public Produkt[] Doplnky { get { return this.ListDoplnky.ToArray(); } }

		public void AddDoplnek(Produkt doplnek)
		{
			// No duplicate check, so the same product can appear twice.
			this.ListDoplnky.Add(doplnek);
		}

		public void RemoveDoplnek(Produkt doplnek)
		{
			// Matches by ID, so another instance of the same product removes the listed one.
			Produkt doplnekVSeznamu = this.ListDoplnky.FirstOrDefault(p => p.ID == doplnek.ID);
			if (doplnekVSeznamu != null) this.ListDoplnky.Remove(doplnekVSeznamu);
		}
		#endregion

		#region SestavaProdukt
		private List<SestavaProdukt> ListSestavyProdukt { get; } = new List<SestavaProdukt>();

		public SestavaProdukt[] SestavyProdukty { get { return this.ListSestavyProdukt.ToArray(); } }
		/// <summary>
		/// Maps each bundle link to its item product.
		/// </summary>
		public Produkt[] Sestava { get { return this.SestavyProdukty.Select(sp => sp.ProduktPolozka).ToArray(); } }

		public void AddSestava(Produkt prodSestava)
		{
			// At most one link per item product ID. A new link takes the current product ID, which
			// is 0 for an unsaved product until UpdateSmart assigns ProduktSestava.
			if (this.ListSestavyProdukt.FirstOrDefault(sp => sp.ProduktPolozkaID == prodSestava.ID) != null) return;

			SestavaProdukt sestavaProdukt = new SestavaProdukt(DataSource)
			{
				ProduktSestavaID = this.Produkt.ID,
				ProduktPolozkaID = prodSestava.ID
			};
			this.ListSestavyProdukt.Add(sestavaProdukt);
		}

		public void RemoveSestava(Produkt prod)
		{
			SestavaProdukt sestavaProdukt = this.ListSestavyProdukt.FirstOrDefault(sp => sp.ProduktPolozkaID == prod.ID);
			if (sestavaProdukt != null) this.ListSestavyProdukt.Remove(sestavaProdukt);
		}
		#endregion

		#region PribuzneProdukty
		/// <summary>
		/// Links in which this product is ProduktMaster. ListZpetnePribuzne below holds the links
		/// in which it is ProduktKid.
		/// </summary>
		private List<ProduktPribuzny> ListPribuzneProdukty { get; } = 
			new List<ProduktPribuzny>();

		public Produkt[] PribuzneProdukty
		{
			get
			{
				return ListPribuzneProdukty.Select(pp => pp.ProduktKid).ToArray();
			}
		}

		private List<ProduktPribuzny> ListZpetnePribuzne { get; } =
			new List<ProduktPribuzny>();

		public Produkt[] ZpetnePribuzne
		{
			get
			{
				return ListZpetnePribuzne.Select(pp => pp.ProduktMaster).ToArray();
			}
		}

		/// <summary>
		/// The lambdas give UpdateExact the key of a listed link (ProduktKidID), the key of a
		/// source product (its ID), how a missing link is built with this product as master, and
		/// DeleteSmart as the action for a link to drop.
		/// </summary>
		public void SetPribuzneExact(IEnumerable<Produkt> arrProdukty)
		{
			this.ListPribuzneProdukty.UpdateExact<ProduktPribuzny, int, Produkt>(
				arrProdukty,
				a => a.ProduktKidID,
				a => a.ID,
				a => new ProduktPribuzny(DataSource) 
				{
					ProduktKid = a,
					ProduktMaster = this.Produkt
				},
				a => a.DeleteSmart()
				);
		}

		public void AddPribuzny(Produkt prodNew)
		{
			if (ListPribuzneProdukty.FirstOrDefault(pp => pp.ProduktKidID == prodNew.ID) != null) return;

			ProduktPribuzny prodPribuzny = new ProduktPribuzny(DataSource)
			{
				ProduktMaster = this.Produkt,
				ProduktKid = prodNew
			};
			this.ListPribuzneProdukty.Add(prodPribuzny);
		}

		public void RemovePribuzny(Produkt prod)
		{
			// Removes every link to that product. ToArray copies the matches first, so removing
			// from the list does not disturb the enumeration.
			foreach (ProduktPribuzny prodPrib in this.ListPribuzneProdukty.Where(p => p.ProduktKidID == prod.ID).ToArray()) this.ListPribuzneProdukty.Remove(prodPrib);
		}

		/// <summary>
		/// The mirror of AddPribuzny. The link is keyed by ProduktMasterID, and this product
		/// becomes the kid.
		/// </summary>
		public void AddZpetnePribuzny(Produkt prodNew)
		{
			if (this.ListZpetnePribuzne.FirstOrDefault(pp => pp.ProduktMasterID == prodNew.ID) != null) return;

			ProduktPribuzny prodPribuzny = new ProduktPribuzny(DataSource)
			{
				ProduktKid = this.Produkt,
				ProduktMaster = prodNew
			};
			this.ListZpetnePribuzne.Add(prodPribuzny);
		}

		public void RemoveZpetnePribuzny(Produkt prod)
		{
			foreach (ProduktPribuzny prodPrib in this.ListZpetnePribuzne.Where(p => p.ProduktMasterID == prod.ID).ToArray()) this.ListZpetnePribuzne.Remove(prodPrib);
		}
		#endregion

		#region InfoHodnoty
		/// <summary>
		/// Not a readonly property, because UpdateSmart replaces this list with a copy that has
		/// duplicates removed.
		/// </summary>
		private List<InfoHodnotaProduktuShell> ListInfoHodnotyShell = new List<InfoHodnotaProduktuShell>();
		public HodnotaShell[] InfoHodnotyShell { get { return this.ListInfoHodnotyShell.Select(ihp=>ihp.HodnotaShell).ToArray(); } }

		/// <summary>
		/// Adds a shell without checking for an existing one for the same property or whether the
		/// product type defines it. UpdateSmart later keeps one shell per property ID.
		/// </summary>
		public void AddInfoHodnota(Vlastnost vlast, object objValue)
		{
			var ihpShell = InfoHodnotaProduktuShell.CreateNew(vlast, DataSource);
			ihpShell.ValueLang = objValue;
			ListInfoHodnotyShell.Add(ihpShell);
		}

		public void AddInfoHodnota(Vlastnost vlast)
		{
			var ihpShell = InfoHodnotaProduktuShell.CreateNew(vlast, DataSource);
			this.ListInfoHodnotyShell.Add(ihpShell);
		}

		/// <summary>
		/// Uses the exact-name lookup and throws when the product type has no such info property.
		/// SetInfoHodnotaIfPossible uses the case-insensitive lookup and returns false instead.
		/// </summary>
		public void SetInfoHodnota(string strVlastName, object objValue)
		{
			var vlast = this.TypProduktu.GetInfoVlastnost(strVlastName);

			if (vlast == null) throw new Exception("Info vlastnost " + strVlastName + "není definovaná v typu produktu" + TypProduktu.Nazev);

			SetInfoHodnota(vlast, objValue);
		}

		public bool SetInfoHodnotaIfPossible(string strVlastName, object objValue)
		{
			var vlast = this.TypProduktu.GetInfoVlastnostIgnoreCase(strVlastName);

			if (vlast == null) return false;

			SetInfoHodnota(vlast, objValue);

			return true;
		}

		public object GetInfoHodnota(string strVlastName)
		{
			var vlast = this.TypProduktu.GetInfoVlastnost(strVlastName);

			if (vlast == null) throw new Exception("Info vlastnost " + strVlastName + " není definovaná v typu produktu " + TypProduktu.Nazev);

			return GetInfoHodnota(vlast);
		}

		/// <summary>
		/// Reuses the listed shell for the property. Otherwise it first checks that the product
		/// type owns the property, then creates and lists a new shell before setting the value.
		/// </summary>
		public void SetInfoHodnota(Vlastnost vlast, object objValue)
		{
			var infoShell = FindInfoHodnota(vlast);
			if (infoShell == null)
			{
				if (this.Produkt.TypProduktu.JeToMojeInfoVlastnost(vlast) == false) throw new Exception("Info vlastnost " + vlast.Nazev + "není definovaná v typu produktu" + this.Produkt.TypProduktu.Nazev);
				infoShell = InfoHodnotaProduktuShell.CreateNew(vlast, DataSource);
				ListInfoHodnotyShell.Add(infoShell);
			}
			infoShell.ValueLang = objValue;
		}

		/// <summary>
		/// Reading a property that has no shell yet adds an empty one to the list. This makes the
		/// list longer than the stored children, so HasChanged returns true from then on until the
		/// product is saved.
		/// </summary>
		public object GetInfoHodnota(Vlastnost vlast)
		{
			var infoShell = FindInfoHodnota(vlast);
			if (infoShell == null)
			{
				if (this.Produkt.TypProduktu.JeToMojeInfoVlastnost(vlast) == false) throw new Exception("Info vlastnost " + vlast.Nazev + "není definovaná v typu produktu" + this.Produkt.TypProduktu.Nazev);
				infoShell = InfoHodnotaProduktuShell.CreateNew(vlast, DataSource);
				ListInfoHodnotyShell.Add(infoShell);
			}
			return infoShell.ValueLang;
		}

		/// <summary>
		/// Linear search by property ID that returns the first match, or null.
		/// </summary>
		public InfoHodnotaProduktuShell FindInfoHodnota(Vlastnost vlast)
		{
			foreach(InfoHodnotaProduktuShell ihp in ListInfoHodnotyShell) if (ihp.Vlastnost.ID == vlast.ID) return ihp;
			return null;
		}

		/// <summary>
		/// Copies one slot of a value combination into a version shell. For a list-type value it
		/// loads the HodnotaVyctova by ID and sets a new combo. For a plain value it writes only
		/// when the value differs. Nothing is done when the version has no combined shell for that
		/// slot.
		/// </summary>
		private void SetValues(EVlastnostVerzeNo no, VerzeProduktuShell vps, HodnotaHodnota hh)
		{
			var hco = vps.GetHodnotaCombiShell(no);
			if (hco != null)
			{
				var hodCena = hh.GetHodCena(no);
				if (hco.JeVyctova)
				{
					var hv = DataSource.SelectByID<HodnotaVyctova>(hodCena.HodnotaVyctovaID);
					hco.Shell = new HodnotaVyctovaCombo(hv, false);
				}
				else if (vps.GetValueLang(no) != hodCena.Value)
					vps.SetValueLang(no, hodCena.Value);
			}
		}

		/// <summary>
		/// The two arrays are parallel: value i belongs to property i. Cases per property: no old
		/// shell and a null value is skipped; no old shell and a value adds one; an old shell and a
		/// value overwrites it; an old shell and a null value removes it. For example, [P1, P2]
		/// with [5, null], where only P2 exists, adds P1 = 5 and removes P2.
		/// </summary>
		public void SetInfoHodnoty(Vlastnost[] arrVlastnosti, object[] arrValues)
		{
			if (arrVlastnosti.Length != arrValues.Length) throw new ArgumentException();

			var arrOld = this.InfoHodnotyShell;
			var dictVlastnostOld = new SafeDictionary<int, HodnotaShell>();
			// Keyed by property ID. If two shells share one, the later one wins.
			foreach (var h in arrOld) dictVlastnostOld[h.Hodnota.Vlastnost.ID] = h;

			int nCount = arrVlastnosti.Length;
			for (int i = 0; i < nCount; i++ )
			{
				var vlast = arrVlastnosti[i];
				var value = arrValues[i];

				var hShell = dictVlastnostOld[vlast.ID];

				if (hShell == null)
				{
					if (value == null) continue;
					this.AddInfoHodnota(vlast, value);
				}
				else
				{
					if (value != null)
					{
						hShell.ValueLang = value;
					}
					else
					{
						// The shell to remove is found by HodnotaShell ID. The break right after
						// RemoveInfoHodnota stops the foreach before the changed list is
						// enumerated again.
						foreach (var ihpShell in ListInfoHodnotyShell) 
							if (ihpShell.HodnotaShell.ID == hShell.ID)
							{
								this.RemoveInfoHodnota(ihpShell);
								break;
							}
					}
				}
			}
		}

		public void RemoveInfoHodnota(InfoHodnotaProduktuShell ihpShell)
		{
			this.ListInfoHodnotyShell.Remove(ihpShell);
		}
		#endregion

		#region Vyctova
		public bool JeVyctova1 { get { return GetJeVyctova(EVlastnostVerzeNo.V1); } }
		public bool JeVyctova2 { get { return GetJeVyctova(EVlastnostVerzeNo.V2); } }

		/// <summary>
		/// Returns false when the product has no type, or when the type has no version property for
		/// this slot.
		/// </summary>
		public bool GetJeVyctova(EVlastnostVerzeNo no)
		{
			var typProd = this.TypProduktu;
			if (typProd == null) return false;

			var vlast1 = this.TypProduktu.GetVlastnostVerze(no);
			if (vlast1 == null) return false;

			return vlast1.JeVyctova;
		}
		#endregion

		#region VerzeProduktu
		/// <summary>
		/// One shell per product version. The constructor builds it from the stored versions, and
		/// UpdateSmart deletes stored versions whose record is not listed.
		/// </summary>
		private List<VerzeProduktuShell> ListVerzeShell { get; } = new List<VerzeProduktuShell>();
		public VerzeProduktuShell[] VerzeShell { get { return this.ListVerzeShell.ToArray(); } }

		public void RemoveVerze(VerzeProduktuShell verzeShell)
		{
			this.ListVerzeShell.Remove(verzeShell);
		}

		/// <summary>
		/// Returns the first version whose Kod equals the code, or null.
		/// </summary>
		public VerzeProduktuShell FindVerzeByCode(string strCode)
		{
			return this.ListVerzeShell.FirstOrDefault(a => a.Verze.Kod == strCode);
		}

		/// <summary>
		/// A version needs a product type, so this throws ExceptionMessage while TypProduktu is
		/// null.
		/// </summary>
		public VerzeProduktuShell CreateVersion()
		{
			if (this.TypProduktu == null) throw new FentaNex.Sys.ExceptionMessage("Není uložen typ produktu");

			VerzeProduktuShell verzeShell = new VerzeProduktuShell(this.DataSource, this);
			ListVerzeShell.Add(verzeShell);
			return verzeShell;
		}

		/// <summary>
		/// Collects the distinct plain values of one slot across all versions, keyed by ID.
		/// Versions without a plain value in that slot are skipped.
		/// </summary>
		public IHodnotaCommon[] GetHodnotyVerzeNormalni(EVlastnostVerzeNo no)
		{
			var dict = new SafeDictionary<int, IHodnotaCommon>();
			foreach (var a in this.ListVerzeShell)
			{
				IHodnotaCommon hh = a.Verze.GetHodnotaNormalni(no);
				if (hh != null) dict[hh.ID] = hh;
			}
			return dict.Values.ToArray();
		}

		/// <summary>
		/// Brings the versions in line with the cross product of the slot 1 and slot 2 values.
		/// Combinations in the old set but not the new one lose their version. Combinations in the
		/// new set but not the old one get a found or created version, with both slots filled. Both
		/// sets and both comparisons use the same ComparerEx(bUseCena), so whether price counts
		/// toward equality is decided once here.
		/// </summary>
		public void UpdateVerzeProduktu(HodnotaCena[] arrHodnoty1, HodnotaCena[] arrHodnoty2, bool bUseCena)
		{
			var setHH_Old = GenerateOldVerseList(bUseCena);
			var setHH_New = GenerateNewVerseList(arrHodnoty1, arrHodnoty2, bUseCena);

			// Each array holds the combinations that JustInTheFirst reports as present in the
			// first set and absent from the second under the shared comparer.
			var arrNew = setHH_New.JustInTheFirst(setHH_Old, new HodnotaHodnota.ComparerEx(bUseCena)).ToArray();
			var arrForRemove = setHH_Old.JustInTheFirst(setHH_New, new HodnotaHodnota.ComparerEx(bUseCena)).ToArray();

			foreach(HodnotaHodnota hh in arrForRemove)
			{
				VerzeProduktuShell verzeShell = hh.VerzeShell;
				if (verzeShell != null) RemoveVerze(verzeShell);
			}

			foreach (var hh in arrNew)
			{
				var vps = GetOrCreateVerzeShellFor(hh);

				SetValues(EVlastnostVerzeNo.V1, vps, hh);
				SetValues(EVlastnostVerzeNo.V2, vps, hh);
			}
		}

		/// <summary>
		/// Reuses a version only when all four IDs match: both list-type value IDs and both plain
		/// value IDs. A new version takes this.ID, which is 0 for an unsaved product until
		/// UpdateSmart assigns Verze.Produkt.
		/// </summary>
		public VerzeProduktuShell GetOrCreateVerzeShellFor(HodnotaHodnota hh)
		{
			foreach (var vps in ListVerzeShell)
			{
				if (vps.Verze.HodnotaVyctova1ID == hh.HodCena1.HodnotaVyctovaID && vps.Verze.HodnotaVyctova2ID == hh.HodCena2.HodnotaVyctovaID)
				if (vps.Verze.HodnotaNormalni1ID == hh.HodCena1.HodnotaNormalniID && vps.Verze.HodnotaNormalni2ID == hh.HodCena2.HodnotaNormalniID)
				{
					return vps;
				}
			}
			VerzeProduktuShell verzeShell = new VerzeProduktuShell(DataSource, this);
			verzeShell.Verze.ProduktID = this.ID;
			verzeShell.Verze.HodnotaVyctova1ID = hh.HodCena1.HodnotaVyctovaID;
			verzeShell.Verze.HodnotaVyctova2ID = hh.HodCena2.HodnotaVyctovaID;
			verzeShell.Verze.HodnotaNormalni1ID = hh.HodCena1.HodnotaNormalniID;
			verzeShell.Verze.HodnotaNormalni2ID = hh.HodCena2.HodnotaNormalniID;

			ListVerzeShell.Add(verzeShell);
			return verzeShell;
		}

		/// <summary>
		/// Builds one combination per version, taking the list-type or plain value for each slot
		/// according to the version's own GetJeVyctova. A version whose combination is already in
		/// the set is removed at once. This is possible because VerzeShell is a copy of the list.
		/// </summary>
		private Mnozina<HodnotaHodnota> GenerateOldVerseList(bool bUseCena)
		{
			var setHHOld = new Mnozina<HodnotaHodnota>(new HodnotaHodnota.ComparerEx(bUseCena));

			foreach (var prodVer in this.VerzeShell)
			{
				var p = prodVer.Verze;
				HodnotaCena hc1;

				if (p.GetJeVyctova(EVlastnostVerzeNo.V1))
					hc1 = new HodnotaCena(p.HodnotaVyctova1, true);
				else
					hc1 = new HodnotaCena(p.HodnotaNormalni1);

				HodnotaCena hc;
				if (p.GetJeVyctova(EVlastnostVerzeNo.V2))
					hc = new HodnotaCena(p.HodnotaVyctova2, true);
				else
					hc = new HodnotaCena(p.HodnotaNormalni2);

				HodnotaHodnota hh = new HodnotaHodnota(hc1,hc , prodVer);

				if (setHHOld.Contains(hh)) RemoveVerze(prodVer);
				else setHHOld.Add(hh);
			}
			return setHHOld;
		}

		/// <summary>
		/// A null slot 1 array gives no combinations at all. A null or empty slot 2 array is
		/// replaced by a single placeholder value, so each slot 1 value still yields one
		/// combination. For example, 3 and 0 values give 3 combinations, and 3 and 2 give 6.
		/// </summary>
		private Mnozina<HodnotaHodnota> GenerateNewVerseList(HodnotaCena[] arrHodnoty1, HodnotaCena[] arrHodnoty2, bool bUseCena)
		{
			if (arrHodnoty1 == null) arrHodnoty1 = new HodnotaCena[] { };
			if (arrHodnoty2 == null || arrHodnoty2.Length == 0) arrHodnoty2 = new HodnotaCena[] {new HodnotaCena(null, true)};

			var setHH = new Mnozina<HodnotaHodnota>(new HodnotaHodnota.ComparerEx(bUseCena));

			foreach (var hv1 in arrHodnoty1)
			{
				foreach (var hv2 in arrHodnoty2)
					setHH.Add(new HodnotaHodnota(hv1, hv2));
			}
			return setHH;
		}

		/// <summary>
		/// Runs through every version and every slot, and removes a version when its list-or-plain
		/// kind for a slot differs from the product's while it holds a value there, when its
		/// list-type value belongs to a property other than the type's slot property, or when its
		/// plain value does. Returns true if anything was removed.
		/// </summary>
		public bool ProverVerzePoZmeneTypuVlastnosti()
		{
			var typProd = this.TypProduktu;
			if (typProd == null) return false;

			bool bRemoved = false;

			foreach (var oldVer in this.VerzeShell)
			{
				foreach(var no in ME.EShop.DataEx.TypProduktu.EVlastnostiNoAll)
				{
					if (oldVer.Verze.GetJeVyctova(no) != this.GetJeVyctova(no) && (oldVer.Verze.GetHodnotaNormalni(no) !=null || oldVer.Verze.GetHodnotaVyctova(no)!=null))
					{
						this.RemoveVerze(oldVer);
						bRemoved = true;
					}
					else if (oldVer.Verze.GetHodnotaVyctova(no) != null && oldVer.Verze.GetHodnotaVyctova(no).VlastnostID != typProd.GetVlastnostVerzeID(no))
					{
						this.RemoveVerze(oldVer);
						bRemoved = true;
					}
					else if ((oldVer.Verze.GetHodnotaNormalni(no) != null && oldVer.Verze.GetHodnotaNormalni(no).VlastnostID != typProd.GetVlastnostVerzeID(no)))
					{
						var vlast1 = oldVer.TypProduktu.GetVlastnostVerze(no);
						// The plain-value case keeps the version when the version's type no longer
						// defines a property for this slot.
						if (vlast1==null)
						{
							// bylo to zruseno
						}
						else
						{
							this.RemoveVerze(oldVer);
							bRemoved = true;
						}
					}
				}
			}
			return bRemoved;
		}

		#endregion

		#region DPH, Cena
		// DPH 
		public CiselnikDPH Dph_Default
		{
			get
			{
				return GetDph(DataSource.Status.DefaultCurrency, null);
			}
			set
			{
				SetDph(DataSource.Status.DefaultCurrency, null, value);
			}
		}

		/// <summary>
		/// The default currency with no customer group is read from Produkt.Dph. Any other currency
		/// or group is read from CenaShell. CenaSDPH, CenaBezDPH and Dph follow the same split.
		/// </summary>
		public CiselnikDPH GetDph(Currency currency, CenovaSkupinaZakazniku skupina)
		{
			if (currency.IsDefault && skupina == null) return this.Produkt.Dph;
			else return CenaShell.GetDph(currency, skupina);
		}

		// Cena
		public decimal CenaSDPH_Default
		{
			get
			{
				return CenaSDPH(DataSource.Status.DefaultCurrency, null);
			}
			set
			{
				SetCenaSDPH(DataSource.Status.DefaultCurrency, null, value);
			}
		}

		public decimal CenaSDPH_ForWeb
		{
			get
			{
				return CenaSDPH(DataSource.Status.CurrentCurrency, DataSource.Status.CurrentCenovaSkupinaZakazniku);
			}
			set
			{
				SetCenaSDPH(DataSource.Status.CurrentCurrency, DataSource.Status.CurrentCenovaSkupinaZakazniku, value);
			}
		}


		public decimal CenaSDPH(Currency currency, CenovaSkupinaZakazniku skupina)
		{
			if (currency.IsDefault && skupina == null) return this.Produkt.CenaSDPH_Default;
			else return CenaShell.GetCenaSDPH(currency, skupina);
		}

		/// <summary>
		/// Both writes happen for any currency or group: Produkt.SetCenaSDPH receives the currency,
		/// and CenaShell also receives the group.
		/// </summary>
		public void SetCenaSDPH(Currency currency, CenovaSkupinaZakazniku skupina, decimal decValue)
		{
			this.Produkt.SetCenaSDPH(currency, decValue);

			this.CenaShell.SetCenaSDPH(currency, skupina, decValue);
		}

		// CenaBezDPH
		public decimal CenaBezDPH_Default
		{
			get
			{
				return CenaBezDPH(DataSource.Status.DefaultCurrency, null);
			}
			set
			{
				SetCenaBezDPH(DataSource.Status.DefaultCurrency, null, value);
			}
		}

		public decimal CenaBezDPH_ForWeb
		{
			get
			{
				return CenaBezDPH(DataSource.Status.CurrentCurrency, DataSource.Status.CurrentCenovaSkupinaZakazniku);
			}
			set
			{
				SetCenaBezDPH(DataSource.Status.CurrentCurrency, DataSource.Status.CurrentCenovaSkupinaZakazniku, value);
			}
		}

		public decimal CenaBezDPH()
		{
			return this.CenaBezDPH(DataSource.Status.CurrentCurrency, DataSource.Status.CurrentCenovaSkupinaZakazniku);
		}

		public decimal CenaBezDPH(Currency currency, CenovaSkupinaZakazniku skupina)
		{
			if (currency.IsDefault && skupina == null) return this.Produkt.CenaBezDPH;
			else return CenaShell.GetCenaBezDPH(currency, skupina);
		}

		public void SetCenaBezDPH(decimal decCenaBezDPH)
		{
			this.SetCenaBezDPH(DataSource.Status.CurrentCurrency, DataSource.Status.CurrentCenovaSkupinaZakazniku, decCenaBezDPH);
		}

		/// <summary>
		/// Produkt.CenaBezDPH is written only when old and new values differ after Round4, but the
		/// unrounded value is the one stored. For example, 100.00001 and 100.00004 both round to
		/// 100.0000, so Produkt is left as it is. CenaShell is always updated.
		/// </summary>
		public void SetCenaBezDPH(Currency currency, CenovaSkupinaZakazniku skupina, decimal decCenaBezDPH)
		{
			// aby se to hodne nezatezovalo tak se musi zaokrouhlit na 4
			if (currency.IsDefault && skupina == null)
			{
				var decOldValue = this.Produkt.CenaBezDPH.Round4();
				var decNewValue = decCenaBezDPH.Round4();
				var diff = decOldValue - decNewValue;
				if (diff != 0M) this.Produkt.CenaBezDPH = decCenaBezDPH;
			}

			this.CenaShell.SetCenaBezDPH(currency, skupina, decCenaBezDPH);
		}

		// DoporucenaCenaBezDPH
		public decimal DoporucenaCenaBezDPH_Default
		{
			get
			{
				return DoporucenaCenaBezDPH(DataSource.Status.DefaultCurrency, null);
			}
			set
			{
				SetDoporucenaCenaBezDPH(DataSource.Status.DefaultCurrency, null, value);
			}
		}

		public decimal DoporucenaCenaBezDPH()
		{
			return this.DoporucenaCenaBezDPH(DataSource.Status.CurrentCurrency, DataSource.Status.CurrentCenovaSkupinaZakazniku);
		}

		/// <summary>
		/// The recommended, purchase and margin prices live only in their own CenaShell, with no
		/// copy on Produkt.
		/// </summary>
		public decimal DoporucenaCenaBezDPH(Currency currency, CenovaSkupinaZakazniku skupina)
		{
			return this.CenaDoporucenaShell.GetCenaBezDPH(currency, skupina);
		}

		public void SetDoporucenaCenaBezDPH(decimal decCenaBezDPH)
		{
			this.SetDoporucenaCenaBezDPH(DataSource.Status.CurrentCurrency, DataSource.Status.CurrentCenovaSkupinaZakazniku, decCenaBezDPH);
		}

		public void SetDoporucenaCenaBezDPH(Currency currency, CenovaSkupinaZakazniku skupina, decimal decCenaBezDPH)
		{
			this.CenaDoporucenaShell.SetCenaBezDPH(currency, skupina, decCenaBezDPH);
		}

		// NakupniCenaBezDPH
		public decimal NakupniCenaBezDPH(Currency currency, CenovaSkupinaZakazniku skupina)
		{
			return this.CenaNakupniShell.GetCenaBezDPH(currency, skupina);
		}

		public void SetNakupniCenaBezDPH(Currency currency, CenovaSkupinaZakazniku skupina, decimal decCenaBezDPH)
		{
			this.CenaNakupniShell.SetCenaBezDPH(currency, skupina, decCenaBezDPH);
		}

		// NakupniCenaSDPH_Default
		public decimal NakupniCenaSDPH_Default
		{
			get
			{
				return NakupniCenaSDPH(DataSource.Status.DefaultCurrency, null);
			}
			set
			{
				SetNakupniCenaSDPH(DataSource.Status.DefaultCurrency, null, value);
			}
		}

		public decimal NakupniCenaSDPH(Currency currency, CenovaSkupinaZakazniku skupina)
		{
			return this.CenaNakupniShell.GetCenaSDPH(currency, skupina);
		}

		public void SetNakupniCenaSDPH(Currency currency, CenovaSkupinaZakazniku skupina, decimal decCenaSDPH)
		{
			this.CenaNakupniShell.SetCenaSDPH(currency, skupina, decCenaSDPH);
		}

		// MarzeBezDPH
		public decimal MarzeBezDPH_Default
		{
			get
			{
				return this.MarzeBezDPH(DataSource.Status.DefaultCurrency, null);
			}
		}

		public decimal MarzeBezDPH(Currency currency, CenovaSkupinaZakazniku skupina)
		{
			return this.CenaMarzeShell.GetCenaBezDPH(currency, skupina);
		}

		public void SetMarzeBezDPH(Currency currency, CenovaSkupinaZakazniku skupina, decimal decCenaBezDPH)
		{
			this.CenaMarzeShell.SetCenaBezDPH(currency, skupina, decCenaBezDPH);
		}

		public CiselnikDPH Dph(Currency currency, CenovaSkupinaZakazniku skupina)
		{
			// POZOR pokud tady zastavi, tak je nejspis Currency z jine DB
			if (currency.IsDefault && skupina == null) return this.Produkt.Dph;
			else return CenaShell.GetDph(currency, skupina);
		}

		/// <summary>
		/// Mirrors the rate on Produkt.Dph for the default currency with no group, then sets it on
		/// the price entry for that currency and group, which FindOrCreate_DefaultDPH creates if
		/// needed.
		/// </summary>
		public void SetDph(Currency currency, CenovaSkupinaZakazniku skupina, CiselnikDPH dph)
		{
			if (currency.IsDefault && skupina == null ) this.Produkt.Dph = dph;

			CenaJedneMeny cjm = this.CenaShell.FindOrCreate_DefaultDPH(currency, skupina);
			cjm.Dph = dph;
		}

		// DPHProc_Default
		public decimal DPHProc_Default
		{
			get
			{
				return DPHProc(DataSource.Status.CurrentCurrency, null);
			}
			set
			{
				SetDPHProc(DataSource.Status.CurrentCurrency, null, value);
			}
		}

		public decimal DPHProc_ForWeb
		{
			get
			{
				return DPHProc(DataSource.Status.CurrentCurrency, DataSource.Status.CurrentCenovaSkupinaZakazniku);
			}
			set
			{
				SetDPHProc(DataSource.Status.CurrentCurrency, DataSource.Status.CurrentCenovaSkupinaZakazniku, value);
			}
		}


		/// <summary>
		/// Gives 0 when no rate is found for the currency and group.
		/// </summary>
		public decimal DPHProc(Currency currency, CenovaSkupinaZakazniku skupina)
		{
			return this.Dph(currency, skupina)?.ProcentoDPH ?? 0M;
		}

		/// <summary>
		/// Looks up the VAT rate record by percentage and throws when none has that value.
		/// </summary>
		public void SetDPHProc(Currency currency, CenovaSkupinaZakazniku skupina, decimal decDPHProc)
		{
			CiselnikDPH dph = CiselnikDPH.FindByDPHProc(decDPHProc, DataSource);
			if (dph == null) throw new Exception(string.Format( "Sazba DPH {0}% není definována", decDPHProc));
			SetDph(currency, skupina, dph);
		}

		// marze
		public decimal MarzeProcent
		{
			get
			{
				return this.Produkt.MarzeProcent;
			}
			set
			{
				this.Produkt.MarzeProcent = value;
			}
		}

		#endregion

		#region Precen / B.O.
		public void Precen_ForWeb(bool bSourceDoporucena, bool bTargetDoporucena, decimal decKoef)
		{
			Precen(bSourceDoporucena, bTargetDoporucena, decKoef);
		}

		/// <summary>
		/// Reads the recommended or the selling price for the current currency and group,
		/// multiplies it by the coefficient and rounds to a whole number with Math.Round, which
		/// rounds halves to even. For example, 85 × 0.5 = 42.5 gives 42. Version prices are
		/// rescaled only when both source and target are the selling price.
		/// </summary>
		public void Precen(bool bSourceDoporucena, bool bTargetDoporucena, decimal decKoef)
		{
			decimal decCenaBezDPH;
			if (bSourceDoporucena) decCenaBezDPH = this.DoporucenaCenaBezDPH();
			else decCenaBezDPH = this.CenaBezDPH();

			decimal decNewValue = Math.Round(decCenaBezDPH * decKoef);

			if (bTargetDoporucena) this.SetDoporucenaCenaBezDPH(decNewValue);
			else this.SetCenaBezDPH(decNewValue);

			if (bTargetDoporucena == false && bSourceDoporucena==false)
			{
				foreach (var v in this.VerzeShell)
				{
					decimal decVariantaValue = Math.Round(v.Verze.GetCena_ForWeb(false) * decKoef);
					v.Verze.SetCenaBezDPH(decVariantaValue);
				}
			}
		}
		#endregion

		#region ILangObject
		public bool NoDefaultLanguageVersion { get { return this.Produkt.NoDefaultLanguageVersion; } }

		public Url Url { get { return this.Produkt.Url; } }
		public Language Language { get { return this.DataSource.Status.CurrentLanguage; } }

		public ILangObject MasterLangVersion { get { return this; } }
		public ILangObject[] SlaveLangSpec { get { return this.DictLangSpec.Values.ToArray(); } }

		/// <summary>
		/// The new language shell starts with ID 0 and exists only in DictLangSpec until
		/// UpdateSmart saves it.
		/// </summary>
		public ILangObject CreateLanguageVersionAndInsert(Language lang, bool bNastavHodnoty)
		{
			ProduktLangSpecShell prodLang = new ProduktLangSpecShell(this, 0)
			{
				Language = lang,
				Produkt = this.Produkt
			};
			DictLangSpec.Add(lang.ID, prodLang);

			return prodLang;
		}

		public string URL { get { return this.Produkt.URL; } }

		/// <summary>
		/// Looked up again for the current language on every access, so the Lang properties follow
		/// a change of current language.
		/// </summary>
		public IProduktLangSpecData LangSpecData { get { return ILangObject_Exceptions.FindLangCommonData<ProduktShell, IProduktLangSpecData>(this, this.DataSource.Status.CurrentLanguage); } }
		public ProduktLangSpecShell LangSpecShell  { get { return LangSpecData as ProduktLangSpecShell; } }

		public EditableContent EditableContent { get { return Produkt.EditableContent; } set { Produkt.EditableContent = value; } }
		public Produkt OwnerProdukt { get { return this.Produkt; } }

		public string MetaDescription { get { return this.Produkt.MetaDescription; } set { this.Produkt.MetaDescription = value; } }
		public string Nazev { get { return this.Produkt.Nazev; } set { this.Produkt.Nazev = value; } }
		public string Popis { get { return this.Produkt.Popis; } set { this.Produkt.Popis = value; } }
		public string Title { get { return this.Produkt.Title; } set { this.Produkt.Title = value; } }
		public EditableContent GetEditableContentSure()
		{
			return Produkt.GetEditableContentSure();
		}
		#endregion

		#region Variables
		public ME.EShop.Common.IDataManager DataSource { get; }
		public Produkt Produkt { get; set; }

		public CenaShell CenaShell { get; set; }
		public CenaShell CenaDoporucenaShell { get; set; }
		public CenaShell CenaMarzeShell { get; set; }
		public CenaShell CenaNakupniShell { get; set; }

		public UrlShell UrlShell { get; set; }

		/// <summary>
		/// The info values are reshaped only when the new type differs from the old one by !=.
		/// Assigning the same type again keeps them as they are.
		/// </summary>
		public TypProduktu TypProduktu
		{
			get
			{
				return this.Produkt.TypProduktu;
			}
			set
			{
				bool bChanged = (this.Produkt.TypProduktu != value);
				this.Produkt.TypProduktu = value;
				if (bChanged) this.PrizpusobInfoHodnotyTypuProduktu();
			}
		}

		#endregion

		#region Constructor
		public ProduktShell(ME.EShop.Common.IDataManager dataSource) : this(dataSource, 0) { }

		public ProduktShell(Produkt produkt) : this(produkt.DataSource, produkt.ID) { }

		public ProduktShell(ME.EShop.Common.IDataManager dataSource, Produkt produkt) : this(dataSource, produkt != null ? produkt.ID : 0) { }

		/// <summary>
		/// Loads or creates the product, then builds the language shells, price shells, versions
		/// and child lists, in that order. It also deletes duplicate stored info values as it goes.
		/// The info values are then fitted to the product type, and the shipping list is built over
		/// every stored TypDopravy.
		/// </summary>
		public ProduktShell(ME.EShop.Common.IDataManager dataSource, int nProduktID)
		{
			this.DataSource = dataSource;

			this.Produkt = this.DataSource.SelectByID<Produkt>(nProduktID);
			if (this.Produkt == null) this.Produkt = new Produkt(DataSource);

			foreach (ProduktLangSpec pls in this.Produkt.Kids_ProduktyLangSpecs)
			{
				var plsShell = new ProduktLangSpecShell(this, pls);
				this.DictLangSpec.Add(pls.LanguageID, plsShell);
			}

			this.CenaShell = new CenaShell(DataSource, this.Produkt.CenaEx);
			var cjmShell = this.CenaShell.FindCenaJedneMeny_ForSet(this.DataSource.Status.DefaultCurrency, null);

			// ID 0 marks a price entry that is not stored yet, which is filled from the product.
			// For a stored entry the net price is copied only when it differs. In both cases the
			// product's net price and VAT rate win over the entry.
			if (cjmShell != null)
			{
				if (cjmShell.ID == 0)
				{
					cjmShell.CenaBezDPH = this.Produkt.CenaBezDPH;
					cjmShell.Dph = this.Produkt.Dph;
				}
				else
				{
					if (this.Produkt.CenaBezDPH != cjmShell.CenaBezDPH) cjmShell.CenaBezDPH = this.Produkt.CenaBezDPH;
					cjmShell.Dph = this.Produkt.Dph;
				}
			}

			CenaDoporucenaShell = new CenaShell(dataSource, this.Produkt.DoporucenaCena);

			// When the recommended price is empty, its rate is aligned with the selling price's
			// rate in that currency, so a later recommended price uses the same VAT.
			var CZK = Currency.CZK(this.DataSource);
			var decDPHProc = this.CenaShell.DPHProc(CZK, null);
			if (CenaDoporucenaShell.IsEmpty && CenaDoporucenaShell.DPHProc(CZK, null) != decDPHProc) CenaDoporucenaShell.SetDPHProc(CZK, null, decDPHProc);

			CenaMarzeShell = new CenaShell(dataSource,this.Produkt.MarzeCena);

			CenaNakupniShell = new CenaShell(dataSource, this.Produkt.NakupniCena);

			this.UrlShell = new UrlShell(this.DataSource, this.Produkt.Url , UrlType.EType.Produkt);

			#region verze
			this.ListVerzeShell.AddRange(this.Produkt.Kids_VerzeProduktu.Select(verze => new VerzeProduktuShell(DataSource, verze, this)));
			#endregion

			this.ListKategorie.AddRange(this.Produkt.Kids_ProduktyKategorie);
			this.ListDalsiObrazky.AddRange(this.Produkt.DalsiObrazky);
			this.ListSestavyProdukt.AddRange(this.Produkt.Kids_SestavyProdukty_ProduktPolozka);
			this.ListPribuzneProdukty.AddRange(this.Produkt.Kids_ProduktyPribuzne_ProduktKid);
			this.ListDoplnky.AddRange(this.Produkt.Doplnky);
			this.ListZpetnePribuzne.AddRange(this.Produkt.Kids_ProduktyPribuzne_ProduktMaster);

			// Keeps the first stored info value per property ID and deletes later ones with
			// DeleteSmart during construction.
			var setVlast = new Mnozina<int>();
			foreach (InfoHodnotaProduktu ihp in this.Produkt.Kids_InfoHodnotyProduktu)
			{
				var nVlastID = ihp.Hodnota.VlastnostID;
				if (setVlast.Contains(nVlastID)) 
				{
					ihp.DeleteSmart();
				}
				else
				{
					setVlast.Add(nVlastID);
					this.ListInfoHodnotyShell.Add(new InfoHodnotaProduktuShell(DataSource,ihp));
				}
			}

			PrizpusobInfoHodnotyTypuProduktu();

			#region TypDopravy
			this.ListTypDopravyInfo.Clear();
			var setTypDoprav = new Mnozina<TypDopravy>(a => a.ID);
			foreach (var ptd in this.Produkt.Kids_ProduktTypDopravy) setTypDoprav.Add(ptd.TypDopravy);

			// One entry per stored shipping type, marked Used when this product is linked to it.
			foreach (var td in DataSource.SelectAll<TypDopravy>())
			{
				var tdi = new TypDopravyInfo(td, setTypDoprav.Contains(td));
				ListTypDopravyInfo.Add(tdi);
			}
			#endregion
		}

		/// <summary>
		/// Removes shells for properties the product type does not define and adds empty shells for
		/// type properties that are missing. For example, type {A, B} with shells {B, C} drops C
		/// and adds A. Does nothing while there is no type.
		/// </summary>
		public void PrizpusobInfoHodnotyTypuProduktu()
		{
			if (this.TypProduktu == null) return;

			var infoVlast = new Mnozina<Vlastnost>(this.TypProduktu.VlastnostiInfoHodnot, a=>a.ID);
			var infoVlast2 = new Mnozina<Vlastnost>(ListInfoHodnotyShell.Select(a => a.Vlastnost), a => a.ID);

			foreach (var odstranit in infoVlast2.ThatIsNotIn(infoVlast, a=>a.ID))
			{
				var hSmazat = ListInfoHodnotyShell.FirstOrDefault(a => a.Vlastnost.ID == odstranit.ID);
				if (hSmazat != null) this.RemoveInfoHodnota(hSmazat);
			}

			foreach(var pridat in infoVlast.ThatIsNotIn(infoVlast2, a=>a.ID))
			{
				this.AddInfoHodnota(pridat);
			}
		}
		#endregion

		#region IStoredValue Members

		/// <summary>
		/// Builds a new shell from storage by the product's ID, so in-memory edits are not carried
		/// over. For an unsaved product (ID 0) this yields an empty new product.
		/// </summary>
		public ProduktShell StoredValue()
		{
			return new ProduktShell(this.DataSource, this.Produkt);
		}

		#endregion

		#region IDataObjectBase Members

		/// <summary>
		/// True if the main URL or any language variant changed.
		/// </summary>
		public bool SetURLByNazev()
		{
			bool bChanged = false;
			if (this.UrlShell.SetURLByNazev(this.Produkt.Nazev)) bChanged = true;

			foreach( ProduktLangSpecShell pls in this.DictLangSpec.Values)
				if (pls.SetURLByNazev()) bChanged = true;

			return bChanged;
		}

		/// <summary>
		/// Stops at the first sign of change, from the product, the main price, or for each child
		/// list a size that differs from the stored children or a child that reports a change.
		/// Accessories are checked by whether a stored link exists for each one.
		/// </summary>
		public bool HasChanged()
		{
			if (this.Produkt.HasChanged()) return true;
			if (this.CenaShell.HasChanged()) return true;

			if (this.Produkt.Kids_ProduktyLangSpecs.Length != DictLangSpec.Count) return true;
			foreach (ProduktLangSpecShell pls in DictLangSpec.Values)
				if (pls.HasChanged()) return true;

			if (this.Produkt.Kids_VerzeProduktu.Length != this.ListVerzeShell.Count) return true;
			foreach (var pv2 in ListVerzeShell)
				if (pv2.HasChanged()) return true;

			if (this.Produkt.Kids_ProduktyKategorie.Length != this.ListKategorie.Count) return true;
			foreach (var pk in this.ListKategorie)
				if (pk.HasChanged()) return true;

			if (this.Produkt.Kids_ProduktImages.Length != this.ListDalsiObrazky.Count) return true;
			foreach (var pi in this.ListDalsiObrazky)
				if (pi.HasChanged()) return true;

			if (this.Produkt.Kids_SestavyProdukty_ProduktPolozka.Length != this.ListSestavyProdukt.Count) return true;
			foreach (var sp in this.ListSestavyProdukt)
				if (sp.HasChanged()) return true;

			if (this.Produkt.Kids_ProduktDoplnek_Doplnek.Length != this.ListDoplnky.Count) return true;
			foreach (var prodPribuzny in this.ListDoplnky)
				if (ProduktDoplnek.FindDoplnek(this.Produkt,prodPribuzny) == null) return true;

			if (this.Produkt.Kids_ProduktyPribuzne_ProduktKid.Length != this.ListPribuzneProdukty.Count) return true;
			foreach (var prodPribuzny in this.ListPribuzneProdukty)
				if (prodPribuzny.HasChanged()) return true;

			if (this.Produkt.Kids_ProduktyPribuzne_ProduktMaster.Length != this.ListZpetnePribuzne.Count) return true;
			foreach (var prodPribuzny in this.ListZpetnePribuzne)
				if (prodPribuzny.HasChanged()) return true;

			if (this.Produkt.Kids_InfoHodnotyProduktu.Length != this.ListInfoHodnotyShell.Count) return true;
			foreach (var ih in this.ListInfoHodnotyShell)
				if (ih.HasChanged()) return true;

			return false;
		}

		/// <summary>
		/// Runs CheckBeforeSaving before any write. It saves the price shells first so Produkt can
		/// point at their records, then the URL, then Produkt, so that each child saved after it
		/// can take the product. It then deletes stored children missing from the lists, and
		/// finally syncs info values and shipping types.
		/// </summary>
		public void UpdateSmart()
		{
			Currency defaultCurrency = this.DataSource.Status.DefaultCurrency;
			CenovaSkupinaZakazniku skupina = null;

			var pm = new FentaNex.BO.ProduktManager(this.DataSource);
			pm.CheckBeforeSaving(this.Produkt, null);

			var cjmShell = this.CenaShell.FindCenaJedneMeny_ForSet(defaultCurrency, skupina);
			if (cjmShell != null)
			{
				cjmShell.RoundCeny();

				this.Produkt.Dph = cjmShell.Dph;
				// The product's net price takes precedence over the price entry, after RoundCeny
				// has run on the entry.
				if (this.Produkt.CenaBezDPH != cjmShell.CenaBezDPH) cjmShell.CenaBezDPH = this.Produkt.CenaBezDPH;
			}

			if (this.CenaShell.HasChanged()) this.CenaShell.UpdateSmart();
			this.Produkt.CenaEx = this.CenaShell.Cena;

			if (this.CenaDoporucenaShell.HasChanged()) this.CenaDoporucenaShell.UpdateSmart();
			this.Produkt.DoporucenaCena = this.CenaDoporucenaShell.Cena;

			// A margin or purchase price is saved only when it already has a record, the product
			// points to one, or its gross price in the default currency is nonzero. This way an
			// empty price creates no record.
			if ((this.CenaMarzeShell.Cena.ID != 0 || this.Produkt.MarzeCenaID != 0) || this.CenaMarzeShell.GetCenaSDPH(defaultCurrency,skupina) != decimal.Zero)
			{
				if (this.CenaMarzeShell.HasChanged()) this.CenaMarzeShell.UpdateSmart();
				this.Produkt.MarzeCena = this.CenaMarzeShell.Cena;
			}

			if ((this.CenaNakupniShell.Cena.ID != 0 || this.Produkt.NakupniCenaID != 0) || this.CenaNakupniShell.GetCenaSDPH(defaultCurrency, skupina) != decimal.Zero)
			{
				if (this.CenaNakupniShell.HasChanged()) this.CenaNakupniShell.UpdateSmart();
				this.Produkt.NakupniCena = this.CenaNakupniShell.Cena;
			}

			// The URL is saved and linked only while the current language is the default one.
			if (this.DataSource.Status.CurrentLanguage.IsDefaultLanguage)
			{
				this.UrlShell.ETyp = UrlType.EType.Produkt;
				if (this.UrlShell.HasChanged()) this.UrlShell.UpdateSmart(this.Produkt.Nazev, this.DataSource.Status.DefaultLanguage);
				this.Produkt.UrlID = this.UrlShell.ID;
			}

			if (this.Produkt.HasChanged()) this.Produkt.UpdateSmart();

			foreach(ProduktLangSpecShell pls in this.DictLangSpec.Values)
			{
				pls.Produkt = this.Produkt;

				// A language variant with an empty name is saved with the product's name.
				if (pls.Nazev.IsEmpty()) pls.Nazev = this.Produkt.Nazev;

				if (pls.HasChanged()) pls.UpdateSmart();
			}

			foreach (var prodVar in this.ListVerzeShell)
			{
				prodVar.Verze.Produkt = this.Produkt;
				prodVar.UpdateSmart();
			}

			foreach(ProduktKategorie pk in this.ListKategorie)
			{
				pk.Produkt = this.Produkt;
				pk.UpdateSmart();
			}

			foreach (ProduktImage pi in this.ListDalsiObrazky)
			{
				pi.Produkt = this.Produkt;
				pi.UpdateSmart();
			}

			foreach (SestavaProdukt sp in this.ListSestavyProdukt)
			{
				sp.ProduktSestava = this.Produkt;
				sp.UpdateSmart();
			}

			foreach (Produkt prodDoplnek in this.ListDoplnky) ProduktDoplnek.AddDoplnek(this.Produkt, prodDoplnek);

			foreach (ProduktPribuzny prodPribuzny in this.ListPribuzneProdukty)
			{
				prodPribuzny.ProduktMaster = this.Produkt;
				prodPribuzny.UpdateSmart();
			}

			foreach (ProduktPribuzny prodPribuzny in this.ListZpetnePribuzne)
			{
				prodPribuzny.ProduktKid = this.Produkt;
				prodPribuzny.UpdateSmart();
			}

			// Each stored child whose ID does not appear in the matching list is deleted. This is
			// how removals made through the Remove methods reach storage.
			this.Produkt.Kids_ProduktyKategorie.RunJustInTheFirst(this.ListKategorie, obj => obj.ID, obj => obj.DeleteSmart());
			this.Produkt.Kids_ProduktImages.RunJustInTheFirst(ListDalsiObrazky, obj => obj.ID, obj => obj.DeleteSmart());
			this.Produkt.Kids_SestavyProdukty_ProduktPolozka.RunJustInTheFirst(this.ListSestavyProdukt, obj => obj.ID, obj => obj.DeleteSmart());
			this.Produkt.Kids_ProduktyPribuzne_ProduktKid.RunJustInTheFirst(this.ListPribuzneProdukty, obj => obj.ID, obj => obj.DeleteSmart());
			this.Produkt.Kids_ProduktyPribuzne_ProduktMaster.RunJustInTheFirst(this.ListZpetnePribuzne, obj => obj.ID, obj => obj.DeleteSmart());

			this.Produkt.Kids_VerzeProduktu.RunJustInTheFirst(this.ListVerzeShell.Select(s=>s.Verze), obj => obj.ID, obj => obj.DeleteSmart());
			this.Produkt.Kids_ProduktyLangSpecs.RunJustInTheFirst(this.DictLangSpec.Values.Select(s=>s.ProduktLangSpec), obj => obj.ID, obj => obj.DeleteSmart());

			// Accessories are compared as products. Each stored accessory not in the list loses
			// its link through RemoveDoplnek.
			this.Produkt.Kids_ProduktDoplnek_Doplnek.
				Select(pd=>pd.Doplnek).
				RunJustInTheFirst(this.ListDoplnky, obj => obj.ID, obj => ProduktDoplnek.RemoveDoplnek(this.Produkt, obj));


			// Shells with the same Vlastnost ID are collapsed to one before saving, so only one
			// info value per property is written. Shells whose ValueLang is null are not saved,
			// and the line after the loop deletes their stored record because it leaves them out
			// of the ID match against the stored kids.
			this.ListInfoHodnotyShell = this.ListInfoHodnotyShell.FilterDuplicity(obj => obj.HodnotaShell.Hodnota.Vlastnost.ID).ToList();
			foreach (InfoHodnotaProduktuShell ihpShell in this.ListInfoHodnotyShell)
			{
				if (ihpShell.ValueLang != null)
				{
					ihpShell.InfoHodnotaProduktu.Produkt = this.Produkt;
					ihpShell.UpdateSmart();
				}
			}

			this.Produkt.Kids_InfoHodnotyProduktu.RunJustInTheFirst(this.ListInfoHodnotyShell.Where(s => s.ValueLang != null).Select(s => s.InfoHodnotaProduktu), obj => obj.ID, obj => obj.DeleteSmart());

			// Keyed by shipping type ID. A used type without a link gets a new link that is saved,
			// and an unused type with a link has it deleted.
			var dictTD_Old = new SafeDictionary<int, ProduktTypDopravy>();
			foreach (var pps in this.Produkt.Kids_ProduktTypDopravy) dictTD_Old.Add(pps.TypDopravyID, pps);

			foreach (var tdi in ListTypDopravyInfo)
			{
				var ptd = dictTD_Old[tdi.TypDopravy.ID];
				if (tdi.Used)
				{
					if (ptd == null)
					{
						ptd = new ProduktTypDopravy(this.DataSource) { Produkt = Produkt, TypDopravy = tdi.TypDopravy };
						ptd.UpdateSmart();
					}
				}
				else 
				{
					if (ptd != null) ptd.DeleteSmart();
				}
			}
		}

		/// <summary>
		/// Insert and Update both run the same UpdateSmart path, which decides per object whether
		/// to insert or update.
		/// </summary>
		public void Insert()
		{
			this.UpdateSmart();
		}

		public void Update()
		{
			this.UpdateSmart();
		}

		/// <summary>
		/// Only Produkt.Delete is called. The children are not touched here.
		/// </summary>
		public void Delete()
		{
			this.Produkt.Delete();
		}

		/// <summary>
		/// Starts from a fresh shell for a new product, then replaces the product, language
		/// variants, prices and each child list with duplicates. UrlShell stays the one built for
		/// the new empty product. Accessories are copied as references to the same products, and
		/// shipping entries keep their Used flags.
		/// </summary>
		public ProduktShell Duplicate()
		{
			var dupli = new ProduktShell(this.DataSource, 0);

			dupli.Produkt = this.Produkt.Duplicate();

			dupli.DictLangSpec.Clear();
			foreach (var pls in this.DictLangSpec.Values)
				dupli.DictLangSpec.Add(pls.Language.ID,pls.Duplicate());

			dupli.CenaShell = this.CenaShell.Duplicate();

			dupli.CenaDoporucenaShell = this.CenaDoporucenaShell.Duplicate();
			dupli.CenaMarzeShell = this.CenaMarzeShell.Duplicate();
			dupli.CenaNakupniShell = this.CenaNakupniShell.Duplicate();

			dupli.ListVerzeShell.Clear();
			foreach (var pv in this.ListVerzeShell) dupli.ListVerzeShell.Add(pv.Duplicate(dupli));

			dupli.ListInfoHodnotyShell.Clear();
			foreach (InfoHodnotaProduktuShell ihp in this.ListInfoHodnotyShell) dupli.ListInfoHodnotyShell.Add(ihp.Duplicate());

			dupli.ListKategorie.Clear();
			foreach (ProduktKategorie pk in this.ListKategorie) dupli.ListKategorie.Add(pk.Duplicate());

			dupli.ListDalsiObrazky.Clear();
			foreach (ProduktImage pi in this.ListDalsiObrazky) dupli.ListDalsiObrazky.Add(pi.Duplicate());

			dupli.ListSestavyProdukt.Clear();
			foreach (SestavaProdukt sp in this.ListSestavyProdukt) dupli.ListSestavyProdukt.Add(sp.Duplicate());

			dupli.ListPribuzneProdukty.Clear();
			foreach (ProduktPribuzny pp in this.ListPribuzneProdukty) dupli.ListPribuzneProdukty.Add(pp.Duplicate());

			dupli.ListZpetnePribuzne.Clear();
			foreach (ProduktPribuzny pp in this.ListZpetnePribuzne) dupli.ListZpetnePribuzne.Add(pp.Duplicate());

			dupli.ListDoplnky.Clear();
			foreach(Produkt prod in this.ListDoplnky) dupli.ListDoplnky.Add(prod);

			dupli.ListTypDopravyInfo.Clear();
			foreach (var tdi in this.ListTypDopravyInfo) dupli.ListTypDopravyInfo.Add(new TypDopravyInfo(tdi.TypDopravy, tdi.Used));

			return dupli;
		}

		#endregion

		// jen pro obaleni
		public string NazevDoComba
		{
			get
			{
				return this.Produkt.NazevDoComba;
			}
		}

		#region IDataObjectBase Members

		/// <summary>
		/// The setter ignores the value. The ID always comes from Produkt.
		/// </summary>
		public int ID { get { return this.Produkt.ID; } set {} }

		#endregion
		#region ILangData Members

		/// <summary>
		/// The default language always counts as present. Any other language counts as present when
		/// DictLangSpec gives a non-null entry for its ID.
		/// </summary>
		public bool HasLanguageVersion(Language lang)
		{
			if (lang.ID == DataSource.Status.DefaultLanguage.ID) return true; // tohle se nemuze stat
			else return (DictLangSpec[lang.ID] != null);
		}

		/// <summary>
		/// Only the in-memory entry goes away. UpdateSmart then deletes the stored language record,
		/// because its ID is no longer among the dictionary values.
		/// </summary>
		public void RemoveLanguageVersion(Language lang)
		{
			DictLangSpec.Remove(lang.ID);
		}

		#endregion
	}
}
