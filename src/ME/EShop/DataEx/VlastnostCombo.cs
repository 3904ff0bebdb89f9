/*
 * Represents a Vlastnost being edited together with its language versions and its
 * HodnotaVyctovaCombo values, with saving, deleting and comparison handled by a ComboManagerLang
 * built over the source Vlastnost. Instances come from CreateFromData or CreateNew; the private
 * constructor keeps the source, refuses duplication, and registers the value wrappers as a slave
 * list of the manager. UpdateSmart and DeleteSmart go straight to the manager, and
 * StoredValueCombo rebuilds a combo from the kept source for EqualsCombo.
 */
using System;
using System.Linq;
using FentaNex.Sys;

namespace ME.EShop.DataEx
{
    public class VlastnostCombo : Vlastnost, IObjectComboLang<Vlastnost, VlastnostLangSpec, IVlastnostLangSpecData>, IHasNazev
    {
        public ComboManagerLang<Vlastnost, VlastnostLangSpec, IVlastnostLangSpecData> ComboManager { get; set; }

        readonly Vlastnost VlastnostSrc;

        /// <summary>
        /// Language versions come from the manager's LangSpecObjects, not from the base class, and
        /// the combo reports itself as the master language object.
        /// </summary>
        public override VlastnostLangSpec[] Kids_VlastnostiLangSpecs { get { return ComboManager.LangSpecObjects; } }

        public override ILangObject MasterLangVersion { get { return this; } }

        public override ILangObject[] SlaveLangSpec { get { return Kids_VlastnostiLangSpecs; } }

        public override ILangObject CreateLanguageVersionAndInsert(Language lang, bool bNastavHodnoty)
        {
            // The manager creates the language version, using CreateLangSpec as its factory.
            return ComboManager.CreateLanguageVersion(lang, CreateLangSpec);
        }

        public HodnotaVyctovaCombo[] HodnotyVyctoveComba { get { return ListHodnotyVyctoveComba.SlaveObjects; } }

        /// <summary>
        /// Passing true always ends in ExceptionBadRequest from the constructor, so only false
        /// yields a combo.
        /// </summary>
        public static VlastnostCombo CreateFromData(Vlastnost vlastnost, bool bDuplicating)
        {
            return new VlastnostCombo(vlastnost, bDuplicating);
        }

        public static VlastnostCombo CreateNew(ME.EShop.Common.IDataManager dataSource)
        {
            Vlastnost vlastnost = new Vlastnost(dataSource);
            return CreateFromData(vlastnost, false);
        }

        public override void UpdateSmart()
        {
            ComboManager.UpdateSmart();
        }

        public override void DeleteSmart()
        {
            ComboManager.DeleteSmart();
        }

        public bool EqualsCombo(VlastnostCombo b)
        {
            // Equality is left to the two managers; a null b throws NullReferenceException.
            return ComboManager.Equals(b.ComboManager);
        }

        /// <summary>
        /// Builds a fresh combo from the stored source data, used as the comparison baseline for
        /// EqualsCombo.
        /// </summary>
        public VlastnostCombo StoredValueCombo()
        {
            return new VlastnostCombo(VlastnostSrc, false);
        }

        public void RemoveLangSpec(VlastnostLangSpec langSpecCombo)
        {
            // Removal goes by Language, not by the exact object passed.
            ComboManager.RemoveLanguageVersion(langSpecCombo.Language);
        }


        public void AddHodnotaVyctovaCombo(HodnotaVyctovaCombo hvCombo)
        {
            ListHodnotyVyctoveComba.AddSlave(hvCombo);
        }

        public void RemoveHodnotaVyctovaCombo(HodnotaVyctovaCombo hvCombo)
        {
            ListHodnotyVyctoveComba.RemoveSlave(hvCombo);
        }

        ComboList_1N<Vlastnost, HodnotaVyctovaCombo> ListHodnotyVyctoveComba { get; }

        #region Private
        private VlastnostCombo(Vlastnost vlastnostSrc, bool bDuplicating)
            : base(vlastnostSrc.DataSource)
        {
            VlastnostSrc = vlastnostSrc;

            // The duplication check runs after VlastnostSrc is stored but before the manager is
            // built.
            if (bDuplicating) throw new ExceptionBadRequest("Vlastnost duplikovat nebudeme", true);

            // GetLangSpecs is passed as a delegate, so the manager reads the source's language
            // versions through it.
            ComboManager = new ComboManagerLang<Vlastnost, VlastnostLangSpec, IVlastnostLangSpecData>(this, vlastnostSrc, GetLangSpecs, bDuplicating);


            VlastnostLangSpec[] arrVlastnostiLT = base.Kids_VlastnostiLangSpecs.ToArray();

            // Each base.Kids_HodnotyVyctove entry is wrapped in a HodnotaVyctovaCombo, and the
            // manager keeps them as the slave list that AddHodnotaVyctovaCombo and
            // RemoveHodnotaVyctovaCombo edit.
            HodnotaVyctovaCombo[] arrListHodnotyVyctovych = base.Kids_HodnotyVyctove.Select(a => new HodnotaVyctovaCombo(a, bDuplicating)).ToArray();


            ListHodnotyVyctoveComba = ComboManager.AddSlaveObjectList<HodnotaVyctovaCombo>(arrListHodnotyVyctovych);
        }


        private VlastnostLangSpec[] GetLangSpecs()
        {
            return VlastnostSrc.Kids_VlastnostiLangSpecs.ToArray();

        }
        private VlastnostLangSpec CreateLangSpec(Language language)
        {
            // Each new version is owned by this combo, with only Language set here.
            return new VlastnostLangSpec(this, null, false) { Language = language };
        }
        #endregion Private
    }
}
