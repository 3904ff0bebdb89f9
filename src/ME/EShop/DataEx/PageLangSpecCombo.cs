/*
 * Wraps a PageLangSpec in a PageLangSpecCombo, the language-specific part of a page combo, linked
 * to its PageCombo parent. A private ComboManager copies the source spec into this instance and
 * holds its Url and editable content as 1:1 references. The parent link is set only after
 * construction and is read-only through Page and JoinedMaster. Deleting a spec first unregisters
 * it from the parent combo, then deletes its own data.
 */
using System;
using FentaNex.Sys;
using FentaNex.Data.Sql;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
    public class PageLangSpecCombo : PageLangSpec,
        ICombo<PageLangSpecCombo>,
        IHasID, IHasUpdateSmart, IHasDeleteSmart, IHasJoinedMasterID, IComboSlaveLang<Page, PageLangSpecCombo>
    {
        #region Konstruktory
        /// <summary>
        /// PageCombo is assigned by the object initializer, which runs after the constructor, so
        /// the parent link is null for the whole of the constructor.
        /// </summary>
        public static PageLangSpecCombo Create(PageCombo pageCombo, PageLangSpec pageLangSpec, bool bDuplicate)
        {
            return new PageLangSpecCombo(pageLangSpec, bDuplicate) {
                                                                       PageCombo = pageCombo
                                                                   };
        }

        public PageLangSpecCombo(PageLangSpec pageLangSpecSrc, bool bDuplicate)
            : base(pageLangSpecSrc.DataSource)
        {
            if (bDuplicate)
                this.DuplicatingCleanup();

            // Must run before CreateUrlComboRef. The manager copies the source values, such as
            // Nazev and Language, into this instance and is needed to register references. It also
            // runs DuplicatingCleanup again after that copy when duplicating.
            this.CreateComboManager(pageLangSpecSrc, bDuplicate);

            // Vytvareni Listu a refs:
            this.CreateUrlComboRef(pageLangSpecSrc, bDuplicate);
            this.CreateEditableContentRef(pageLangSpecSrc, bDuplicate);
        }

        private ComboManager<PageLangSpec> ComboManager { get; set; }
        private void CreateComboManager(PageLangSpec pageLangSpecSrc, bool bDuplicate)
        {
            this.ComboManager = new ComboManager<PageLangSpec>(this, pageLangSpecSrc, bDuplicate);
        }

        #endregion



        public override void UpdateSmart()
        {
            this.PrepareForUpdate();
            this.ComboManager.UpdateSmart();
        }
        public override void DeleteSmart()
        {
            // The spec is removed from the parent's language registrations before its own data is
            // deleted.
            this.PageCombo.RemoveLangSpec(this);
            this.ComboManager.DeleteSmart();
        }


        #region Page & JoinedMaster
        public PageCombo PageCombo { get; set; }

        public override Page Page
        {
            get { return this.PageCombo; }
            // The parent can only be set through PageCombo.
            set { throw new NotImplementedException(); }
        }

        #region IHasJoinedMaster
        public Page JoinedMaster 
        { 
            get { return Page; }
            set { throw new NotImplementedException(); }
        }

        /// <summary>
        /// Maps the joined-master ID straight onto PageID.
        /// </summary>
        public int JoinedMasterID
        {
            get { return PageID; }
            set { PageID = value; }
        }
        #endregion
        #endregion


        #region UrlCombo
        public UrlCombo UrlCombo
        {
            get
            {
                // A missing UrlCombo is only logged, and null is returned.
                var urlCombo = UrlComboRef.ReferencedObject;
                if (urlCombo == null)
                {
                    System.Diagnostics.Debug.WriteLine("Problem");
                }
                return urlCombo;
            }
            set { UrlComboRef.ReferencedObject = value; }
        }

        public override Url Url
        {
            get { return this.UrlCombo; }
            // An assigned Url is wrapped in a non-duplicating UrlCombo.
            set { this.UrlCombo = UrlCombo.Create(value, false); }
        }





        private ComboReference<PageLangSpec, UrlCombo> UrlComboRef;
        private void CreateUrlComboRef(PageLangSpec pageLangSpecSrc, bool bDuplicate)
        {
            var url = pageLangSpecSrc.Url;
            // With no source Url, a PageLangSpec-type Url is built from a name. The fallback order
            // is this spec's copied Nazev, then the parent page's name, then the literal "temp".
            if (url == null)
            {
                url = new Url(UrlType.EType.PageLangSpec, this.DataSource);
                string nazev = this.Nazev;
                if (String.IsNullOrWhiteSpace(nazev))
                {
                    // Page is null during construction, because PageCombo is set only afterwards,
                    // so ?. yields null here. A blank Nazev then ends at "temp".
                    nazev = this.Page?.Nazev;
                    if (String.IsNullOrWhiteSpace(nazev))
                    {
                        nazev = "temp";
                    }
                }
                url.SetURLByNazevAndLang(nazev, this.Language);
            }

            this.UrlComboRef = this.ComboManager.AddReferencedObject_11(
                this,
                UrlCombo.Create(url, bDuplicate),
                (master, urlIn) => master.UrlID = urlIn.ID,
                bDuplicate);
        }
        #endregion






        #region EditableContent
        public override EditableContent EditableContent
        {
            get { return EditableContentRef.ReferencedObject; }
            set { EditableContentRef.ReferencedObject = value; }
        }

        private ComboReference<PageLangSpec, EditableContent> EditableContentRef;
        private void CreateEditableContentRef(PageLangSpec pageLangSpecSrc, bool bDuplicate)
        {
            // The source's editable content is passed on as it is; no default object is created
            // here, unlike in PageCombo.
            this.EditableContentRef = this.ComboManager.AddReferencedObject_11(
                this,
                pageLangSpecSrc.EditableContent,
                (master, ec) => master.EditableContentID = ec.ID,
                bDuplicate);
        }
        #endregion



        #region IHasClone
        public override PageLangSpec Duplicate()
        {
            // The duplicate is attached to the same parent PageCombo and built in duplicating
            // mode.
            return Create(this.PageCombo, this, true);
        }
        PageLangSpecCombo IHasClone<PageLangSpecCombo>.Clone()
        {
            // Clone also keeps the same parent but does not duplicate.
            return Create(this.PageCombo, this, false);
        }
        #endregion
    }
}
