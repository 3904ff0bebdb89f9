/*
 * Wraps a Priloha with its Url and its language-specific PrilohaLangSpec objects, so they can be
 * edited, saved and deleted as one unit through a ComboManagerLang. The constructor keeps the
 * source and the duplicating flag, then builds the manager and registers the Url reference. The
 * manager reads the source's language objects through GetSrcLangSpecObjects, each wrapped in a
 * PrilohaLangSpecCombo that points back to this combo. UpdateSmart and DeleteSmart pass the work
 * to the manager.
 */
using FentaNex.Collections.Generic;
using FentaNex.Sys;
using System;
using System.Linq;

namespace ME.EShop.DataEx
{
    public class PrilohaCombo : Priloha,
        IObjectComboLang<Priloha, PrilohaLangSpecCombo, IPrilohaLangSpecData>
    {
        public ComboManagerLang<Priloha, PrilohaLangSpecCombo, IPrilohaLangSpecData> ComboManager { get; set; }

        private ComboReference<Priloha, UrlCombo> UrlComboRef;
        /// <summary>
        /// Kept because GetSrcLangSpecObjects runs later, whenever the manager first builds its
        /// language list.
        /// </summary>
        private readonly Priloha PrilohaSrc;
        private readonly bool DuplicatingRequest;


        public static PrilohaCombo Create(Priloha priloha) => new PrilohaCombo(priloha, false);

        public static PrilohaCombo CreateNew(Common.IDataManager dataSource)
        {
            var priloha = new Priloha(dataSource);
            return Create(priloha);
        }

        private void CreateComboManager(Priloha prilohaSrc, bool bDuplicating) =>
            ComboManager = new ComboManagerLang<Priloha, PrilohaLangSpecCombo, IPrilohaLangSpecData>(this, prilohaSrc, GetSrcLangSpecObjects, bDuplicating);

        /// <summary>
        /// Each source language object is wrapped with this combo as its parent, using the same
        /// duplicating flag as this combo.
        /// </summary>
        private PrilohaLangSpecCombo[] GetSrcLangSpecObjects() => PrilohaSrc.Kids_PrilohaLangSpec.Select(a => PrilohaLangSpecCombo.Create(this, a, DuplicatingRequest)).ToArray();


        public override Url Url
        {
            get => UrlComboRef.ReferencedObject;
            // Url wraps any value in a new UrlCombo, while the UrlCombo setter below stores the
            // given wrapper as it is.
            set => UrlComboRef.ReferencedObject = UrlCombo.Create(value, false);
        }

        public UrlCombo UrlCombo
        {
            get => UrlComboRef.ReferencedObject;
            set => UrlComboRef.ReferencedObject = value;
        }
        private void CreateUrlComboRef(Priloha pageSrc, bool bDuplicating)
        {
            // A source without a Url gets a new Url of type Priloha, so the reference always holds
            // an object.
            var srcUrl = pageSrc.Url ?? new Url(UrlType.EType.Priloha, DataSource);
            UrlComboRef = ComboManager.AddReferencedObject_11(this, UrlCombo.Create(srcUrl, bDuplicating), (master, url) => master.UrlID = url.ID, bDuplicating);
        }


        public override PrilohaLangSpec[] Kids_PrilohaLangSpec => this.ComboManager.LangSpecObjects;
        /// <summary>
        /// Removes by the combo's Language, not by the object itself, so any version for that
        /// language is removed.
        /// </summary>
        public void RemoveLangSpec(PrilohaLangSpecCombo langSpecCombo) => ComboManager.RemoveLanguageVersion(langSpecCombo.Language);


        private PrilohaCombo(Priloha prilohaSrc, bool bDuplicating)
            : base(prilohaSrc.DataSource)
        {
            // These two fields are set before the manager is created, because when duplicating the
            // manager calls GetSrcLangSpecObjects inside its constructor.
            PrilohaSrc = prilohaSrc;
            DuplicatingRequest = bDuplicating;

            if (bDuplicating) DuplicatingCleanup();

            CreateComboManager(prilohaSrc, bDuplicating);
            // Must follow CreateComboManager, since it registers the Url reference with the
            // manager.
            CreateUrlComboRef(prilohaSrc, bDuplicating);
        }


        public override void UpdateSmart()
        {
            ComboManager.UpdateSmart();
        }
        public override void DeleteSmart() => ComboManager.DeleteSmart();

        public bool EqualsCombo(PrilohaCombo b) => ComboManager.Equals(b.ComboManager);

        /// <summary>
        /// Builds a plain copy from this combo's current state, not a duplicate.
        /// </summary>
        public PrilohaCombo StoredValueCombo() => new PrilohaCombo(this, false);
    }
}
