/*
 * MimeType rows store MIME type names, and the class adds a built-in catalogue and lookups to the
 * usual mapping code. arrMimeDefs lists known MIME types with a group and a label; GetAll compares
 * the table with it and inserts names that are missing. URL lookups turn a file extension into a
 * MIME name, then FindMimeTypeByIdent fetches the row, calling GetAll and retrying when the name
 * is absent. FindMimeTypeForURLNoException falls back to the text/plain row when any step fails.
 */
using FentaNex.Data.Sql;
using System;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;
using ME.EShop.Common;
using FentaNex.Collections.Generic;
using FentaNex.IO;
using FentaNex.Sys;
using System.Linq;
using ME.EShop;
using FentaNex.Text;

namespace ME.EShop.DataEx
{
	public class MimeType : BaseDataObjectEx<MimeType>
	{
		/// <summary>
		/// One catalogue entry: a MIME string, its group and a short label; GetAll writes only the
		/// MIME string to the database.
		/// </summary>
		private class MimeDef
		{
			public string MimeType;
			public EGroupType GroupType;
			public string Popis;

			public MimeDef(string strMimeType, EGroupType eGroupType, string strPopis)
			{
				MimeType = strMimeType;
				GroupType = eGroupType;
				Popis = strPopis;
			}
		}

		/// <summary>
		/// Only the catalogue entries carry these groups; the stored rows keep just the name.
		/// </summary>
		public enum EGroupType
		{
			/// <summary>
			/// Obrázky
			/// </summary>
			Image,

			/// <summary>
			/// Dokumenty Microsoft Word, Acrobat PDF a PostScript
			/// </summary>
			Document,

			/// <summary>
			/// Videa
			/// </summary>
			Video,

			/// <summary>
			/// Zvuková páska
			/// </summary>
			Audio,

			/// <summary>
			/// Obyčejný text
			/// </summary>
			Text,

			/// <summary>
			/// Archiv souborů
			/// </summary>
			Archiv,

			/// <summary>
			/// Data-store obsahující data ve specifickém formátu 
			/// </summary>
			Datastore,

			/// <summary>
			/// Prvky web stránek
			/// </summary>
			WebComponent,

			/// <summary>
			/// Knihovny fontu.
			/// </summary>
			Font,

			/// <summary>
			/// Spustitelný program.
			/// </summary>
			Application,
		}

