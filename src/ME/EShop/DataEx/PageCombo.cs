/*
 * Wraps a Page in a PageCombo, an editable Page subclass whose Url, editable content, language
 * variants, attachments and protected-section customer groups are held by a language-aware combo
 * manager. The constructor creates the manager first and then registers the two 1:1 references and
 * the two M:N join lists against it. The Page members are overridden to read and write through
 * those registrations. UpdateSmart and DeleteSmart hand the whole graph to the manager, and
 * language specs are wrapped as PageLangSpecCombo objects linked back to this combo.
 */
using System;
using System.Linq;
using FentaNex.Sys;
using ME.EShop.Common;
using ME.EShop.DataEx;

namespace ME.EShop.DataEx
{
    public class PageCombo : Page,
 IObjectComboLang<Page, PageLangSpecCombo, IPageLangSpecData>,
 IHasStoredValue<Page>
    {
        #region Konstruktory
        /// <summary>
        /// Wraps an existing page without duplicating it.
        /// </summary>
        public static PageCombo Create(Page page)
        {
            return new PageCombo(page, false);
        }
        /// <summary>
        /// Starts a combo for a page that is not stored yet, built on the given data source.
        /// </summary>
        public static PageCombo CreateNew(IDataManager dataSource)
        {
            return Create(new Page(dataSource));
        }

        /// <summary>
        /// GetLangSpecs reads this field and DuplicatingRequest, so both are assigned before the
        /// manager that receives GetLangSpecs is created.
        /// </summary>
        private readonly Page PageSrc;
        private readonly bool DuplicatingRequest;

        public PageCombo(Page pageSrc, bool bDuplicating)
            : base(pageSrc.DataSource)
        {
            this.PageSrc = pageSrc;
            this.DuplicatingRequest = bDuplicating;

            if (bDuplicating)
                this.DuplicatingCleanup();

            // The manager must exist before the Create calls below, because each of them registers
            // with it.
            this.CreateComboManager(pageSrc, bDuplicating);

            // Vytvareni Listu a refs:
            this.CreateUrlComboRef(pageSrc, bDuplicating);
            this.CreateEditableContentRef(pageSrc, bDuplicating);

            
            this.CreatePrilohyList();
            this.CreateChranenaSekce();
        }

        /// <summary>
        /// Language-aware manager for the page. It gets GetLangSpecs as the source of its language
        /// objects.
        /// </summary>
        public ComboManagerLang<Page, PageLangSpecCombo, IPageLangSpecData> ComboManager { get; set; }
        private void CreateComboManager(Page pageSrc, bool bDuplicating)
            => this.ComboManager = new ComboManagerLang<Page, PageLangSpecCombo, IPageLangSpecData>(
                    this, pageSrc, GetLangSpecs, bDuplicating);

        /// <summary>
        /// Wraps every language spec of the source page as a PageLangSpecCombo linked to this
        /// combo, duplicating them when this combo was built in duplicating mode.
        /// </summary>
        private PageLangSpecCombo[] GetLangSpecs()
            => this.PageSrc.Kids_PagesLangSpecs.Select(a => PageLangSpecCombo.Create(this, a, this.DuplicatingRequest)).ToArray();

        #endregion


        #region Url
        public override Url Url 
        { 
            get { return this.UrlComboRef.ReferencedObject; }
            // A Url assigned from outside is wrapped in a non-duplicating UrlCombo before it is
            // stored.
            set { this.UrlComboRef.ReferencedObject = UrlCombo.Create(value, false); }
        }

        private ComboReference<Page, UrlCombo> UrlComboRef;
        /// <summary>
        /// When the source page has no Url, a fresh page-type Url is created, so the Url property
        /// is never null after construction. The callback copies the saved Url's ID into the
        /// master's UrlID.
        /// </summary>
        private void CreateUrlComboRef(Page pageSrc, bool bDuplicating)
        {
            var url = pageSrc.Url;
            if (url == null)
            {
                url = new Url(UrlType.EType.Page, this.DataSource);
            }

            this.UrlComboRef = this.ComboManager.AddReferencedObject_11(
                this,
                UrlCombo.Create(url, bDuplicating),
                (master, url2) => master.UrlID = url2.ID,
                bDuplicating);
        }
        #endregion

        #region EditableContent
        public override EditableContent EditableContent
        {
            get { return EditableContentRef.ReferencedObject; }
            // Unlike Url, the value is stored without wrapping.
            set { EditableContentRef.ReferencedObject = value; }
        }

        private ComboReference<Page, EditableContent> EditableContentRef;
        /// <summary>
        /// When the source has no editable content, an empty one is created. The callback copies
        /// its ID into EditableContentID.
        /// </summary>
        private void CreateEditableContentRef(Page pageSrc, bool bDuplicating)
        {
            var editableContent = pageSrc.EditableContent;
            if (editableContent == null)
            {
                editableContent = new EditableContent(this.DataSource);
            }

            this.EditableContentRef = this.ComboManager.AddReferencedObject_11(
                this,
                editableContent,
                (master, ec) => master.EditableContentID = ec.ID,
                bDuplicating);
        }
        #endregion


        #region Languages

        #region LangSpecs
        public override PageLangSpec[] Kids_PagesLangSpecs 
        { 
            // Language specs come from the manager, not from the base Page storage.
            get { return ComboManager.LangSpecObjects; }
        }
        #endregion


        #region LanguageVersions
        public override ILangObject MasterLangVersion
        {
            // A page is its own master language version.
            get { return this; }
        }
        #endregion


        #region CreateLanguageVersion
        /// <summary>
        /// The manager creates and registers the language version, calling CreateNewLangSpecCombo
        /// to build the spec for the requested language. bNastavHodnoty is passed through to that
        /// factory.
        /// </summary>
        public override ILangObject CreateLanguageVersionAndInsert(Language lang, bool bNastavHodnoty)
        {
            return this.ComboManager.CreateLanguageVersion(
                lang,
                language => this.CreateNewLangSpecCombo(language, bNastavHodnoty));
        }

        /// <summary>
        /// Unregisters a spec by its language. PageLangSpecCombo.DeleteSmart calls this before
        /// deleting its own data.
        /// </summary>
        public void RemoveLangSpec(PageLangSpecCombo langSpecCombo)
        {
            this.ComboManager.RemoveLanguageVersion(langSpecCombo.Language);
        }

        /// <summary>
        /// Builds the spec with CreateLanguageVersionEx and wraps it without duplicating, linked to
        /// this combo.
        /// </summary>
        private PageLangSpecCombo CreateNewLangSpecCombo(Language language, bool nastavHodnoty)
        {
            var pls = this.CreateLanguageVersionEx(language, nastavHodnoty);
            return PageLangSpecCombo.Create(this, pls, false);
        }
        #endregion


        #region SlaveLang
        public override ILangObject[] SlaveLangSpec
        { 
            get { return Kids_PagesLangSpecs; }
        }
        #endregion
        #endregion


        #region Prilohy
        public override Priloha[] Prilohy
        {
            // Projects the join objects to their attachments, in the list's current order.
            get { return this.PagePrilohy.Select(a => a.Priloha).ToArray(); }
        }

        public override void AddPriloha(Priloha priloha)
        {
            // The M:N list creates the PagePriloha join through the factory given in
            // CreatePrilohyList.
            this.PagePrilohyList.AddOuterSmart(priloha);
        }

        public override void RemovePriloha(Priloha priloha)
        {
            this.PagePrilohyList.RemoveOuterSmart(priloha);
        }

        private PagePriloha[] PagePrilohy 
        { 
            get { return this.PagePrilohyList.SlaveObjects; }
        }

        private ComboList_MN<Page, PagePriloha, Priloha> PagePrilohyList;
        private void CreatePrilohyList()
        {
            // The existing joins are read through base.Kids_PagesPrilohy on this instance, not on
            // the source page. The factory builds a new join for each attachment added later.
            this.PagePrilohyList = this.ComboManager.AddSlaveObjectListJoinMN<PagePriloha, Priloha>(
                base.Kids_PagesPrilohy,
                (page, priloha) => new PagePriloha(page, priloha, this.DataSource));
        }
        #endregion


        #region ChranenaSekce
        public override CustomerGroup[] ChranenaSekceCustomerGroups
        {
            // Projects the protected-section joins to their customer groups.
            get { return this.ChranenaSekcePageCustomerGroups.Select(a => a.CustomerGroup).ToArray(); }
        }

        public override void AddChranenaSekceCustomerGroup(CustomerGroup customerGroup)
        {
            this.ChranenaSekcePageCustomerGroupList.AddOuterSmart(customerGroup);
        }

        public override void RemoveChranenaSekceCustomerGroup(CustomerGroup customerGroup)
        {
            this.ChranenaSekcePageCustomerGroupList.RemoveOuterSmart(customerGroup);
        }

        private ChranenaSekcePageCustomerGroup[] ChranenaSekcePageCustomerGroups
        {
            get { return this.ChranenaSekcePageCustomerGroupList.SlaveObjects; }
        }

        private ComboList_MN<Page, ChranenaSekcePageCustomerGroup, CustomerGroup> ChranenaSekcePageCustomerGroupList;
        private void CreateChranenaSekce()
        {
            // Same pattern as the attachment list: existing joins come from base storage on this
            // instance, and new ones are made by the factory.
            this.ChranenaSekcePageCustomerGroupList = this.ComboManager.AddSlaveObjectListJoinMN<ChranenaSekcePageCustomerGroup, CustomerGroup>(
                base.Kids_ChraneneSekcePageCustomerGroups,
                (page, customerGroup) => new ChranenaSekcePageCustomerGroup(page, customerGroup, this.DataSource));
        }
        #endregion







        #region Updates
        /// <summary>
        /// An empty URL is filled from the page name before saving, so the Url saved with the page
        /// is not left blank. The Url itself always exists, since construction creates one.
        /// </summary>
        public override void UpdateSmart()
        {
            if (this.Url.URL.IsEmptyTrim())
                this.Url.URL = this.Nazev;

            this.ComboManager.UpdateSmart();
        }

        /// <summary>
        /// Deletion of slaves, the page itself and its references is delegated entirely to the
        /// manager.
        /// </summary>
        public override void DeleteSmart()
        {
            this.ComboManager.DeleteSmart();
        }
        #endregion


        #region EqualsCombo
        /// <summary>
        /// Two combos are equal when their managers are, which compares the master, references and
        /// lists. b must not be null.
        /// </summary>
        public bool EqualsCombo(PageCombo b)
        {
            var a = b.ComboManager;
            return this.ComboManager.Equals(a);
        }
        #endregion





        #region IHasStoredValue
        /// <summary>
        /// Returns a new non-duplicating combo that uses this page as its source.
        /// </summary>
        public PageCombo StoredValueCombo()
        {
            return new PageCombo(this, false);
        }
        #endregion

    }
}
