/*
 * Wraps a URL record in a ComboManager so the URL and its customer access groups are saved,
 * deleted and duplicated as one unit. The constructor has the manager copy the source into this
 * object; the access group M:N list is registered with the same manager only when first read, and
 * it is built from the source URL's groups. UpdateSmart and DeleteSmart hand the work to the
 * manager, which handles the master and whatever lists are registered by then.
 */
using System.Linq;
using FentaNex.Sys;
using ME.EShop.Common;
using ME.EShop.DataEx;

namespace ME.EShop.DataEx
{
    /// <summary>
    /// URL record with its access groups; the access group list is built lazily on first use.
    /// </summary>
    public class UrlCombo : Url,
        IHasClone<UrlCombo>,
        ICombo<UrlCombo>,
        IHasID, IHasUpdateSmart, IHasDeleteSmart, IHasDuplicate<UrlCombo>
    {
        #region Konstruktory

        public static UrlCombo Create(Url url, bool bDuplicate = false)
        {
            // A null source gives null, not an empty URL.
            if (url == null)
                return null;

            return new UrlCombo(url, bDuplicate);
        }

        public static UrlCombo Create(Url url, UrlType.EType eTyp, IDataManager dataSource, bool bDuplicate)
        {
            // Unlike the one-argument Create, a null source here gives a new empty URL of the
            // given type instead of null.
            url = url ?? new Url(eTyp, dataSource);
            return new UrlCombo(url, bDuplicate);
        }


        public UrlCombo(UrlType.EType eTyp, string strURL, IDataManager dataSource, bool bDuplicate = false)
            : this(new Url(eTyp, strURL, dataSource), bDuplicate)
        {
        }

        public UrlCombo(Url urlSrc, bool bDuplicate)
            : base(urlSrc.DataSource)
        {
            this.UrlSrc = urlSrc;
            // The manager must exist before the access group list, because that list registers
            // with it.
            this.ComboManager = new ComboManager<Url>(this, urlSrc, bDuplicate);

            if (bDuplicate)
            {
                this.DuplicatingCleanup();
                // Reading the property builds the access group list now, while duplicating is
                // still on, so the groups are copied as well.
                var a = this.ListUrlAccessGroup;
            }
        }

        /// <summary>
        /// Kept because the access group list is built from the source later, on first read, not in
        /// the constructor.
        /// </summary>
        private readonly Url UrlSrc;
        private readonly ComboManager<Url> ComboManager;


        #endregion

        public UrlCombo Clone()
        {
            // No duplicating, so the copy keeps the same IDs and saves over the same records.
            return new UrlCombo(this, false);
        }

        #region Kids_UrlAccessGroup
        public override UrlAccessGroup[] Kids_UrlAccessGroup 
        { 
            get { return this.ListUrlAccessGroup.SlaveObjects; }
        }

        #endregion


        public override void DeleteSmart()
        {
            // Access groups are deleted only if their list was read before, since reading it is
            // what registers the list with the manager.
            this.ComboManager.DeleteSmart();
        }
        public override Url Duplicate()
        {
            return new UrlCombo(this, true);
        }

        public override void UpdateSmart()
        {
            // Access groups are saved only if their list was read before, since that read
            // registers the list with the manager.
            this.ComboManager.UpdateSmart();
        }




        public void UpdateSmart(string strNazev, Language lang)
        {
            this.SetURLByNazevAndLang(strNazev, lang);
            this.UpdateSmart();
        }


        public bool ContainsAccessGroup(CustomerGroup group)
        {
            // Matched by ID, so another CustomerGroup instance with the same ID counts as present.
            return this.ListUrlAccessGroup.OuterObjects.Any(a => a.ID == group.ID);
        }

        public void AddAccessGroup(CustomerGroup customerGroup)
        {
            this.ListUrlAccessGroup.AddOuterSmart(customerGroup);
        }

        public void RemoveAccessGroup(CustomerGroup customerGroup)
        {
            this.ListUrlAccessGroup.RemoveOuterSmart(customerGroup);
        }

        private ComboList_MN<Url, UrlAccessGroup, CustomerGroup> ListUrlAccessGroup
        {
            // Built from the source URL on first access and then cached for this instance.
            get { return this._ListUrlAccessGroup.GetValue(() => this.CreateListUrlAccessGroup(this.UrlSrc)); }
        }

        private CachedProperty<ComboList_MN<Url, UrlAccessGroup, CustomerGroup>> _ListUrlAccessGroup;

        private ComboList_MN<Url, UrlAccessGroup, CustomerGroup> CreateListUrlAccessGroup(Url urlSrc)
        {
            return this.ComboManager.AddSlaveObjectListJoinMN<UrlAccessGroup, CustomerGroup>(
                urlSrc.Kids_UrlAccessGroup,
                this.CreateUrlAccessGroup);
        }

        /// <summary>
        /// Join factory for the list: adding a group creates a new record linking the given URL and
        /// group.
        /// </summary>
        private UrlAccessGroup CreateUrlAccessGroup(Url url, CustomerGroup customerGroup)
        {
            return new UrlAccessGroup(this.DataSource) {
                                                           Url = url,
                                                           CustomerGroup = customerGroup
                                                       };
        }

        #region Implementace IHasDuplicate
        /// <summary>
        /// Typed as UrlCombo, unlike the public Duplicate, which returns Url.
        /// </summary>
        UrlCombo IHasDuplicate<UrlCombo>.Duplicate() { return new UrlCombo(this, true); }
        #endregion
    }
}
