/*
 * Edits one language version of an attachment: the spec itself (data, MIME type, description,
 * language) and, through a UrlShell, the URL it is served at. The constructor works on a clone of
 * the selected spec, so edits stay off the selected object until UpdateSmart. UpdateSmart saves
 * the URL first and then stores its ID on the spec before saving the spec. The static Domestikuj
 * downloads a file and either reuses an identical stored attachment or creates a new one.
 */
using FentaNex.Sys;
using ME.EShop.Common;
using ME.WinForm;

namespace ME.EShop.DataEx
{
    public class PrilohaLangSpecShell : IDataObjectBase, IHasID, IHasInsert, IHasUpdate, IHasDelete, IShell
    {
        private IDataManager DataSource { get; }
        private PrilohaLangSpec PrilohaLangSpec { get; }
        private UrlShell UrlShell { get; }

        /// <summary>
        /// Only the spec is checked; URL or access changes made through UrlShell are not counted
        /// here.
        /// </summary>
        public bool HasChanged()
        {
            if (this.PrilohaLangSpec.HasChanged()) return true;
            return false;
        }

        public int LanguageID { get => this.PrilohaLangSpec.LanguageID; }
        public Priloha Priloha { get => this.PrilohaLangSpec.Priloha; set => this.PrilohaLangSpec.Priloha = value; }
        public MimeType MimeType { get => this.PrilohaLangSpec.MimeType; set => this.PrilohaLangSpec.MimeType = value; }
        public byte[] Data { get => this.PrilohaLangSpec.Data; set => this.PrilohaLangSpec.Data = value; }
        /// <summary>
        /// URL and AccessProtected go to the UrlShell and are stored with it in UpdateSmart.
        /// </summary>
        public string URL { get => this.UrlShell.URL; set => this.UrlShell.URL = value; }

        public Language Language { get => this.PrilohaLangSpec.Language; set => this.PrilohaLangSpec.Language = value; }
        public string Popis { get => this.PrilohaLangSpec.Popis; set => this.PrilohaLangSpec.Popis = value; }
        public bool AccessProtected { get => this.UrlShell.AccessProtected; set => this.UrlShell.AccessProtected = value; }

        public PrilohaLangSpecShell(IDataManager dataSource, PrilohaLangSpec prilohaLangSpec) : this(dataSource, prilohaLangSpec != null ? prilohaLangSpec.ID : 0)
        {
        }

        /// <summary>
        /// nRezervaceID is the PrilohaLangSpec ID looked up; 0 or an unknown ID gives a new spec.
        /// </summary>
        public PrilohaLangSpecShell(IDataManager dataSource, int nRezervaceID)
        {
            this.DataSource = dataSource;
            this.PrilohaLangSpec = dataSource.SelectByID<PrilohaLangSpec>(nRezervaceID);
            // The clone lets edits be made on a copy instead of on the selected object.
            if (this.PrilohaLangSpec != null) this.PrilohaLangSpec = this.PrilohaLangSpec.Clone();
            else this.PrilohaLangSpec = new PrilohaLangSpec(dataSource);

            // When the spec has no Url, UrlShell creates one of type Undefined; UpdateSmart later
            // sets the real type.
            this.UrlShell = new UrlShell(dataSource, this.PrilohaLangSpec.Url);
        }

        public void LoadFromFileToDir(string strURL, string strTargetDir)
        {
            // The prefix check is case-sensitive, so anything that does not start with the
            // lowercase http or https prefix is read as a local file.
            if (strURL.StartsWith("http://") || strURL.StartsWith("https://")) this.PrilohaLangSpec.Data = FentaNex.Net.HttpClient.DownloadBytes(strURL);
            else this.PrilohaLangSpec.Data = FentaNex.IO.File.ReadAllBytes(strURL);
            this.PrilohaLangSpec.MimeType = MimeType.FindMimeTypeForURL(DataSource, strURL);

            // The new URL is the target directory joined with the source file name, for example
            // "/prilohy/" and "b.pdf".
            this.UrlShell.URL = FentaNex.IO.Path.JoinPaths(strTargetDir, FentaNex.IO.Path.GetFileName(strURL));
        }

        /// <summary>
        /// Downloads the file and reuses an existing attachment whose data is byte-identical at the
        /// path it would be created at, "/prilohy/" and the file name (strDir is not used).
        /// Otherwise a new attachment is created there and its URL is returned.
        /// </summary>
        public static string Domestikuj(string strPathOrig, string strDir, IDataManager dataSource)
        {
            // The file is always downloaded, even when an existing copy is reused.
            byte[] arr = FentaNex.Net.HttpClient.DownloadBytes(strPathOrig);
            string strNewFileName = FentaNex.IO.Path.GetFileName(strPathOrig);
            string strTemp = FentaNex.IO.Path.JoinPaths("/prilohy/", strNewFileName);
            // Makes sure of a leading slash so that the lookup uses the same form as stored URLs.
            if (!strTemp.StartsWith("/")) strTemp = "/" + strTemp;

            var exist = PrilohaLangSpec.FindByURLRel(strTemp, dataSource);
            if (exist != null)
            {
                byte[] arrExist = exist.GetDataSure();
                if (ME.Ut.Obj.Compare(arrExist, arr) == 0) return exist.URL; // pokud je to stejný soubor, tak už zde je - není třeba dělat
            }

            var prilohaLangSpec = new PrilohaLangSpecShell(dataSource, 0);
            // Builds a new spec with ID 0; LoadFromFileToDir reads the data from strPathOrig once
            // more.
            prilohaLangSpec.LoadFromFileToDir(strPathOrig, "/prilohy/");
            prilohaLangSpec.UpdateSmart();
            return prilohaLangSpec.URL;
        }

        public void ShowNahled()
        {
            this.PrilohaLangSpec.ShowNahled();
        }

        public void UpdateSmart()
        {
            // The type is set and the URL saved first, so that the URL has an ID that can be
            // stored on the spec before the spec is saved.
            this.UrlShell.ETyp = UrlType.EType.PrilohaLangSpec;
            this.UrlShell.UpdateSmart();
            this.PrilohaLangSpec.UrlID = this.UrlShell.ID;
            this.PrilohaLangSpec.UpdateSmart();
        }

        public void Insert()
        {
            UpdateSmart();
        }

        public void Update()
        {
            UpdateSmart();
        }

        public void Delete()
        {
            // Deletes only the spec; its URL record stays.
            this.PrilohaLangSpec.Delete();
        }

        public IDataObjectBase CloneX()
        {
            System.Diagnostics.Debug.Assert(false, "Unimplemented");
            return null;
        }

        public string NazevDoComba => this.PrilohaLangSpec.NazevDoComba;

        public int ID { get => this.PrilohaLangSpec.ID; set { } }
    }
}
