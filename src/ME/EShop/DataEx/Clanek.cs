/*
 * Maps one article row of the Clanky table to an object and back. The same column list drives
 * every conversion: reading from a SqlDataReader, text export, dictionary save and load, text
 * import, copying, comparing and the emptiness test. Text for the default language lives on the
 * article itself, while each other language is a ClanekLangSpec child; the *Lang members resolve
 * the current language through DataSource.Status on every read. Related records are looked up
 * through DataSource by their stored IDs, and child collections are queried by ClanekID each time
 * they are read. Insert, Update and Delete keep the EditableContent, Url, child rows and fulltext
 * index in step with the row, and template and breadcrumb helpers serve page generation.
 */
using FentaNex.Data.Sql;
using FentaNex.Text;   // Pro TextBuilder
using System.Collections.Generic; // pro seznam/pole
using FentaNex.Sys;
using System.Data;
using ME.Ut;
using ME.EShop.Common;
using System.Xml;
using FentaNex.Sys.Globalization;
using System.Data.SqlClient;
using System.Diagnostics;
using System;
using ME.WinForm;

namespace ME.EShop.DataEx
{
/// <summary>
/// Article data object. A new column must be added to DATA_MEMBER_NAMES, SqlToTextBuilderHeader,
/// SqlToTextBuilder, ReadFrom, SaveToDict, SetValue, SetImportValue, CopyTo, EqualsDataEx and
/// IsEmptyRaw. These all keep the same alphabetical order, and the export header and the text
/// writer must match position by position.
/// </summary>
public class Clanek : 
BaseDataObjectEx<Clanek>, 
IEditableContentLang, 
IUrlOld, 
ME.WinForm.IShell, 
ICmsGenTemplates, 
ICmsGenHeaderTags, 
ILangObjectEditUrl,
IClanekLangSpecData,
ILangCommonData,
IDrobeckovaNavigace 
{
	#region ============== INTERFACE ICmeGenTemplates
	/// <summary>
	/// The template properties build a new Template on every read from the fallback chains in
	/// GetOuterTemplate and GetInnerTemplate, so changes to the article, its group or the site
	/// settings show up at once.
	/// </summary>
	public Template OuterTemplate { get { return GetOuterTemplate(); } }
	public Template InnerTemplate { get { return GetInnerTemplate(); } }
	/// <summary>
	/// The generator gets the article itself as its data object.
	/// </summary>
	public object MainObject { get { return this; } }
	#endregion

	public static Clanek FindByNazev(string strNazev, IDataManager dataSource)
	{
		// Matches the stored default-language Nazev exactly. If several articles share the name,
		// SelectWhereFirst decides which one is returned.
		return dataSource.SelectWhereFirst<Clanek, string>("Nazev", strNazev, a => a.Nazev);
	}
	/// <summary>
	/// The combo box shows the default-language name, whatever the current language is.
	/// </summary>
	public override string NazevDoComba => Nazev;
    /// <summary>
    /// Follows the current language through NazevLang and CurrentLangSpec, unlike NazevDoComba.
    /// </summary>
    public string NazevForWeb => NazevLang;
    /// <summary>
    /// Vrací seznam prvků menu v nichž je odkaz na tento objekt
    /// </summary>
    public MenuItem[] MenuItems => this.Kids_MenuItems;
    /// <summary>
    /// Zjistí zda je článek aktivní s ohledem na datum
    /// </summary>
    public bool JeAktivni => !JeProsly;
    /// <summary>
    /// Zjistí, zda článek leží mimo období zobrazování.
    /// </summary>
    public bool JeProsly
    {
        get
        {
            // DateTime.MinValue stands for an unset bound, so that bound is skipped. && binds
            // tighter than ||, so the article has expired when the end date lies before today or
            // the start date lies after today. For example, with Do set to yesterday the result is
            // true, and with both bounds unset it is false. Today has time 00:00, so an end date
            // of today still counts as showing.
            if (DatumZobrazovatDo != DateTime.MinValue && DatumZobrazovatDo < DateTime.Today ||
                DatumZobrazovatOd != DateTime.MinValue && DatumZobrazovatOd > DateTime.Today)
                return true;
            else
                return false;
        }
    }
    /// <summary>
    /// V článku je překlad pro aktulální jazyk, nebo je aktuální jazyk default?
    /// </summary>
    public bool ContainsCurrentLang
    {
        get
        {
            // The language is read from DataSource.Status on each access, so the result changes
            // when the current language changes.
            Language l = DataSource.Status.CurrentLanguage;
            return ContainsLang(l);
        }
    }
    /// <summary>
    /// Vrací true pokud článek obsahuje danou verzi jazyka.
    /// </summary>
    public bool ContainsLang(Language lang)
    {
        // The default language always counts, even when NoDefaultLanguageVersion is set. Any other
        // language needs a ClanekLangSpec child with a matching LanguageID, and
        // Kids_ClankyLangSpecs queries those children again on each call.
        if (lang.IsDefaultLanguage)
            return true; // defaultní verze jazyka je v tabulce Článek, pokud je to default jazyk, pak vždy true
        else
        {
            // v opačném případě hledám verzi jazyka
            foreach (ClanekLangSpec spec in this.Kids_ClankyLangSpecs)
                if (spec.LanguageID == lang.ID) return true;
            return false;
        }
    }
    /// <summary>
    /// DatumZverejneni and DatumZverejneniX are aliases over DatumClanku and its nullable wrapper.
    /// Both names read and write the same stored value.
    /// </summary>
    public DateTime DatumZverejneni 
    {
        get { return DatumClanku; } 
        set { DatumClanku = value; }
    }
    public DateTime? DatumZverejneniX
    {
        get { return DatumClankuX; } 
        set { DatumClankuX = value; }
    }
    /// <summary>
    /// Nullable view for editors. MinValue is read back as null, and null is stored as MinValue.
    /// Storing DateTime.MinValue directly therefore also reads back as null.
    /// </summary>
    public DateTime? DatumClankuX
    {
        get { return this.DatumClanku != DateTime.MinValue ? this.DatumClanku : null; }
        set { this.DatumClanku = value.HasValue ? value.Value : DateTime.MinValue; }
    }
    /// <summary>
    /// Same MinValue-to-null mapping as DatumClankuX, here over DatumVytvoreni. Insert overwrites
    /// that value anyway.
    /// </summary>
    public DateTime? DatumVytvoreniX
    {
        get { return this.DatumVytvoreni != DateTime.MinValue ? this.DatumVytvoreni : null; }
        set { this.DatumVytvoreni = value.HasValue ? value.Value : DateTime.MinValue; }
    }
    /// <summary>
    /// Nullable view of the display start date. Clearing it to null (MinValue) removes the lower
    /// bound that JeProsly checks.
    /// </summary>
    public DateTime? DatumZobrazovatOdX
    {
        get { return this.DatumZobrazovatOd != DateTime.MinValue ? this.DatumZobrazovatOd : null; }
        set { this.DatumZobrazovatOd = value.HasValue ? value.Value : DateTime.MinValue; }
    }
    /// <summary>
    /// Nullable view of the display end date. Null removes the upper bound in JeProsly.
    /// </summary>
    public DateTime? DatumZobrazovatDoX
    {
        get { return this.DatumZobrazovatDo != DateTime.MinValue ? this.DatumZobrazovatDo : null; }
        set { this.DatumZobrazovatDo = value.HasValue ? value.Value : DateTime.MinValue; }
    }
    /// <summary>
    /// Nullable views of the event start and end dates, with the same MinValue-to-null rule.
    /// </summary>
    public DateTime? ZacatekAkceX
    {
        get { return this.ZacatekAkce != DateTime.MinValue ? this.ZacatekAkce : null; }
        set { this.ZacatekAkce = value.HasValue ? value.Value : DateTime.MinValue; }
    }
    public DateTime? KonecAkceX
    {
        get { return this.KonecAkce != DateTime.MinValue ? this.KonecAkce : null; }
        set { this.KonecAkce = value.HasValue ? value.Value : DateTime.MinValue; }
    }
    /// <summary>
    /// Vrací šablonu pro výstup
    /// </summary>
    public Sablona SablonaVnejsi
    {
        get
        {
            // Outer template fallback: the template set on the article, then the article group's
            // DefaultniSablona, then the template named "default". GetSablona uses a different
            // last step (Nastaveni.SablonaClanek) and can return null.
            Sablona ss = this.Sablona; // Sablona přiřazená článku
            if (ss != null) return ss;
            ss = SkupinaClanku?.DefaultniSablona; //Sablona přiřazená skupině
            if (ss != null) return ss;
            if (ss == null) ss = Sablona.FindByNazev("default", DataSource); 
            return ss;
        }
    }
    public Sablona SablonaVnitrni
    {
        get
        {
            // Inner template fallback: the article's SablonaContent, then
            // Nastaveni.SablonaKategorieContent, then the template named "stránka".
            // GetSablonaInner instead ends with Nastaveni.SablonaClanekContent and then null.
            Sablona ll = SablonaContent; // Sablona přiřazená článku
            if (ll != null) return ll;
            ll = DataSource.Status.Nastaveni.SablonaKategorieContent; // Šablona přiřazená nastavení webu
            if (ll != null) return ll;
            if (ll == null) ll = Sablona.FindByNazev("stránka", DataSource);
            return ll;
        }
    }
    public Url UrlLang
    {
        get 
        {
            // Null when no language data object is resolved for the current language. URLLang
            // passes that null on.
            IClanekLangSpecData spec = CurrentLangSpec;
            if (spec == null)
            {
                return null;
            }
            else return spec.Url;
        }
    }

    public string URLLang
    {
        get
        {
            // Returns the address string of the current-language Url, or null when there is none.
            Url url = UrlLang;
            if (url == null) return null;
            return url.URL;
        }
    }

	#region ======================= IUrlOld, ILangObjectUrl
	/// <summary>
	/// Both URL members follow the current language through URLLang and not the article's own Url
	/// property. ToRssItem and the breadcrumb use the article's own Url instead.
	/// </summary>
	public string URLForWeb { get { return URLLang; } }

	public string URL { get { return URLLang; } }
    #endregion ======================= IUrlOld, ILangObjectUrl
	#region ======================= IClanekLangSpecData
    /// <summary>
    /// Falls back to the default-language Nazev when Title is empty.
    /// </summary>
    public string TitleSure { get { if (ME.Ut.Text.IsNotEmpty(Title)) return Title; else return Nazev; } } 
    public UrlOdkaz[] Odkazy
    {
        get
        {
            // Links come from the article's own Url, the default-language one, even when another
            // language is current.
            return this.Url.Kids_UrlOdkazy_UrlTarget;
        }
    }
	/// <summary>
	/// Starts with the default language code and appends each child's code after ", ". For example,
	/// a default "cs" with children "en" and "de" gives "cs, en, de".
	/// </summary>
	public string LangVerzeStr { get {
			string str = DataSource.Status.DefaultLanguage.LangCode;
			foreach (ClanekLangSpec spec in this.Kids_ClankyLangSpecs)
				str += ", " + spec.Language.LangCode;
			return str;
		} }
	/// <summary>
	/// All *Lang properties re-resolve CurrentLangSpec on each access. The setters change whichever
	/// object that returns, and nothing here saves it.
	/// </summary>
	public string NazevLang { get { return CurrentLangSpec.Nazev; } set { CurrentLangSpec.Nazev = value; } }
	public string AnotaceLang { get { return CurrentLangSpec.Anotace; } set { CurrentLangSpec.Anotace = value; } }
    public string MetaDescriptionLang { get { return CurrentLangSpec.MetaDescription; } set { CurrentLangSpec.MetaDescription = value; } }
	public string TitleLang { get { return CurrentLangSpec.Title; } set { CurrentLangSpec.Title = value; } }
	/// <summary>
	/// Current-language Title, falling back to the current-language Nazev when the title is empty.
	/// </summary>
	public string TitleLangSure { get { if (ME.Ut.Text.IsNotEmpty(TitleLang)) return TitleLang; else return NazevLang; } }
	/// <summary>
	/// Content for the current language comes from the resolved object's EditableContentSure, not
	/// from this article's EditableContent.
	/// </summary>
	public EditableContent EditableContentLang { get { return CurrentLangSpec.EditableContentSure; } }
	#endregion
	#region ======================= IEditableContentLang
    /// <summary>
    /// The article's own content is the default-language content, matching the Language property
    /// below.
    /// </summary>
    public EditableContent EditableContentSure { get { return this.EditableContent; } }
    /// <summary>
    /// The article row itself always stands for the default language. Other languages are held in
    /// ClanekLangSpec children.
    /// </summary>
    public Language Language { get { return DataSource.Status.DefaultLanguage; } }
    /// <summary>
    /// Získá odkazy které přísluší skupině
    /// </summary>
    public UrlOdkaz[] OdkazyProSkupinu(UrlOdkazSkupina skupina)
    {
        // Delegates to the article's own Url, so the groups are those of the default-language
        // address.
        return this.Url.OdkazyProSkupinu(skupina);
    }
    #endregion

    /// <summary>
    /// Resolved on every access from DataSource.Status.CurrentLanguage. The as cast turns a result
    /// that does not implement IClanekLangSpecData into null.
    /// </summary>
    public IClanekLangSpecData CurrentLangSpec => ILangObjectUrl_Exceptions.FindLang(this, DataSource.Status.CurrentLanguage) as IClanekLangSpecData;

	#region ============= INTERFACE ILangObject
	/// <summary>
	/// The article is the master language object, and its ClanekLangSpec children are the slave
	/// language versions.
	/// </summary>
	public ILangObject MasterLangVersion { get { return this; } }
	public ILangObject[] SlaveLangSpec { get { return this.Kids_ClankyLangSpecs; } }

    public ILangObject CreateLanguageVersionAndInsert(Language lang, bool bNastavHodnoty)
    {
        // Interface entry point. It always saves the new language version through
        // CreateLanguageVersionEx.
        return CreateLanguageVersionEx(lang, bNastavHodnoty);
    }
    public ClanekLangSpec CreateLanguageVersionEx(Language lang, bool bNastavHodnoty)
    {
        // The new language version starts as a copy of the default-language texts.
        // EditableContent.CreateCopyAndSave gives it its own content record, so later edits do not
        // change the article's content. ClanekLangSpec takes this.ID as its ClanekID, so the
        // article should already have its ID.
        ClanekLangSpec spec = new ClanekLangSpec(DataSource)
            {
                LanguageID = lang.ID,
                ClanekID = this.ID,

                Anotace = Anotace,
                MetaDescription = MetaDescription,
                Nazev = Nazev,
                Podtitul = Podtitul,
                Title = Title,

                EditableContent = EditableContent.CreateCopyAndSave(this.EditableContent)
            };

        // The Url is built from the default-language Nazev for the target language and is saved
        // before it is assigned. The spec is then saved, so it already refers to a stored Url.
        Url newUrl = new Url(UrlType.EType.ClanekLangSpec, DataSource, Nazev, lang);
        newUrl.UpdateSmart();

        spec.Url = newUrl;

        spec.UpdateSmart();

        // The language-adjusted name is set after spec.UpdateSmart, so it stays only on the
        // returned object until that object is saved again.
        if (bNastavHodnoty)
            spec.Nazev = lang.GetUpdatedNazev(Nazev);

        return spec;
    }
    #endregion ============= INTERFACE ILangObject

	#region ============= class ComparerDatumClankuDesc
	/// <summary>
	/// Sorts articles newest first by DatumClanku. The arguments are swapped on purpose: if x is
	/// dated later than y, Compare(y, x) is negative, so x comes first.
	/// </summary>
	private class ComparerDatumClankuDesc : System.Collections.IComparer
		{
        public int Compare(object x, object y)
        {
            Clanek clanekX = x as Clanek;
            Clanek clanekY = y as Clanek;

            return System.Collections.Comparer.DefaultInvariant.Compare(clanekY.DatumClanku, clanekX.DatumClanku);
        }
    }
	#endregion

    /// <summary>
    /// Only passes the data source to the base class. The fields keep their type defaults: MinValue
    /// dates, zero IDs and null strings.
    /// </summary>
    public Clanek(IDataManager dataSource) : base(dataSource)
    { }


	/// <summary>
	/// Pro přenos článků
	/// </summary>
	public void ToRssItem(XmlElement elem)
	{
		// uzel položka/zpráva
		Ut.Xml.AddChildElement(elem, "title", this.Nazev);
		// The RSS item uses default-language values: Nazev, Anotace and the absolute address of
		// the article's own Url. The publication date is DatumClanku formatted as RFC 1123.
		Ut.Xml.AddChildElement(elem, "link", this.Url.AbsoluteURL);
		Ut.Xml.AddChildElement(elem, "description", this.Anotace);
		Ut.Xml.AddChildElement(elem, "pubDate", Obj.DateToStringRFC1123(this.DatumClanku));
	}

    #region ================= InsertData, UpdateData, DeleteData, Hranice

    // export prvků
    public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
    {
        // Writes the export values straight from the reader, without building an article, in the
        // exact order of SqlToTextBuilderHeader. Reordering a line here breaks the match with the
        // header.
        Utils.AddString(rd["Anotace"], sb);
        Utils.AddString(rd["AuthorName"], sb);
        Utils.AddDateTime(rd["DatumClanku"], sb);
        Utils.AddDateTime(rd["DatumPosledniZmeny"], sb);
        Utils.AddDateTime(rd["DatumVytvoreni"], sb);
        Utils.AddDateTime(rd["DatumZobrazovatDo"], sb);
        Utils.AddDateTime(rd["DatumZobrazovatOd"], sb);
        Utils.AddInt(rd["EditableContentID"], sb);
        Utils.AddInt(rd["HodnoceniClankuKladne"], sb);
        Utils.AddInt(rd["ID"], sb);
        Utils.AddInt(rd["ImageID"], sb);
        Utils.AddInt(rd["JeChranenaSekce"], sb);
        Utils.AddDateTime(rd["KonecAkce"], sb);
        Utils.AddString(rd["MetaDescription"], sb);
        Utils.AddString(rd["Nazev"], sb);
        Utils.AddBool(rd["NoDefaultLanguageVersion"], sb);
        Utils.AddString(rd["Podtitul"], sb);
        Utils.AddInt(rd["SablonaContentID"], sb);
        Utils.AddInt(rd["SablonaID"], sb);
        Utils.AddInt(rd["SkupinaClankuID"], sb);
        Utils.AddBool(rd["Tip"], sb);
        Utils.AddString(rd["Title"], sb);
        Utils.AddInt(rd["UrlID"], sb);
        Utils.AddDateTime(rd["ZacatekAkce"], sb);
        Utils.AddBool(rd["ZobrazitJakoDalsi"], sb);
        Utils.AddInt(rd["ZobrazitJakoDalsiPoradi"], sb);
        Utils.AddBool(rd["ZobrazitJakoNejctenejsi"], sb);
        Utils.AddInt(rd["ZobrazitJakoNejctenejsiPoradi"], sb);
        Utils.AddBool(rd["ZobrazitNaTitulce"], sb);
        Utils.AddInt(rd["ZobrazitNaTitulcePoradi"], sb);
    }

    #endregion

    #region ================= Insert, Update, Delete

    public override void Insert()
    {
        // Only a new object with ID 0 may be inserted; a stored article throws here.
        if (ID != 0) throw new Exception("Vnitřní chyba: Clanek.Insert() - ID not null");

		// zajistěn existence editovatelného contentu
		if (this.EditableContentID == 0)
		{
			// A new article gets an empty EditableContent first. InsertRaw must assign its ID so
			// the article row can refer to it, and the assert checks this in debug builds.
			EditableContent e = new EditableContent(DataSource);
			DataSource.InsertRaw(e);
			System.Diagnostics.Debug.Assert(e.ID != 0);
			EditableContentID = e.ID;
		}

        // Both timestamps are set to now on every insert, which replaces any creation date set
        // earlier, including an imported one.
        DatumVytvoreni = DateTime.Now;
        DatumPosledniZmeny = DateTime.Now;
        DataSource.InsertRaw(this);

        // The fulltext refresh runs after InsertRaw, so the article already has its ID.
        UpdateFulltext();  
    }
    public override void Update()
    {
        // Update stamps only the change date; DatumVytvoreni is left as it is.
        DatumPosledniZmeny = DateTime.Now;
        DataSource.UpdateRaw(this);

        UpdateFulltext();
    }
    public virtual void UpdateFulltext()
    {
        // The fulltext index is refreshed only when DataSource runs at the server; elsewhere this
        // does nothing. Subclasses can override the method.
        if(DataSource.RunsAtServer)
            FulltextWordLocation.UpdateClanek(this);
    }

    public void DeleteWithQuestion()
    {
        // The prompt names the article with the group's wording for a deleted article. A missing
        // group adds an empty string to the text. Delete runs only when WarningYNC_B returns true.
        if (Ut.Message.WarningYNC_B("Opravdu chcete smazat " + this.SkupinaClanku?.PojmenovaniMazanehoClanku + " \"" + Nazev + "\"?"))
        {
            Delete();
        }
    }

    public override void Delete()
    {
        // The content and Url are looked up before the row is removed and are deleted only after
        // it.
        EditableContent e = this.EditableContent;

        // An article linked from a menu is not deleted, and nothing has been removed when the
        // exception is thrown. The message names only the first menu item.
        if (Kids_MenuItems.Length > 0)
        {
            MenuItem mi = Kids_MenuItems[0];
            throw new ExceptionMessage("Článek nelze smazat, protože je připojen k menu:\n" + mi.ErrIdent);
        }
        // Rubric mappings and language versions are removed before the article row. Both lists are
        // queried by the current ID, so this must happen before ID is reset.
        foreach (ClanekRubrika ar in this.Kids_ClanekRubrika)
            ar.DeleteSmart(); // smažu mapování článku na rubriky

        // smažu pozměněné verze
        foreach (ClanekLangSpec commonData in this.Kids_ClankyLangSpecs)
        {
            commonData.DeleteSmart();
        }

        Url url = this.Url;

        DataSource.DeleteRaw(this);
        // Resetting ID makes the Kids_ properties return empty arrays and lets Insert accept the
        // object again.
        ID = 0;

        // Each related record is deleted only when its lookup found one; an ID of 0 or a missing
        // record is skipped.
        if (e != null) e.Delete();
        if (url != null) url.Delete();
    }
    #endregion ================= Insert, Update, Delete


    #region =============== Import, Export *****

    /// <summary>
    /// Every column is written under its column name. The ID columns go through NullifyZero(true).
    /// The article's own ID is written only when bSaveID is set, which lets a caller save the data
    /// without its identity.
    /// </summary>
    public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
    {
            dict["Anotace"] = Anotace;
            dict["AuthorName"] = AuthorName;
            dict["DatumClanku"] = DatumClanku;
            dict["DatumPosledniZmeny"] = DatumPosledniZmeny;
            dict["DatumVytvoreni"] = DatumVytvoreni;
            dict["DatumZobrazovatDo"] = DatumZobrazovatDo;
            dict["DatumZobrazovatOd"] = DatumZobrazovatOd;
            dict["EditableContentID"] = EditableContentID.NullifyZero(true);
            dict["HodnoceniClankuKladne"] = HodnoceniClankuKladne;
            dict["ImageID"] = ImageID.NullifyZero(true);
            dict["JeChranenaSekce"] = JeChranenaSekce;
            dict["KonecAkce"] = KonecAkce;
            dict["MetaDescription"] = MetaDescription;
            dict["Nazev"] = Nazev;
            dict["NoDefaultLanguageVersion"] = NoDefaultLanguageVersion;
            dict["Podtitul"] = Podtitul;
            dict["SablonaContentID"] = SablonaContentID.NullifyZero(true);
            dict["SablonaID"] = SablonaID.NullifyZero(true);
            dict["SkupinaClankuID"] = SkupinaClankuID.NullifyZero(true);
            dict["Tip"] = Tip;
            dict["Title"] = Title;
            dict["UrlID"] = UrlID.NullifyZero(true);
            dict["ZacatekAkce"] = ZacatekAkce;
            dict["ZobrazitJakoDalsi"] = ZobrazitJakoDalsi;
            dict["ZobrazitJakoDalsiPoradi"] = ZobrazitJakoDalsiPoradi;
            dict["ZobrazitJakoNejctenejsi"] = ZobrazitJakoNejctenejsi;
            dict["ZobrazitJakoNejctenejsiPoradi"] = ZobrazitJakoNejctenejsiPoradi;
            dict["ZobrazitNaTitulce"] = ZobrazitNaTitulce;
            dict["ZobrazitNaTitulcePoradi"] = ZobrazitNaTitulcePoradi;
            if (bSaveID) dict["ID"] = ID;
    }
    /// <summary>
    /// Loads one column by name and ignores unknown names. Dates are parsed with the en-US culture,
    /// numbers and flags default to 0 and false, and strings use as string, so a value that is not
    /// a string becomes null. The string setters still apply their maximum lengths.
    /// </summary>
    public override void SetValue(string strName, object objValue)
    {
        switch (strName)
        {
            case "Anotace": Anotace = objValue as string; break;
            case "AuthorName": AuthorName = objValue as string; break;
            case "DatumClanku": DatumClanku = objValue.ToDateTimeOrDefault(Culture.enUS); break;
            case "DatumPosledniZmeny": DatumPosledniZmeny = objValue.ToDateTimeOrDefault(Culture.enUS); break;
            case "DatumVytvoreni": DatumVytvoreni = objValue.ToDateTimeOrDefault(Culture.enUS); break;
            case "DatumZobrazovatDo": DatumZobrazovatDo = objValue.ToDateTimeOrDefault(Culture.enUS); break;
            case "DatumZobrazovatOd": DatumZobrazovatOd = objValue.ToDateTimeOrDefault(Culture.enUS); break;
            case "EditableContentID": EditableContentID = objValue.ToIntOrDefault(0); break;
            case "HodnoceniClankuKladne": HodnoceniClankuKladne = objValue.ToIntOrDefault(0); break;
            case "ID": ID = objValue.ToIntOrDefault(0); break;
            case "ImageID": ImageID = objValue.ToIntOrDefault(0); break;
            case "JeChranenaSekce": JeChranenaSekce = objValue.ToIntOrDefault(0); break;
            case "KonecAkce": KonecAkce = objValue.ToDateTimeOrDefault(Culture.enUS); break;
            case "MetaDescription": MetaDescription = objValue as string; break;
            case "Nazev": Nazev = objValue as string; break;
            case "NoDefaultLanguageVersion": NoDefaultLanguageVersion = objValue.ToBoolOrDefault(false); break;
            case "Podtitul": Podtitul = objValue as string; break;
            case "SablonaContentID": SablonaContentID = objValue.ToIntOrDefault(0); break;
            case "SablonaID": SablonaID = objValue.ToIntOrDefault(0); break;
            case "SkupinaClankuID": SkupinaClankuID = objValue.ToIntOrDefault(0); break;
            case "Tip": Tip = objValue.ToBoolOrDefault(false); break;
            case "Title": Title = objValue as string; break;
            case "UrlID": UrlID = objValue.ToIntOrDefault(0); break;
            case "ZacatekAkce": ZacatekAkce = objValue.ToDateTimeOrDefault(Culture.enUS); break;
            case "ZobrazitJakoDalsi": ZobrazitJakoDalsi = objValue.ToBoolOrDefault(false); break;
            case "ZobrazitJakoDalsiPoradi": ZobrazitJakoDalsiPoradi = objValue.ToIntOrDefault(0); break;
            case "ZobrazitJakoNejctenejsi": ZobrazitJakoNejctenejsi = objValue.ToBoolOrDefault(false); break;
            case "ZobrazitJakoNejctenejsiPoradi": ZobrazitJakoNejctenejsiPoradi = objValue.ToIntOrDefault(0); break;
            case "ZobrazitNaTitulce": ZobrazitNaTitulce = objValue.ToBoolOrDefault(false); break;
            case "ZobrazitNaTitulcePoradi": ZobrazitNaTitulcePoradi = objValue.ToIntOrDefault(0); break;
        }
    }
    // import *****
    public override void SetImportValue(string strName, string strValue)
    {
        // Text import counterpart of SetValue. Dates are parsed with the cs-CZ culture instead of
        // en-US, and strings pass through Utils.ToStringFromExport instead of being taken as they
        // are. Unknown names are ignored.
        switch (strName)
        {
            case "Anotace": Anotace = Utils.ToStringFromExport(strValue); break;
            case "AuthorName": AuthorName = Utils.ToStringFromExport(strValue); break;
            case "DatumClanku": DatumClanku = strValue.ToDateTimeOrDefault(Culture.csCZ); break;
            case "DatumPosledniZmeny": DatumPosledniZmeny = strValue.ToDateTimeOrDefault(Culture.csCZ); break;
            case "DatumVytvoreni": DatumVytvoreni = strValue.ToDateTimeOrDefault(Culture.csCZ); break;
            case "DatumZobrazovatDo": DatumZobrazovatDo = strValue.ToDateTimeOrDefault(Culture.csCZ); break;
            case "DatumZobrazovatOd": DatumZobrazovatOd = strValue.ToDateTimeOrDefault(Culture.csCZ); break;
            case "EditableContentID": EditableContentID = strValue.ToIntOrDefault(0); break;
            case "HodnoceniClankuKladne": HodnoceniClankuKladne = strValue.ToIntOrDefault(0); break;
            case "ID": ID = strValue.ToIntOrDefault(0); break;
            case "ImageID": ImageID = strValue.ToIntOrDefault(0); break;
            case "JeChranenaSekce": JeChranenaSekce = strValue.ToIntOrDefault(0); break;
            case "KonecAkce": KonecAkce = strValue.ToDateTimeOrDefault(Culture.csCZ); break;
            case "MetaDescription": MetaDescription = Utils.ToStringFromExport(strValue); break;
            case "Nazev": Nazev = Utils.ToStringFromExport(strValue); break;
            case "NoDefaultLanguageVersion": NoDefaultLanguageVersion = strValue.ToBoolOrDefault(false); break;
            case "Podtitul": Podtitul = Utils.ToStringFromExport(strValue); break;
            case "SablonaContentID": SablonaContentID = strValue.ToIntOrDefault(0); break;
            case "SablonaID": SablonaID = strValue.ToIntOrDefault(0); break;
            case "SkupinaClankuID": SkupinaClankuID = strValue.ToIntOrDefault(0); break;
            case "Tip": Tip = strValue.ToBoolOrDefault(false); break;
            case "Title": Title = Utils.ToStringFromExport(strValue); break;
            case "UrlID": UrlID = strValue.ToIntOrDefault(0); break;
            case "ZacatekAkce": ZacatekAkce = strValue.ToDateTimeOrDefault(Culture.csCZ); break;
            case "ZobrazitJakoDalsi": ZobrazitJakoDalsi = strValue.ToBoolOrDefault(false); break;
            case "ZobrazitJakoDalsiPoradi": ZobrazitJakoDalsiPoradi = strValue.ToIntOrDefault(0); break;
            case "ZobrazitJakoNejctenejsi": ZobrazitJakoNejctenejsi = strValue.ToBoolOrDefault(false); break;
            case "ZobrazitJakoNejctenejsiPoradi": ZobrazitJakoNejctenejsiPoradi = strValue.ToIntOrDefault(0); break;
            case "ZobrazitNaTitulce": ZobrazitNaTitulce = strValue.ToBoolOrDefault(false); break;
            case "ZobrazitNaTitulcePoradi": ZobrazitNaTitulcePoradi = strValue.ToIntOrDefault(0); break;
        }
    }
	#endregion
	#region ============= final "Equals makro" section ve třídě Clanek


    public override void ReadFrom(SqlDataReader rd)
    {
        // Each column is read by name through SqlDataReader_Extensions, so the column order in the
        // query does not matter.
        Anotace = SqlDataReader_Extensions.GetString(rd, "Anotace");
        AuthorName = SqlDataReader_Extensions.GetString(rd, "AuthorName");
        DatumClanku = SqlDataReader_Extensions.GetDateTime(rd, "DatumClanku");
        DatumPosledniZmeny = SqlDataReader_Extensions.GetDateTime(rd, "DatumPosledniZmeny");
        DatumVytvoreni = SqlDataReader_Extensions.GetDateTime(rd, "DatumVytvoreni");
        DatumZobrazovatDo = SqlDataReader_Extensions.GetDateTime(rd, "DatumZobrazovatDo");
        DatumZobrazovatOd = SqlDataReader_Extensions.GetDateTime(rd, "DatumZobrazovatOd");
        EditableContentID = SqlDataReader_Extensions.GetInt32(rd, "EditableContentID");
        HodnoceniClankuKladne = SqlDataReader_Extensions.GetInt32(rd, "HodnoceniClankuKladne");
        ID = SqlDataReader_Extensions.GetInt32(rd, "ID");
        ImageID = SqlDataReader_Extensions.GetInt32(rd, "ImageID");
        JeChranenaSekce = SqlDataReader_Extensions.GetInt32(rd, "JeChranenaSekce");
        KonecAkce = SqlDataReader_Extensions.GetDateTime(rd, "KonecAkce");
        MetaDescription = SqlDataReader_Extensions.GetString(rd, "MetaDescription");
        Nazev = SqlDataReader_Extensions.GetString(rd, "Nazev");
        NoDefaultLanguageVersion = SqlDataReader_Extensions.GetBool(rd, "NoDefaultLanguageVersion");
        Podtitul = SqlDataReader_Extensions.GetString(rd, "Podtitul");
        SablonaContentID = SqlDataReader_Extensions.GetInt32(rd, "SablonaContentID");
        SablonaID = SqlDataReader_Extensions.GetInt32(rd, "SablonaID");
        SkupinaClankuID = SqlDataReader_Extensions.GetInt32(rd, "SkupinaClankuID");
        Tip = SqlDataReader_Extensions.GetBool(rd, "Tip");
        Title = SqlDataReader_Extensions.GetString(rd, "Title");
        UrlID = SqlDataReader_Extensions.GetInt32(rd, "UrlID");
        ZacatekAkce = SqlDataReader_Extensions.GetDateTime(rd, "ZacatekAkce");
        ZobrazitJakoDalsi = SqlDataReader_Extensions.GetBool(rd, "ZobrazitJakoDalsi");
        ZobrazitJakoDalsiPoradi = SqlDataReader_Extensions.GetInt32(rd, "ZobrazitJakoDalsiPoradi");
        ZobrazitJakoNejctenejsi = SqlDataReader_Extensions.GetBool(rd, "ZobrazitJakoNejctenejsi");
        ZobrazitJakoNejctenejsiPoradi = SqlDataReader_Extensions.GetInt32(rd, "ZobrazitJakoNejctenejsiPoradi");
        ZobrazitNaTitulce = SqlDataReader_Extensions.GetBool(rd, "ZobrazitNaTitulce");
        ZobrazitNaTitulcePoradi = SqlDataReader_Extensions.GetInt32(rd, "ZobrazitNaTitulcePoradi");
 
		// ReadFromFinish is called last, after every column has been set.
		ReadFromFinish();
    }

    public override void CopyTo(Clanek a)
	{
        // The base part is copied first, then every column, including ID. The copy therefore has
        // the same identity and, since only IDs are copied, its lookups resolve to the same
        // related records.
        CopyToEx(a);

        a.Anotace = Anotace;
        a.AuthorName = AuthorName;
        a.DatumClanku = DatumClanku;
        a.DatumPosledniZmeny = DatumPosledniZmeny;
        a.DatumVytvoreni = DatumVytvoreni;
        a.DatumZobrazovatDo = DatumZobrazovatDo;
        a.DatumZobrazovatOd = DatumZobrazovatOd;
        a.EditableContentID = EditableContentID;
        a.HodnoceniClankuKladne = HodnoceniClankuKladne;
        a.ID = ID;
        a.ImageID = ImageID;
        a.JeChranenaSekce = JeChranenaSekce;
        a.KonecAkce = KonecAkce;
        a.MetaDescription = MetaDescription;
        a.Nazev = Nazev;
        a.NoDefaultLanguageVersion = NoDefaultLanguageVersion;
        a.Podtitul = Podtitul;
        a.SablonaContentID = SablonaContentID;
        a.SablonaID = SablonaID;
        a.SkupinaClankuID = SkupinaClankuID;
        a.Tip = Tip;
        a.Title = Title;
        a.UrlID = UrlID;
        a.ZacatekAkce = ZacatekAkce;
        a.ZobrazitJakoDalsi = ZobrazitJakoDalsi;
        a.ZobrazitJakoDalsiPoradi = ZobrazitJakoDalsiPoradi;
        a.ZobrazitJakoNejctenejsi = ZobrazitJakoNejctenejsi;
        a.ZobrazitJakoNejctenejsiPoradi = ZobrazitJakoNejctenejsiPoradi;
        a.ZobrazitNaTitulce = ZobrazitNaTitulce;
        a.ZobrazitNaTitulcePoradi = ZobrazitNaTitulcePoradi;
    }
    /// <summary>
    /// Equality means data equality: EqualsDataEx decides.
    /// </summary>
    public override bool Equals(Clanek b) { return EqualsDataEx(b); }
    public override bool EqualsDataEx(Clanek b)
    {
        // Null is never equal. After the base EqualsEx check, each column is compared and the
        // first difference returns false. Strings use EqualsNotNull, and ID is compared too, so
        // equal data under different IDs counts as unequal.
        if (b == null) return false;
        if (EqualsEx(b) == false) return false;

        if (!Anotace.EqualsNotNull(b.Anotace)) return false;
        if (!AuthorName.EqualsNotNull(b.AuthorName)) return false;
        if (DatumClanku != b.DatumClanku) return false;
        if (DatumPosledniZmeny != b.DatumPosledniZmeny) return false;
        if (DatumVytvoreni != b.DatumVytvoreni) return false;
        if (DatumZobrazovatDo != b.DatumZobrazovatDo) return false;
        if (DatumZobrazovatOd != b.DatumZobrazovatOd) return false;
        if (!(EditableContentID == b.EditableContentID)) return false;
        if (!(HodnoceniClankuKladne == b.HodnoceniClankuKladne)) return false;
        if (!(ID == b.ID)) return false;
        if (!(ImageID == b.ImageID)) return false;
        if (!(JeChranenaSekce == b.JeChranenaSekce)) return false;
        if (KonecAkce != b.KonecAkce) return false;
        if (!MetaDescription.EqualsNotNull(b.MetaDescription)) return false;
        if (!Nazev.EqualsNotNull(b.Nazev)) return false;
        if (!(NoDefaultLanguageVersion == b.NoDefaultLanguageVersion)) return false;
        if (!Podtitul.EqualsNotNull(b.Podtitul)) return false;
        if (!(SablonaContentID == b.SablonaContentID)) return false;
        if (!(SablonaID == b.SablonaID)) return false;
        if (!(SkupinaClankuID == b.SkupinaClankuID)) return false;
        if (!(Tip == b.Tip)) return false;
        if (!Title.EqualsNotNull(b.Title)) return false;
        if (!(UrlID == b.UrlID)) return false;
        if (ZacatekAkce != b.ZacatekAkce) return false;
        if (!(ZobrazitJakoDalsi == b.ZobrazitJakoDalsi)) return false;
        if (!(ZobrazitJakoDalsiPoradi == b.ZobrazitJakoDalsiPoradi)) return false;
        if (!(ZobrazitJakoNejctenejsi == b.ZobrazitJakoNejctenejsi)) return false;
        if (!(ZobrazitJakoNejctenejsiPoradi == b.ZobrazitJakoNejctenejsiPoradi)) return false;
        if (!(ZobrazitNaTitulce == b.ZobrazitNaTitulce)) return false;
        if (!(ZobrazitNaTitulcePoradi == b.ZobrazitNaTitulcePoradi)) return false;

        return true;
	}
    #endregion ============= final test "Equals makro" section

    #region members
    /// <summary>
    /// Database table name, also returned by DBTableName.
    /// </summary>
    public const string TABLE_NAME = "Clanky";
    public override string DBTableName { get { return TABLE_NAME; } }

    /// <summary>
    /// Column names in alphabetical order, the same order used by the header, SqlToTextBuilder and
    /// the other column methods.
    /// </summary>
    public static string[] DATA_MEMBER_NAMES =
    {
        "Anotace",
        "AuthorName",
        "DatumClanku",
        "DatumPosledniZmeny",
        "DatumVytvoreni",
        "DatumZobrazovatDo",
        "DatumZobrazovatOd",
        "EditableContentID",
        "HodnoceniClankuKladne",
        "ID",
        "ImageID",
        "JeChranenaSekce",
        "KonecAkce",
        "MetaDescription",
        "Nazev",
        "NoDefaultLanguageVersion",
        "Podtitul",
        "SablonaContentID",
        "SablonaID",
        "SkupinaClankuID",
        "Tip",
        "Title",
        "UrlID",
        "ZacatekAkce",
        "ZobrazitJakoDalsi",
        "ZobrazitJakoDalsiPoradi",
        "ZobrazitJakoNejctenejsi",
        "ZobrazitJakoNejctenejsiPoradi",
        "ZobrazitNaTitulce",
        "ZobrazitNaTitulcePoradi",
    };
    /// <summary>
    /// Semicolon-separated header for the SqlToTextBuilder output. It must list the columns in the
    /// same order as that method writes them.
    /// </summary>
    public const string SqlToTextBuilderHeader = "Anotace;AuthorName;DatumClanku;DatumPosledniZmeny;DatumVytvoreni;DatumZobrazovatDo;DatumZobrazovatOd;EditableContentID;HodnoceniClankuKladne;ID;ImageID;JeChranenaSekce;KonecAkce;MetaDescription;Nazev;NoDefaultLanguageVersion;Podtitul;SablonaContentID;SablonaID;SkupinaClankuID;Tip;Title;UrlID;ZacatekAkce;ZobrazitJakoDalsi;ZobrazitJakoDalsiPoradi;ZobrazitJakoNejctenejsi;ZobrazitJakoNejctenejsiPoradi;ZobrazitNaTitulce;ZobrazitNaTitulcePoradi";

    public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }


