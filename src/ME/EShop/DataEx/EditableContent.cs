using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using FentaNex.Collections.Generic;
using FentaNex.Sys;
using FentaNex.Data.Sql;
using FentaNex.Sys.Globalization;
using FentaNex.Data.RemoteSql;
using ME.Ut;
using ME.EShop.Common;
using System.Text;
using System.Text.RegularExpressions;

namespace ME.EShop.DataEx
{
	/// <summary>
	/// The HTML content of a web page (a product's, category's, page's ... text), edited in the page editor. The HTML is kept in the shop's file store under the record's ID, like a template's text (Sablona).
	/// </summary>
	public partial class EditableContent : BaseDataObjectEx<EditableContent>, IComboReferenced
	{
		public const string TABLE_NAME = "EditableContent";
		public override string DBTableName { get { return TABLE_NAME; } }

		public override void ReadFrom(SqlDataReader rd)
		{
			ID = rd.GetInt32("ID");
			ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			switch(strName) {
				case "ID": ID = objValue.ToIntOrDefault(); break;
			}
		}

		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			if (bSaveID) dict["ID"] = ID;
		}

		public const string SqlToTextBuilderHeader = "ID";
		public static void SqlToTextBuilder(SqlDataReader rd, FentaNex.Text.TextBuilder sb)
		{
			Utils.AddInt(rd["ID"], sb);
		}

