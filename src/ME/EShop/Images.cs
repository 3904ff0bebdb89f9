/*
 * Keeps a cache of Image objects keyed by URL plus display size, and rewrites HTML image elements
 * for one of three display modes. The modes are no enlargement, a ShowImage(...) onclick handler
 * that opens a larger picture, or wrapping in a lightbox anchor. Both the editor's own element
 * model and MSHTML elements are accepted. For the onclick mode, GetBigImageURL looks up the shop's
 * original dimensions and scales them into a maximum size. It then goes through the same cache to
 * get the src. The Is... methods detect an existing mode, so the Set... methods do not wrap or
 * unwrap twice.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Web;
using FentaNex.Collections.Generic;
using FentaNex.Drawing;
using FentaNex.FileFormat.Html;
using FentaNex.Sys;
using ME.EShop.DataEx;
using ME.Calrora;
using mshtml;

namespace ME.EShop
{
    public class Images
    {

        private ME.Editor.WebEngine Engine { get; }
        
        /// <summary>
        /// Keyed through ImageInfoComparer, which compares the URL and both dimensions; a missing
        /// key is treated as a null result by the lookups below.
        /// </summary>
        SafeDictionary<ImageInfo, Image>  arrImagesByPath = new SafeDictionary<ImageInfo, Image>(new ImageInfoComparer());


        public void Dispose()
        {
            arrImagesByPath = null;
        }


        public Images(ME.Editor.WebEngine engine)
        {
            Engine = engine;
        }




        public void RenameImage()
        {
        }




        public bool HasShowImageFunction(ME.Html.Element elem)
        {
            string strURL;
            Size size;
            return HasShowImageFunction(elem, out strURL, out size);
        }

        /// <summary>
        /// Reads the element's onclick attribute and parses it with IsShowImageFunction.
        /// </summary>
        public bool HasShowImageFunction(ME.Html.Element elem, out string strURL, out Size size)
        {
            string strOnclick = elem["onclick"];
            bool achieved = IsShowImageFunction(strOnclick, out strURL, out size);

            return achieved;
        }

        /// <summary>
        /// Parses the text as a function call header. It returns true only if parsing succeeded,
        /// the name is exactly "ShowImage", and there are at least three arguments, the second and
        /// third being integers. strURL and size may already be filled in when the name does not
        /// match.
        /// </summary>
        public bool IsShowImageFunction(string strHTML, out string strURL, out Size size)
        {
            strURL = null;
            size = new Size(0, 0);

            if (strHTML.IsEmpty())
                return false;

            JavaScript.Parser parser = new JavaScript.Parser();
            parser.Init(strHTML);

            string strFunctionName;
            List<string> listArguments;
            bool bParse = parser.ParseFunctionHeader(out strFunctionName, out listArguments);
            // The arguments are checked before the function name, so a header with fewer than
            // three arguments is rejected early.
            if (listArguments.Count < 3)
                return false;

            strURL = listArguments[0];

            int nX;
            if (!int.TryParse(listArguments[1], out nX))
                return false;

            int nY;
            if (!int.TryParse(listArguments[2], out nY))
                return false;

            size = new Size(nX, nY);

            return bParse && strFunctionName == "ShowImage";
        }

        public EImageShowType DetectShowType(out string strURL, out Size size)
        {
            strURL = null;
            size = new Size(0, 0);

            return EImageShowType.Nezvětšovat;
        }


        /// <summary>
        /// Returns the cached Image for this path and size, or creates and caches a new one.
        /// </summary>
        public Image RegisterImage_OriginalOrLocalMatch(string strPath, Size size)
        {
            Image imagePath = FindImageByPathAndSize(strPath, size);
            if (imagePath != null)
                return imagePath;

            return CreateImageByPathAndSize(strPath, size);
        }

        private static Size GetSize(string strPath)
        {
            return BitmapShell.GetImageDimensions(strPath);
        }

        public Image RegisterImage_OriginalOrLocalMatch(string strPath)
        {
            Size size = GetSize(strPath);
            return RegisterImage_OriginalOrLocalMatch(strPath, size);
        }


        public Image FindImage_LocalMatch()
        {
            return null;
        }

        public Image FindImageByLocalURL()
        {

            return null;
        }

        /// <summary>
        /// Applies one display mode, first removing what the other modes added. Any value outside
        /// the three known modes throws.
        /// </summary>
        public void SetShowType(ME.Html.Element elem, ImageOriginal imgOrig, EImageShowType eType, Size size)
        {
            switch (eType)
            {
                case EImageShowType.Nezvětšovat:
                    RemoveOnclickStuff(elem);
                    RemoveThickboxStuff(elem);
                    break;

                // Writes a ShowImage onclick with a computed big-image URL and pointer cursor
                // handlers, then takes the image out of any thickbox or lightbox anchor.
                case EImageShowType.ObrázekVNovémOkně:
                    StoreOnClickShowImage(elem, size);
                    elem["onmouseover"] = "this.style.cursor='pointer'";
                    elem["onmouseout"] = "this.style.cursor='default'";
                    RemoveThickboxStuff(elem);
                    break;

                // Only wraps when no such anchor is found yet; the onclick handler and cursor
                // handlers are cleared at the same time.
                case EImageShowType.ObrázekModerně:
                    string strURL;
                    if (!IsItModernOpen(elem, out strURL))
                    {
                        SetModernOpen(elem, imgOrig, size);
                        RemoveOnclickStuff(elem);
                    }
                    break;

                default:
                    throw new Exception("Neznámý typ: " + eType);
            }
        }

      

        /// <summary>
        /// Wraps the element in an anchor with rel="lightbox[all]", linking to the relative URL of
        /// a version that fits sizeMax. The title is copied if present.
        /// </summary>
        public void SetModernOpen(ME.Html.Element elem, ImageOriginal imgOrig, Size sizeMax)
        {
            if (IsItModernOpen(elem))
                return;

            ImageVersion imgVersion = imgOrig.FindOrCreateVersion_FitInner_OnKlient(sizeMax);
            string strBigImageOriginalOrZoomed = imgVersion.RelativeURL;

            string strTitle = elem["title"];


            CheckModernImage(strBigImageOriginalOrZoomed);

            ME.Html.Element elemA = new ME.Html.Element("a", elem.Document);
            elemA["href"] = strBigImageOriginalOrZoomed;
            elemA["rel"] = @"lightbox[all]";
            if (Ut.Text.IsNotEmpty(strTitle))
                elemA["title"] = strTitle;
            // The anchor first takes the image's place in the tree, and only then is the image
            // added inside it; this order keeps the element's position in the document.
            elem.Exchange(elemA);
            elemA.AddAtom(elem);

        }

        public bool IsItModernOpen(ME.Html.Element elem)
        {
            string strURL;

            return IsItModernOpen(elem, out strURL);
        }

        /// <summary>
        /// Looks only at the direct parent. It counts if the parent is an &lt;a&gt; whose class
        /// equals "thickbox", ignoring case, or whose rel starts with "lightbox", which is
        /// case-sensitive. A class list such as "thickbox big" does not match.
        /// </summary>
        public bool IsItModernOpen(ME.Html.Element elem, out string strURL)
        {

            ME.Html.Element elemParent = elem.Parent;
            if (elemParent != null && Ut.Text.EqualNoCase(elemParent.TagName, "a"))
            {
                string strClass = elemParent.CLASS;
                if (Ut.Text.EqualNoCase(strClass, "thickbox"))
                {
                    strURL = elemParent.HREF;
                    return true;
                }


                string strRelAttr = elemParent["rel"];
                if (strRelAttr != null && strRelAttr.StartsWith("lightbox"))
                {
                    strURL = elemParent.HREF;
                    return true;
                }

            }
            strURL = null;
            return false;
        }


        public bool IsItModernOpen(IHTMLImgElement imgElem, out string strURL)
        {

            IHTMLElement elem = imgElem.AsElement();
            // Unlike the overload for the editor's element model, this checks the nearest <a>
            // ancestor or self, not only the direct parent.
            IHTMLElement elemParent = elem.AncestorOrSelfOfType("a");
            if (elemParent != null)
            {
                string strClass = elemParent.className as string;
                if (Ut.Text.EqualNoCase(strClass, "thickbox"))
                {
                    strURL = GetHRef(elemParent);
                    return true;
                }


                string strRelAttr = elemParent.getAttribute("rel", 0) as string;
                if (strRelAttr != null && strRelAttr.StartsWith("lightbox"))
                {
                    strURL = GetHRef(elemParent);
                    return true;
                }

            }
            strURL = null;
            return false;
        }

        /// <summary>
        /// Parses the element's outer HTML into a separate document and reads the href of its first
        /// element, which is the element itself.
        /// </summary>
        public string GetHRef(IHTMLElement elem)
        {
            ME.Html.Doc doc = new ME.Html.Doc();
            doc.LoadFromString(elem.outerHTML);

            return doc.AllElements[0].HREF;

        }

        private void CheckModernImage(string strURL)
        {            
        }

        private void StoreOnClickShowImage(ME.Html.Element elem, Size sizeMax)
        {
            string strPath;
            Size size;

            strPath = GetBigImageURL(elem,sizeMax, out size);

            // Produces the same form that IsShowImageFunction reads back. For example, path
            // "/img/b.jpg" at 640x480 gives ShowImage('/img/b.jpg', 640, 480).
            string strShow = "ShowImage('" + strPath + "', " + size.Width.ToString() + ", " + size.Height.ToString() + ")";

            elem["onclick"] = strShow;
            elem.Style["cursor"] = "hand";
        }

        private void RemoveOnclickStuff(ME.Html.Element elem)
        {
            elem["onclick"] = null;
            elem.Style["cursor"] = null;
            elem["onmouseover"] = null;
            elem["onmouseout"] = null;
        }

        private void RemoveThickboxStuff(ME.Html.Element elem)
        {
            if (!this.IsItModernOpen(elem))
                return;

            ME.Html.Element elemA = elem.Parent;

            if (elemA == null || !Ut.Text.EqualNoCase(elemA.TagName, "a"))
                return;

            // Swaps the anchor out for the image, then destroys the now-detached anchor.
            elemA.Exchange(elem);
            elemA.Destroy();
        }






        private string GetBigImageURL(ME.Html.Element elem, Size sizeMax, out Size size)
        {
            Image image = GetWebImageFromImgElement(elem);
            return GetBigImageURL(image, sizeMax, out size);
        }





        private string GetBigImageURL(Image image, Size sizeMax, out Size size)
        {
            ME.EShop.DataEx.Shopconnect shopconnect = Engine.DataManagerCached.Shopconnect;
            ImageVersion imageVersion = shopconnect.ProcessGetImageVersionObjectForURL(image.ExistingOriginalURL);

            ImageOriginal imageOriginal = imageVersion?.Master;
            
            // Uses the original's stored dimensions when the shop knows the image, otherwise the
            // size the image is shown at.
            size = imageOriginal != null ? new Size(imageOriginal.Width, imageOriginal.Height) : image.Size;
            // Scales only when the target is larger than the displayed size. It keeps the aspect
            // ratio, clamping width first and then height. For example, a 2000x1000 target with
            // sizeMax 800x600 gives ratio 2, and clamping the width gives 800x400, which already
            // fits the height.
            if (size.Width > image.Size.Width || size.Height > image.Size.Height)
            {
                double dbl = (double) size.Width / size.Height;
                    if (size.Width > sizeMax.Width)
                    {
                        size.Width = sizeMax.Width;
                        size.Height = (int)(size.Width / dbl);
                    }
                    if (size.Height > sizeMax.Height)
                    {
                        size.Height = sizeMax.Height;
                        size.Width = (int)(size.Height * dbl);
                    }
            }



            // The result goes through the cache, so the same URL and size reuse one Image.
            Image imageCache = RegisterImage_OriginalOrLocalMatch(image.ExistingOriginalURL, size);
            return imageCache.GetImgSrc();
        }



        /// <summary>
        /// If the shop cannot resolve the image's original URL, the whole cache is cleared and the
        /// element is read again. This replaces a cached Image whose stored URLs may be out of
        /// date.
        /// </summary>
        public Image GetWebImageFromImgElement(IHTMLImgElement elemMshtml)
        {
            Image image = GetWebImageFromImgElement(elemMshtml, null);

            ME.EShop.DataEx.Shopconnect shopconnect = Engine.DataManagerCached.Shopconnect;
            ImageVersion imageVersion = shopconnect.ProcessGetImageVersionObjectForURL(image.ExistingOriginalURL);

            if (imageVersion != null)
                return image;

            arrImagesByPath.Clear();
            image = GetWebImageFromImgElement(elemMshtml, null);
            return image;
        }

        public Image GetWebImageFromImgElement(ME.Html.Element elemMex)
        {
            return GetWebImageFromImgElement(null, elemMex);
        }

        /// <summary>
        /// The MSHTML element wins when both are given; otherwise elemMex is read, so at least one
        /// argument must be non-null.
        /// </summary>
        public Image GetWebImageFromImgElement(IHTMLImgElement elemMshtml, ME.Html.Element elemMex)
        {
            string strSRC;
            Size size;

            if (elemMshtml != null)
            {
                strSRC = elemMshtml.src;
                size = elemMshtml.GetPixelSize();
            }
            else
            {
                strSRC = elemMex.SRC_Absolute;
                size = elemMex.ImageSize;
            }


            // URL-decoding before the cache key is built makes, for example, "a%20b.jpg" and "a
            // b.jpg" share one entry.
            strSRC = HttpUtility.UrlDecode(strSRC);
            Image imagePath = CreateImageByPathAndSize(strSRC, size);
            
            return imagePath;
        }







        /// <summary>
        /// Cache key: URL and OriginalURL both receive the same path, and only URL and ImageSize
        /// take part in comparison.
        /// </summary>
        public struct ImageInfo
        {
            public string URL { get; }

            public string OriginalURL { get; }

            public Size ImageSize { get; set; }

            public ImageInfo(string strPath, Size size)
            {
                OriginalURL = strPath;
                URL = strPath;
                ImageSize = size;
            }
        }


        private Image CreateImageByPathAndSize(string strPath, Size size)
        {
            Image imagePath = FindImageByPathAndSize(strPath, size);
            if (imagePath != null)
                return imagePath;

            ImageInfo imgIinfo = new ImageInfo(strPath, size);

            // FindImageByPathAndSize just returned null for this key, so in debug builds the key
            // must be absent.
            System.Diagnostics.Debug.Assert(!arrImagesByPath.ContainsKey(imgIinfo));

            imagePath = new Image(Engine, strPath, size);

            arrImagesByPath[imgIinfo] = imagePath;
            return imagePath;
        }

        private Image FindImageByPathAndSize(string strPath, Size size)
        {
            ImageInfo imgIinfo = new ImageInfo(strPath, size);
            return arrImagesByPath[imgIinfo];
        }




        private class ImageInfoComparer : IEqualityComparer<ImageInfo>
        {
            public bool Equals(ImageInfo x, ImageInfo y)
            {
                return x.URL == y.URL && x.ImageSize.Width == y.ImageSize.Width && x.ImageSize.Height == y.ImageSize.Height;
            }

            public int GetHashCode(ImageInfo obj)
            {
                return obj.GetHashCode();
            }
        }
    }
}
