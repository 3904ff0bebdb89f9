using System;
using System.Collections.Generic;
using System.Linq;
using FentaNex.Sys;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
	/// <summary>
	/// The product's language versions, linked records and helpers (the table columns are in
	/// Produkt.cs). ProduktCombo overrides the virtual members to work on its combo lists.
	/// </summary>
	public partial class Produkt
	{
		#region ILangObject
		/// <summary>
		/// The product itself is the default-language version.
		/// </summary>
		public Language Language => DataSource.Status.DefaultLanguage;

		public virtual ILangObject MasterLangVersion => this;

		public virtual ILangObject[] SlaveLangSpec => Kids_ProduktyLangSpecs;

		/// <summary>
		/// A new language version starts with the product's texts.
		/// </summary>
		public virtual ILangObject CreateLanguageVersionAndInsert(Language lang, bool bNastavHodnoty) => ProduktLangSpec.CreateAndInsert(this, lang, DataSource);

		/// <summary>
		/// Fills a language version with the product's texts.
		/// </summary>
		public void Init(ProduktLangSpec langSpec, int nLanguageID)
		{
			langSpec.ProduktID = ID;
			langSpec.LanguageID = nLanguageID;
			langSpec.Nazev = Nazev;
			langSpec.Popis = Popis;
			langSpec.Title = Title;
			langSpec.MetaDescription = MetaDescription;
		}
		#endregion

		#region IProduktLangSpecData
		public Produkt OwnerProdukt => this;

		/// <summary>
		/// The page content of the product; a missing one is created, linked and saved with the
		/// product.
		/// </summary>
		public EditableContent GetEditableContentSure()
		{
			if (EditableContent == null)
			{
				var ec = new EditableContent(DataSource);
				ec.UpdateSmart();
				EditableContent = ec;
				if (ID > 0) Update();
			}
			return EditableContent;
		}

		/// <summary>
		/// Null when the product has no web address.
		/// </summary>
		public virtual string URL
		{
			get { return Url?.URL; }
			set { Url.URL = value; }
		}
		#endregion

		#region Linked products, pictures and categories
		public virtual Produkt[] Doplnky => Kids_ProduktDoplnek_Doplnek.Select(a => a.Doplnek).Where(a => a != null).ToArray();

		public virtual ProduktImage[] DalsiObrazky => Kids_ProduktImages.OrderBy(a => a.Poradi).ToArray();

		public virtual Kategorie[] Kategorie => Kids_ProduktyKategorie.Select(a => a.Kategorie).Where(a => a != null).ToArray();

		public virtual Produkt[] PribuzneProdukty => Kids_ProduktyPribuzne_ProduktKid.Select(a => a.ProduktKid).Where(a => a != null).ToArray();

		/// <summary>
		/// Links a related product once; a second call for the same product adds nothing.
		/// </summary>
		public virtual void AddPribuzny(Produkt prodNew)
		{
			if (Kids_ProduktyPribuzne_ProduktKid.Any(a => a.ProduktKidID == prodNew.ID)) return;
			new ProduktPribuzny(DataSource) { ProduktMasterID = ID, ProduktKidID = prodNew.ID }.UpdateSmart();
		}
		#endregion

		#region Info values
		/// <summary>
		/// Sets the value of the product's property named strName; a name the product has no value
		/// for is ignored.
		/// </summary>
		public virtual void SetInfoHodnota(string strName, object objValue)
		{
			var info = Kids_InfoHodnotyProduktu.FirstOrDefault(a => a.Hodnota?.Vlastnost?.Nazev == strName);
			if (info == null) return;
			var hodnota = info.Hodnota;
			hodnota.Value = objValue;
			hodnota.UpdateSmart();
		}

		/// <summary>
		/// Checks the versions after the type's version properties changed; the plain product has
		/// nothing to check (ProduktCombo does the work).
		/// </summary>
		public virtual bool ProverVerzePoZmeneTypuVlastnosti() => false;
		#endregion

		public override string NazevDoComba => Nazev;
	}
}