		public override void SetImportValue(string strName, string strValue)
		{
			switch(strName) {
				case "ID": ID = strValue.ToIntOrDefault(); break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = new string[] {"ID"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }


		public virtual FulltextWordLocation[] Kids_FulltextWordLocation { get { return ID > 0 ? DataSource.SelectWhereArray<FulltextWordLocation, int>("EditableContentID", ID, a => a.EditableContentID) : new FulltextWordLocation[0]; } }

		private const string strIdent = "EditableContent";
		string strData = null;
		bool bLoaded = false;
		/// <summary>
		/// The HTML; loaded from the file store on first read. Assigning it marks it for saving with the next Insert, Update or SaveFileData.
		/// </summary>
		public string TextDataEx
		{
			get { LoadData(); return strData; }
			set { strData = value; bLoaded = true; }
		}
		private void LoadData()
		{
			if (bLoaded) return;
			// A record with ID 0 has no stored file yet.
			if (ID != 0)
			{
				byte[] arr = DataSource.LoadFileData(strIdent, ID);
				strData = arr == null ? null : Encoding.UTF8.GetString(arr);
				bLoaded = true;
			}
		}
		/// <summary>
		/// Writes the HTML to the file store (only when it was loaded or assigned).
		/// </summary>
		public void SaveFileData()
		{
			if (!bLoaded) return;
			DataSource.SaveFileData(strIdent, ID, Encoding.UTF8.GetBytes(strData ?? ""));
		}
		public void SaveFileData(string strHtml)
		{
			TextDataEx = strHtml;
			SaveFileData();
		}
		public override void Insert()
		{
			// The file is keyed by ID, which the insert assigns.
			base.Insert();
			SaveFileData();
		}
		public override void Update()
		{
			base.Update();
			SaveFileData();
		}
		/// <summary>
		/// A new stored content with the source's HTML.
		/// </summary>
		public static EditableContent CreateCopyAndSave(EditableContent src)
		{
			if (src == null) throw new ArgumentNullException(nameof(src));
			var a = new EditableContent(src.DataSource) { TextDataEx = src.TextDataEx ?? "" };
			a.Insert();
			return a;
		}
		public EditableContent CreateDuplicateAndSave() => CreateCopyAndSave(this);
		/// <summary>
		/// The HTML parsed into a document (an empty one when there is no text).
		/// </summary>
		public ME.Html.Doc GetDoc() => ME.Html.Doc.CreateFromString(TextDataEx ?? "");
		/// <summary>
		/// The text of the HTML without tags, with entities decoded (for the fulltext index).
		/// </summary>
		public string GetTextFromHTML()
		{
			string strHtml = TextDataEx ?? "";
			string strText = Regex.Replace(strHtml, "<[^>]*>", " ");
			return System.Net.WebUtility.HtmlDecode(strText);
		}
		/// <summary>
		/// The web addresses whose page shows this content.
		/// </summary>
		public Url[] Urls => DataSource.SelectWhereArray<EditableContentToURL, int>("EditableContentID", ID, a => a.EditableContentID).Select(a => a.Url).Where(a => a != null).ToArray();
		/// <summary>
		/// Rebuilds the fulltext index of the content.
		/// </summary>
		public void IndexWhole_NewVersion() => FulltextWordLocation.UpdateEditableContent(this);
		/// <summary>
		/// Applies funCorrect to the HTML of every content and saves those it changes; returns how many changed (as Sablona.CorrectAllContents).
		/// </summary>
		public static int CorrectAllContents(Func<string, string> funCorrect, IDataManager dataSource)
		{
			if (funCorrect == null) throw new ArgumentNullException();
			int i = 0;
			foreach (EditableContent a in dataSource.SelectAll<EditableContent>().ToArray())
			{
				string v = a.TextDataEx;
				string c = funCorrect(v);
				if (c != v)
				{
					a.TextDataEx = c;
					a.UpdateSmart();
					i++;
				}
			}
			return i;
		}
		/// <summary>
		/// The original images that any content shows (the images the editor marked with their ID, see Utils.MarkImage).
		/// </summary>
		public static IEnumerable<ImageOriginal> GetAllImageOriginals(IDataManager dataSource)
		{
			foreach (EditableContent a in dataSource.SelectAll<EditableContent>().ToArray())
				foreach (Match m in Regex.Matches(a.TextDataEx ?? "", "MExImageID\\s*=\\s*[\"']?(\\d+)", RegexOptions.IgnoreCase))
				{
					var image = dataSource.SelectByID<ImageOriginal>(int.Parse(m.Groups[1].Value));
					if (image != null) yield return image;
				}
		}
		/// <summary>
		/// The HTML of the content as the editor's page held it, before RemoveTrash (GetDictOfAll); not stored.
		/// </summary>
		public string TempData { get; set; }
		/// <summary>
		/// The editable contents of a page, by ID: each element with an EditableContentID attribute
		/// (the site's &lt;div class="EditableContent" id="EditableContent_ID" EditableContentID="ID"&gt;)
		/// gives a content of that ID with the element's inner HTML (cleaned by RemoveTrash when
		/// bOptimizeForExport). The first element of an ID wins.
		/// </summary>
		public static SafeDictionary<int, EditableContent> GetDictOfAll(ME.Html.Doc doc, IDataManager dataSource, bool bOptimizeForExport)
		{
			var dict = new SafeDictionary<int, EditableContent>();
			foreach (ME.Html.Element elem in doc.GetElementsHavingAttr("EditableContentID"))
			{
				int nID = elem.GetAttributeInt("EditableContentID");
				if (nID <= 0 || dict.ContainsKey(nID)) continue;
				string strHtml = elem.InnerHTML;
				dict[nID] = new EditableContent(dataSource) { ID = nID, TempData = strHtml, TextDataEx = bOptimizeForExport ? RemoveTrash(strHtml) : strHtml };
			}
			return dict;
		}
		/// <summary>
		/// The HTML without what the browser and the editor leave in an edited block and the site must
		/// not keep: the clipboard's fragment marks, the editing attributes (contenteditable, _moz_*,
		/// jQuery/sizzle expandos) and surrounding white space.
		/// </summary>
		public static string RemoveTrash(string strHtml)
		{
			if (strHtml == null) return null;
			strHtml = Regex.Replace(strHtml, "<!--\\s*(StartFragment|EndFragment)\\s*-->", "", RegexOptions.IgnoreCase);
			strHtml = Regex.Replace(strHtml, "<[a-zA-Z][^>]*>", tag => Regex.Replace(tag.Value, "\\s+(contenteditable|_moz_[a-z_]+|jQuery\\d+|sizcache\\d*|sizset\\d*)(\\s*=\\s*(\"[^\"]*\"|'[^']*'|[^\\s>]+))?(?=[\\s/>])", "", RegexOptions.IgnoreCase));
			return strHtml.Trim();
		}
		protected override bool IsEmptyRaw { get { return TextDataEx.IsEmpty(); } }

		public override void CopyTo(EditableContent a)
		{
			base.CopyToEx(a);
			a.ID = ID;
		}

		public override bool Equals(EditableContent b) { return EqualsDataEx(b); }
		public override bool EqualsDataEx(EditableContent b)
		{
			if (b == null) return false;
			if (!base.EqualsEx(b)) return false;
			if (ID != b.ID) return false;
			// The HTML counts once either side has it (the editor compares a page's contents so).
			if ((bLoaded || b.bLoaded) && TextDataEx != b.TextDataEx) return false;
			return true;
		}

		public EditableContent(IDataManager dataSource) { DataSource = dataSource; }
	}//EditableContent
} //namespace ME.EShop.DataEx
