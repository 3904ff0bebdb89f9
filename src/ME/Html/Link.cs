using System.Collections.Generic;
using FentaNex.Sys;

namespace ME.Html
{
    /// <summary>
    /// Represents link from HTML (&lt;a href="" &gt;)
    /// </summary>
    public class Link
    {
        /// <summary>
        /// Img elements contained in this anchor.
        /// </summary>
        List<string> ListImages { get; set; }
        /// <summary>
        /// URI of the source of document
        /// </summary>
        public string SrcURI { get; set; }
        /// <summary>
        /// Target of URI. Taken directly from href attribute. Mostly in encoded form.
        /// </summary>
        public string TgtURI { get; set; }

        /// <summary>
        /// Decoded target. All HTML encodings are removed, URL encoding reminds untouched".
        /// </summary>
        public string TgtURIFine
        {
            // Entities are decoded on each read. The setter stores the value unchanged in TgtURI,
            // so a value set here is decoded again when read.
            get { return Html.Parser.ReplaceEntities(TgtURI); }
            set { TgtURI = value; }
        }
        /// <summary>
        /// Text contained be in &lt;a></summary>
        public string Text { get; set; }
        /// <summary>Value from title attribute.</summary>
        public string Title { get; set; }
        /// <summary>
        /// Start in original HTML.
        /// </summary>
        public int OriginalStart { get; set; }
        /// <summary>
        /// Length of element in original HTML.
        /// </summary>
        public int OriginalLength { get; set; }

        #region Konstruktory

        /// <summary>
        /// Cntor of Link.
        /// </summary>
        public Link()
        {
        }
        /// <summary>
        /// Cntor of Link.
        /// </summary>
        public Link(string strSrcURI, string strTgt, StringContent stcOriginal)
        {
            SrcURI = strSrcURI;
            TgtURI = strTgt;
            // Only position and length are taken from the source text. Text, Title and images stay
            // unset.
            this.OriginalStart = stcOriginal.Start;
            this.OriginalLength = stcOriginal.Length;
        }

        /// <summary>
        /// Cntor of Link.
        /// </summary>
        public Link(string strSrcURI, string strTgt, Element elem)
        {
            SrcURI = strSrcURI;
            TgtURI = strTgt;

            //text
            if (elem != null)
            {
                //with all contained imgs
                this.Text = elem.InnerText;
                this.Title = elem.TITLE;
                foreach (Element elemImg in elem.GetElementsOfType("img"))
                {
                    string strSrcURIImg = elemImg.SRC_Absolute;
                    // Images without an absolute source are skipped.
                    if (strSrcURIImg.IsNotEmpty())
                    {
                        // The list is created at the first image with a source, so null means the
                        // anchor held no such image.
                        if (ListImages == null) ListImages = new List<string>();
                        ListImages.Add(strSrcURIImg);
                    }
                }
            }
            else
            {
                this.Text = null;
                this.Title = null;
            }

        }
        #endregion
    }//endofClass
}
