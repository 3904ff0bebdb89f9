/*
 * Wraps a Url with an editable set of customer access groups, keyed by group ID, that starts from
 * the groups stored for the Url. Changes to the URL and to the groups stay in memory until
 * UpdateSmart. UpdateSmart saves the Url and then syncs the groups by difference: groups that were
 * added are registered and groups that were dropped are removed. StoredValue, CopyTo and Duplicate
 * carry the group set along with the Url values.
 */
using System;
using System.Linq;

using FentaNex.Collections.Generic;
using FentaNex.IO;
using FentaNex.Sys;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
    public partial class UrlShell : IHasChanged, IHasStoredValue<UrlShell>, IHasUpdateSmart, IHasCopyTo<UrlShell>
    {
        public IDataManager DataSource;
        public Url Url { get; private set; }

        public static UrlShell CreateShell(Url url, UrlType.EType eType, IDataManager dataSource)
        {
            return new UrlShell(dataSource, url, eType);
        }

        public int ID => Url.ID;

        private MnozinaComplex<int, CustomerGroup> MnozAccessGroups { get; } = new MnozinaComplex<int, CustomerGroup>(a => a.ID);

        public CustomerGroup[] AccessGroups => MnozAccessGroups.ToArray();

        public MnozinaComplex<int, CustomerGroup> AccessGroupsMnozina => MnozAccessGroups;

        public bool AccessProtected { get => Url.AccessProtected; set => Url.AccessProtected = value; }

        /// <summary>
        /// Joins the site's web URL, protocol included, with the relative URL.
        /// </summary>
        public string AbsoluteURL => Path.JoinPaths(this.DataSource.Status.WebURL_WithProtocol, this.URL);

        public string URL { get => Url.URL; set => Url.URL = value; }
        public UrlType.EType ETyp { get => Url.ETyp; set => Url.ETyp = value; }
        public Url UrlUnauthorizedAccess { get => Url.UrlUnauthorizedAccess; set => Url.UrlUnauthorizedAccess = value; }
        public Url UrlNeedLogin { get => Url.UrlNeedLogin; set => Url.UrlNeedLogin = value; }
        public string MenuAnchorTitle { get => Url.MenuAnchorTitle; set => Url.MenuAnchorTitle = value; }

        public UrlOdkaz[] Odkazy => this.Url.Kids_UrlOdkazy_UrlTarget;

        public UrlShell(IDataManager dataSource, Url url, UrlType.EType eType = UrlType.EType.Undefined)
        {
            this.DataSource = dataSource;
            if (url != null)
                this.Url = url;
            else
                this.Url = ME.EShop.DataEx.Url.CreateUrlByType(eType, dataSource);

            // Loads the groups currently stored for the Url as the starting state.
            MnozAccessGroups.AddRange(this.Url.Kids_UrlAccessGroup.Select(a => a.CustomerGroup));
        }

        public bool HasChanged()
        {
            if (Url.HasChanged()) return true;
            // Group membership is compared with the Url's stored groups, so adding or removing a
            // group counts as a change.
            if (!this.Url.AccessGroupsMnozina.EqualsTo(MnozAccessGroups)) return true;
            return false;
        }

        /// <summary>
        /// A shell over the stored Url, with the stored access groups.
        /// </summary>
        public UrlShell StoredValue() => new UrlShell(DataSource, Url.StoredValue());

        /// <summary>
        /// Copies the Url's values and the chosen access groups into the target.
        /// </summary>
        public void CopyTo(UrlShell target)
        {
            Url.CopyTo(target.Url);
            // The target's groups are replaced, not merged.
            target.MnozAccessGroups.Clear();
            target.MnozAccessGroups.AddRange(MnozAccessGroups);
        }

        public void MakeUniqueURL()
        {
            this.Url.MakeUniqueURL();
        }

        public bool ContainsAccessGroup(CustomerGroup group)
        {
            return MnozAccessGroups.Contains(group);
        }

        public void AddAccessGroup(CustomerGroup group)
        {
            if (!ContainsAccessGroup(group))
                MnozAccessGroups.Add(group);
        }

        public void RemoveAccessGroup(CustomerGroup group)
        {
            MnozAccessGroups.Remove(group);
        }

        /// <summary>
        /// The URL is built from the name and language instead of going through CheckLomitko.
        /// </summary>
        public void UpdateSmart(string strNazev, Language lang)
        {
            Url.SetURLByNazevAndLang(strNazev, lang);
            Url.UpdateSmart();
            UpdateAccessGroups();
        }

        public void UpdateSmart()
        {
            CheckLomitko();
            Url.UpdateSmart();
            UpdateAccessGroups();
        }

        public void DeleteSmart()
        {
            // Deletes the Url only; the access-group records are not touched here.
            this.Url.Delete();
        }

        private void UpdateAccessGroups()
        {
            // Takes a copy of the stored groups before any change. For example, stored {1, 2} and
            // wanted {2, 3} registers 3 and removes 1.
            MnozinaComplex<int, CustomerGroup> mnozOld = new MnozinaComplex<int, CustomerGroup>(a => a.ID, this.Url.AccessGroupsMnozina);
            foreach (CustomerGroup group in MnozAccessGroups.GetWhatIsNotIn(mnozOld))
            {
                UrlAccessGroup.RegisterToDB(this.Url, group);
            }
            foreach (CustomerGroup groupOld in mnozOld.GetWhatIsNotIn(MnozAccessGroups))
            {
                UrlAccessGroup.RemoveFromDB(this.Url, groupOld);
            }
        }

        /// <summary>
        /// Adds a leading slash and keeps the URL unique. "kontakt" becomes "/kontakt" if that is
        /// free, otherwise "/kontakt-1", "/kontakt-2" and so on, the first one not found. URLs that
        /// already start with a slash are left as they are.
        /// </summary>
        private void CheckLomitko()
        {
            string strURL = this.Url.URL;
            if (strURL.StartsWith("/")) return;
            strURL = "/" + strURL;

            if (ME.EShop.DataEx.Url.FindByURL(strURL, DataSource) == null)
            {
                this.Url.URL = strURL;
                return;
            }

            string strURL2;

            int n = 1;
            for (; ; )
            {
                strURL2 = strURL + "-" + (n.ToString());
                if (ME.EShop.DataEx.Url.FindByURL(strURL2, DataSource) == null)
                {
                    this.Url.URL = strURL2;
                    break;
                }
                n++;
            }
        }

        internal bool SetURLByNazev(string strNazev)
        {
            return this.Url.SetURLByNazev(strNazev);
        }

        public UrlShell Duplicate()
        {
            // The copy gets the same access groups in memory; nothing is stored until its
            // UpdateSmart.
            var url = this.Url.Duplicate();
            UrlShell us = new UrlShell(DataSource, url, this.ETyp);
            us.MnozAccessGroups.AddRange(MnozAccessGroups);
            return us;
        }
    }
}