    #region date attributes
    /// <summary>
    /// For every date column, DateTime.MinValue means not set; JeProsly and the *X wrappers rely on
    /// this.
    /// </summary>
    public virtual DateTime DatumClanku { get; set; }
    public virtual DateTime DatumPosledniZmeny { get; set; }
    public virtual DateTime DatumVytvoreni { get; set; }
    public virtual DateTime DatumZobrazovatDo { get; set; }
    public virtual DateTime DatumZobrazovatOd { get; set; }
    public virtual DateTime KonecAkce { get; set; }
    public virtual DateTime ZacatekAkce { get; set; }
    #endregion
    #region int attributes
    /// <summary>
    /// An ID column holding 0 means no related record. The lookup setters store 0 when given null.
    /// </summary>
    public virtual int EditableContentID { get; set; }
    public virtual int HodnoceniClankuKladne { get; set; }
    public virtual int ImageID { get; set; }
    /// <summary>
    /// JeChranenaSekce is held as an int, not a bool, in every conversion method.
    /// </summary>
    public virtual int JeChranenaSekce { get; set; }
    public virtual int SablonaContentID { get; set; }
    public virtual int SablonaID { get; set; }
    public virtual int SkupinaClankuID { get; set; }
    public virtual int UrlID { get; set; }
    public virtual int ZobrazitJakoDalsiPoradi { get; set; }
    public virtual int ZobrazitJakoNejctenejsiPoradi { get; set; }
    public virtual int ZobrazitNaTitulcePoradi { get; set; }
    #endregion
    #region string attributes
    /// <summary>
    /// Each string setter checks its maximum length through Utils__.CheckLength. This also applies
    /// when values arrive through ReadFrom, SetValue, SetImportValue or CopyTo.
    /// </summary>
    public const int Anotace_MaxLength = 2000;
    protected string _strAnotace;
    public virtual string Anotace
    {
        get { return _strAnotace; }
        set
        {
            Utils__.CheckLength(value, "Anotace", Anotace_MaxLength);
            _strAnotace = value;
        }
    }
    public const int AuthorName_MaxLength = 150;
    protected string _strAuthorName;
    public virtual string AuthorName
    {
        get { return _strAuthorName; }
        set
        {
            Utils__.CheckLength(value, "AuthorName", AuthorName_MaxLength);
            _strAuthorName = value;
        }
    }
    public const int MetaDescription_MaxLength = 1000;
    protected string _strMetaDescription;
    public virtual string MetaDescription
    {
        get { return _strMetaDescription; }
        set
        {
            Utils__.CheckLength(value, "MetaDescription", MetaDescription_MaxLength);
            _strMetaDescription = value;
        }
    }
    public const int Nazev_MaxLength = 250;
    protected string _strNazev;
    public virtual string Nazev
    {
        get { return _strNazev; }
        set
        {
            Utils__.CheckLength(value, "Nazev", Nazev_MaxLength);
            _strNazev = value;
        }
    }
    /// <summary>
    /// NoDefaultLanguageVersion is stored and copied here, but ContainsLang does not read it.
    /// </summary>
    public virtual bool NoDefaultLanguageVersion { get; set; }
    public const int Podtitul_MaxLength = 500;
    protected string _strPodtitul;
    public virtual string Podtitul
    {
        get { return _strPodtitul; }
        set
        {
            Utils__.CheckLength(value, "Podtitul", Podtitul_MaxLength);
            _strPodtitul = value;
        }
    }
    public virtual bool Tip { get; set; }
    public const int Title_MaxLength = 250;
    protected string _strTitle;
    public virtual string Title
    {
        get { return _strTitle; }
        set
        {
            Utils__.CheckLength(value, "Title", Title_MaxLength);
            _strTitle = value;
        }
    }
    public virtual bool ZobrazitJakoDalsi { get; set; }
    public virtual bool ZobrazitJakoNejctenejsi { get; set; }
    public virtual bool ZobrazitNaTitulce { get; set; }

