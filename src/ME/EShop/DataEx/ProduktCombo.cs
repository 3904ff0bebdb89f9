/*
 * Wraps a Produkt so that the product and its dependent records can be edited as one unit and then
 * stored or deleted together. The dependent records are prices, editable content, URL, info
 * values, categories, images, accessories, related products, bundle items, shipping types,
 * variants, versions and language versions. Each part sits behind a CachedProperty and is built
 * from the source product on first read, which also registers it with the shared ComboManager.
 * Public properties and Add/Remove methods change these cached parts rather than the source.
 * UpdateSmart and DeleteSmart then pass everything registered to ComboManager, and duplicating
 * sets a constructor flag that builds every part at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using FentaNex.Collections.Generic;
using FentaNex.Data;
using FentaNex.Sys;

namespace ME.EShop.DataEx
{
    /// <summary>
    /// Overrides the relation properties of Produkt so that reads and writes go to combo parts held
    /// by ComboManager, not to the source record.
    /// </summary>
    public class ProduktCombo : Produkt,
        IObjectComboLang<Produkt, ProduktLangSpecCombo, IProduktLangSpecData>,
        ICombo<ProduktCombo>, IHasStoredValue<ProduktCombo>
    {
        /// <summary>
        /// Owns every registered part and the language versions, and performs the combined update,
        /// delete and equality checks; it is created in the constructor before any part can be
        /// read.
        /// </summary>
        public ComboManagerLang<Produkt, ProduktLangSpecCombo, IProduktLangSpecData> ComboManager { get; set; }
        /// <summary>
        /// Product the parts are read from when each one is first built; every lazy creator and
        /// GetLangSpec reads it.
        /// </summary>
        private readonly Produkt ProduktSrc;
        /// <summary>
        /// Passed to each part creator and to ComboManager, so that parts built from ProduktSrc are
        /// duplicated rather than kept.
        /// </summary>
        private readonly bool DuplicateRequested;

        /// <summary>
        /// Marks this instance as the combo form of a product, as opposed to a plain Produkt.
        /// </summary>
        public override bool JsemCombo { get { return true; } }

        #region CenaEx
        /// <summary>
        /// Holds the 1:1 reference to the extended price; it stays empty until CenaExComboRef is
        /// first read.
        /// </summary>
        private CachedProperty<ComboReference<Produkt, CenaCombo>> _CenaExComboRef;

        private ComboReference<Produkt, CenaCombo> CenaExComboRef
        {
            get
            {
                // The first read builds and registers the reference; later reads return the cached
                // one, so the setter's null check below sees the already created reference.
                return _CenaExComboRef.GetValue(() => Create_CenaExComboRef(ProduktSrc, DuplicateRequested));
            }
        }

        private ComboReference<Produkt, CenaCombo> Create_CenaExComboRef(Produkt produktSrc, bool bDuplicate)
        {
            // The callback writes the referenced price's ID into the master's CenaExID, or 0 when
            // no price is referenced, so the foreign key follows whatever object is set.
            return ComboManager.AddReferencedObject_11(this,
                     CenaCombo.Create(produktSrc.CenaEx), (produkt, cenaCombo) => produkt.CenaExID = cenaCombo?.ID ?? 0, 
                     bDuplicate);
        }

        public CenaCombo CenaExCombo
        {
            get { return CenaExComboRef.ReferencedObject; }
        }

        public override Cena CenaEx
        {
            get { return CenaExComboRef.ReferencedObject; }
            // Wraps the incoming Cena with CenaCombo.Create, because the reference holds only
            // CenaCombo objects.
            set { if (CenaExComboRef != null) CenaExComboRef.ReferencedObject = CenaCombo.Create(value); }
        }

        /// <summary>
        /// Returns the extended price and creates an empty CenaCombo on the data source first if
        /// none exists, so callers can always write into it.
        /// </summary>
        public CenaCombo GetCenaExComboSure()
        {
            if (CenaExComboRef.ReferencedObject == null) CenaExComboRef.ReferencedObject = new CenaCombo(DataSource);
            return CenaExComboRef.ReferencedObject;
        }

        /// <summary>
        /// Chooses where a net price is stored. With the default currency and no customer group it
        /// goes to the product's own CenaBezDPH and Dph fields. Any other currency, or any group,
        /// goes into the extended price, which is created if it is missing. For example, a price in
        /// the default currency for group G goes to CenaEx, not to CenaBezDPH.
        /// </summary>
        public void SetCenaBezDPH(decimal decCena, Currency currency, CenovaSkupinaZakazniku skupina, CiselnikDPH dph)
        {
            if (currency.IsDefault && skupina == null)
            {
                CenaBezDPH = decCena;
                Dph = dph;
            }
            else
            {
                GetCenaExComboSure().SetCenaBezDPH(decCena, currency, skupina, dph);
            }
        }
        #endregion

        #region Doporucena Cena
        /// <summary>
        /// Cached 1:1 reference to the recommended price; it works like the CenaEx reference and
        /// keeps DoporucenaCenaID in step.
        /// </summary>
        private CachedProperty<ComboReference<Produkt, CenaCombo>> _DoporucenaCenaComboRef;

        private ComboReference<Produkt, CenaCombo> DoporucenaCenaComboRef
        {
            get
            {
                return _DoporucenaCenaComboRef.GetValue(() => Create_DoporucenaCena(ProduktSrc, DuplicateRequested));
            }
        }

        private ComboReference<Produkt, CenaCombo> Create_DoporucenaCena(Produkt produktSrc, bool bDuplicate)
        {
            // Sets DoporucenaCenaID to the referenced price's ID, or to 0 when the reference is
            // cleared.
            return ComboManager.AddReferencedObject_11(this, CenaCombo.Create(produktSrc.DoporucenaCena), (produkt, cenaCombo) => produkt.DoporucenaCenaID = cenaCombo?.ID ?? 0, bDuplicate);
        }

        public override Cena DoporucenaCena
        {
            get { return DoporucenaCenaComboRef.ReferencedObject; }
            set { if (DoporucenaCenaComboRef != null) DoporucenaCenaComboRef.ReferencedObject = CenaCombo.Create(value); }
        }
        #endregion

        #region Editable Content
        /// <summary>
        /// Cached 1:1 reference to the editable content; the source's object is passed as is,
        /// without a combo wrapper.
        /// </summary>
        private CachedProperty<ComboReference<Produkt, EditableContent>> _EditableContentRef;

        private ComboReference<Produkt, EditableContent> EditableContentRef
        {
            get
            {
                return _EditableContentRef.GetValue(() => Create_EditableContentRef(ProduktSrc, DuplicateRequested));
            }
        }

        private ComboReference<Produkt, EditableContent> Create_EditableContentRef(Produkt produktSrc, bool bDuplicate)
        {
            // Keeps EditableContentID equal to the referenced content's ID, or 0 when there is
            // none.
            return ComboManager.AddReferencedObject_11(this, 
                produktSrc.EditableContent, (master, ec) => master.EditableContentID = ec?.ID ?? 0, 
                bDuplicate);
        }

        public override EditableContent EditableContent
        {
            get { return EditableContentRef.ReferencedObject; }
            // Unlike the price setters, the value is stored unwrapped, because the reference is
            // typed to EditableContent itself.
            set { if (EditableContentRef != null) EditableContentRef.ReferencedObject = value; }
        }
        #endregion Editable Content

        #region Info Hodnoty Produktu
        /// <summary>
        /// Cached M:N list of info values: slaves are InfoHodnotaProduktuCombo links, outers are
        /// the HodnotaCombo values they join to.
        /// </summary>
        private CachedProperty<ComboList_MN_OuterCombo<Produkt, InfoHodnotaProduktuCombo, Hodnota, HodnotaCombo>> _XYZ;

        private ComboList_MN_OuterCombo<Produkt, InfoHodnotaProduktuCombo, Hodnota, HodnotaCombo> ListInfoHodnotyProduktu
        {
            get { return _XYZ.GetValue(CreateListInfoHodnotyProduktu); }
        }

        private ComboList_MN_OuterCombo<Produkt, InfoHodnotaProduktuCombo, Hodnota, HodnotaCombo> CreateListInfoHodnotyProduktu()
        {
            // Reads the existing links from the source and wraps each one, passing this combo as
            // owner and the duplicate flag.
            var arrInfoHodnotaProduktSrc = ProduktSrc.Kids_InfoHodnotyProduktu;

            var arrInfoHodnotaProduktCombo = arrInfoHodnotaProduktSrc
                .Select(ihp => InfoHodnotaProduktuCombo.Create(ihp, this, DuplicateRequested)).ToArray();

            // The first factory builds the link for a newly added value; the second wraps a plain
            // Hodnota as a HodnotaCombo so that every outer object is a combo.
            return ComboManager.AddSlaveObjectListJoinMNCombo<InfoHodnotaProduktuCombo, Hodnota, HodnotaCombo>(
                arrInfoHodnotaProduktCombo,
                (produkt, hodnota) => new InfoHodnotaProduktuCombo(produkt, hodnota),
                hodnota => new HodnotaCombo(hodnota));
        }

        public HodnotaCombo[] InfoHodnotyCombo
        {
            // The values themselves, one per linked property, as HodnotaCombo objects.
            get { return ListInfoHodnotyProduktu.OuterObjects; }
        }

        private InfoHodnotaProduktuCombo[] GetInfoHodnotyProduktu()
        {
            // Returns the link object (Vazba) of each slave, which is what the base
            // Kids_InfoHodnotyProduktu exposes.
            return ListInfoHodnotyProduktu.SlaveObjects.Select(a => a.Vazba).ToArray();
        }

        public override InfoHodnotaProduktu[] Kids_InfoHodnotyProduktu
        {
            get { return GetInfoHodnotyProduktu(); }
        }

        /// <summary>
        /// Used when PrizpusobInfoHodnotyTypuProduktu adds a blank value for a property the product
        /// type requires.
        /// </summary>
        private HodnotaCombo CreateHodotaCombo(Hodnota hodnota)
        {
            return new HodnotaCombo(hodnota);
        }

        /// <summary>
        /// Looks up the value by property name. If one exists, only its Value changes. Otherwise
        /// the property is resolved by name and a new value is added. An unknown name throws an
        /// exception that gives the product type and the requested name.
        /// </summary>
        public override void SetInfoHodnota(string strName, object objValue)
        {
            HodnotaCombo hodnotaCombo = ListInfoHodnotyProduktu.OuterObjects.FirstOrDefault(a => a.Vlastnost.Nazev == strName);

            if (hodnotaCombo != null)
            {
                hodnotaCombo.Value = objValue;
            }
            else
            {
                var vlastnost = GetVlastnostByName(strName);
                if (vlastnost == null) throw new Exception("Produkt typu " + TypProduktu.Nazev + " nemá definovanou vlastnost: " + strName);

                ListInfoHodnotyProduktu.AddOuterSmart(new HodnotaCombo(vlastnost, objValue));
            }
        }

        /// <summary>
        /// Same as the name-based overload, but matches on property ID and adds the value without
        /// first checking that the product type defines the property.
        /// </summary>
        public void SetInfoHodnota(Vlastnost vlast, object objValue)
        {
            var arrhodnotaCombo = ListInfoHodnotyProduktu.OuterObjects;
            var arrihpCombo = ListInfoHodnotyProduktu.SlaveObjects;

            HodnotaCombo hodnotaCombo = arrhodnotaCombo.FirstOrDefault(a => a.VlastnostID == vlast.ID);

            if (hodnotaCombo != null)
            {
                hodnotaCombo.Value = objValue;
            }
            else
            {
                hodnotaCombo = new HodnotaCombo(vlast, objValue);
                ListInfoHodnotyProduktu.AddOuterSmart(hodnotaCombo);
            }
        }

        /// <summary>
        /// Removes every value whose property ID matches, through RemoveOuterSmart, so the joining
        /// link goes with each value.
        /// </summary>
        public virtual void RemoveInfoHodnota(Vlastnost vlast)
        {
            foreach (var hodnotaCombo in ListInfoHodnotyProduktu.OuterObjects.Where(a => a.VlastnostID == vlast.ID))
                ListInfoHodnotyProduktu.RemoveOuterSmart(hodnotaCombo);
        }
        #endregion

        #region LangSpec

        /// <summary>
        /// The combo is its own master language version; the language-specific data hangs off
        /// ComboManager.
        /// </summary>
        public override ILangObject MasterLangVersion
        {
            get { return this; }
        }

        public override ILangObject[] SlaveLangSpec
        {
            get { return Kids_ProduktyLangSpecs; }
        }


        public override ProduktLangSpec[] Kids_ProduktyLangSpecs
        {
            // Language versions come from ComboManager, which filled them through GetLangSpec, not
            // from the source product.
            get { return ComboManager.LangSpecObjects; }
        }

        /// <summary>
        /// Creates an empty ProduktLangSpec on the same data source, wraps it, and has ComboManager
        /// attach it under the given language; bNastavHodnoty is not used here.
        /// </summary>
        public override ILangObject CreateLanguageVersionAndInsert(Language lang, bool bNastavHodnoty)
        {
            return ComboManager.CreateLanguageVersion(lang, Language => ProduktLangSpecCombo.Create(this, new ProduktLangSpec(DataSource)));
        }

        /// <summary>
        /// Removal goes by the wrapper's Language, so ComboManager drops whatever version it holds
        /// for that language.
        /// </summary>
        public void RemoveLangSpec(ProduktLangSpecCombo langSpecCombo)
        {
            ComboManager.RemoveLanguageVersion(langSpecCombo.Language);
        }

        #endregion
        #region NakupniCena
        /// <summary>
        /// Cached 1:1 reference to the purchase price, kept in step with NakupniCenaID.
        /// </summary>
        private CachedProperty<ComboReference<Produkt, CenaCombo>> _NakupniCenaComboRef;
        private ComboReference<Produkt, CenaCombo> NakupniCenaComboRef {
            get {
                return _NakupniCenaComboRef.GetValue(() => Create_NakupniCenaComboRef(ProduktSrc, DuplicateRequested));
            }
        }
        private ComboReference<Produkt, CenaCombo> Create_NakupniCenaComboRef(Produkt produktSrc, bool bDuplicate) {
            // Writes the purchase price's ID into NakupniCenaID, or 0 when the reference is empty.
            return ComboManager.AddReferencedObject_11(this, CenaCombo.Create(produktSrc.NakupniCena), (produkt, cenaCombo) => produkt.NakupniCenaID = cenaCombo?.ID ?? 0, bDuplicate);
        }
        public override Cena NakupniCena {
            get { return NakupniCenaComboRef.ReferencedObject; }
            set { if (NakupniCenaComboRef != null) NakupniCenaComboRef.ReferencedObject = CenaCombo.Create(value); }
        }
        /// <summary>
        /// Like GetCenaExComboSure: reading it creates an empty purchase price when none exists, so
        /// it never returns null.
        /// </summary>
        public Cena NakupniCenaSure {
            get {
                if (NakupniCenaComboRef.ReferencedObject == null) NakupniCenaComboRef.ReferencedObject = CenaCombo.Create(new Cena(DataSource));
                return NakupniCenaComboRef.ReferencedObject;
            }
        }
        #endregion NakupniCena
        #region ProduktDoplnek
        /// <summary>
        /// Cached M:N list of accessories: slaves are ProduktDoplnek links, outers are the
        /// accessory products.
        /// </summary>
        private CachedProperty<ComboList_MN<Produkt, ProduktDoplnek, Produkt>> _ListProduktDoplnek;

        private ComboList_MN<Produkt, ProduktDoplnek, Produkt> ListProduktDoplnek
        {
            get { return _ListProduktDoplnek.GetValue(() => Create_ListProduktDoplnek(ProduktSrc)); }
        }

        private ComboList_MN<Produkt, ProduktDoplnek, Produkt> Create_ListProduktDoplnek(Produkt produktSrc)
        {
            // Built from the source's Kids_ProduktDoplnek_Doplnek links; the factory creates the
            // link when a new accessory is added.
            return ComboManager.AddSlaveObjectListJoinMN<ProduktDoplnek, Produkt>(produktSrc.Kids_ProduktDoplnek_Doplnek,
                (produkt, produktDoplnek) => new ProduktDoplnek(produkt, produktDoplnek));
        }

        public override ProduktDoplnek[] Kids_ProduktDoplnek_Doplnek
        {
            get { return ListProduktDoplnek.SlaveObjects; }
        }

        public override Produkt[] Doplnky
        {
            get { return ListProduktDoplnek.OuterObjects; }
        }

        /// <summary>
        /// Adds the accessory as an outer object; the list creates the ProduktDoplnek link through
        /// the factory above.
        /// </summary>
        public void AddDoplnek(Produkt doplnek)
        {
            ListProduktDoplnek.AddOuterSmart(doplnek);
        }

        public void RemoveDoplnek(Produkt doplnek)
        {
            ListProduktDoplnek.RemoveOuterSmart(doplnek);
        }
        #endregion
        #region Dalsi Obrazky
        /// <summary>
        /// Cached M:N list of extra images: slaves are ProduktImage links, outers are ImageOriginal
        /// objects.
        /// </summary>
        private CachedProperty<ComboList_MN<Produkt, ProduktImage, ImageOriginal>> _ListProduktImage;

        private ComboList_MN<Produkt, ProduktImage, ImageOriginal> ListProduktImage
        {
            get { return _ListProduktImage.GetValue(() => Create_ListProduktImage(ProduktSrc)); }
        }

        private ComboList_MN<Produkt, ProduktImage, ImageOriginal> Create_ListProduktImage(Produkt produktSrc)
        {
            // Built from DalsiObrazkyNormalized of the source, not from its raw image links.
            return ComboManager.AddSlaveObjectListJoinMN<ProduktImage, ImageOriginal>(
                produktSrc.DalsiObrazkyNormalized,
                (produkt, image) => new ProduktImage(produkt, image));
        }

        /// <summary>
        /// Returns the same link array as Kids_ProduktImages; UpdateSmart reads it to renumber the
        /// image order.
        /// </summary>
        public override ProduktImage[] DalsiObrazky
        {
            get { return ListProduktImage.SlaveObjects; }
        }

        public override ProduktImage[] Kids_ProduktImages
        {
            get { return ListProduktImage.SlaveObjects; }
        }

        public void AddDalsiObrazek(ImageOriginal image)
        {
            ListProduktImage.AddOuterSmart(image);
        }

        public void AddDalsiObrazekRange(IEnumerable<ImageOriginal> arrImages)
        {
            ListProduktImage.AddOuterSmartRange(arrImages);
        }

        /// <summary>
        /// Takes only the Image of each ProduktImage, so new links are created for this product and
        /// the given link objects themselves are not added.
        /// </summary>
        public void AddDalsiObrazekRange(IEnumerable<ProduktImage> arrProduktImages)
        {
            ListProduktImage.AddOuterSmartRange(arrProduktImages.Select(a => a.Image));
        }

        public void RemoveDalsiObrazek(ImageOriginal image)
        {
            ListProduktImage.RemoveOuterSmart(image);
        }

        /// <summary>
        /// Removes by the underlying image, so whichever link this product holds for that image is
        /// removed.
        /// </summary>
        public void RemoveDalsiObrazek(ProduktImage produktImage)
        {
            ListProduktImage.RemoveOuterSmart(produktImage.Image);
        }
        #endregion
        #region Kategorie
        /// <summary>
        /// Cached M:N list of categories: slaves are ProduktKategorie links, outers are the
        /// Kategorie objects.
        /// </summary>
        private CachedProperty<ComboList_MN<Produkt, ProduktKategorie, Kategorie>> _ListProduktKategorie;

        private ComboList_MN<Produkt, ProduktKategorie, Kategorie> ListProduktKategorie
        {
            get { return _ListProduktKategorie.GetValue(() => Create_ListProduktKategorie(ProduktSrc)); }
        }

        private ComboList_MN<Produkt, ProduktKategorie, Kategorie> Create_ListProduktKategorie(Produkt produktSrc)
        {
            return ComboManager.AddSlaveObjectListJoinMN<ProduktKategorie, Kategorie>(
                produktSrc.Kids_ProduktyKategorie,
                (produkt, kategorie) => new ProduktKategorie(produkt, kategorie));
        }

        public override Kategorie[] Kategorie
        {
            get { return ListProduktKategorie.OuterObjects; }
        }

        public override ProduktKategorie[] Kids_ProduktyKategorie
        {
            get { return ListProduktKategorie.SlaveObjects; }
        }

        public void AddKategorie(Kategorie kategorie)
        {
            ListProduktKategorie.AddOuterSmart(kategorie);
        }

        public void AddKategorieRange(IEnumerable<Kategorie> arrKategorie)
        {
            ListProduktKategorie.AddOuterSmartRange(arrKategorie.Select(a => a));
        }

        public void RemoveKategorie(Kategorie kategorie)
        {
            ListProduktKategorie.RemoveOuterSmart(kategorie);
        }

        /// <summary>
        /// Clears the outer categories of the list; ImportKategorie instead removes and adds only
        /// the differences.
        /// </summary>
        public void ClearKategorie()
        {
            ListProduktKategorie.ClearOuters();
        }
        #endregion Kategorie
        #region PribuzneProdukty
        /// <summary>
        /// Cached M:N list of related products: slaves are ProduktPribuzny links, outers are the
        /// related products.
        /// </summary>
        private CachedProperty<ComboList_MN<Produkt, ProduktPribuzny, Produkt>> _ListProduktPribuzny;

        private ComboList_MN<Produkt, ProduktPribuzny, Produkt> ListProduktPribuzny
        {
            get { return _ListProduktPribuzny.GetValue(() => Create_ListProduktPribuzny(ProduktSrc)); }
        }

        private ComboList_MN<Produkt, ProduktPribuzny, Produkt> Create_ListProduktPribuzny(Produkt produktSrc)
        {
            // Built from the source's Kids_ProduktyPribuzne_ProduktKid links; new links are
            // created by the factory with this product as the first argument.
            return ComboManager.AddSlaveObjectListJoinMN<ProduktPribuzny, Produkt>(
                produktSrc.Kids_ProduktyPribuzne_ProduktKid,
                (produkt, produktPribuzny) => new ProduktPribuzny(produkt, produktPribuzny));
        }

        public override Produkt[] PribuzneProdukty
        {
            get { return ListProduktPribuzny.OuterObjects; }
        }

        public override ProduktPribuzny[] Kids_ProduktyPribuzne_ProduktKid
        {
            get { return ListProduktPribuzny.SlaveObjects; }
        }

        public override void AddPribuzny(Produkt prodNew)
        {
            ListProduktPribuzny.AddOuterSmart(prodNew);
        }

        public virtual void RemovePribuzny(Produkt produkt)
        {
            ListProduktPribuzny.RemoveOuterSmart(produkt);
        }
        #endregion PribuzneProdukty
        #region TypDopravy
        /// <summary>
        /// Cached M:N list of shipping types allowed for the product: slaves are ProduktTypDopravy
        /// links, outers are TypDopravy.
        /// </summary>
        private CachedProperty<ComboList_MN<Produkt, ProduktTypDopravy, TypDopravy>> _ListProduktTypDopravy;

        private ComboList_MN<Produkt, ProduktTypDopravy, TypDopravy> ListProduktTypDopravy
        {
            get { return _ListProduktTypDopravy.GetValue(() => Create_ListProduktTypDopravy(ProduktSrc)); }
        }

        private ComboList_MN<Produkt, ProduktTypDopravy, TypDopravy> Create_ListProduktTypDopravy(Produkt produktSrc)
        {
            return ComboManager.AddSlaveObjectListJoinMN<ProduktTypDopravy, TypDopravy>(
                produktSrc.Kids_ProduktTypDopravy,
                (produkt, typDopravy) => new ProduktTypDopravy(produkt, typDopravy));
        }

        public override ProduktTypDopravy[] Kids_ProduktTypDopravy
        {
            get { return ListProduktTypDopravy.SlaveObjects; }
        }

        /// <summary>
        /// Materialises GetTypyDopravyInfo; each read queries the data source again.
        /// </summary>
        public TypDopravyInfo[] TypyDopravyInfo
        {
            get { return GetTypyDopravyInfo().ToArray(); }
        }

        /// <summary>
        /// Lists every shipping type in the data source with a flag showing whether this product
        /// links to it. Linked types are collected into a set keyed by ID, and each type is then
        /// checked against that set. For example, with types 1, 2 and 3 and only 2 linked, it
        /// yields 1 unused, 2 used and 3 unused. The iterator is lazy, so it reads the links only
        /// when enumerated.
        /// </summary>
        public IEnumerable<TypDopravyInfo> GetTypyDopravyInfo()
        {
            var arrUsed = new Mnozina<TypDopravy>(a => a.ID);
            arrUsed.AddRange(Kids_ProduktTypDopravy.Select(a => a.TypDopravy));

            foreach (var typ in DataSource.SelectAll<TypDopravy>())
                yield return new TypDopravyInfo(typ, arrUsed.Contains(typ));
        }

        /// <summary>
        /// Applies one flag from GetTypyDopravyInfo: a used entry is added to the link list and an
        /// unused one is removed from it.
        /// </summary>
        public void SaveTypDopravyInfo(TypDopravyInfo typDopravyInfo)
        {
            if (typDopravyInfo.Used)
                ListProduktTypDopravy.AddOuterSmart(typDopravyInfo.TypDopravy);
            else
                ListProduktTypDopravy.RemoveOuterSmart(typDopravyInfo.TypDopravy);
        }
        #endregion TypDopravy
        #region ProduktVariantaCombo
        /// <summary>
        /// Cached 1:N list of variants, each wrapped as a ProduktVariantaCombo owned by this
        /// product.
        /// </summary>
        private CachedProperty<ComboList_1N<Produkt, ProduktVariantaCombo>> _ListProduktVariantaCombo;

        private ComboList_1N<Produkt, ProduktVariantaCombo> ListProduktVariantaCombo
        {
            get { return _ListProduktVariantaCombo.GetValue(() => Create_ListProduktVariantaCombo(ProduktSrc)); }
        }

        private ComboList_1N<Produkt, ProduktVariantaCombo> Create_ListProduktVariantaCombo(Produkt produktSrc)
        {
            // Starts from ProduktVariantyForWeb of the source and wraps each variant with this
            // combo as owner.
            return ComboManager.AddSlaveObjectList(produktSrc.ProduktVariantyForWeb.Select(a => new ProduktVariantaCombo(a, this)));
        }

        public ProduktVariantaCombo[] ArrProduktVariantaCombo
        {
            get { return ListProduktVariantaCombo.SlaveObjects; }
        }

        public override ProduktVarianta[] Kids_ProduktVarianta
        {
            get { return ArrProduktVariantaCombo; }
        }

        public void AddProduktVariantaCombo(ProduktVariantaCombo variantaCombo)
        {
            ListProduktVariantaCombo.AddSlave(variantaCombo);
        }
        public void RemoveProduktVariantaCombo(ProduktVariantaCombo variantaCombo)
        {
            ListProduktVariantaCombo.RemoveSlave(variantaCombo);
        }
        public void ReplaceProduktVariantaCombo(ProduktVariantaCombo varOld, ProduktVariantaCombo varNew)
        {
            ListProduktVariantaCombo.ReplaceSlave(varOld, varNew);
        }
        /// <summary>
        /// Creates a blank variant on the same data source and returns the combo that AddSlave
        /// gives back.
        /// </summary>
        public ProduktVariantaCombo CreateProduktVarianta()
        {
            return ListProduktVariantaCombo.AddSlave(new ProduktVariantaCombo(new ProduktVarianta(DataSource), this));
        }
        #endregion Varianty
        #region Sestava
        /// <summary>
        /// Cached M:N list of bundle items: slaves are SestavaProdukt links, outers are the item
        /// products.
        /// </summary>
        private CachedProperty<ComboList_MN<Produkt, SestavaProdukt, Produkt>> _ListSestavaProdukt;

        private ComboList_MN<Produkt, SestavaProdukt, Produkt> ListSestavaProdukt
        {
            get { return _ListSestavaProdukt.GetValue(() => Create_ListSestavaProdukt(ProduktSrc)); }
        }

        private ComboList_MN<Produkt, SestavaProdukt, Produkt> Create_ListSestavaProdukt(Produkt produktSrc)
        {
            // In the factory the first argument is this product (the bundle) and the second is the
            // added item.
            return ComboManager.AddSlaveObjectListJoinMN<SestavaProdukt, Produkt>(
                produktSrc.Kids_SestavyProdukty_ProduktPolozka,
                (sestava, polozka) => new SestavaProdukt(sestava, polozka));
        }

        public override SestavaProdukt[] Kids_SestavyProdukty_ProduktPolozka
        {
            get { return ListSestavaProdukt.SlaveObjects; }
        }

        public Produkt[] Sestava
        {
            get { return ListSestavaProdukt.OuterObjects; }
        }

        public void AddSestava(Produkt produktPolozka)
        {
            ListSestavaProdukt.AddOuterSmart(produktPolozka);
        }

        public void RemoveSestava(Produkt produktPolozka)
        {
            ListSestavaProdukt.RemoveOuterSmart(produktPolozka);
        }
        #endregion
        #region URL
        /// <summary>
        /// Cached 1:1 reference to the product URL, kept in step with UrlID.
        /// </summary>
        private CachedProperty<ComboReference<Produkt, UrlCombo>> _UrlComboRef;

        private ComboReference<Produkt, UrlCombo> UrlComboRef
        {
            get { return _UrlComboRef.GetValue(() => Create_UrlComboRef(ProduktSrc, DuplicateRequested)); }
        }

        private ComboReference<Produkt, UrlCombo> Create_UrlComboRef(Produkt produktSrc, bool bDuplicate)
        {
            // The source URL is wrapped with UrlCombo.Create; the callback writes its ID into
            // UrlID, or 0 when the URL is cleared.
            return ComboManager.AddReferencedObject_11(
                this,
                UrlCombo.Create(produktSrc.Url),
                (master, url) => master.UrlID = url?.ID ?? 0,
                bDuplicate);
        }

        public UrlCombo UrlCombo
        {
            get { return UrlComboRef.ReferencedObject; }
            set { if (UrlComboRef != null) UrlComboRef.ReferencedObject = value; }
        }

        /// <summary>
        /// Setting a plain Url wraps it with UrlCombo.Create before it reaches the reference.
        /// </summary>
        public override Url Url
        {
            get { return this.UrlCombo; }
            set { this.UrlCombo = UrlCombo.Create(value); }
        }

        /// <summary>
        /// Reading gives null when there is no URL object. Writing creates a new product-type
        /// UrlCombo when none exists, and otherwise only changes the existing object's URL text.
        /// </summary>
        public override string URL
        {
            get { return this.UrlCombo?.URL; }
            set
            {
                if (this.UrlCombo == null) this.UrlCombo = new UrlCombo(UrlType.EType.Produkt, value, DataSource);
                else this.UrlCombo.URL = value;
            }
        }
        #endregion URL
        #region VerzeProduktu
        /// <summary>
        /// Cached 1:N list of product versions wrapped as VerzeProduktuCombo.
        /// </summary>
        private CachedProperty<ComboList_1N<Produkt, VerzeProduktuCombo>> _ListVerzeProduktu;

        private ComboList_1N<Produkt, VerzeProduktuCombo> ListVerzeProduktu
        {
            get { return _ListVerzeProduktu.GetValue(() => Create_ListVerzeProduktu(ProduktSrc)); }
        }

        private ComboList_1N<Produkt, VerzeProduktuCombo> Create_ListVerzeProduktu(Produkt produktSrc)
        {
            // Each source version is wrapped through CreateVerzeProduktuCombo, which always passes
            // false and this combo as owner.
            var arrVerzeProduktuCombo = produktSrc.Kids_VerzeProduktu.Select(CreateVerzeProduktuCombo).ToArray();
            return ComboManager.AddSlaveObjectList(arrVerzeProduktuCombo);
        }

        private VerzeProduktuCombo CreateVerzeProduktuCombo(VerzeProduktu verze)
        {
            return new VerzeProduktuCombo(verze, false, this);
        }

        public override VerzeProduktu[] Kids_VerzeProduktu
        {
            get { return ListVerzeProduktu.SlaveObjects; }
        }

        public VerzeProduktuCombo[] VerzeCombo
        {
            get { return ListVerzeProduktu.SlaveObjects; }
        }

        /// <summary>
        /// Creates an empty version on the same data source, adds it and returns the added combo.
        /// </summary>
        public VerzeProduktuCombo CreateVerze()
        {
            return ListVerzeProduktu.AddSlave(new VerzeProduktuCombo(DataSource, false, this));
        }

        public void RemoveVerze(VerzeProduktuCombo verze)
        {
            ListVerzeProduktu.RemoveSlave(verze);
        }
        #endregion VerzeProduktu

        /// <summary>
        /// Public constructor: wraps an existing product for editing, without duplication.
        /// </summary>
        public ProduktCombo(Produkt produktSrc)
            : this(produktSrc, false)
        {
        }

        public override void UpdateSmart()
        {
            // upravime URL produktu pokud se jedna o novy element nebo je-li URL prazdne
            if (UrlCombo == null) URL = Url.EnsureUrlIsValidStatic(DataSource, Nazev);
            else if (UrlCombo.URL.IsEmpty()) UrlCombo.URL = Url.EnsureUrlIsValidStatic(DataSource, Nazev);

            // Renumbers the order of the extra images; the helper's name says it also updates
            // links already inserted.
            ProduktImage.NormalizePoradiAndUpdateIfAlreadyInserted(DalsiObrazky);

            // Runs last, so the URL and image order set above are part of the stored state.
            ComboManager.UpdateSmart();
        }

        public override void DeleteSmart()
        {
            // The parts are handed to ComboManager when first read; read them all so that they are deleted with the product.
            _ = new object[] { UrlComboRef, EditableContentRef, NakupniCenaComboRef, DoporucenaCenaComboRef, CenaExComboRef, ListVerzeProduktu, ListProduktVariantaCombo,
                ListInfoHodnotyProduktu, ListProduktKategorie, ListSestavaProdukt, ListProduktImage, ListProduktDoplnek, ListProduktPribuzny, ListProduktTypDopravy };
            // Deletes whatever ComboManager holds, which after the reads above includes every part
            // of the product.
            ComboManager.DeleteSmart();
        }

        /// <summary>
        /// Two combos are equal when their managers are, so equality covers all registered parts
        /// and not only the product fields.
        /// </summary>
        public bool EqualsCombo(ProduktCombo b)
        {
            return ComboManager.Equals(b.ComboManager);
        }

        /// <summary>
        /// Returns a new non-duplicating combo whose source is this combo, so its parts are built
        /// by reading this combo's current state.
        /// </summary>
        public ProduktCombo StoredValueCombo()
        {
            return new ProduktCombo(this);
        }

        /// <summary>
        /// Passes the duplicate flag, so the constructor builds every part from this combo in
        /// duplicate mode.
        /// </summary>
        public override Produkt Duplicate()
        {
            return new ProduktCombo(this, true);
        }

        ProduktCombo IHasStoredValue<ProduktCombo>.StoredValue()
        {
            return new ProduktCombo(this);
        }

        /// <summary>
        /// Always false, so, following the summary of PrizpusobInfoHodnotyTypuProduktu, callers
        /// have no version matching to do after its changes.
        /// </summary>
        public override bool ProverVerzePoZmeneTypuVlastnosti()
        {
            return false;
        }

        /// <summary>
        /// Metoda prida nove InfoHodnoty podle typu produktu anebo odstrani ty, ktere typu produktu neodpovidaji. Pokud jsou neco odstraneny nebo pridany, je mozne, ze je treba zkontrolovat ProverVerzePoZmeneTypuVlastnosti, pokud tato metoda vraci true, je treba provest MatchVerzeAccordingToVyznam
        /// </summary>
        public void PrizpusobInfoHodnotyTypuProduktu()
        {
            // Without a product type there is no list of wanted properties, so the info values
            // stay as they are.
            if (TypProduktu == null) return;

            // Compares property sets by ID. A value whose property the type does not list is
            // removed, and a blank value is added for each listed property that has none. For
            // example, with wanted IDs {1, 2} and current {2, 3}, the value for 3 is removed and
            // an empty value for 1 is added. The outer array is read once before these changes.
            var hodnotaCombo = ListInfoHodnotyProduktu.OuterObjects;
            var vlastChtene = new Mnozina<Vlastnost>(TypProduktu.VlastnostiInfoHodnot, a => a.ID);
            var vlastAktualni = new Mnozina<Vlastnost>(hodnotaCombo.Select(a => a.Vlastnost), a => a.ID);

            foreach (var vlast in vlastAktualni.ThatIsNotIn(vlastChtene, a => a.ID))
            {
                var hodnota = hodnotaCombo.FirstOrDefault(a => a.Vlastnost.ID == vlast.ID);
                if (hodnota != null) ListInfoHodnotyProduktu.RemoveOuterSmart(hodnota);
            }

            // pridame nove Hodnota
            foreach (Vlastnost vlast in vlastChtene.ThatIsNotIn(vlastAktualni, a => a.ID))
            {
                // A new Hodnota holds only the property; its value stays unset until
                // SetInfoHodnota is called.
                Hodnota hodnota = new Hodnota(vlast);
                HodnotaCombo hodnotaCombo2 = CreateHodotaCombo(hodnota);
                ListInfoHodnotyProduktu.AddOuterSmart(hodnotaCombo2);
            }
        }

        /// <summary>
        /// ProduktSrc and DuplicateRequested are set before ComboManager is built, because
        /// GetLangSpec and every lazy creator read them.
        /// </summary>
        private ProduktCombo(Produkt produktSrc, bool bDuplicate)
            : base(produktSrc.DataSource)
        {
            this.ProduktSrc = produktSrc;
            this.DuplicateRequested = bDuplicate;
            // GetLangSpec is passed as a delegate, so ComboManager decides when the source
            // language versions are read.
            ComboManager = new ComboManagerLang<Produkt, ProduktLangSpecCombo, IProduktLangSpecData>(this, produktSrc, GetLangSpec, bDuplicate);

            // When duplicating, every part is read here, while the source can still be read, so
            // each one is built and registered in duplicate mode; without this, unread parts would
            // not be created for the copy.
            if (bDuplicate)
            {
                #region Vygeneruj duplikaty
                {
                    var a = UrlComboRef;
                    var b = EditableContentRef;
                    var c = NakupniCenaComboRef;
                    var d = DoporucenaCenaComboRef;
                    var e = CenaExComboRef;
                    var f = ListVerzeProduktu;
                    var g = ListProduktVariantaCombo;
                    var h = ListInfoHodnotyProduktu;
                    var i = ListProduktKategorie;
                    var j = ListSestavaProdukt;
                    var k = ListProduktImage;
                    var l = ListProduktDoplnek;
                    var m = ListProduktPribuzny;
                    var n = ListProduktTypDopravy;
                }
                #endregion
            }

            // Aligns info values with the product type on every construction; this also builds the
            // info-value list if a type is set.
            PrizpusobInfoHodnotyTypuProduktu();
        }

        private ProduktLangSpecCombo[] GetLangSpec()
        {
            // Each source language version is kept or duplicated according to DuplicateRequested,
            // then wrapped with this combo as owner.
            return ProduktSrc.Kids_ProduktyLangSpecs.Select(a => ProduktLangSpecCombo.Create(this, a.KeepOrDuplicate(DuplicateRequested), DuplicateRequested)).ToArray();
        }

        /// <summary>
        /// Replaces the category set with the given array by applying only the differences, so
        /// links to categories in both sets are kept. For example, current {A, B} and new {B, C}
        /// removes A and adds C. A null array counts as empty, so every category is removed.
        /// </summary>
        public void ImportKategorie(Kategorie[] arrKategorie, bool bAktivujNeaktivniKategorie)
        {
            if (arrKategorie == null) arrKategorie = new Kategorie[0];

            var difference = ListProduktKategorie.OuterObjects.AnalyzeDifferences(arrKategorie);
            foreach (Kategorie kategorie in difference.InAOnly)
                this.RemoveKategorie(kategorie);
            foreach (Kategorie kategorie in difference.InBOnly)
                this.AddKategorie(kategorie);

            // When requested, calls ZobrazitAzDoRootu on each category in the imported array,
            // including ones that were already linked.
            if (bAktivujNeaktivniKategorie)
            {
                foreach (var kategorie in arrKategorie)
                    kategorie.ZobrazitAzDoRootu();
            }
        }

        /// <summary>
        /// Assigns the new type only when its ID differs from the current TypProduktuID; this
        /// method does not call PrizpusobInfoHodnotyTypuProduktu.
        /// </summary>
        public void SetTypProduktu(TypProduktu typProduktuNew)
        {
            if (TypProduktuID == typProduktuNew.ID) return;

            TypProduktu = typProduktuNew;
        }
    }
}
