/*
 * Maps one row of the "Akce" table to an object with a start time, an optional end time, optional
 * prices and several foreign keys. Values come in from a SqlDataReader, from loosely typed values
 * parsed with en-US culture, or from import strings parsed with cs-CZ culture. They go out to a
 * dictionary for saving or to a TextBuilder as one delimited row. The related objects and child
 * rows are not stored: each property access looks them up again through DataSource using the
 * stored IDs. On top of the fields sit display texts, calendar JSON, a breadcrumb and a delete
 * that also removes link rows and the Url.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using FentaNex.Sys;
using FentaNex.Sys.Globalization;
using System.Collections.Generic;
using System.Collections;
using FentaNex.Data.Sql;
using FentaNex.Text;
using ME.EShop.Common;
using FentaNex.IO;
using FentaNex.FileFormat.Html;
using FentaNex.FileFormat.Css;
using FentaNex.FileFormat.JavaScript;
using FentaNex.Collections.Generic;

namespace ME.EShop.DataEx
{
	public class Akce : BaseDataObjectEx<Akce>
		, ICmsGenTemplates
		, IEditableContentLang
		, IComboMaster<Akce>
        , IDrobeckovaNavigace
    {
		public Akce
			(
			IDataManager dataSource	) : base(dataSource) {}
	
		/// <summary>
		/// Column order matches the Utils.Add calls in SqlToTextBuilder, so a change to one must be
		/// repeated in the other.
		/// </summary>
		public const string SqlToTextBuilderHeader	= "AkceMistoID;AkcePoradatelID;Anotace;CenaMax;CenaMin;EditableContentID;ID;ImageMasterID;Konec;KoupitListekUrl;Nazev;SablonaContentID;SablonaID;Tip;UrlID;VstupenkaID;Zacatek";
		

		public override string DBTableName { get { return TABLE_NAME; } }

		public const string TABLE_NAME = "Akce";
		public const string KLIENT_OBJECT_IDENT = "data-klient-akce-id";

		#region SqlDataReader Extension

		/// <summary>
		/// Reads every column by name, so each of these columns must be in the result set. The X
		/// getters fill the nullable members, and the rest use the plain typed getters.
		/// ReadFromFinish runs only after all fields are set.
		/// </summary>
		public override void ReadFrom(SqlDataReader rd)
		{
			AkceMistoID  	       	             = rd.GetInt32			("AkceMistoID"       	   	   			 );
			AkcePoradatelID  	       	         = rd.GetInt32			("AkcePoradatelID"   	   	   			 );
			Anotace  	           	             = rd.GetString			("Anotace"           	   	   			 );
			CenaMax  	           	             = rd.GetDecimalX			("CenaMax"           	   	   			 );
			CenaMin  	           	             = rd.GetDecimalX			("CenaMin"           	   	   			 );
			EditableContentID  	       	         = rd.GetInt32			("EditableContentID" 	   	   			 );
			ID  	               	             = rd.GetInt32			("ID"                	   	   			 );
			ImageMasterID  	       	             = rd.GetInt32X			("ImageMasterID"     	   	   			 );
			Konec  	               	             = rd.GetDateTimeX		("Konec"             	   	   			 );
			KoupitListekUrl  	   	             = rd.GetString			("KoupitListekUrl"   	   	   			 );
			Nazev  	               	             = rd.GetString			("Nazev"             	   	   			 );
			SablonaContentID  	       	         = rd.GetInt32X			("SablonaContentID"  	   	   			 );
			SablonaID  	           	             = rd.GetInt32X			("SablonaID"         	   	   			 );
			Tip  	               	             = rd.GetBool			("Tip"               	   	   			 );
			UrlID  	               	             = rd.GetInt32			("UrlID"             	   	   			 );
			VstupenkaID  	       	             = rd.GetInt32			("VstupenkaID"       	   	   			 );
			Zacatek  	           	             = rd.GetDateTime		("Zacatek"           	   	   			 );

			ReadFromFinish();
		}

		/// <summary>
		/// Unknown names fall through the switch and are ignored. Numbers and dates are parsed with
		/// en-US culture. Non-nullable members use the OrDefault conversions and nullable members
		/// use the X conversions. Because of "as String", a non-string value gives null for the
		/// three text members.
		/// </summary>
		public override void SetValue(string strName, object objValue)
		{
			switch (strName)
			{
				case "AkceMistoID"			: AkceMistoID 		= objValue.ToIntOrDefault()				; break;
				case "AkcePoradatelID"		: AkcePoradatelID 	= objValue.ToIntOrDefault()				; break;
				case "Anotace"				: Anotace 			= objValue as String					; break;
				case "CenaMax"				: CenaMax 			= objValue.ToDecimalX(Culture.enUS)		; break;
				case "CenaMin"				: CenaMin 			= objValue.ToDecimalX(Culture.enUS)		; break;
				case "EditableContentID"	: EditableContentID = objValue.ToIntOrDefault()				; break;
				case "ID"					: ID 				= objValue.ToIntOrDefault()				; break;
				case "ImageMasterID"		: ImageMasterID 	= objValue.ToIntX()						; break;
				case "Konec"				: Konec 			= objValue.ToDateTimeX(Culture.enUS)	; break;
				case "KoupitListekUrl"		: KoupitListekUrl 	= objValue as String					; break;
				case "Nazev"				: Nazev 			= objValue as String					; break;
				case "SablonaContentID"		: SablonaContentID 	= objValue.ToIntX()						; break;
				case "SablonaID"			: SablonaID 		= objValue.ToIntX()						; break;
				case "Tip"					: Tip 				= objValue.ToBoolOrDefault()			; break;
				case "UrlID"				: UrlID 			= objValue.ToIntOrDefault()				; break;
				case "VstupenkaID"			: VstupenkaID 		= objValue.ToIntOrDefault()				; break;
				case "Zacatek"				: Zacatek 			= objValue.ToDateTimeOrDefault(Culture.enUS); break;
			}
		}

		/// <summary>
		/// Passes the four int keys AkceMistoID, AkcePoradatelID, EditableContentID and UrlID
		/// through NullifyZero, because their navigation setters store 0 for null. ID is written
		/// only when bSaveID is true; otherwise the dictionary gets no ID key at all.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict ["AkceMistoID"]      		= AkceMistoID.NullifyZero();
			dict ["AkcePoradatelID"]  		= AkcePoradatelID.NullifyZero();
			dict ["Anotace"]          		= Anotace;
			dict ["CenaMax"]          		= CenaMax;
			dict ["CenaMin"]          		= CenaMin;
			dict ["EditableContentID"]		= EditableContentID.NullifyZero();
			dict ["ImageMasterID"]    		= ImageMasterID;
			dict ["Konec"]            		= Konec;
			dict ["KoupitListekUrl"]  		= KoupitListekUrl;
			dict ["Nazev"]            		= Nazev;
			dict ["SablonaContentID"] 		= SablonaContentID;
			dict ["SablonaID"]        		= SablonaID;
			dict ["Tip"]              		= Tip;
			dict ["UrlID"]            		= UrlID.NullifyZero();
			dict ["VstupenkaID"]      		= VstupenkaID;
			dict ["Zacatek"]          		= Zacatek;

			if (bSaveID) dict ["ID"]  		= ID;
		}
		#endregion

		#region  SQL to TextBuilder



		/// <summary>
		/// Reads raw rd[...] objects, not typed getters, and appends them in the order of
		/// SqlToTextBuilderHeader. The Add helper chosen for each column (Int, IntX, DecimalX, and
		/// so on) matches its nullability in ReadFrom.
		/// </summary>
		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddInt     	(rd["AkceMistoID"]        	   	        , sb);
			Utils.AddInt     	(rd["AkcePoradatelID"]    	   	        , sb);
			Utils.AddString  	(rd["Anotace"]            	   	        , sb);
			Utils.AddDecimalX	(rd["CenaMax"]            	   	        , sb);
			Utils.AddDecimalX	(rd["CenaMin"]            	   	        , sb);
			Utils.AddInt     	(rd["EditableContentID"]  	   	        , sb);
			Utils.AddInt     	(rd["ID"]                 	   	        , sb);
			Utils.AddIntX    	(rd["ImageMasterID"]      	   	        , sb);
			Utils.AddDateTimeX	(rd["Konec"]              	   	        , sb);
			Utils.AddString  	(rd["KoupitListekUrl"]    	   	        , sb);
			Utils.AddString  	(rd["Nazev"]              	   	        , sb);
			Utils.AddIntX    	(rd["SablonaContentID"]   	   	        , sb);
			Utils.AddIntX    	(rd["SablonaID"]          	   	        , sb);
			Utils.AddBool    	(rd["Tip"]                	   	        , sb);
			Utils.AddInt     	(rd["UrlID"]              	   	        , sb);
			Utils.AddInt     	(rd["VstupenkaID"]        	   	        , sb);
			Utils.AddDateTime	(rd["Zacatek"]            	   	        , sb);
		}

		#endregion SQL to TextBuilder
		#region IDataImport

		/// <summary>
		/// Import values are text, so numbers and dates are parsed with cs-CZ culture, where a
		/// price such as "1 250,50" uses a decimal comma. Text members pass through
		/// ToStringFromExport. Unknown names are ignored.
		/// </summary>
		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
				case "ImageMasterID"      		: ImageMasterID     = strValue.ToIntX()							; break;
				case "UrlID"              		: UrlID          	= strValue.ToIntOrDefault()					; break;
				case "ID"                 		: ID                = strValue.ToIntOrDefault()					; break;
				case "AkceMistoID"        		: AkceMistoID       = strValue.ToIntOrDefault()					; break;
				case "AkcePoradatelID"    		: AkcePoradatelID   = strValue.ToIntOrDefault()					; break;
				case "SablonaID"          		: SablonaID         = strValue.ToIntX()							; break;
				case "Anotace"            		: Anotace        	= strValue.ToStringFromExport()				; break;
				case "CenaMax"            		: CenaMax           = strValue.ToDecimalX(Culture.csCZ)			; break;
				case "CenaMin"            		: CenaMin           = strValue.ToDecimalX(Culture.csCZ)			; break;
				case "EditableContentID"  		: EditableContentID = strValue.ToIntOrDefault()					; break;
				case "Konec"              		: Konec             = strValue.ToDateTimeX(Culture.csCZ)		; break;
				case "KoupitListekUrl"    		: KoupitListekUrl   = strValue.ToStringFromExport()				; break;
				case "Nazev"              		: Nazev             = strValue.ToStringFromExport()				; break;
				case "SablonaContentID"   		: SablonaContentID  = strValue.ToIntX()							; break;
				case "Tip"                		: Tip               = strValue.ToBoolOrDefault()				; break;
				case "VstupenkaID"        		: VstupenkaID       = strValue.ToIntOrDefault()					; break;
				case "Zacatek"            		: Zacatek           = strValue.ToDateTimeOrDefault(Culture.csCZ); break;
			}
		}
		#endregion IDataImport
	
		/// <summary>
		/// The same 17 names as the header, in the same order. DataMemberNames returns this one
		/// static array to every instance.
		/// </summary>
		public static string[] DATA_MEMBER_NAMES = 
		{
			 "AkceMistoID"
			,"AkcePoradatelID"
			,"Anotace"
			,"CenaMax"
			,"CenaMin"
			,"EditableContentID"
			,"ID"
			,"ImageMasterID"
			,"Konec"
			,"KoupitListekUrl"
			,"Nazev"
			,"SablonaContentID"
			,"SablonaID"
			,"Tip"
			,"UrlID"
			,"VstupenkaID"
			,"Zacatek"
		};

		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual int AkceMistoID { get; set; }
		public virtual int AkcePoradatelID { get; set; }
		public virtual string Anotace { get; set; }
		public virtual decimal? CenaMax { get; set; }
		public virtual decimal? CenaMin { get; set; }
		public virtual int EditableContentID { get; set; }
		public virtual int? ImageMasterID { get; set; }
		public virtual DateTime? Konec { get; set; }
		public virtual string KoupitListekUrl { get; set; }
		public virtual string Nazev { get; set; }
		public virtual int? SablonaContentID { get; set; }
		public virtual int? SablonaID { get; set; }
		public virtual bool Tip { get; set; }
		public virtual int UrlID { get; set; }
		public virtual int VstupenkaID { get; set; }
		public virtual DateTime Zacatek { get; set; }
		
		/// <summary>
		/// Each get runs a new SelectByID, and nothing is cached here. Setting null stores 0 in an
		/// int key or null in a nullable key, and IsEmptyRaw and SaveToDict rely on that.
		/// </summary>
		public virtual AkceMisto AkceMisto
		{
			get { return DataSource.SelectByID<AkceMisto>(AkceMistoID); } 
			set { AkceMistoID = value == null ? 0 : value.ID; }
		}
		public virtual AkcePoradatel AkcePoradatel
		{
			get { return DataSource.SelectByID<AkcePoradatel>(AkcePoradatelID); } 
			set { AkcePoradatelID = value == null ? 0 : value.ID; }
		}
		public virtual EditableContent EditableContent
		{
			get { return DataSource.SelectByID<EditableContent>(EditableContentID); } 
			set { EditableContentID = value == null ? 0 : value.ID; }
		}
		public virtual ImageOriginal ImageMaster
		{
			get { return DataSource.SelectByID<ImageOriginal>(ImageMasterID); } 
			set { ImageMasterID = value == null ? null : value.ID; }
		}
		public virtual Sablona SablonaContent
		{
			get { return DataSource.SelectByID<Sablona>(SablonaContentID); } 
			set { SablonaContentID = value == null ? null : value.ID; }
		}
		public virtual Sablona Sablona
		{
			get { return DataSource.SelectByID<Sablona>(SablonaID); } 
			set { SablonaID = value == null ? null : value.ID; }
		}
		public virtual Url Url
		{
			get { return DataSource.SelectByID<Url>(UrlID); } 
			set { UrlID = value == null ? 0 : value.ID; }
		}

		/// <summary>
		/// The ID &gt; 0 check means an unsaved object (ID 0) gets an empty array without running a
		/// query. Every access queries again.
		/// </summary>
		public virtual FulltextWordLocation[] Kids_FulltextWordLocation { get { return ID > 0 ? DataSource.SelectWhereArray<FulltextWordLocation, int>("AkceID", ID, a => a.AkceID) : new FulltextWordLocation[0]; } }
		public virtual AkceImage[] Kids_AkceImage { get { return ID > 0 ? DataSource.SelectWhereArray<AkceImage, int>("AkceID", ID, a => a.AkceID) : new AkceImage[0]; } }
		public virtual MenuItem[] Kids_MenuItems { get { return ID > 0 ? DataSource.SelectWhereArray<MenuItem, int>("AkceID", ID, a => a.AkceID) : new MenuItem[0]; } }
		public virtual Akce_AkceStitek[] Kids_Akce_AkceStitek { get { return ID > 0 ? DataSource.SelectWhereArray<Akce_AkceStitek, int>("AkceID", ID, a => a.AkceID) : new Akce_AkceStitek[0]; } }
	
		/// <summary>
		/// The leading "true" lets each condition start with &amp;&amp;. ID is not part of the
		/// check, so a saved row whose other fields are all empty still counts as empty.
		/// </summary>
		protected override bool IsEmptyRaw
		{
			get
			{
				return true
				&& AkceMistoID.IsEmpty()
				&& AkcePoradatelID.IsEmpty()
				&& Anotace.IsEmpty()
				&& !CenaMax.HasValue
				&& !CenaMin.HasValue
				&& EditableContentID.IsEmpty()
				&& !ImageMasterID.HasValue
				&& Konec.IsEmpty()
				&& KoupitListekUrl.IsEmpty()
				&& Nazev.IsEmpty()
				&& !SablonaContentID.HasValue
				&& !SablonaID.HasValue
				&& Tip.IsEmpty()
				&& UrlID.IsEmpty()
				&& VstupenkaID.IsEmpty()
				&& Zacatek.IsEmpty()
				;
			}
		}

		#region Copy / Equals
			
		/// <summary>
		/// CopyToEx runs first for base-level state, and then every data member is copied, ID
		/// included, so the target becomes a copy of the same row.
		/// </summary>
		public override void CopyTo(Akce a)
		{
			CopyToEx(a);
			a.AkceMistoID			= AkceMistoID;
			a.AkcePoradatelID		= AkcePoradatelID;
			a.Anotace				= Anotace;
			a.CenaMax				= CenaMax;
			a.CenaMin				= CenaMin;
			a.EditableContentID		= EditableContentID;
			a.ID					= ID;
			a.ImageMasterID			= ImageMasterID;
			a.Konec					= Konec;
			a.KoupitListekUrl		= KoupitListekUrl;
			a.Nazev					= Nazev;
			a.SablonaContentID		= SablonaContentID;
			a.SablonaID				= SablonaID;
			a.Tip					= Tip;
			a.UrlID					= UrlID;
			a.VstupenkaID			= VstupenkaID;
			a.Zacatek				= Zacatek;
		}
		
		public override bool Equals(Akce b)	{ return EqualsDataEx(b); }

		/// <summary>
		/// A null argument is never equal. Text members are compared with EqualsNotNull. The
		/// nullable members use the lifted != operator, so two nulls count as equal and null
		/// differs from any value.
		/// </summary>
		public override bool EqualsDataEx(Akce b)
		{
			if (b == null)							return false;
			if (!EqualsEx(b))						return false;
			if (AkceMistoID			!= b.AkceMistoID)			return false;
			if (AkcePoradatelID		!= b.AkcePoradatelID)		return false;
			if (!Anotace.EqualsNotNull(b.Anotace))	return false;
			if (CenaMax 			!= b.CenaMax 	)			return false;
			if (CenaMin 			!= b.CenaMin 	)			return false;
			if (EditableContentID	!= b.EditableContentID)		return false;
			if (ID					!= b.ID)					return false;
			if (ImageMasterID 		!= b.ImageMasterID)			return false;
			if (Konec 				!= b.Konec	)				return false;
			if (!KoupitListekUrl.EqualsNotNull(b.KoupitListekUrl))return false;
			if (!Nazev.EqualsNotNull(b.Nazev))						return false;
			if (SablonaContentID	!= b.SablonaContentID)		return false;
			if (SablonaID			!= b.SablonaID)				return false;
			if (Tip					!= b.Tip)					return false;
			if (UrlID				!= b.UrlID)					return false;
			if (VstupenkaID			!= b.VstupenkaID)			return false;
			if (Zacatek				!= b.Zacatek)				return false;

			return true;
		}
		#endregion // Copy Equals

		public string DBName { get; set; }

		public static string CalendarEventsJSON(ME.EShop.Common.IDataManager dataSource)
		{
			return CalendarEventJSArray(dataSource).JSON;
		}

		/// <summary>
		/// Loads every row with no filter. If any one row's organizer colour is invalid,
		/// CalendarEventsJsonDict throws and the whole array fails.
		/// </summary>
		public static JSArray CalendarEventJSArray(ME.EShop.Common.IDataManager dataSource)
		{
			var arrAkce = dataSource.SelectAll<Akce>().ToArray();
			return CalendarEventJSArray(arrAkce);
		}
		
		public static JSArray CalendarEventJSArray(Akce[] arrAkce)
		{
			var list = new JSArray();
			foreach (var a in arrAkce) list.Add(a.CalendarEventsJsonDict);
			return list;
		}

		#region Web
		public string NazevForWeb		{ get { return Nazev; } }


		public string NazevLang { get { return Nazev; } }

		public MenuItem[] MenuItems { get { return Kids_MenuItems; } }
		#endregion Web


		#region Rich

		/// <summary>
		/// Sorted ascending by Poradi and queried again on every access.
		/// </summary>
		public virtual AkceImage[] DalsiObrazky { get { return Kids_AkceImage.GetSortAsc(a => a.Poradi).ToArray(); } }
		#endregion Rich

		// IEditableContentLang

		public object MainObject { get { return this; } }
		
		public Url UrlLang { get { return Url; } }

		/// <summary>
		/// A new Template is built on each access, from the record's own Sablona together with the
		/// SablonaAkce setting. InnerTemplate does the same with SablonaContent and
		/// SablonaAkceContent.
		/// </summary>
		public Template OuterTemplate => new Template(Sablona, DataSource.Nastaveni.SablonaAkce, "default", DataSource);
		public Template InnerTemplate => new Template(SablonaContent, DataSource.Nastaveni.SablonaAkceContent, Akce.TABLE_NAME, DataSource);

		public EditableContent EditableContentLang { get { return EditableContent; } }




		//  IComboMaster

		public Url GetUrlLang(Language lang) { return lang.IsDefaultLanguage ? Url : null; }

		/// <summary>
		/// The Url is read before base.Delete. The link rows are deleted first, through a ToList
		/// snapshot, then the record itself, and the Url last, only when one was found.
		/// </summary>
		public override void Delete()
		{
			var url = Url;
			Kids_Akce_AkceStitek.ToList().ForEach(a => a.Delete());
			base.Delete();
			if (url != null) url.Delete();
		}

		/// <summary>
		/// Queries the link rows on every call.
		/// </summary>
		public bool MaStitekID(int nStitekID) { return Kids_Akce_AkceStitek.Any(a => a.AkceStitekID == nStitekID); }

		/// <summary>
		/// Appends " (Kopie)" to the name. When JsemCombo is false, clearing Url and
		/// EditableContent sets UrlID and EditableContentID to 0, so the copy no longer points at
		/// the original's rows.
		/// </summary>
		public override void DuplicatingCleanup()
		{
			base.DuplicatingCleanup();
			Nazev = Nazev + " (Kopie)";
			if (!JsemCombo)
			{
				Url = null;
				EditableContent = null;
			}
		}


		#region Nova API
		public string DatumText { get { return GetDatumText(); } }
		public string CasText { get { return GetCasText(); } }
		public string CenaText { get { return GetCenaText(); } }
		public string StitkyText { get { return GetStitkyText(); } }
		/// <summary>
		/// Rebuilt from the link rows on every access.
		/// </summary>
		public AkceStitek[] Stitky
		{
			get
			{
				return
				Kids_Akce_AkceStitek
					.Select(a => a.AkceStitek)
					.ToArray();
			}
		}

		public string URLForWeb
		{
			get { return UrlLang?.URLForWeb; }
		}
		public string URLForWeb_Absolute
		{
			get { return Path.PreparaSlashSlashBeginForHttp_s(URLForWeb_AbsoluteWithProtocol); }
		}

		/// <summary>
		/// If UrlLang is null, null is passed to CreateAbsoluteUrlWithProtocol.
		/// </summary>
		public string URLForWeb_AbsoluteWithProtocol => DataSource.CreateAbsoluteUrlWithProtocol(UrlLang?.URL);

		/// <summary>
		/// True only when the start is still in the future and the end is missing or also in the
		/// future, using local time. A start one hour ago gives false even if Konec is tomorrow,
		/// and a start tomorrow with no Konec gives true.
		/// </summary>
		public bool	JesteNeprobehla	=> Zacatek > DateTime.Now && (!Konec.HasValue || Konec.Value > DateTime.Now);

		#endregion Nova API

		#region Calendar events

		/// <summary>
		/// Throws ExceptionMessage when the organizer's Barva is not a valid CSS colour. The same
		/// colour fills background and border, and the text is always black. AkcePoradatel is
		/// looked up once more for the error message, and the nullable Konec goes through the same
		/// date formatter as Zacatek.
		/// </summary>
		public JSDict CalendarEventsJsonDict
		{
			get
			{
				var barva = AkcePoradatel.Barva;
				if (!FentaNex.FileFormat.Css.CssUtils.IsItValidCssColor(barva)) throw new ExceptionMessage("Barva označující pořadatele " + AkcePoradatel.Nazev + " nemá správný formát: " + barva);
				var dict = new JSDict();
				dict["title"] = Nazev;
				dict["start"] = Zacatek.ToStringYYYY_MM_DD_HH_MM();
				dict["end"  ] = Konec .ToStringYYYY_MM_DD_HH_MM();
				dict["backgroundColor"] = barva;
				dict["borderColor"] = barva;
				dict["textColor"] = "#000000";
				dict["url"] = URLForWeb;
				return dict;
			}
		}

		#endregion

		/// <summary>
		/// A range is shown only when Konec is set and falls on a different calendar day. For
		/// example, a start on the 1st at 19:00 with an end on the 3rd gives both dates joined by
		/// an en dash. An end later on the same day gives only the start date.
		/// </summary>
		private string GetDatumText()
		{
			if (Konec != null && Zacatek.Date != Konec.Value.Date)
				return Zacatek.Date.ToString_DenTydne_DD_Mesice_YYYY() + " – " + Konec.Value.Date.ToString_DenTydne_DD_Mesice_YYYY();
			else
				return Zacatek.Date.ToString_DenTydne_DD_Mesice_YYYY() ?? "";
		}

		/// <summary>
		/// Compares only the time of day. 19:00 to 22:00 gives both times joined by an en dash. A
		/// null Konec, or one at the same clock time even on another day, gives "od " plus the
		/// start time.
		/// </summary>
		private string GetCasText()
		{
			if (Konec != null && Zacatek.TimeOfDay != Konec.Value.TimeOfDay)
				return Zacatek.TimeOfDay.ToTimeString_HHMM() + " – " + Konec.Value.TimeOfDay.ToTimeString_HHMM();
			else
				return "od " + Zacatek.TimeOfDay.ToTimeString_HHMM();

		}

		/// <summary>
		/// Adds CenaMin and then CenaMax, whichever are set, and joins them with an en dash, so
		/// equal values such as 200 and 200 both appear. " Kč" is always appended, so with no
		/// prices the result is just " Kč".
		/// </summary>
		private string GetCenaText()
		{
			var ceny = new List<decimal>();
			if (CenaMin.HasValue)
				ceny.Add(CenaMin.Value);

			if (CenaMax.HasValue)
				ceny.Add(CenaMax.Value);
			var c = DataSource.Status.DefaultCurrency;
			var text = ceny.Select(a => a.ToMenaStringCZ_N0() ?? "" ).JoinStrings(" – ");
			return text + " Kč";
		}

		/// <summary>
		/// Names of all linked labels in link-row order, separated by ", ". With no links the
		/// result is an empty string.
		/// </summary>
		private string GetStitkyText()
		{
			return Stitky.Select(a => a.Nazev).JoinStrings(", ");
		}

		/// <summary>
		/// The navigation holds a single item, this record's name with URLForWeb as its link. That
		/// link may be null when there is no Url.
		/// </summary>
		public DrobeckovaNavigace GetDrobeckovaNavigace(EDrobeckovaNavigaceSelect eSelect, string strDefaultHomeNameCZ)
		{
			var nav = new DrobeckovaNavigace(DataSource, strDefaultHomeNameCZ);

			DrobeckovaNavigaceItem polozka = new DrobeckovaNavigaceItem(Nazev, URLForWeb);

			nav.Items.Add(polozka);
			return nav;
		}

	}// end of Class Akce 
}// endof Namespace ME.EShop.DataEx