		/// <summary>
		/// Several entries can share one MIME string, as the Photoshop rows do; GetAll's set check
		/// inserts each name only once. The order of entries sets the order in which missing names
		/// are inserted.
		/// </summary>
		static readonly private MimeType.MimeDef[] arrMimeDefs = new MimeType.MimeDef[] {
			new MimeDef("application/vnd.android.package-archive", EGroupType.Document, "apk"),
			new MimeDef("application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", EGroupType.Document, "xlsx"),
			new MimeDef("application/vnd.openxmlformats-officedocument.spreadsheetml.template", EGroupType.Document, "xltx"),
			new MimeDef("application/vnd.openxmlformats-officedocument.presentationml.template", EGroupType.Document, "potx"),
			new MimeDef("application/vnd.openxmlformats-officedocument.presentationml.slideshow", EGroupType.Document, "ppsx"),
			new MimeDef("application/vnd.openxmlformats-officedocument.presentationml.presentation", EGroupType.Document, "pptx"),
			new MimeDef("application/vnd.openxmlformats-officedocument.presentationml.slide", EGroupType.Document, "sldx"),
			new MimeDef("application/vnd.openxmlformats-officedocument.wordprocessingml.document", EGroupType.Document, "docx"),
			new MimeDef("application/vnd.openxmlformats-officedocument.wordprocessingml.template", EGroupType.Document, "dotx"),
			new MimeDef("application/vnd.ms-excel.addin.macroEnabled.12", EGroupType.Document, "xlam"),
			new MimeDef("application/vnd.ms-excel.sheet.binary.macroEnabled.12", EGroupType.Document, "xlsb"),
			new MimeDef("application/vnd.ms-excel.sheet.macroEnabled.12", EGroupType.Document, "xlsm"),
			new MimeDef("application/msword", EGroupType.Document, "Microsoft Word"),
			new MimeDef("application/postscript", EGroupType.Document, "PostScript dokument (pro tisk)"),
			new MimeDef("application/pdf", EGroupType.Document, "PDF (Adobe Reader)"),
			new MimeDef("application/rtf", EGroupType.Document, "RTF"),
			new MimeDef("application/vnd.ms-powerpoint", EGroupType.Document, "Microsoft PowerPoint"),
			new MimeDef("application/vnd.ms-excel", EGroupType.Document, "Microsoft Excel"),

			new MimeDef("application/x-font-opentype", EGroupType.Font, "OTF"),

			new MimeDef("application/x-gtar", EGroupType.Archiv, "GTAR"),
			new MimeDef("application/x-gzip", EGroupType.Archiv, "GZIP"),
			new MimeDef("application/x-javascript", EGroupType.WebComponent, "JavaScript"),
			new MimeDef("application/x-msaccess", EGroupType.Datastore, "Microsoft Access"),
			new MimeDef("application/x-tar", EGroupType.Archiv, "TAR"),
			new MimeDef("application/xml", EGroupType.Datastore, "XML"),
			new MimeDef("application/winhlp", EGroupType.Document, "Windows Help"),
			new MimeDef("application/zip", EGroupType.Archiv, "ZIP archiv"),
			new MimeDef("audio/mid", EGroupType.Audio, "MIDI"),
			new MimeDef("audio/mpeg", EGroupType.Audio, "MPEG"),
			new MimeDef("audio/x-wav", EGroupType.Audio, "WAV"),
			new MimeDef("audio/x-pn-realaudio", EGroupType.Audio, "Real Audio"),
			new MimeDef("image/bmp", EGroupType.Image, "BMP"),
			new MimeDef("image/cis-cod", EGroupType.Image, "COD"),
			new MimeDef("image/gif", EGroupType.Image, "GIF"),
			new MimeDef("image/ief", EGroupType.Image, "IEF"),
			new MimeDef("image/jpeg", EGroupType.Image, "JPEG"),
			new MimeDef("image/pipeg", EGroupType.Image, "JFIF"),
			new MimeDef("image/png", EGroupType.Image, "PNG"),
			new MimeDef("image/svg+xml", EGroupType.Image, "SVG"),
			new MimeDef("image/tiff", EGroupType.Image, "TIFF"),
			new MimeDef("image/vnd.adobe.photoshop", EGroupType.Image, "PSD"),
			new MimeDef("image/vnd.adobe.photoshop", EGroupType.Image, "PSB"),  // Photoshop document
			new MimeDef("image/vnd.adobe.photoshop", EGroupType.Image, "PDB"),  // Photoshop document
			new MimeDef("image/vnd.adobe.photoshop", EGroupType.Image, "PDD"),  // Photoshop document
			new MimeDef("image/x-cmu-raster", EGroupType.Image, "RAS"),
			new MimeDef("image/x-cmx", EGroupType.Image, "CMX"),
			new MimeDef("image/x-icon", EGroupType.Image, "ICON"),
			new MimeDef("image/x-portable-anymap", EGroupType.Image, "PNM"),
			new MimeDef("image/x-portable-bitmap", EGroupType.Image, "PBM"),
			new MimeDef("image/x-portable-graymap", EGroupType.Image, "PGM"),
			new MimeDef("image/x-portable-pixmap", EGroupType.Image, "PPM"),
			new MimeDef("image/x-rgb", EGroupType.Image, "RGB"),
			new MimeDef("image/x-xbitmap", EGroupType.Image, "XBM"),
			new MimeDef("image/x-xpixmap", EGroupType.Image, "XPM"),
			new MimeDef("image/x-xwindowdump", EGroupType.Image, "XWD"),
			new MimeDef("text/css", EGroupType.WebComponent, "CSS"),
			new MimeDef("text/html", EGroupType.WebComponent, "HTML"),
			new MimeDef("text/javascript", EGroupType.WebComponent, "Javascript"),
			new MimeDef("text/plain", EGroupType.Text, "Text"),
			new MimeDef("video/mpeg", EGroupType.Video, "MPEG"),
			new MimeDef("video/quicktime", EGroupType.Video, "QuickTime"),
			new MimeDef("video/x-ms-asf", EGroupType.Video, "ASF"),
			new MimeDef("video/x-ms-wmv", EGroupType.Video, "WMV"),
			new MimeDef("video/x-msvideo", EGroupType.Video, "AVI"),
			new MimeDef("application/vnd.microsoft.portable-executable", EGroupType.Application, "EXE"),
		};