    #endregion
    #endregion
	#region lazy loading
	/// <summary>
	/// Each get runs a new lookup by ID, with no caching here. Each set stores only the ID, so
	/// assigning an object that is not yet saved (ID 0) clears the link.
	/// </summary>
	public virtual EditableContent EditableContent
	{
		get { return DataSource.SelectByID<EditableContent>(EditableContentID); }
		set { EditableContentID = value == null ? 0 : value.ID; }
	}
	public virtual ImageOriginal Image
	{
		get { return DataSource.SelectByID<ImageOriginal>(ImageID); }
		set { ImageID = value == null ? 0 : value.ID; }
	}
	public virtual Sablona SablonaContent
	{
		get { return DataSource.SelectByID<Sablona>(SablonaContentID); }
		set { SablonaContentID = value == null ? 0 : value.ID; }
	}
	public virtual Sablona Sablona
	{
		get { return DataSource.SelectByID<Sablona>(SablonaID); }
		set { SablonaID = value == null ? 0 : value.ID; }
	}
	public virtual ClanekSkupina SkupinaClanku
	{
		get { return DataSource.SelectByID<ClanekSkupina>(SkupinaClankuID); }
		set { SkupinaClankuID = value == null ? 0 : value.ID; }
	}
	/// <summary>
	/// The article's own Url is the default-language address. Current-language addresses come
	/// through UrlLang.
	/// </summary>
	public virtual Url Url
	{
		get { return DataSource.SelectByID<Url>(UrlID); }
		set { UrlID = value == null ? 0 : value.ID; }
	}
	#endregion

