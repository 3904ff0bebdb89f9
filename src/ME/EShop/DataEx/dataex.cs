/*
 * Wraps stored eshop entities (property values, enumerated property values, payment types and
 * product value links) in combo objects that route saving, deleting and language-variant handling
 * through a shared combo manager. Each combo constructor takes a source object and a duplicate
 * flag and hands both to a ComboManager or ComboManagerLang. Language-aware combos pass a delegate
 * that reads the source's language specs, and afterwards expose the manager's own list. Clone and
 * Duplicate build a new combo over the current one and differ only in that flag. Static helpers at
 * the end map enum values to column names and Czech labels.
 */
using System;
using System.Diagnostics;
using System.Linq;
using FentaNex.Sys;
using FentaNex.Collections.Generic;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
    [DebuggerDisplay("{DebugText}")]
    public class HodnotaCombo : Hodnota,
        IHasClone<HodnotaCombo>,
        IComboMaster<HodnotaCombo>,
        IHasStoredValue<HodnotaCombo>,
        IHasDuplicate<HodnotaCombo>,
        ICombo<HodnotaCombo>
    {

        /// <summary>
        /// Alias for the inherited Vlastnost, so code that treats this value as a combo slave can
        /// read or replace the owning property.
        /// </summary>
        public Vlastnost JoinedMaster { get => this.Vlastnost; set => this.Vlastnost = value; }

        public bool JeVyctova => true;


        /// <summary>
        /// Returns null for a null source instead of throwing, so optional values can be wrapped
        /// without a separate null check.
        /// </summary>
        public static HodnotaCombo CreateOrNull(Hodnota hodnota,  bool bDuplicating)
        {
            if (hodnota != null)
                return new HodnotaCombo(hodnota,  bDuplicating);
            else
                return null;
        }

        /// <summary>
        /// Builds a plain Hodnota from the property and raw value first, then wraps it like any
        /// other source.
        /// </summary>
        public HodnotaCombo(Vlastnost vlastnost, object objValue, bool bDuplicating = false) : this(new Hodnota(vlastnost, objValue), bDuplicating)
        {

        }

        public HodnotaCombo(IDataManager dataSource) : this(new Hodnota(dataSource), false)
        {

        }

        /// <summary>
        /// A null source fails already when the base call reads its DataSource; a non-null source
        /// whose VlastnostID is 0 is rejected only after the base constructor has run.
        /// </summary>
        public HodnotaCombo(Hodnota hodnotaSrc,  bool bDuplicating = false) : base(hodnotaSrc.DataSource)
        {
            this.HodnotaSrc = hodnotaSrc;
            if (hodnotaSrc.VlastnostID == 0)
                throw new ArgumentNullException();

            this.Duplicating = bDuplicating;
            // The manager receives GetLangSpecs as a delegate rather than a list, so it reads the
            // source's language specs when it needs them.
            this.ComboManager = new ComboManagerLang<Hodnota, HodnotaLangSpec, IHodnotaLangSpecData>(this, hodnotaSrc, this.GetLangSpecs, bDuplicating);
        }

        #region Code

        #region Region_Hodnota

        private readonly Hodnota HodnotaSrc;

        /// <summary>
        /// Reads the source's specs, not this combo's, because this combo's Kids_HodnotyLangSpecs
        /// returns the manager's list. When the source is itself a combo, as in Clone or Duplicate,
        /// this call therefore yields that combo's manager list.
        /// </summary>
        private HodnotaLangSpec[] GetLangSpecs()
        {
            return this.HodnotaSrc.Kids_HodnotyLangSpecs;
        }

        public void CopyTo(HodnotaCombo obj)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region Region_Override

        /// <summary>
        /// The new combo uses this combo as its source with the duplicating flag set, so its
        /// manager starts from this combo's current state and language specs.
        /// </summary>
        override public Hodnota Duplicate()
        {
            return new HodnotaCombo(this, true);
        }

        /// <summary>
        /// Same construction as Duplicate but with the flag false; the result shares this combo as
        /// its source.
        /// </summary>
        public HodnotaCombo Clone()
        {
            return new HodnotaCombo(this, false);
        }


        /// <summary>
        /// Builds exactly what Clone builds.
        /// </summary>
        public HodnotaCombo StoredValueCombo()
        {
            return new HodnotaCombo(this, false);
        }

        /// <summary>
        /// Saving is delegated entirely to the manager, which holds the master and its language
        /// specs.
        /// </summary>
        override public void UpdateSmart()
        {
            this.ComboManager.UpdateSmart();
        }

        override public void DeleteSmart()
        {
            this.ComboManager.DeleteSmart();
        }



        /// <summary>
        /// The manager creates the language version and calls CreateLangSpec below to build the new
        /// spec object for the requested language.
        /// </summary>
        override public ILangObject CreateLanguageVersionAndInsert(Language lang, bool bNastavHodnoty)
        {
            return this.ComboManager.CreateLanguageVersion(lang, this.CreateLangSpec);
        }

        /// <summary>
        /// The spec is located by its Language, so the object passed in only needs to carry the
        /// right language.
        /// </summary>
        public void RemoveLangSpec(HodnotaLangSpec hvLangSpec)
        {
            this.ComboManager.RemoveLanguageVersion(hvLangSpec.Language);
        }

        #endregion


        #region Region_Implementation
        /// <summary>
        /// After construction this list comes from the manager, so added or removed language
        /// versions show here before anything is saved.
        /// </summary>
        override public HodnotaLangSpec[] Kids_HodnotyLangSpecs => this.ComboManager.LangSpecObjects;

        /// <summary>
        /// The combo acts as its own master language version, and its specs are the slave versions.
        /// </summary>
        override public ILangObject MasterLangVersion => this;

        override public ILangObject[] SlaveLangSpec => this.Kids_HodnotyLangSpecs;

        #endregion



        #region CreateLangSpec method
        /// <summary>
        /// Equality is decided by the two managers; passing null throws a NullReferenceException
        /// when b.ComboManager is read.
        /// </summary>
        public bool EqualsCombo(HodnotaCombo b)
        {
            return this.ComboManager.Equals(b.ComboManager);
        }

        private ComboManagerLang<Hodnota, HodnotaLangSpec, IHodnotaLangSpecData> ComboManager { get; set; }
        /// <summary>
        /// Creates a fresh spec on the same data source and sets its Language at once, so the
        /// manager receives a spec already bound to the requested language.
        /// </summary>
        private HodnotaLangSpec CreateLangSpec(Language language)
        {
            return new HodnotaLangSpec(this.DataSource) { Language = language };
        }
        #endregion

        #endregion
        public bool Duplicating { get; }

        #region IHasDuplicate<HodnotaCombo> Members

        HodnotaCombo IHasDuplicate<HodnotaCombo>.Duplicate()
        {
            return new HodnotaCombo(this, true);
        }
        #endregion


        #region IHasStoredValue<HodnotaCombo> Members

        /// <summary>
        /// Takes the inherited StoredValue result and wraps it in a new non-duplicating combo.
        /// </summary>
        HodnotaCombo IHasStoredValue<HodnotaCombo>.StoredValue()
        {

            return new HodnotaCombo(this.StoredValue(), false);
        }

        #endregion

    }



    #region HodnotaVyctovaCombo
    /// <summary>
    /// Enumerated-value counterpart of HodnotaCombo, using the same manager pattern over
    /// HodnotaVyctova and its language specs.
    /// </summary>
    public class HodnotaVyctovaCombo : HodnotaVyctova,

        IHasClone<HodnotaVyctovaCombo>,
        IHasDuplicate<HodnotaVyctovaCombo>,
        IHasCopyTo<HodnotaVyctovaCombo>,
        IHasClone<IHodnotaShell>, IHodnotaShell,
        IComboSlave<Vlastnost, HodnotaVyctovaCombo>,
        IObjectComboLang<HodnotaVyctova, HodnotaVyctovaLangSpec, IHodnotaVyctovaLangSpecData>
    {

        public Vlastnost JoinedMaster { get => this.Vlastnost; set => this.Vlastnost = value; }

        public bool JeVyctova => true;


        /// <summary>
        /// Unlike HodnotaCombo this manager is public and settable, as the IObjectComboLang
        /// interface this class implements exposes it.
        /// </summary>
        public ComboManagerLang<HodnotaVyctova, HodnotaVyctovaLangSpec, IHodnotaVyctovaLangSpecData> ComboManager
        {
            get;
            set;
        }

        public static HodnotaVyctovaCombo CreateOrNull(HodnotaVyctova hodnotaVyctova,  bool bDuplicating)
        {
            if (hodnotaVyctova != null)
                return new HodnotaVyctovaCombo(hodnotaVyctova, bDuplicating);
            else
                return null;
        }

        /// <summary>
        /// Passing null fails in the base call when DataSource is read; no check is made on
        /// VlastnostID here.
        /// </summary>
        public HodnotaVyctovaCombo(HodnotaVyctova hodnotaVyctovaSrc,  bool bDuplicating) : base(hodnotaVyctovaSrc.DataSource)
        {
            this.HodnotaVyctovaSrc = hodnotaVyctovaSrc;
            this.ComboManager = new ComboManagerLang<HodnotaVyctova, HodnotaVyctovaLangSpec, IHodnotaVyctovaLangSpecData>(this, hodnotaVyctovaSrc, this.GetLangSpecs, bDuplicating);
        }


        #region Code

        #region Region_HodnotaVyctova

        private readonly HodnotaVyctova HodnotaVyctovaSrc;

        /// <summary>
        /// Reads the source's enumerated specs; the overridden Kids_HodnotyVyctoveLangSpecs on this
        /// class returns the manager's list instead.
        /// </summary>
        private HodnotaVyctovaLangSpec[] GetLangSpecs()
        {
            return this.HodnotaVyctovaSrc.Kids_HodnotyVyctoveLangSpecs;
        }

        public HodnotaVyctovaCombo Clone()
        {
            return new HodnotaVyctovaCombo(this, false);
        }


        /// <summary>
        /// Builds the same non-duplicating copy as Clone.
        /// </summary>
        public HodnotaVyctovaCombo StoredValueCombo()
        {
            return new HodnotaVyctovaCombo(this, false);
        }


        override public void UpdateSmart()
        {
            this.ComboManager.UpdateSmart();
        }

        override public void DeleteSmart()
        {
            this.ComboManager.DeleteSmart();
        }

        /// <summary>
        /// Delegates to the manager, which uses CreateLangSpec below as the factory for the new
        /// language spec.
        /// </summary>
        override public ILangObject CreateLanguageVersionAndInsert(Language lang, bool bNastavHodnoty)
        {
            return this.ComboManager.CreateLanguageVersion(lang, this.CreateLangSpec);
        }

        /// <summary>
        /// The spec is removed by its Language, not by object identity.
        /// </summary>
        public void RemoveLangSpec(HodnotaVyctovaLangSpec hvLangSpec)
        {
            this.ComboManager.RemoveLanguageVersion(hvLangSpec.Language);
        }
        #endregion


        #region Region_Implementation
        override public HodnotaVyctovaLangSpec[] Kids_HodnotyVyctoveLangSpecs => this.ComboManager.LangSpecObjects;

        override public ILangObject MasterLangVersion => this;

        override public ILangObject[] SlaveLangSpec => this.Kids_HodnotyVyctoveLangSpecs;
        #endregion



        #region CreateLangSpec method
        public bool EqualsCombo(HodnotaVyctovaCombo b)
        {
            return this.ComboManager.Equals(b.ComboManager);
        }

        /// <summary>
        /// Returns a new spec on this combo's data source.
        /// </summary>
        private HodnotaVyctovaLangSpec CreateLangSpec(Language language)
        {
            return new HodnotaVyctovaLangSpec(this.DataSource);
        }
                #endregion 
        #endregion  

        public void CopyTo(HodnotaVyctovaCombo obj)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Lets callers holding only an IHodnotaShell get a typed clone through the public Clone.
        /// </summary>
        IHodnotaShell IHasClone<IHodnotaShell>.Clone()
        {
            return this.Clone();
        }
        HodnotaVyctovaCombo IHasDuplicate<HodnotaVyctovaCombo>.Duplicate()
        {
            return new HodnotaVyctovaCombo(this, true);
        }
    }

    #endregion


    /// <summary>
    /// Payment type combo whose manager also owns a list of special payment types kept as slaves of
    /// this master.
    /// </summary>
    public class TypPlatbyCombo : TypPlatby,
        IComboWithSlaveList<TypPlatbyCombo, TypPlatby>,
        IHasClone<TypPlatbyCombo>,
        ICombo<TypPlatby>
    {

        private ComboManager<TypPlatby> ComboManager { get; }

        private ComboList_1N<TypPlatby, TypPlatbySpecialni> ListTypyPlatbySpecialni { get; }

        /// <summary>
        /// Reads from the combo list, so special types added or removed through this combo appear
        /// here.
        /// </summary>
        public override TypPlatbySpecialni[] Kids_TypyPlatbySpecialni
        { get => this.ListTypyPlatbySpecialni.SlaveObjects; }

        public TypPlatbySpecialni[] SpecialniTypyPlatby { get => this.Kids_TypyPlatbySpecialni; }



        TypPlatbyCombo IHasClone<TypPlatbyCombo>.Clone()
        => new TypPlatbyCombo(this, false);

        public TypPlatbyCombo CloneMe()
        => new TypPlatbyCombo(this, false);


        /// <summary>
        /// The manager must exist before AddSlaveObjectList is called on it. The source's special
        /// types are sorted ascending by PoradiVyhodnoceni before being handed to the list, so the
        /// slave list starts in evaluation order.
        /// </summary>
        public TypPlatbyCombo(TypPlatby typPlatby, bool bDuplicate) : base(typPlatby.DataSource)
        {
            this.ComboManager = new ComboManager<TypPlatby>(this, typPlatby, bDuplicate);


            this.ListTypyPlatbySpecialni = this.ComboManager.AddSlaveObjectList(typPlatby.Kids_TypyPlatbySpecialni.GetSortAsc(a => a.PoradiVyhodnoceni));
        }

        /// <summary>
        /// Clone, CloneMe and the explicit IHasClone Clone all build the same non-duplicating copy.
        /// </summary>
        public override TypPlatby Clone()
        => new TypPlatbyCombo(this, false);

        public override TypPlatby Duplicate()
        => new TypPlatbyCombo(this, true);

        public override void DeleteSmart()
        {
            this.ComboManager.DeleteSmart();
        }
        public override void UpdateSmart()
        {
            this.ComboManager.UpdateSmart();
        }

        /// <summary>
        /// The new item's PoradiVyhodnoceni is set from the current count before it is added; with
        /// three special types already listed it gets 4, placing it last.
        /// </summary>
        public void AddSpecialniTypDopravy(TypPlatbySpecialni typPlatbySpecialni)
        {
            typPlatbySpecialni.PoradiVyhodnoceni = this.ListTypyPlatbySpecialni.SlaveObjects.Length + 1;
            this.ListTypyPlatbySpecialni.AddSlave(typPlatbySpecialni);
        }

        public void RemoveSpecialniTypDopravy(TypPlatbySpecialni typPlatbySpecialni)
        {
            this.ListTypyPlatbySpecialni.RemoveSlave(typPlatbySpecialni);
        }
    }


    #region Extensions
    public static class TypVlastnosti_ETyp_Extensions
    {
        /// <summary>
        /// Maps each property type to the Hodnota property that stores its value. typEnum shares
        /// HodnotaText with typText, and any other value throws.
        /// </summary>
        public static string GetColumnName(this TypVlastnosti_ETyp typ)
        {
            switch (typ)
            {
                case TypVlastnosti_ETyp.typDecimal:
                    return nameof(Hodnota.HodnotaDec);
                case TypVlastnosti_ETyp.typInteger:
                    return nameof(Hodnota.HodnotaInt);
                case TypVlastnosti_ETyp.typText:
                    return nameof(Hodnota.HodnotaText);
                case TypVlastnosti_ETyp.typDateTime:
                    return nameof(Hodnota.HodnotaDateTime);
                case TypVlastnosti_ETyp.typEnum:
                    return nameof(Hodnota.HodnotaText);
                default:
                    throw new Exception("Nezimplementováno: " + typ.ToString());
            }
        }

        /// <summary>
        /// Display names for property types; unknown values get "----" rather than an exception.
        /// </summary>
        public static string GetNazevEx(this TypVlastnosti_ETyp typ)
        {
            switch (typ)
            {
                case TypVlastnosti_ETyp.typDecimal:
                    return "Desetinné číslo";
                case TypVlastnosti_ETyp.typInteger:
                    return "Celé číslo";
                case TypVlastnosti_ETyp.typText:
                    return "Text";
                case TypVlastnosti_ETyp.typDateTime:
                    return "Datum a čas";
                case TypVlastnosti_ETyp.typEnum:
                    return "Výčet hodnot";
                default:
                    return "----";
            }
        }

        /// <summary>
        /// Reverse of GetNazevEx: "Text" yields typText. First throws InvalidOperationException
        /// when no enum value has a matching name.
        /// </summary>
        public static TypVlastnosti_ETyp GetTypFromNazevEx(string strNazevEx)
        {
            return EnumExt.GetFields<TypVlastnosti_ETyp>().Where(t => t.GetNazevEx() == strNazevEx).First();
        }
    }

    public static class EHlaskaNaVsechnyStrankyTyp_Extension
    {
        /// <summary>
        /// Only None and BlackTextOnYellowBackground have labels; any other value throws
        /// NotImplementedException.
        /// </summary>
        public static string CeskyText(this EHlaskaNaVsechnyStrankyTyp typ)
        {
            switch (typ)
            {
                case EHlaskaNaVsechnyStrankyTyp.None:
                    return "Nezobrazovat";
                case EHlaskaNaVsechnyStrankyTyp.BlackTextOnYellowBackground:
                    return "Černý text na žlutém pozadí";
                default:
                    throw new NotImplementedException();
            }
        }
        public static EHlaskaNaVsechnyStrankyTyp[] GetAll()
        {
            return EnumExt.GetFields<EHlaskaNaVsechnyStrankyTyp>();
        }
    }

    #endregion

    /// <summary>
    /// Combo for the link between a product and a value, holding both ends as references registered
    /// with its manager.
    /// </summary>
    public class InfoHodnotaProduktuCombo :
        InfoHodnotaProduktu,
        IComboSlave<Produkt, InfoHodnotaProduktuCombo>,
        IHasClone<InfoHodnotaProduktuCombo>,
        IHasDuplicate<InfoHodnotaProduktuCombo>
    {


        override public InfoHodnotaProduktu Duplicate()
        {
            return new InfoHodnotaProduktuCombo(this, true);
        }


        private ComboManager<InfoHodnotaProduktu> ComboManager { get; set; }

        /// <summary>
        /// Null input gives null, while a non-null input with a missing Produkt or Hodnota throws
        /// before any combo is built.
        /// </summary>
        public static InfoHodnotaProduktuCombo Create(InfoHodnotaProduktu ihp, bool bDuplicate)
        {
            if (ihp == null)
                return null;
            if (ihp.Produkt == null)
                throw new NullReferenceException();
            if (ihp.Hodnota == null)
                throw new NullReferenceException();

            return new InfoHodnotaProduktuCombo(ihp, bDuplicate);
        }

        /// <summary>
        /// The source's own Produkt must still be non-null even though the produkt argument is the
        /// one passed on to the combo.
        /// </summary>
        public static InfoHodnotaProduktuCombo Create(InfoHodnotaProduktu InfoHodnotaProduktu, Produkt Produkt, bool Duplicate)
        {
            if (InfoHodnotaProduktu != null)
            {
                if (InfoHodnotaProduktu.Produkt == null || InfoHodnotaProduktu.Hodnota == null)
                    throw new NullReferenceException();
                return new InfoHodnotaProduktuCombo(InfoHodnotaProduktu, Produkt, Duplicate);
            }
            return null;
        }

        InfoHodnotaProduktuCombo
            IHasClone<
            InfoHodnotaProduktuCombo>.Clone() => new InfoHodnotaProduktuCombo(this, false);

        /// <summary>
        /// Reads and writes go through the manager's reference, not through a stored field.
        /// </summary>
        public override Produkt Produkt
        {
            get => ProduktReferenced.ReferencedObject;
            set => ProduktReferenced.ReferencedObject = value;
        }

        public override Hodnota Hodnota
        {
            get => HodnotaReferenced.ReferencedObject;
            set => HodnotaReferenced.ReferencedObject = value;
        }

        /// <summary>
        /// The setter stores nothing. Once ComboManager exists it only accepts the current product
        /// ID and throws for any other value; before Init assigns the manager, any value is
        /// ignored.
        /// </summary>
        public override int ProduktID
        {
            get => Produkt.ID;
            set
            {
                if (ComboManager != null)
                    if (Produkt.ID != value)
                        throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Same rule as ProduktID, checked against the referenced Hodnota's ID.
        /// </summary>
        public override int HodnotaID
        {
            get => Hodnota.ID;
            set
            {
                if (ComboManager != null)
                    if (Hodnota.ID != value)
                        throw new NotImplementedException();
            }
        }



        private ComboReference<InfoHodnotaProduktu, Produkt> ProduktReferenced { get; set; }

        private ComboReference<InfoHodnotaProduktu, Hodnota> HodnotaReferenced { get; set; }

        public override void UpdateSmart()
        {
            this.ComboManager.UpdateSmart();
        }

        public override void DeleteSmart()
        {
            this.ComboManager.DeleteSmart();
        }

        /// <summary>
        /// Starts from a new, empty InfoHodnotaProduktu on the product's data source as the source
        /// record.
        /// </summary>
        public InfoHodnotaProduktuCombo(Produkt produkt, Hodnota hodnota, bool bDuplicate = false) : base(produkt.DataSource)
        {
            InfoHodnotaProduktu iprod = new InfoHodnotaProduktu(produkt.DataSource);
            this.Init(iprod, produkt, hodnota, bDuplicate);
        }

        public InfoHodnotaProduktuCombo(InfoHodnotaProduktu infoHodnotaSrc, bool bDuplicate) : base(infoHodnotaSrc.DataSource)
        {
            this.Init(infoHodnotaSrc, infoHodnotaSrc.Produkt, infoHodnotaSrc.Hodnota, bDuplicate);
        }

        public InfoHodnotaProduktuCombo(InfoHodnotaProduktu infoHodnotaSrc, Produkt produkt, bool bDuplicate) : base(infoHodnotaSrc.DataSource)
        {
            this.Init(infoHodnotaSrc, produkt, infoHodnotaSrc.Hodnota, bDuplicate);
        }

        /// <summary>
        /// Both ends must be non-null. The manager is created before the references because they
        /// are registered on it.
        /// </summary>
        private void Init(InfoHodnotaProduktu infoHodnotaSrc, Produkt produkt, Hodnota hodnota, bool bDuplicate)
        {
            if (produkt == null)
                throw new NullReferenceException();
            if (hodnota == null)
                throw new NullReferenceException();

            this.ComboManager = new ComboManager<InfoHodnotaProduktu>(this, infoHodnotaSrc, bDuplicate);

            // The callbacks copy the referenced object's ID into the record, or 0 when the
            // reference is null. Only the Hodnota reference is given the duplicate flag; the
            // Produkt reference gets false in its third argument.
            this.ProduktReferenced = this.ComboManager.AddReferencedObject_N1(this, produkt, false, (InfoHodnotaProduktu master, Produkt prod) => master.ProduktID = prod?.ID ?? 0);
            this.HodnotaReferenced = this.ComboManager.AddReferencedObject_11(this, hodnota, (InfoHodnotaProduktu master, Hodnota hod) => master.HodnotaID = hod?.ID ?? 0, bDuplicate);
        }

        InfoHodnotaProduktuCombo
            IHasDuplicate<InfoHodnotaProduktuCombo>.Duplicate()
        {

            return new InfoHodnotaProduktuCombo(this, true);
        }
    }
    }