		public const string TABLE_NAME = "MimeTypes";
		public override string DBTableName		{		get { return TABLE_NAME; }		}

		/// <summary>
		/// Name is assigned through its setter, so the 100-character limit also applies to loaded
		/// rows; ReadFromFinish runs last.
		/// </summary>
		public override void ReadFrom(SqlDataReader rd)
		{
			ID = rd.GetInt32("ID");
			Name = rd.GetString("Name");

			ReadFromFinish();
		}

		/// <summary>
		/// Unknown names are ignored; ID defaults to 0.
		/// </summary>
		public override void SetValue(string strName, object objValue)
		{
			switch(strName)
			{
				case "ID":
					ID = objValue.ToIntOrDefault(0);
					break;
				case "Name":
					Name = objValue as string;
					break;
			}

		}

		/// <summary>
		/// ID is added only when bSaveID is set.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["Name"] = Name;
			if (bSaveID) dict["ID"] = ID;
		}

		/// <summary>
		/// Přečte data jako je uložena v SQL ve stejném pořadí jako je v tabulce.
		/// Používá se pro zápis do CSV souborů.
		/// </summary>
		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddInt(rd["ID"], sb);
			Utils.AddString(rd["Name"], sb);
		}

		/// <summary>
		/// Same column order as SqlToTextBuilder and DATA_MEMBER_NAMES.
		/// </summary>
		public const string SqlToTextBuilderHeader = "ID;Name";

		/// <summary>
		/// Unknown names are ignored; ID defaults to 0 and Name is turned back from export form.
		/// </summary>
		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName)
			{
				case "ID":
					ID = strValue.ToIntOrDefault(0);
					break;
				case "Name":
					Name = Utils.ToStringFromExport(strValue);
					break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[] {
			"ID", "Name"};

		public override string[] DataMemberNames	{	get { return DATA_MEMBER_NAMES;}	}

		public const int Name_MaxLength = 100;
		protected string _strName;

		public virtual string Name
		{
			get { return _strName; }
			set {
				Utils__.CheckLength(value, "Name", Name_MaxLength);
				_strName = value;
			}
		}

		// Kids, které odkazují na mne
		public virtual PrilohaLangSpec[] Kids_PrilohaLangSpec
		{
			// A MimeType with ID 0 has no row, so each of these child lists returns an empty array
			// without a query.
			get { return (ID>0) ? DataSource.SelectWhereArray<PrilohaLangSpec,int>("MimeTypeID", ID, a=>a.MimeTypeID) : new PrilohaLangSpec[0]; }
		}
		public virtual DatovySoubor[] Kids_DatoveSoubory
		{
			get { return (ID>0) ? DataSource.SelectWhereArray<DatovySoubor,int>("MimeTypeID", ID, a=>a.MimeTypeID) : new DatovySoubor[0]; }
		}
		public virtual Priloha[] Kids_Prilohy
		{
			get { return (ID>0) ? DataSource.SelectWhereArray<Priloha,int>("MimeTypeID", ID, a=>a.MimeTypeID) : new Priloha[0]; }
		}

		protected override bool IsEmptyRaw
		{
			// Name alone decides emptiness; ID is not considered.
			get { return Name.IsEmpty(); }
		}

		public override void CopyTo(MimeType a)
		{
			CopyToEx(a);
			a.ID = ID;
			a.Name = Name;
		}

		public override bool Equals(MimeType b)
		{
			return (EqualsDataEx(b));
		}

		public override bool EqualsDataEx(MimeType b)
		{
			// Null compares unequal; otherwise the base check through EqualsEx, then ID and Name
			// must match.
			if (b == null) return false;
			if (!EqualsEx(b)) return false;
			if (!(this.ID == b.ID)) return false;
			if (!Name.EqualsNotNull(b.Name)) return false;
			return true;
		}

		public MimeType(IDataManager dataSource): base(dataSource)
		{
		}



		/// <summary>
		/// Both steps can throw: the first when the extension has no known MIME name, the second
		/// when the name is still absent after seeding.
		/// </summary>
		public static MimeType FindMimeTypeForURL(IDataManager dataSource, string strURL)
		{
			var strMime = GetMimeNameFromUrl(strURL);
			return FindMimeTypeByIdent(dataSource, strMime);
		}

		public static string GetMimeNameFromUrl(string strURL)
		{
			// When the extension is empty or only a dot, .html is assumed, so an address without a
			// file extension is treated as an HTML page.
			var strExt = Path.GetExtension(strURL);
			if (strExt.IsEmpty() || strExt == ".") strExt = ".html";
			var strMime = ME.Mime.Convert.ExtToMIME(strExt);
			// An empty mapping result means the extension is unknown, and ExceptionMessage is
			// thrown with the URL in its text.
			if (strMime.IsEmpty())
				throw new ExceptionMessage("Nepodařilo se zjistit typ souboru. Zjistěte se, zda má správnou příponu:\n" + strURL);

			return strMime;
		}

		public static MimeType FindMimeTypeForURLNoException(IDataManager dataSource, string strURL)
		{
			// Any exception from either step is swallowed and the text/plain row is returned
			// instead; that lookup can still throw, though text/plain is in arrMimeDefs, so GetAll
			// can seed it.
			try
			{
				return FindMimeTypeForURL(dataSource, strURL);
			}
			catch (Exception)
			{
				// Ignorování chyby a vrácení MimeType: text/plain
				return FindMimeTypeByIdent(dataSource, "text/plain");
			}
		}

		public static MimeType FindMimeTypeByIdent(IDataManager dataSource, string strMime)
		{
			// Only the first row with a matching name is used.
			MimeType[] arr = dataSource.SelectWhereArray<MimeType, string>("Name", strMime, a=>a.Name);
			// When nothing matches, GetAll inserts any missing catalogue names and the query runs
			// again; a name that is not in the catalogue still finds nothing and raises
			// ExceptionMessage.
			if (arr.Length == 0)
			{
				GetAll(dataSource);
				// Zkusím opět
				arr = dataSource.SelectWhereArray<MimeType, string>("Name", strMime, a=>a.Name);
				if (arr.Length == 0)
					throw new ExceptionMessage("Vnitřní chyba MIME type: " + strMime);
			}
			return arr[0];
		}

		/// <summary>
		/// Vrací všechny MimeTypes v databázi.
		/// Pokud doposavad není těch definnovaných v arrMimeDefs, tak je vytvoří.
		/// </summary>
		public static MimeType[] GetAll(IDataManager dataSource)
		{
			MimeType[] arrMimes = dataSource.SelectAllArray<MimeType>();
			// Seeding runs only when the table holds fewer rows than arrMimeDefs has entries. For
			// example, if the table holds only image/png, every other catalogue name is inserted
			// in catalogue order.
			if (arrMimes.Length < arrMimeDefs.Length)
			{
				var strNames = arrMimes.Select(a => a.Name).ToArray();
				// The set starts with the names already stored, and each inserted name is added to
				// it, so a MIME string that appears several times in the catalogue produces one
				// row.
				var mnoz = new Mnozina<string>(strNames);
				// Najdi nepřítomné
				foreach (var def in arrMimeDefs)
				{
					if (!mnoz.Contains(def.MimeType))
					{
						var mime = new MimeType(dataSource) {
							Name = def.MimeType,
						};
						mime.Insert();
						mnoz.Add(def.MimeType);
					}
				}
				// The table is read again after the inserts so the returned array includes the new
				// rows.
				arrMimes = dataSource.SelectAll<MimeType>().ToArray();
			}

			return arrMimes;
		}
	}
}