	#region kids
	/// <summary>
	/// Child queries run only for a saved article (ID &gt; 0); otherwise an empty array is returned
	/// without a query. Each read queries again.
	/// </summary>
	public virtual FulltextWordLocation[] Kids_FulltextWordLocation
	{
			get { return ID > 0 ? DataSource.SelectWhereArray<FulltextWordLocation, int>("ClanekID", ID, a => a.ClanekID) :
			new FulltextWordLocation[] { }; }
	}
	public virtual ClanekRubrika[] Kids_ClanekRubrika
	{
			get { return ID > 0 ? DataSource.SelectWhereArray<ClanekRubrika, int>("ClanekID", ID, a => a.ClanekID) :
			new ClanekRubrika[] { }; }
	}
	public virtual ClanekImage[] Kids_ClanekImage
	{
			get { return ID > 0 ? DataSource.SelectWhereArray<ClanekImage, int>("ClanekID", ID, a => a.ClanekID) :
			new ClanekImage[] { }; }
	}
	public virtual ClanekLangSpec[] Kids_ClankyLangSpecs
	{
			get { return ID > 0 ? DataSource.SelectWhereArray<ClanekLangSpec, int>("ClanekID", ID, a => a.ClanekID) :
			new ClanekLangSpec[] { }; }
	}
	/// <summary>
	/// Delete reads this list first and refuses to remove an article while any menu item refers to
	/// it.
	/// </summary>
	public virtual MenuItem[] Kids_MenuItems
	{
			get { return ID > 0 ? DataSource.SelectWhereArray<MenuItem, int>("ClanekID", ID, a => a.ClanekID) :
			new MenuItem[] { }; }
	}
	#endregion

