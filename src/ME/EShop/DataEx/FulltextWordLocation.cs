/*
 * Builds and maintains the fulltext search index rows for shop content. A per-record Update method
 * lower-cases one text field, splits it into distinct words with their counts (GetWordStats), and
 * passes them to UpdateStats together with a LocNast template naming the owner and its URL.
 * UpdateStats then reuses, creates, saves or deletes FulltextWordLocation rows of that single
 * location type. Rows are matched by word ID within a type, so one word can have separate rows for
 * a product's name, description, code and other fields. The data-source-wide methods loop over all
 * records of a kind, while GetFulltextWords resolves search text to existing words without
 * registering new ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using FentaNex.IO;
using FentaNex.Data.Sql;
using FentaNex.Collections.Generic;
using FentaNex.Sys;
using FentaNex.Sys.Globalization;
using ME.Ut;
using ME.WinForm;

namespace ME.EShop.DataEx
{
public partial class FulltextWordLocation : BaseDataObjectEx<FulltextWordLocation>, IShell
  {
  /// <summary>
  /// Template for new rows, holding the owner references and the Url that UpdateStats copies onto
  /// each FulltextWordLocation it creates. Callers set one owner and its Url; UpdateHodnota also
  /// sets Produkt, so a value's words point to each product that uses the value.
  /// </summary>
  private class LocNast
    {
    public Akce Akce;
    public Produkt Produkt;
    public ProduktLangSpec ProduktLangSpec;
    public Page Page;
    public PageLangSpec PageLangSpec;
    public Clanek Clanek;
    public ClanekLangSpec ClanekLangSpec;
    public EditableContent EditableContent;
    public Url Url;
    public Kategorie Kategorie;
    public KategorieLangSpec KategorieLangSpec;
    public Vyrobce Vyrobce;
    public VyrobceLangSpec VyrobceLangSpec;
    public Priloha Priloha;
    public Hodnota Hodnota;
    public Decimal Weight =1;
    }
  /// <summary>
  /// One distinct word from a text and how many times it occurs there, as built by GetWordStats.
  /// </summary>
  private class WordStat
    {
    public FulltextWord Word=null;
    public Int32 Count = 0;
    }

  #region Specials
  #region Update
  /// <summary>
  /// Runs the per-kind rebuilds in a fixed sequence, and each step reads all its records through
  /// SelectAll. UpdateEditableContents runs after UpdateProdukty, and each editable content also
  /// refreshes the combined editable-content rows of any product its URL leads to.
  /// </summary>
  public static void UpdateAllx(ME.EShop.Common.IDataManager dataSource)
    {
    UpdateAkce(dataSource);
    UpdateHodnoty(dataSource);
    UpdateClanky(dataSource);
    UpdateKategorie(dataSource);
    UpdatePages(dataSource);
    UpdateProdukty(dataSource);
    UpdateEditableContents(dataSource);
    UpdateVyrobci(dataSource);
    UpdatePrilohy(dataSource);
    }
  /// <summary>
  /// Deletes each given row through its own DataSource.DeleteRaw, one call per row.
  /// </summary>
  public static void DeleteAll(FulltextWordLocation[] arrLoc)
    {
    foreach (var a in arrLoc) a.DataSource.DeleteRaw(a);
    }
  /// <summary>
  /// Turns the actions into an array so their number can be reported, then returns a status message
  /// that ends with that count.
  /// </summary>
  public static String UpdateAkce(ME.EShop.Common.IDataManager dataSource)
    {
    var arrAkce = dataSource.SelectAll<Akce>().ToArray();
    foreach (var c in arrAkce) UpdateAkce(c);
    return "Aktualizováno "+arrAkce.Length+" akcí";
    }
  /// <summary>
  /// For articles and the other two-level kinds, the base records are indexed first in the default
  /// language, then every language-specific record in its own language.
  /// </summary>
  public static void UpdateClanky(ME.EShop.Common.IDataManager dataSource)
    {
    foreach (var c in dataSource.SelectAll<Clanek>()) UpdateClanek(c);
    foreach (var c in dataSource.SelectAll<ClanekLangSpec>()) UpdateClanekLangSpec(c);
    }
  public static void UpdateKategorie(ME.EShop.Common.IDataManager dataSource)
    {
    foreach (var c in dataSource.SelectAll<Kategorie>()) UpdateKategorie(c);
    foreach (var c in dataSource.SelectAll<KategorieLangSpec>()) UpdateKategorieLangSpec(c);
    }
  public static void UpdatePages(ME.EShop.Common.IDataManager dataSource)
    {
    foreach (var c in dataSource.SelectAll<Page>()) UpdatePage(c);
    foreach (var c in dataSource.SelectAll<PageLangSpec>()) UpdatePageLangSpec(c);
    }
  public static void UpdateProdukty(ME.EShop.Common.IDataManager dataSource)
    {
    foreach (var c in dataSource.SelectAll<Produkt>()) UpdateProdukt(c);
    foreach (var c in dataSource.SelectAll<ProduktLangSpec>()) UpdateProduktLangSpec(c);
    }
  public static void UpdateHodnoty(ME.EShop.Common.IDataManager dataSource)
    {
    foreach (var c in dataSource.SelectAll<Hodnota>()) UpdateHodnota(c);
    }
  public static void UpdateVyrobci(ME.EShop.Common.IDataManager dataSource)
    {
    foreach (var c in dataSource.SelectAll<Vyrobce>()) UpdateVyrobce(c);
    foreach (var c in dataSource.SelectAll<VyrobceLangSpec>()) UpdateVyrobceLangSpec(c);
    }
  public static void UpdatePrilohy(ME.EShop.Common.IDataManager dataSource)
    {
    foreach (var c in dataSource.SelectAll<Priloha>()) UpdatePriloha(c);
    }
  public static void UpdateEditableContents(ME.EShop.Common.IDataManager dataSource)
    {
    foreach (var c in dataSource.SelectAll<EditableContent>()) UpdateEditableContent(c);
    }
  /// <summary>
  /// Indexes six product fields, each under its own location type. A product without a Url is
  /// skipped entirely, so its existing rows are left as they are.
  /// </summary>
  public static void UpdateProdukt(Produkt prod)
    {
    if (prod.Url == null) return;
        
    Language defLang = prod.DataSource.Status.DefaultLanguage;

    WordStat[] arrStats;
    LocNast LocTempl;
    FulltextWordLocation[] arrLocOld;

    arrStats = GetWordStats(prod.Nazev, defLang);
    LocTempl = new LocNast {Produkt = prod,Url=prod.Url};
    // Old rows are loaded once and shared by all six calls. UpdateStats filters them by type, so
    // each call only matches and deletes rows of its own type.
    arrLocOld = prod.Kids_FulltextWordLocation;
    UpdateStats(LocTempl, arrStats, arrLocOld, FulltextWordLocationTyp.ETyp.ProduktNazev, prod.DataSource);

    arrStats = GetWordStats(prod.Popis, defLang);
    UpdateStats(LocTempl, arrStats, arrLocOld, FulltextWordLocationTyp.ETyp.ProduktPopis, prod.DataSource);

    arrStats = GetWordStats(prod.Code, defLang);
    UpdateStats(LocTempl, arrStats, arrLocOld, FulltextWordLocationTyp.ETyp.ProduktCode, prod.DataSource);

    arrStats = GetWordStats(prod.ObjednaciKod, defLang);
    UpdateStats(LocTempl, arrStats, arrLocOld, FulltextWordLocationTyp.ETyp.ProduktObjednaciKod, prod.DataSource);

    
    arrStats = GetWordStats(prod.EAN, defLang);
    UpdateStats(LocTempl, arrStats, arrLocOld, FulltextWordLocationTyp.ETyp.ProduktEAN, prod.DataSource);

    // With no manufacturer, the ?. operator passes null as the text for the ProduktVyrobce type.
    arrStats = GetWordStats(prod.Vyrobce?.Nazev_ForWeb, defLang);
    UpdateStats(LocTempl, arrStats, arrLocOld, FulltextWordLocationTyp.ETyp.ProduktVyrobce, prod.DataSource);

    }

  /// <summary>
  /// Indexes the name and description of one language version of a product in that version's
  /// language. Unlike UpdateProdukt there is no Url check here, and Kids_FulltextWordLocation is
  /// read again for each of the two calls.
  /// </summary>
  public static void UpdateProduktLangSpec(ProduktLangSpec spec)
    {
    Language lang = spec.Language;

    WordStat[] arrStats;
    LocNast LocTempl;
        
    arrStats = GetWordStats(spec.Nazev, lang);
    LocTempl = new LocNast { ProduktLangSpec = spec, Url = spec.Url };
    UpdateStats(LocTempl, arrStats, spec.Kids_FulltextWordLocation, FulltextWordLocationTyp.ETyp.ProduktLangSpecNazev, spec.DataSource);

    arrStats = GetWordStats(spec.Popis, lang);
    UpdateStats(LocTempl, arrStats, spec.Kids_FulltextWordLocation, FulltextWordLocationTyp.ETyp.ProduktLangSpecPopis, spec.DataSource);
    }
  #region --- UpdatePage
  /// <summary>Metoda aktualizuje vyhledávací index pro stránku</summary>
  public static void UpdatePage(Page page)
      {
    // Pages index only their name, under the PageNazev type, in the default language.
    Language defLang = page.DataSource.Status.DefaultLanguage;

    WordStat[] arrStats;
    LocNast LocTempl;

    arrStats = GetWordStats(page.Nazev, defLang);
    LocTempl = new LocNast { Page = page, Url = page.Url};
    UpdateStats(LocTempl, arrStats, page.Kids_FulltextWordLocation, FulltextWordLocationTyp.ETyp.PageNazev, page.DataSource);
      }
  /// <summary>
  /// Indexes the text of one parameter value once and attaches it separately to every product that
  /// uses it. Value is converted with ToString, and a null value stays null. Example: a value
  /// shared by products 5 and 8 gives two sets of rows, one with ProduktID 5 and one with ProduktID
  /// 8, with the same words and counts.
  /// </summary>
  public static void UpdateHodnota(Hodnota hod)
    {
    Language defLang = hod.DataSource.Status.DefaultLanguage;

    string strVal = null;
    if (hod.Value != null) strVal = hod.Value.ToString();
    var arrStats = GetWordStats(strVal, defLang);

    foreach (var prod in hod.Produkty)
      {
      LocNast LocTempl = new LocNast { Hodnota = hod, Url = prod.Url,Produkt=prod };
      // Old rows are narrowed to the current product's ProduktID, so that saving or deleting for
      // one product leaves the rows of other products alone.
      UpdateStats(LocTempl, arrStats, hod.Kids_FulltextWordLocation.Where(a => a.ProduktID == prod.ID).ToArray(), FulltextWordLocationTyp.ETyp.Hodnota,hod.DataSource);
      }
    }
  public static void UpdatePageLangSpec(PageLangSpec spec)
    {
    Language lang = spec.Language;

    WordStat[] arrStats;
    LocNast LocTempl;

    arrStats = GetWordStats(spec.Nazev, lang);
    LocTempl = new LocNast { PageLangSpec = spec, Url = spec.Url};
    UpdateStats(LocTempl, arrStats, spec.Kids_FulltextWordLocation, FulltextWordLocationTyp.ETyp.PageLangSpecNazev, spec.DataSource);
    }
  #endregion --- UpdatePage
  #region --- UpdateAkce
  /// <summary>Metoda aktualizuje vyhledávací index pro Akci Text</summary>
  public static void UpdateAkce(Akce akce)
    {
    Language defLang = akce.DataSource.Status.DefaultLanguage;

    WordStat[] arrStats;
    LocNast LocTempl;
    FulltextWordLocation[] arrLocOld;

    arrStats = GetWordStats(akce.Nazev, defLang);
    LocTempl = new LocNast { Akce = akce, Url = akce.Url };
    arrLocOld = akce.Kids_FulltextWordLocation;
    UpdateStats(LocTempl, arrStats, arrLocOld, FulltextWordLocationTyp.ETyp.AkceNazev, akce.DataSource);

    arrStats = GetWordStats(akce.Anotace, defLang);
    UpdateStats(LocTempl, arrStats, arrLocOld, FulltextWordLocationTyp.ETyp.AkceAnotace, akce.DataSource);
    }
  #endregion --- UpdateAkce
  #region --- UpdateClanek
  /// <summary>Metoda aktualizuje vyhledávací index pro článek</summary>
  public static void UpdateClanek(Clanek clanek)
    {
    Language defLang = clanek.DataSource.Status.DefaultLanguage;
        
    WordStat[] arrStats;
    LocNast LocTempl;

    arrStats = GetWordStats(clanek.Nazev, defLang);
    LocTempl = new LocNast { Clanek = clanek, Url = clanek.Url };
    UpdateStats(LocTempl, arrStats, clanek.Kids_FulltextWordLocation, FulltextWordLocationTyp.ETyp.ClanekNazev, clanek.DataSource);
    }

  public static void UpdateClanekLangSpec(ClanekLangSpec spec)
    {
    Language lang = spec.Language;
        
    WordStat[] arrStats;
    LocNast LocTempl;

    arrStats = GetWordStats(spec.Nazev, lang);
    LocTempl = new LocNast { ClanekLangSpec = spec, Url = spec.Url };
    UpdateStats(LocTempl, arrStats, spec.Kids_FulltextWordLocation, FulltextWordLocationTyp.ETyp.ClanekLangSpecNazev, spec.DataSource);
    }
  #endregion --- UpdateClanek
  #region --- UpdateKategorie
  /// <summary>Metoda aktualizuje vyhledávací index pro kategorii</summary>
  public static void UpdateKategorie(Kategorie kategorie)
    {
    Language defLang = kategorie.DataSource.Status.DefaultLanguage;
        
    WordStat[] arrStats;
    LocNast LocTempl;

    arrStats = GetWordStats(kategorie.Nazev, defLang);
    LocTempl = new LocNast { Kategorie = kategorie, Url = kategorie.Url };
    UpdateStats(LocTempl, arrStats, kategorie.Kids_FulltextWordLocation, FulltextWordLocationTyp.ETyp.KategorieNazev, kategorie.DataSource);
    }
  public static void UpdateKategorieLangSpec(KategorieLangSpec spec)
    {
    Language lang = spec.Language;
        
    WordStat[] arrStats;
    LocNast LocTempl;

    arrStats = GetWordStats(spec.Nazev, lang);
    LocTempl = new LocNast { KategorieLangSpec = spec, Url = spec.Url };
    UpdateStats(LocTempl, arrStats, spec.Kids_FulltextWordLocation, FulltextWordLocationTyp.ETyp.KategorieLangSpecNazev, spec.DataSource);
    }
  #endregion --- UpdateKategorie
  #region --- UpdatePriloha
  /// <summary>Metoda aktualizuje vyhledávací index pro přílohu</summary>
  public static void UpdatePriloha(Priloha priloha)
    {
    Language defLang = priloha.DataSource.Status.DefaultLanguage;

    WordStat[] arrStats;
    LocNast LocTempl;

    arrStats = GetWordStats(priloha.Nazev, defLang);
    LocTempl = new LocNast { Priloha = priloha, Url = priloha.Url };
    UpdateStats(LocTempl, arrStats, priloha.Kids_FulltextWordLocation, FulltextWordLocationTyp.ETyp.PrilohaNazev, priloha.DataSource);
    }
  #endregion --- UpdatePriloha
  #region --- UpdateVyrobce
  /// <summary>Metoda aktualizuje vyhledávací index pro výroběí</summary>
  public static void UpdateVyrobce(Vyrobce vyrobce)
    {
    // Manufacturers without a URL are not indexed, and their existing rows are kept.
    if (vyrobce.UrlID == 0) return;

    Language defLang = vyrobce.DataSource.Status.DefaultLanguage;

    WordStat[] arrStats;
    LocNast LocTempl;

    arrStats = GetWordStats(vyrobce.Nazev, defLang);
    LocTempl = new LocNast { Vyrobce = vyrobce, Url = vyrobce.Url };
    UpdateStats(LocTempl, arrStats, vyrobce.Kids_FulltextWordLocation, FulltextWordLocationTyp.ETyp.VyrobceNazev, vyrobce.DataSource);
    }
  public static void UpdateVyrobceLangSpec(VyrobceLangSpec spec)
    {
    Language lang = spec.Language;

    WordStat[] arrStats;
    LocNast LocTempl;

    arrStats = GetWordStats(spec.Nazev, lang);
    LocTempl = new LocNast { VyrobceLangSpec = spec, Url = spec.Url };
    UpdateStats(LocTempl, arrStats, spec.Kids_FulltextWordLocation, FulltextWordLocationTyp.ETyp.VyrobceLangSpecNazev, spec.DataSource);
    }
  #endregion --- UpdateVyrobce
  #region --- UpdateEditableContent
  /// <summary>Metoda aktualizuje vyhledávací index pro editovatelný obsah</summary>
  public static void UpdateEditableContent(EditableContent cont)
    {
    // Editable content reachable through no URL is skipped. Otherwise the URL chosen by
    // Url.GetShortestURL becomes the Url of newly created rows.
    var arrStat = cont.Urls;
    if (arrStat.Length == 0) return;
    Url url = Url.GetShortestURL(arrStat);

    Language defLang = cont.DataSource.Status.DefaultLanguage;
        
    // Words are taken from the text produced by GetTextFromHTML, not from the raw markup.
    String strText = cont.GetTextFromHTML();
    
    WordStat[] arrStats;
    LocNast LocTempl;
    
    arrStats = GetWordStats(strText, defLang);
    LocTempl = new LocNast { EditableContent = cont, Url = url,  };
    UpdateStats(LocTempl, arrStats, cont.Kids_FulltextWordLocation, FulltextWordLocationTyp.ETyp.EditableContent, cont.DataSource);

    Produkt p = url.Produkt;
    // Aktualizuji celý produkt jak tak vlastně EditableContent umzí být napojeny na prohlížeče, nebo filtry
    if (p != null) UpdateProduktEditableContents(p);
    }
  /// <summary>
  /// Indexes all editable contents of a product as one newline-joined text under the
  /// ProduktEditableContents type. A word found in two contents therefore gets one row whose count
  /// is the sum, for example 2 + 3 = 5.
  /// </summary>
  public static void UpdateProduktEditableContents(Produkt produkt)
    {
    Language defLang = produkt.DataSource.Status.DefaultLanguage;

    String strText = produkt.AllEditableContents.Select(a => a.GetTextFromHTML()).JoinStrings("\n");

    WordStat[] arrStats;
    LocNast LocTempl;

    arrStats = GetWordStats(strText, defLang);
    LocTempl = new LocNast { Produkt = produkt, Url = produkt.Url};
    UpdateStats(LocTempl, arrStats, produkt.Kids_FulltextWordLocation, FulltextWordLocationTyp.ETyp.ProduktEditableContents, produkt.DataSource);
    }
  #endregion --- UpdateEditableContent
  #region --- UpdateStats
  /// <summary>
  /// Brings the stored rows of one location type in line with freshly counted words. Each new word
  /// either updates the matching old row or gets a new row built from the template. Each row is
  /// saved through UpdateSmart at most once per DebugIdent in a pass, and old rows whose word was
  /// not saved are deleted. Example: old words {a, b} and new counts {b:2, c:1} give b updated to
  /// 2, c created and a deleted.
  /// </summary>
  private static void UpdateStats(LocNast nast, WordStat[] arrStatsNew, FulltextWordLocation[] arrLocOld, FulltextWordLocationTyp.ETyp eTyp, ME.EShop.Common.IDataManager dataSource)
    {
    // z databaze je potreba načíst vysvetlivku na typ polozky
    FulltextWordLocationTyp Typ = FulltextWordLocationTyp.GetTyp(eTyp, dataSource);
    // From here on, only rows of this type take part, both in matching and in the final deletion.
    arrLocOld = FilterByType(arrLocOld, eTyp);
    // Vahu pro slova bereme z typu podle ETyp
    Decimal myWeight = FulltextWordLocationTyp.GetWeight(eTyp);

    // ulozim stará slova do slovniku podle jejich ID
    SafeDictionary<Int32, FulltextWordLocation> dictWords = new SafeDictionary<Int32, FulltextWordLocation>();

    // Keys are the word IDs the old rows point to. The lookup below relies on an unknown word ID
    // giving null, which selects the create branch.
    foreach (var c in arrLocOld) dictWords.Add(c.Word.ID, c);

    // arrUsed collects the word IDs saved in this pass and drives the deletion at the end;
    // arrRefreshedLoc remembers the saved rows by DebugIdent.
    Mnozina<Int32> arrUsed = new Mnozina<Int32>();
    SafeDictionary<String, FulltextWordLocation> arrRefreshedLoc = new SafeDictionary<String, FulltextWordLocation>();

    foreach (var s in arrStatsNew)
      {
      FulltextWordLocation wordLoc = dictWords[s.Word.ID];
      if (wordLoc != null)
        {
        // Only PocetSlov and Produkt are refreshed on an existing row. Url, Weight and Typ keep
        // their stored values, so a changed URL or type weight reaches only rows created
        // afterwards.
        wordLoc.PocetSlov = s.Count;
            wordLoc.Produkt = nast.Produkt;
        }
      else
        {
        // New row: every owner reference is copied from the template, and the setters store 0 for
        // the ones that are null.
        wordLoc = new FulltextWordLocation(dataSource);
        wordLoc.Akce = nast.Akce;
        wordLoc.Clanek = nast.Clanek;
        wordLoc.ClanekLangSpec = nast.ClanekLangSpec;
        wordLoc.Kategorie = nast.Kategorie;
        wordLoc.KategorieLangSpec = nast.KategorieLangSpec;
        wordLoc.Page = nast.Page;
        wordLoc.PageLangSpec = nast.PageLangSpec;
        wordLoc.Produkt = nast.Produkt;
        wordLoc.ProduktLangSpec = nast.ProduktLangSpec;
        wordLoc.Vyrobce = nast.Vyrobce;
        wordLoc.VyrobceLangSpec = nast.VyrobceLangSpec;
        wordLoc.Priloha = nast.Priloha;
        wordLoc.Hodnota = nast.Hodnota;
        wordLoc.EditableContent = nast.EditableContent;
            
        wordLoc.PocetSlov = s.Count;
        wordLoc.Word = s.Word;
        wordLoc.Url = nast.Url;
        wordLoc.Weight = myWeight;
        wordLoc.Typ = Typ;
        }
      // DebugIdent joins word, type and editable content IDs; a key already saved in this pass
      // skips the save.
      if (arrRefreshedLoc.ContainsKey(wordLoc.DebugIdent))
        {
        FulltextWordLocation wordLocRefreshed = arrRefreshedLoc[wordLoc.DebugIdent];
        Boolean bIsEq = wordLoc.Equals(wordLocRefreshed);
        }
      else
        {
        // UpdateSmart persists the row, and only then is its word ID marked as used, which keeps
        // the matching old row from deletion.
        wordLoc.UpdateSmart();
        arrUsed.Add(s.Word.ID);
        arrRefreshedLoc.AddNoOverwrite(wordLoc.DebugIdent, wordLoc);
        }
      }
    // smazu ta ktera uz do FulltextWordLocation nepatři
    foreach (var c in arrLocOld.Where(a => !arrUsed.Contains(a.WordID) && a.Typ.Typ == eTyp)) c.DeleteSmart();
    }

  /// <summary>
  /// Example: WordID 15, TypID 3 and no editable content give "15-3-0". Owners other than editable
  /// content are not part of the key.
  /// </summary>
  public string DebugIdent { get { return String.Format("{0}-{1}-{2}", WordID, TypID, EditableContentID); } }
  #endregion

  /// <summary>
  /// Lower-cases the text, splits it with Text.SplitToWords and counts each distinct word,
  /// registering it once through FulltextWord.RegisterWord in the given language. Blank text
  /// returns an empty array, which makes UpdateStats delete every old row of that type. Example: if
  /// "Red red box" splits into three words, the result is red with count 2 and box with count 1.
  /// </summary>
  private static WordStat[] GetWordStats(String strText, Language lang)
    {
    if (strText.IsEmptyTrim()) return new WordStat[0];
    strText = strText.ToLower();
    String[] words = Text.SplitToWords(strText);

    SafeDictionary<String, WordStat> dict = new SafeDictionary<String, WordStat>();
    foreach (var w in words)
      {
      WordStat stat = dict[w];
      if (stat == null)
        {
        FulltextWord fw = FulltextWord.RegisterWord(w, lang);
        stat = new WordStat { Word = fw, Count = 1 };
        dict.Add(w, stat);
        }
      else
        stat.Count++;
      }
    return dict.Values.ToArray();
    }
  /// <summary>
  /// Keeps the rows whose TypID equals the ID of the type record for eTyp. An empty array is
  /// returned as it is, because the data source is otherwise taken from the first element.
  /// </summary>
  public static FulltextWordLocation[] FilterByType(FulltextWordLocation[] arrLoc, FulltextWordLocationTyp.ETyp eTyp)
    {
    if (arrLoc.Length == 0) return arrLoc;
    ME.EShop.Common.IDataManager dataSource = arrLoc[0].DataSource;
    FulltextWordLocationTyp typ = FulltextWordLocationTyp.GetTyp(eTyp, dataSource);
    return arrLoc.Where(a => a.TypID == typ.ID).ToArray();
    }


  /// <summary>
  /// Resolves search text to stored words without registering new ones: the text is lower-cased and
  /// repeated words are skipped. If any word is unknown in the language, the result is null rather
  /// than a partial list. strText must not be null, since ToLower is called on it directly.
  /// Example: "box Box" yields one word, and "box xyz" yields null when xyz is unknown.
  /// </summary>
  public static FulltextWord[] GetFulltextWords(String strText, Language lang)
    {
    strText = strText.ToLower();
    String[] words = Text.SplitToWords(strText);

    List<FulltextWord> lst = new List<FulltextWord>();
    Mnozina<String> hs = new Mnozina<string>();

    foreach (var w in words)
      {
      if (hs.Contains(w)) continue;
      FulltextWord fw = FulltextWord.FindWord(w, lang);
      if (fw == null) return null;

      lst.Add(fw);
      hs.Add(w);
      }
    return lst.ToArray();
    }
  #endregion
  #endregion

  /// <summary>
  /// Compares eighteen fields by value. AkceID, ID and base-class state are not compared, so two
  /// rows that differ only in those are equal here.
  /// </summary>
  public override bool Equals(object b)
    {
    FulltextWordLocation a = b as FulltextWordLocation;
    if (a == null) return false;
    if (this.ClanekID != a.ClanekID) return false;
    if (this.ClanekLangSpecID != a.ClanekLangSpecID) return false;
    if (this.KategorieID != a.KategorieID) return false;
    if (this.KategorieLangSpecID != a.KategorieLangSpecID) return false;
    if (this.PageID != a.PageID) return false;
    if (this.PageLangSpecID != a.PageLangSpecID) return false;
    if (this.ProduktID != a.ProduktID) return false;
    if (this.ProduktLangSpecID != a.ProduktLangSpecID) return false;
    if (this.VyrobceID != a.VyrobceID) return false;
    if (this.VyrobceLangSpecID != a.VyrobceLangSpecID) return false;
    if (this.PrilohaID != a.PrilohaID) return false;
    if (this.HodnotaID != a.HodnotaID) return false;
    if (this.EditableContentID != a.EditableContentID) return false;
    if (this.PocetSlov != a.PocetSlov) return false;
    if (this.WordID != a.WordID) return false;
    if (this.UrlID != a.UrlID) return false;
    if (this.Weight != a.Weight) return false;
    if (this.TypID != a.TypID) return false;
    return true;
    }
  public override int GetHashCode() { return base.GetHashCode(); }

  }
}
