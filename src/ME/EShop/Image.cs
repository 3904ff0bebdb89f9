/*
 * Wraps one image URL, either remote or local, together with the size it is shown at, and maps it
 * to image records held through the engine's cached data manager. The ExistingOriginalURL and
 * ExistingExactURL properties look up the record for the URL once, then cache the absolute URL of
 * a version fitting either the original's own size or the display size. GetImgSrc chooses which
 * URL a page should use. Pixel dimensions are read from the file's bytes on demand and cached
 * until the local URL changes.
 */
using System;
using System.Drawing;
using System.Net;
using FentaNex.Drawing;
using FentaNex.FileFormat.Html;
using ME.EShop.DataEx;

namespace ME.EShop
{
    public class Image
    {
        private ME.Editor.WebEngine Engine { get; set; }

        /// <summary>
        /// A null value means "not computed yet"; a failed lookup returns null without being
        /// stored, so the next read tries again.
        /// </summary>
        private string strExistingOriginalURL = null;

        private string strExistingExactURL = null;

        /// <summary>
        /// Zero means "not looked up yet"; once set, later calls fetch the record by this ID.
        /// </summary>
        private int nImageVersionID = 0;

        private string strLocalURL;

        public string FullLocalURL { get { return strLocalURL; } }

        private string Src { get; }

        public Size Size { get; set; }


        /// <summary>
        /// If either dimension is zero, the real size is measured, which reads the whole file or
        /// download at construction time.
        /// </summary>
        public Image(ME.Editor.WebEngine engine,  string strOriginalURL, Size size)
        {
            if (size.Width == 0 || size.Height == 0)
                size = GetSize(strOriginalURL);

            Engine = engine;
            strLocalURL = strOriginalURL;

            Size = size;
        }

        /// <summary>
        /// The first successful lookup by absolute URL stores the ID. A null result is not stored,
        /// so the URL is searched again on the next call.
        /// </summary>
        public ImageVersion GetImageVersion()
        {
            if (nImageVersionID == 0)
            {
                ImageVersion imageVersion = null;

                imageVersion = ImageVersion.FindImageVersionForAbsoluteURL(strLocalURL, Engine.DataManagerCached);

                if (imageVersion == null )
                    return null;

                nImageVersionID= imageVersion.ID;
                return imageVersion;
            }
            else
            {
                return Engine.DataManagerCached.SelectByID<ImageVersion>(nImageVersionID);
            }
        }

        private bool bLocalSizeOK = false;

        private int nLocalWidth=0;

        private int nLocalHeight = 0;


        public int LocalWidth
        {
            get
            {
                FillLocalSize();
                return nLocalWidth;
            }
        }

        public int LocalHeight
        {
            get
            {
                FillLocalSize();
                return nLocalHeight;
            }
        }

        public string FullMasterURL
        {
            get
            {
                return null;
            }
        }

        public string LocalURLBasic
        {
            get
            {
                return strLocalURL;
            }
            // Setting a new URL resets only the size cache, so LocalWidth and LocalHeight measure
            // the new file on their next read.
            set
            {
                strLocalURL = value;
                CleanLocalCache();
            }
        }

        public string ExistingOriginalURL
        {
            get
            {
                // hrani se v data objektech vyhradne absolutni url s domenou
                if (strExistingOriginalURL == null)
                {
                    if (FentaNex.IO.Path.IsRemoteURL(strLocalURL))
                    {
                        ImageVersion imageVersion = null;

                        // Lookup errors are swallowed here and end as a null return, unlike
                        // ExistingExactURL, where they propagate.
                        try
                        {
                            imageVersion = GetImageVersion();
                        }
                        catch (Exception)
                        {
 
                        }
                        
                        if (imageVersion == null) //len jesli su chyby v datach
                            return null;

                        ImageOriginal imageOriginal = imageVersion.Master;

                        // Asks for a version that fits the original's own dimensions, so the URL
                        // points at full resolution.
                        ImageVersion imageVersionCorrect = imageOriginal.FindOrCreateVersion_FitInner_OnKlient(imageOriginal.ImageSize);

                        strExistingOriginalURL = imageVersionCorrect.AbsoluteURLWithDomain;
                    }
                    else
                    {
                        if (strLocalURL != null && strLocalURL.StartsWith("file://"))
                            strLocalURL = FentaNex.IO.Path.PurifyPath(strLocalURL);

                        strExistingOriginalURL = strLocalURL;
                    }
                }
                return strExistingOriginalURL;
            }
        }

        public string ExistingExactURL
        {
            get
            {
                // hrani se v data objektech vyhradne absolutni url s domenou
                if (strExistingExactURL == null)
                {
                    if (FentaNex.IO.Path.IsRemoteURL(strLocalURL))
                    {
                        ImageVersion imageVersion = GetImageVersion();

                        if (imageVersion == null)     //len jesli su chyby v datach
                            return null;
                        
                        ImageOriginal imageOriginal = imageVersion.Master;

                        // Same path as ExistingOriginalURL, but the version is fitted to the
                        // display Size.
                        ImageVersion imageVersionCorrect = imageOriginal.FindOrCreateVersion_FitInner_OnKlient(Size);

                        strExistingExactURL = imageVersionCorrect.AbsoluteURLWithDomain;
                    }
                    else
                    {
                        if (strLocalURL != null && strLocalURL.StartsWith("file://"))
                            strLocalURL = FentaNex.IO.Path.PurifyPath(strLocalURL);

                        strExistingExactURL = strLocalURL;
                    }
                }
                return strExistingExactURL;
            }
        }

        public string MasterURL
        {
            get
            {
                return null;
            }
        }
        public int Rotation
        {
            get
            {
                return 0;
            }
        }

        public string PreOriginalURL
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        private void CleanLocalCache()
        {
            bLocalSizeOK = false;
        }

        private void FillLocalSize()
        {
            if (!bLocalSizeOK)
            {
                Size size = GetSize(FullLocalURL);
                nLocalWidth = size.Width;
                nLocalHeight = size.Height;
                bLocalSizeOK = true;
            }
        }

        /// <summary>
        /// A remote exact URL or a root-relative path is used as it is. Anything else, including
        /// protocol-relative "//" URLs, leads to registering the original and creating a version
        /// that fits Size.
        /// </summary>
        public string GetImgSrc()
        {
            if (Src != null)
                return Src;

            // && binds tighter than ||, so this reads: remote, or (starts with "/" and not with
            // "//"). For example, "/img/a.jpg" is returned directly, while "//cdn/a.jpg" falls
            // through.
            if (FentaNex.IO.Path.IsRemoteURL(ExistingExactURL) || ExistingExactURL.StartsWith("/") && !ExistingExactURL.StartsWith("//"))
                return ExistingExactURL;

            ImageOriginal imageOriginal = ImageOriginal.RegisterImageByAbsoluteURL_OnKlient(ExistingOriginalURL, Engine.DataManagerCached);
            ImageVersion imageVersion = imageOriginal.FindOrCreateVersion_FitInner_OnKlient(Size);

            return imageVersion.AbsoluteURLWithDomain;
        }




        private static Size GetSize(string strPath)
        {
            byte[] arr;
            if (strPath.StartsWith("http://") || strPath.StartsWith("https://"))
            {
                using (WebClient client = new WebClient())
                {
                    arr = client.DownloadData(strPath);
                }
            }
            else
                arr = FentaNex.IO.File.ReadAllBytes(strPath);
            return BitmapShell.GetImageDimensions(arr);
        }

    }
}
