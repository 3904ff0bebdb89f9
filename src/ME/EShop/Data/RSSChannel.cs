/*
 * Loads an RSS document, by download or from an already parsed Doc. It reads each item element of
 * the first channel element into an RSSItem and keeps the items sorted newest first. GetLastItems
 * returns the leading part of that sorted array, so LoadFromURL or LoadFromDoc must run first.
 */
using System;
using System.Collections;
using FentaNex.Sys;
using ME.Html;
using FentaNex.Net;

namespace ME.EShop.Data
{
	public class RSSChannel
    {
        public RSSChannel()
        {
        }

        #region Properties, Fields

        RSSItem[] arrItems = null;

        public RSSItem[] Items
        {
            get { return arrItems; }
        }
        #endregion

        #region Funcs
        public void LoadFromURL(string strURL)
        {
            Doc doc = HttpClient_HtmlDoc.Download(strURL);
            LoadFromDoc(doc);
        }

        /// <summary>
        /// A document with no channel element throws ExceptionMessage. A channel with no items
        /// gives an empty array.
        /// </summary>
        public void LoadFromDoc(Doc doc)
        {
            var itemChannel = doc.GetFirstElementOfType("channel");
            if (itemChannel == null) throw new ExceptionMessage("Syntaktická chyba v RSS kanálu");

            ArrayList arrItems = new ArrayList();
            foreach (Element kidsItem in itemChannel.GetKidsOfType("item"))
            {
                RSSItem rss = new RSSItem();
                rss.LoadFrom(kidsItem);
                arrItems.Add(rss);
            }

            this.arrItems = arrItems.ToArray(typeof(RSSItem)) as RSSItem[];
            Array.Sort(this.arrItems, new CompareByDate());
        }

        /// <summary>
        /// Compares y with x, the reverse of the usual order, so later PubDate values sort first.
        /// </summary>
        class CompareByDate : IComparer
        {
            #region IComparer Members

            public int Compare(object x, object y)
            {
                RSSItem ix = x as RSSItem;
                RSSItem iy = y as RSSItem;

                return Comparer.DefaultInvariant.Compare(iy.PubDate, ix.PubDate);
            }

            #endregion
        }

        /// <summary>
        /// Copies up to nMaxCount of the newest items. For example, with 10 loaded items a request
        /// for 3 gives 3 and a request for 20 gives 10.
        /// </summary>
        public RSSItem[] GetLastItems(int nMaxCount)
        {
            nMaxCount = Math.Min(nMaxCount, arrItems.Length);
            RSSItem[] arrItemsToShow = new RSSItem[nMaxCount];
            for (int i = 0; i < nMaxCount; i++)
                arrItemsToShow[i] = arrItems[i];

            return arrItemsToShow;
        }
        #endregion
    }
}