	#region ..............isEmpty

    protected override bool IsEmptyRaw
    {
        get
        {
            // True only when every column, ID fields included, passes its IsEmpty test.
            return Anotace.IsEmpty() && AuthorName.IsEmpty() && DatumClanku.IsEmpty() && DatumPosledniZmeny.IsEmpty() && DatumVytvoreni.IsEmpty() && DatumZobrazovatDo.IsEmpty() && DatumZobrazovatOd.IsEmpty() && EditableContentID.IsEmpty() && HodnoceniClankuKladne.IsEmpty() && ImageID.IsEmpty() && JeChranenaSekce.IsEmpty() && KonecAkce.IsEmpty() && MetaDescription.IsEmpty() && Nazev.IsEmpty() && NoDefaultLanguageVersion.IsEmpty() && Podtitul.IsEmpty() && SablonaContentID.IsEmpty() && SablonaID.IsEmpty() && SkupinaClankuID.IsEmpty() && Tip.IsEmpty() && Title.IsEmpty() && UrlID.IsEmpty() && ZacatekAkce.IsEmpty() && ZobrazitJakoDalsi.IsEmpty() && ZobrazitJakoDalsiPoradi.IsEmpty() && ZobrazitJakoNejctenejsi.IsEmpty() && ZobrazitJakoNejctenejsiPoradi.IsEmpty() && ZobrazitNaTitulce.IsEmpty() && ZobrazitNaTitulcePoradi.IsEmpty();
        }
    }
        		
