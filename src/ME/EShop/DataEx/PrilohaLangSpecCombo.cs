/*
 * Wraps one language version of a Priloha with its own Url in a combo that has its own
 * ComboManager. The parent PrilohaCombo is set by Create after construction, and Priloha and
 * JoinedMaster read through it. JoinedMasterID maps to PrilohaID, so the parent's language manager
 * can point this object at the parent's ID before saving. Deleting removes this version from the
 * parent's list and then deletes its own managed objects.
 */
using FentaNex.Collections.Generic;
using FentaNex.Sys;
using System;

namespace ME.EShop.DataEx
{
    public class PrilohaLangSpecCombo : PrilohaLangSpec,
        ICombo<PrilohaLangSpecCombo>,
        IComboSlaveLang<Priloha, PrilohaLangSpecCombo>
    {
        private ComboReference<PrilohaLangSpec, UrlCombo> UrlComboRef;
        private ComboManager<PrilohaLangSpec> ComboManager { get; set; }

        public static PrilohaLangSpecCombo Create(PrilohaCombo prilohaCombo, PrilohaLangSpec prilohaLangSpec, bool bDuplicate)
        {
            // PrilohaCombo is assigned in the object initializer, so it is still null while the
            // constructor runs.
            return new PrilohaLangSpecCombo(prilohaLangSpec, bDuplicate) { PrilohaCombo = prilohaCombo };
        }


        private void CreateComboManager(PrilohaLangSpec prilohaLangSpecSrc, bool bDuplicate)
        {
            ComboManager = new ComboManager<PrilohaLangSpec>(this, prilohaLangSpecSrc, bDuplicate);
        }

        public PrilohaCombo PrilohaCombo { get; set; }

        public override Priloha Priloha
        {
            get => PrilohaCombo;
            set => throw new NotImplementedException();
        }


        public Priloha JoinedMaster
        {
            get => Priloha;
            set => throw new NotImplementedException();
        }

        public int JoinedMasterID
        {
            // ComboManagerLang.UpdateSmart writes the master's ID here, which stores it as
            // PrilohaID.
            get => PrilohaID;
            set => PrilohaID = value;
        }


        public UrlCombo UrlCombo
        {
            get => UrlComboRef.ReferencedObject;
            set => UrlComboRef.ReferencedObject = value;
        }
        public override Url Url
        {
            get => UrlCombo;
            // Any Url assigned is wrapped in a new UrlCombo before it is stored in the reference.
            set => UrlCombo = UrlCombo.Create(value, false);
        }
        private void CreateUrlComboRef(PrilohaLangSpec pageLangSpecSrc, bool bDuplicate)
        {
            UrlComboRef = ComboManager.AddReferencedObject_11(this, UrlCombo.Create(pageLangSpecSrc.Url, bDuplicate),
                (master, url) => master.UrlID = url.ID, bDuplicate);
        }


        public PrilohaLangSpecCombo(PrilohaLangSpec prilohaLangSpecSrc, bool bDuplicate)
            : base(prilohaLangSpecSrc.DataSource)
        {
            if (bDuplicate) DuplicatingCleanup();

            // The manager is created before the Url reference, because CreateUrlComboRef registers
            // with it.
            CreateComboManager(prilohaLangSpecSrc, bDuplicate);
            CreateUrlComboRef(prilohaLangSpecSrc, bDuplicate);
        }


        public override void UpdateSmart()
        {
            ComboManager.UpdateSmart();
        }

        public override void DeleteSmart()
        {
            // Removes this language from the parent's list first, then deletes this object's own
            // managed objects.
            PrilohaCombo.RemoveLangSpec(this);
            ComboManager.DeleteSmart();
        }


        /// <summary>
        /// Both copies keep the same parent PrilohaCombo. Only Duplicate passes true for a new
        /// record.
        /// </summary>
        public override PrilohaLangSpec Duplicate() => Create(PrilohaCombo, this, true);
        PrilohaLangSpecCombo IHasClone<PrilohaLangSpecCombo>.Clone() => Create(PrilohaCombo, this, false);
    }
}
