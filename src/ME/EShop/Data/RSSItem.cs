/*
 * Holds the title, link, description and publication date of one RSS item. The values are read
 * once from a parsed element and then exposed read-only.
 */
using System;
using FentaNex.Sys;
using ME.Html;

namespace ME.EShop.Data
{
	public class RSSItem
    {
       

        #region Fields
        string strTitle;
        string strDescription;
        string strLink;
        DateTime dtPubDate;
        #endregion

        #region Properties
        public DateTime PubDate
        {
            get { return dtPubDate; }
        }

        public string Description
        {
            get { return strDescription; }
        }

        public string Title
        {
            get { return strTitle; }
        }
        public string Link
        {
            get { return strLink; }
        }
        #endregion

        public RSSItem()
        {
        }

        /// <summary>
        /// Reads the named children through FirstKid and trims their inner text. pubDate is parsed
        /// as an RFC date.
        /// </summary>
        public void LoadFrom(Element item)
        {
            this.strTitle = item.FirstKid["title"].InnerTextTrim;
            this.strLink = item.FirstKid["link"].InnerTextTrim;
            this.strDescription = item.FirstKid["description"].InnerTextTrim;
            this.dtPubDate = item.FirstKid["pubDate"].InnerDateTimeRFC; 
        }
    }
}