	#endregion

	#region =================== GENERATOR: Get, Get, Get TMP
	/// <summary>
	/// Vrací adresu šablony pro zobrazení stránky
	/// </summary>
	public Template GetOuterTemplate()
	{
			// Wraps the result of GetSablona with the "default" name, even when no template was
			// found and null is passed.
			Sablona s = this.GetSablona();
			return new Template(s, "default");
	}
	private Sablona GetSablona()
	{
			// Fallback: the article's template, then the group's DefaultniSablona, then
			// Nastaveni.SablonaClanek. Null is returned when none is set.
			Sablona ss = this.Sablona; // Sablona přiřazená článku
			if (ss != null) return ss;

			ss = this.SkupinaClanku?.DefaultniSablona; //Sablona přiřazená skupině
			if (ss != null) return ss;

			Sablona sss = this.DataSource.Status.Nastaveni.SablonaClanek;
			if (sss != null) return sss;

			return null;
	}
	/// <summary>
	/// Vrací šablonu pro výstup
	/// </summary>
	public Template GetInnerTemplate()
	{
			// Wraps GetSablonaInner with the "stránka" name; the Sablona passed can be null.
			Sablona s = this.GetSablonaInner();
			return new Template(s, "stránka");
	}
	public Sablona GetSablonaInner()
	{
			// Fallback: the article's SablonaContent, then Nastaveni.SablonaClanekContent, then
			// null.
			Sablona ll = this.SablonaContent; // Sablona přiřazená článku
			if (ll != null) return ll;

			Sablona lll = this.DataSource.Status.Nastaveni.SablonaClanekContent;
			if (lll != null) return lll;

			return null;

	}
	public DrobeckovaNavigace Get_GetDrobeckovaNavigace(string strDefaultHomeNameCZ)
	{
			// Builds a navigation with one item for this article. The name follows the current
			// language, but the address comes from the article's own Url and the title is the
			// default-language Title.
			DrobeckovaNavigace n = new DrobeckovaNavigace(this.DataSource, strDefaultHomeNameCZ);
			DrobeckovaNavigaceItem i = new DrobeckovaNavigaceItem(null, null, null);
			i.Nazev = this.NazevLang;
			i.URLForWeb = this.Url.URLForWeb;
			i.Title = this.Title;
			n.Items.Add(i);
			return n;
	}
	#endregion=================== GENERATOR: Get, Get, Get TMP

	#region ----------------------- IDrobeckovaNavigace
	public DrobeckovaNavigace GetDrobeckovaNavigace(EDrobeckovaNavigaceSelect eSelect, string strDefaultHomeNameCZ)
	{
		// eSelect is not used; every selection returns the same one-item navigation.
		return Get_GetDrobeckovaNavigace(strDefaultHomeNameCZ);
	}
	#endregion
}
}
