/*
 * Holds one node of a parsed HTML tree, with its attributes, its child atoms, HTML and text
 * output, and the parse step that fills it from a character buffer. ParseFrom reads child atoms
 * until the element's own end tag, or until a tag that the nesting rules say closes it. Attributes
 * arrive as one raw string and are split into a lower-cased dictionary only when an attribute is
 * first read or written. The style attribute can also live in a lazily built RuleSetInner, and
 * that rule set takes priority over the raw value once it exists. Serialization walks the tree
 * depth first, threading the last written atom through each call so GetSplitString can decide
 * where line breaks and tab indents go.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ME.Ut;
using System.Web;
using ME.Css;
using FentaNex.Collections.Generic;
using static FentaNex.Collections.Generic.IEnumerableStringExtension;
using static FentaNex.Sys.String_Extensions;
using ME.Html;

namespace ME.Html {
#nullable disable
  [System.Diagnostics.DebuggerDisplay ("{DebuggerText}")]
  public class Element : IAtom {
    /// <summary>
    /// Keeps the attribute name as it was written, so output keeps its case even though the
    /// dictionary key is lower-cased. A null Value marks an attribute that has no value, such as
    /// checked.
    /// </summary>
    private class Attrib {
      public string OriginalName { get; set; }
      public string Value { get; set; }
      public Attrib (string strOriginalName, string strValue) {
        OriginalName = strOriginalName;
        Value = strValue;
      }
    }
    public readonly static char[] HtmlWhiteSpaces = { ' ', '\t', '\r', '\n', '\f', '\u200b' /*not in trim() by default*/ };

    /// <summary>
    /// Cached style rule set, built on first Style access from the raw style attribute. While it is
    /// non-null, it is what GetAttribute("style"), StyleString and AppendStyle report.
    /// SetAttribute("style", ...) clears it so the next access rebuilds it from the new value.
    /// </summary>
    RuleSetInner Css;
    /// <summary>
    /// Set by ParseFrom only when the source held this element's own closing tag. In exact mode,
    /// AppendEndTag writes an end tag only when this is set.
    /// </summary>
    bool HasEndTag= false;
    string Priv_TagName;
    /// <summary>
    /// Raw attribute text handed in by ParseFrom, still unparsed. ParseAttribs splits it into
    /// DictAttribs once and then sets it to null, so later calls do nothing.
    /// </summary>
    string Attribs;
    List<IAtom> Atoms;
    /// <summary>
    /// Keys are lower-cased attribute names, so lookups must lower-case the name first, as
    /// GetAttribute and SetAttribute do.
    /// </summary>
    FentaNex.Collections.Generic.SafeDictionary<string, Attrib> DictAttribs { get; } = new FentaNex.Collections.Generic.SafeDictionary<string, Attrib> ();
    /// <summary>
    /// Scratch identity stamp. PreviousAtom and NextElement overwrite it with a fresh unique ID and
    /// then scan the whole document to find this instance by that ID.
    /// </summary>
    string SpecMark;

    /// <summary>
    /// Serializes only the children, at nesting level 0, with exact mode off. Missing end tags are
    /// therefore written out in full.
    /// </summary>
    public string InnerHTML {
      get {
        IAtom atomPrev = null!;
        System.Text.StringBuilder sb = new System.Text.StringBuilder ();
        // A null previous atom tells GetSplitString that nothing has been written yet, so no
        // leading line break is added before the first child.
        GetInnerHTML (0, ref atomPrev!, Doc.GenerateDoctype, false, sb);
        return sb.ToString ();
      }
      // Parses the new markup in a separate Doc that shares this document's URL, then takes that
      // Doc's top-level atoms as this element's children in place of the old ones.
      set {
        Doc doc = new Doc { URL = Document.URL };
        doc.LoadFromString (value);
        Atoms = [.. doc.TopLevelAtoms];
      }
    }

    public string InnerHTMLExact {
      get {
        IAtom atomPrev = null!;
        System.Text.StringBuilder sb = new System.Text.StringBuilder ();
        GetInnerHTML (0, ref atomPrev!, Doc.GenerateDoctype, true, sb);
        return sb.ToString ();
      }
      set {
        Doc doc = new Doc { URL = Document.URL };
        doc.LoadFromString (value);
        Atoms = [.. doc.TopLevelAtoms];
      }
    }
    /// <summary>
    /// Unlike InnerHTML, this uses the document's own ExactMode setting, so end tags that were
    /// missing in the source may be left out here.
    /// </summary>
    public string OuterHTML {
      get {
        IAtom atomPrev= null!;
        System.Text.StringBuilder sb= new System.Text.StringBuilder ();
        GetOuterHTML (0, ref atomPrev!, Doc.GenerateDoctype, Doc.ExactMode, sb);
        return sb.ToString ();
      }
    }
    public string InnerText {
      get { return GetInnerText (); }
      set { SetInnerText (value); }
    }

    public string InnerTextTrim => InnerText.Trim ();

    /// <summary>
    /// Self-ending elements count as having no inner data even when atoms were added to them later,
    /// so they are still written as `&lt;tag /&gt;` with no body.
    /// </summary>
    bool HasInnerData => Atoms.Count > 0 && !IsSelfEnding;

    /// <summary>
    /// Writes this element with its attributes, its children and its end tag. An element with an
    /// empty tag name writes only its children, and a doctype element writes a fixed XHTML Strict
    /// declaration. For example, `&lt;div style="s" title="t" class="c"&gt;` is written as `&lt;div
    /// class="c" title="t" style="s"&gt;`: name, id, class and http-equiv come first, then the
    /// other attributes, then style last.
    /// </summary>
    public void GetOuterHTML (int nNestedLevel, ref IAtom atomPrev, bool bGenerateDoctype, bool bModeExact, System.Text.StringBuilder sb) {
      if (TagName.IsEmpty()) {
        GetInnerHTML(nNestedLevel, ref atomPrev, bGenerateDoctype, bModeExact, sb);
      } else if (TagName == "!doctype") {
        sb.Append("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Strict//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-strict.dtd\">\r\n");
      } else {
        GetSplitString(atomPrev, this, nNestedLevel, sb);
        sb.Append("<");
        sb.Append(TagNameForOutputHTML);
        ParseAttribs();
        // Attribute names that are written first, in the dictionary's order, ahead of every other
        // attribute.
        Mnozina<string> arrPrvni = new Mnozina<string>(["name", "id", "class", "http-equiv"]);
        //
        // Prvnich se vypisuji nektere atributy s posunem na zacatek
        //
        foreach (var p in DictAttribs.Where(a => arrPrvni.Contains(a.Key.ToLowerSafe())))
          AppendAttribute(p.Key, sb);
        //  
        // A tady se vypisou ostatni.
        //
        arrPrvni.Add("style");
        // Style is now in the exclusion set, so this pass writes every other attribute and leaves
        // style out. AppendStyle then writes it from the rule set or from the raw value.
        foreach (var p in DictAttribs.Where(a => !arrPrvni.Contains(a.Key.ToLowerSafe ())))
          AppendAttribute(p.Key, sb);
        AppendStyle(sb);
        AppendZakonceniTagu(bModeExact, sb);
        // After the start tag, this element is the previous atom, so the split logic for its first
        // child compares against the parent.
        atomPrev = this;
        AppendVnitrniData(nNestedLevel, ref atomPrev, bGenerateDoctype, bModeExact, sb);
      }
    }
    /// <summary>
    /// Writes the children one level deeper, then a line break at this element's own level, then
    /// the end tag. For `&lt;div&gt;&lt;p&gt;a&lt;/p&gt;&lt;/div&gt;` at level 0, the
    /// `&lt;/div&gt;` goes on a new line with no tabs. Without inner data nothing is written here,
    /// because AppendZakonceniTagu has already closed the tag.
    /// </summary>
    private void AppendVnitrniData(int nNestedLevel, ref IAtom atomPrev, bool bGenerateDoctype, bool bModeExact, System.Text.StringBuilder sb) {
      if (HasInnerData) {
        GetInnerHTML(nNestedLevel + 1, ref atomPrev, bGenerateDoctype, bModeExact, sb);
        GetSplitString(atomPrev, this, nNestedLevel, sb);
        AppendEndTag(bModeExact, sb);
        atomPrev = this;
      }
    }

    /// <summary>
    /// Outside exact mode, an end tag is always written. In exact mode it is written only when the
    /// source had one, so parsed input that left `&lt;/p&gt;` out round-trips without it.
    /// </summary>
    private void AppendEndTag(bool bModeExact, System.Text.StringBuilder sb) {
      if (!bModeExact || HasEndTag) {
        sb.Append("</");
        sb.Append(TagNameForOutputHTML);
        sb.Append(">");
      }
    }

    /// <summary>
    /// Finishes the start tag. It writes `&gt;` when a body follows, or when the tag name itself
    /// starts with '/'. It writes ` /&gt;` for void elements such as br, img or meta, and for
    /// childless elements whose name starts with "mex:". Otherwise it writes an empty pair, so an
    /// empty `&lt;div&gt;` is written as `&lt;div&gt;&lt;/div&gt;`. GetOuterHTML only reaches this
    /// with a non-empty tag name, so TagName[0] has a character to read.
    /// </summary>
    private void AppendZakonceniTagu(bool bModeExact, System.Text.StringBuilder sb) {
      bool isEndTag = TagName[0] == '/';
      if (HasInnerData | isEndTag) {
        sb.Append(">");
      } else if (IsEndingByDefinition(TagName)) {
        sb.Append(" />");
      } else if (!HasInnerData && TagName.StartsWith("mex:")) {
        sb.Append(" />");
      } else {
        if (bModeExact && !HasEndTag && HasInnerData)
          sb.Append(">");
        else {
          sb.Append("></");
          sb.Append(TagNameForOutputHTML);
          sb.Append(">");
        }
      }
    }

    private string TagNameForOutputHTML {
      get {
        if (TagName.StartsWith("mex:"))
          return TagName;
        return TagName;
      }
    }

    /// <summary>
    /// Prefers the rule set's current text over the stored attribute. Edits made through Style
    /// therefore show up in the output, while an element whose Style was never touched writes its
    /// raw style value.
    /// </summary>
    private void AppendStyle(System.Text.StringBuilder sb) {
      string style;
      if (Css != null)
        style = Css.StyleString;
      else
        style = this["style"];
      if (style != null) {
        sb.Append(" style=\"");
        sb.Append(Parser.EnforceEntities(style, false));
        sb.Append("\"");
      }
    }

    /// <summary>
    /// Looks the name up again in the dictionary. A lookup that gives null writes nothing.
    /// </summary>
    private void AppendAttribute(string strName, System.Text.StringBuilder sb) {
      Attrib attrib = DictAttribs[strName];
      if (attrib != null) {
        sb.Append(" ");
        AppendKeyValueString(attrib, sb);
      }
    }

    /// <summary>
    /// Joins the text of this subtree, adding separators around word-breaking elements. For
    /// `&lt;p&gt;a&lt;/p&gt;&lt;p&gt;b&lt;/p&gt;`, the pieces are "a", "\r\n", "b", "\r\n". No
    /// space is added before the second p, because the previous piece already ends in white space.
    /// A br adds "\r", other block elements and a add a space, and style and script contribute no
    /// text.
    /// </summary>
    private string GetInnerText () {
      List<string> arrList = new List<string> ();
      foreach (IAtom atom in Atoms) {
        switch (atom.Typ) {
          case AtomTyp.TypData:
            arrList.Add(((Data)atom).Text); 
            break;
          case AtomTyp.TypElement:
            Element elem = atom as Element;
            bool bIsBlockElement = IsWordBreakingElement(elem.TagName);
            bool bParagraph = elem.TagName == "p";
            bool bBreak = elem.TagName == "br";
            if (bIsBlockElement)
              AppendSpaceSeparator (arrList);
            switch (elem.TagName) {
              case "style":
              case "script":
                // This continue moves on to the next atom of the outer foreach. The element's own
                // text and the trailing separator are skipped.
                continue;
            }
            arrList.Add((atom as Element).InnerText);
            // Separators are added only when something came before them, so leading text is never
            // padded. For example, `<br>x` gives just "x".
            if (bIsBlockElement) {
              if (bParagraph) 
                AppendLineBreak (arrList, "\r\n");
              else if (bBreak) 
                AppendLineBreak (arrList, "\r");
              else
                AppendSpaceSeparator (arrList);
            }
            break;
        }
      }
      return arrList.JoinStrings ();
    }

    /// <summary>
    /// Drops every child, elements included, and leaves a single data atom. An empty or null string
    /// leaves the element with no children.
    /// </summary>
    private void SetInnerText (string strText) {
      Atoms.Clear ();
      if (strText.IsNotEmpty()) {
        Data data = new Data (strText, this);
        Atoms.Add (data);
      }
    }

    /// <summary>
    /// Block-level tags, plus br and a, force a separator when text is extracted, so words from
    /// adjacent cells or links do not run together.
    /// </summary>
    public static bool IsWordBreakingElement (string strTagName) {
      if (IsBlockLevelElement (strTagName)) 
        return true;
      switch (strTagName.ToLower ()) {
        case "br":
        case "a":
          return true;
      }
      return false;
    }

    public IEnumerable<Element> KidElements => Atoms.GetElements ();

    /// <summary>
    /// Pre-order walk that yields this element first, then each child element's own subtree in
    /// turn. Only elements are yielded, never data atoms or remarks.
    /// </summary>
    public IEnumerable<Element> AllKidElementsAndSelf {
      get {
        yield return this;
        foreach (var elem in KidElements.SelectMany(e => e.AllKidElementsAndSelf))
          yield return elem;
      }
    }

    public string HREF { get => GetAttribute ("href"); set => SetAttribute ("href", value); }
    public string CLASS { get => GetAttribute ("class"); set => SetAttribute ("class", value); }
    public string SRC { get => GetAttribute("src"); set => SetAttribute("src", value); }
    public string NAME { get => GetAttribute("name"); set => SetAttribute("name", value); }
    public string ID { get => GetAttribute("id"); set => SetAttribute("id", value); }
    public string VALUE { get => GetAttribute("value"); set => SetAttribute("value", value); }
    public string ACTION { get => GetAttribute("action"); set => SetAttribute("action", value); }
    public string TITLE { get => GetAttribute("title"); set => SetAttribute("title", value); }
    public bool CHECKED => HasAttribute("checked");

    /// <summary>
    /// The raw attribute is made absolute by the owning Doc, so the result depends on that
    /// document's URL and base settings.
    /// </summary>
    public string SRC_Absolute => Doc.MakeURLAbsolute (SRC);
    public string HREF_Absolute => Doc.MakeURLAbsolute (HREF);
    public System.Drawing.Size ImageSize => new System.Drawing.Size (WIDTH_INT, HEIGHT_INT);

    /// <summary>
    /// Takes the first item of the number-and-unit tuple from the effective width, so a width of
    /// "120px" or "120" gives 120 whatever the unit.
    /// </summary>
    public int WIDTH_INT => Units.ReadNumberAndUnitInt (WIDTH).Item1;
    public int HEIGHT_INT => Units.ReadNumberAndUnitInt (HEIGHT).Item1;
    /// <summary>
    /// Reads the CSS width from the rule set first and falls back to the width attribute. Reading
    /// it builds the Style rule set if it did not exist yet.
    /// </summary>
    public string WIDTH {
      get {
        string wdt = Style ["width"];
        wdt ??= this ["width"];
        return wdt;
      }
      // Writes back to wherever the value already lives. If the style has no width but the
      // attribute exists, the attribute is updated. Otherwise, including when neither exists, the
      // style width is set. For example, `<img width="10">` stays an attribute, while a bare
      // `<div>` gains style width.
      set {
        string wedc = Style ["width"];
        if (wedc == null && this ["width"] != null) this ["width"] = value;
        else Style ["width"] = value;
      }
    }
    public string HEIGHT {
      get {
        string wdt = Style ["height"];
        wdt ??= this ["height"];
        return wdt;
      }
      set {
        string wedc = Style ["height"];
        if (wedc == null && this ["height"] != null) this ["height"] = value;
        else Style ["height"] = value;
      }
    }
    public string ONCLICK { get => GetAttribute ("onclick"); set => SetAttribute ("onclick", value); }
    /// <summary>
    /// A missing or empty colspan reads as 1. A non-numeric value makes int.Parse throw.
    /// </summary>
    public int COLSPAN {
      get {
        string strVal = GetAttribute ("colspan");
        return strVal.IsNotEmpty () ? int.Parse (strVal) : 1;
      }
      set { SetAttribute ("colspan", value.ToString ()); }
    }
    public string this [string strName] {
      get => GetAttribute (strName);
      set => SetAttribute (strName, value);
    }
    /// <summary>
    /// Forces the lazy attribute parse, so the names returned cover the raw string too. They are
    /// the lower-cased dictionary keys, not the names as written.
    /// </summary>
    public string [] AttributeNames {
      get {
        ParseAttribs ();
        return DictAttribs.Select (a => a.Key).ToArray ();
      }
    }
    /// <summary>
    /// Lets callers write elem.FirstKid["title"] to get the first direct child with that tag, or
    /// null if there is none.
    /// </summary>
    public FirstKidClass FirstKid => new FirstKidClass (this);

    private Doc Doc { get; set; }
    private bool IsSelfEnding { get; set; }
    /// <summary>
    /// Shown in the debugger. Because it serializes the whole subtree, it can be slow on large
    /// elements, and it falls back to the type name when the output is only white space.
    /// </summary>
    private string DebuggerText {
      get {
        string strOuterHTML = OuterHTML;
        return strOuterHTML.IsNotEmptyTrim () ? strOuterHTML : GetType ().FullName;
      }
    }
    #region Interface IElementBase          

    #region Members
    public AtomTyp Typ => AtomTyp.TypElement;

    /// <summary>
    /// Names with a prefix such as "mex:" keep their case; all others are lower-cased, so tag
    /// compares elsewhere use lower case. A null name is kept as null.
    /// </summary>
    public string TagName { get => Priv_TagName; set => Priv_TagName = value == null || value.Contains (':') ? value : value.ToLower (); }
    public string TagNameOriginal => TagName;
    public Doc Document => Doc;


    /// <summary>
    /// Counts ancestors by following Parent upward: 0 for a root, 2 for an element inside a child
    /// of the root.
    /// </summary>
    public int ParentsCount => Parent != null ? 1 + Parent.ParentsCount : 0;
    public Element Parent { get; set; }

    public bool Destroyed { get; set; }

    public Element [] AllElements {
      get {
        List<Element> arrElems = new List<Element> ();
        GetAllElements (arrElems);
        return arrElems.ToArray ();
      }
    }

    public Remark [] AllRemarks {
      get {
        List<Remark> arrElems = new List<Remark> ();
        GetAllRemarks (arrElems);
        return arrElems.ToArray ();
      }
    }

    public IAtom [] AllAtoms {
      get {
        List<IAtom> arrAllAtoms = new List<IAtom> ();
        GetAllAtoms (arrAllAtoms);
        return arrAllAtoms.ToArray ();
      }
    }

    public int KidAtomsCount {
      get {
        return Atoms.Count;
      }
    }

    public Data [] AllData {
      get {
        List<Data> arrElems = new List<Data> ();
        GetAllData (arrElems);
        return arrElems.ToArray ();
      }
    }

    public Data [] AllHtmlData {
      get {
        List<Data> arrElems = new List<Data> ();
        GetAllHtmlData (arrElems);
        return arrElems.ToArray ();
      }
    }

    public IAtom [] ChildAtoms {
      get {
        return Atoms.ToArray ();
      }
    }

    public IAtom [] Kids {
      get {
        return Atoms.ToArray ();
      }
    }

    public Element [] ChildElements {
      get {
        List<Element> arrList = new List<Element> ();
        foreach (IAtom atom in Atoms) {
          if (atom.Typ == AtomTyp.TypElement)
            arrList.Add (atom as Element);
        }
        return arrList.ToArray ();
      }
    }

    #endregion

    #region Public.

    public System.DateTime InnerDateTimeRFC {
      get => Ut.Obj.StringToDateRFC1123 (InnerText);
    }
    public IAtom [] TopLevelAtoms {
      get {
        return Atoms.ToArray ();
      }
    }
    public bool IsInnerHTMLEmpty { get { return Atoms.Count == 0; } }
    public bool SelfEnding { get { return IsSelfEnding; } }
    /// <summary>
    /// The getter goes through the rule set when one exists. The setter stores a new raw value and,
    /// through SetAttribute, clears the rule set, so the next Style access parses the new string.
    /// </summary>
    public string StyleString {
      get {
        if (Css != null)
          return Css.StyleString;
        else
          return GetAttribute("style"); 
      }
      // This replaces the style string and drops the rule set built from the old one.
      set { SetAttribute ("style", value); }
    }
    public bool HasStyle => Css != null;
    /// <summary>
    /// Created on demand from the raw style attribute. After that first access, the rule set is the
    /// source of truth for style output.
    /// </summary>
    public RuleSetInner Style {
      get {
        Css ??= new RuleSetInner (GetAttributeRaw ("style"));
        return Css;
      }
    }

    public bool IsInline => IsInlineElement(TagName);
    public bool Is (string strElementName) => TagName.EqualsNoCase (strElementName);
    public bool IsBlock => !IsInline;

    /// <summary>
    /// Finds this instance by stamping SpecMark with a fresh ID and scanning Document.AllAtoms. The
    /// atom seen just before the match is returned, and that atom may be data or a remark. Null
    /// means this element came first or was not found in the document.
    /// </summary>
    public IAtom PreviousAtom {
      get {
        SpecMark = Ut.Random.GenerateUniqueID ();
        IAtom previous = null;
        foreach (IAtom atom in Document.AllAtoms) {
          if (atom is Element elem && elem.SpecMark == SpecMark)
            return previous;
          previous = atom;
        }
        return null;
      }
    }
    /// <summary>
    /// Uses the same SpecMark stamp as PreviousAtom, but scans Document.AllElements and returns the
    /// element that follows the match. The result is null when this is the last element or is not
    /// found.
    /// </summary>
    public Element NextElement {
      get {
        SpecMark = Ut.Random.GenerateUniqueID ();
        var bFound = false;
        foreach (Element atom in Document.AllElements) {
          if (bFound) {
            return atom;
          }
          if (atom.SpecMark == SpecMark) {
            bFound = true;
          }
        }
        return null;
      }
    }

    #endregion

    #endregion

    #region Constuctor, Destructor, Parent(ami, voidami)

    /// <summary>
    /// The tag name passes through the TagName setter, so it is lower-cased unless it contains a
    /// colon. The children list starts empty, and attributes stay unset until ParseFrom supplies
    /// the raw string.
    /// </summary>
    public Element (string strTagName, Element elemParent, Doc doc) {
      Parent = elemParent;
      Doc = doc;
      TagName = strTagName;
      Atoms = new List<IAtom> ();
    }

    public Element (Element elemParent, Doc doc)
      : this (null, elemParent, doc) { }

    public Element (string strTagName, Doc doc)
      : this (strTagName, null, doc) { }

    /// <summary>
    /// Repairs the Parent links through the whole subtree so that every child element points at the
    /// element whose Atoms list holds it. Data and remark atoms are not touched.
    /// </summary>
    public void SetParents () {
      foreach (var child in ChildElements) {
        if (child.Parent != this)
          child.Parent = this;
        child.SetParents ();
      }
    }

    #endregion

    #region Public.

    public string GetSelectedName () => GetSelectedOption ()?.NAME;
    public string GetSelectedValue () => GetSelectedOption ()?.VALUE;
    
    /// <summary>
    /// Only direct option children are checked, so options nested inside another element are not
    /// seen. The first option with a selected attribute wins. Without one, the first option is
    /// returned, as a browser shows it, and an element that is not a select returns null.
    /// </summary>
    public Element GetSelectedOption () {
      if (TagName != "select")
        return null;
      Element [] arrOptions = GetKidsOfType ("option");
      foreach (Element option in arrOptions) 
        if (option.HasAttribute ("selected"))
          return option;
      if (arrOptions.Length>0)
        return arrOptions[0];
      return null;
    }


    /// <summary>
    /// Uses the first direct child's trimmed inner text. If there is no such child, the default is
    /// returned. Text that is not an integer, including empty text, makes int.Parse throw.
    /// </summary>
    public int GetFirstKidInnerInt(string strTagName, int nDefault) {
      string strInt = GetFirstKidInnerText(strTagName);
      return strInt != null ? int.Parse(strInt) : nDefault;
    }

    public bool GetFirstKidInnerBool(string strTagName, bool bDefault) {
      string strVal = GetFirstKidInnerText(strTagName);
      return strVal != null ? strVal.EqualsNoCase ("true") : bDefault;
    }

    public string GetFirstKidInnerText(string strTagName) => GetFirstKidOfType(strTagName)?.InnerText.Trim();

    /// <summary>
    /// Returns null when no direct child of that tag exists. Otherwise it converts the trimmed text
    /// to the given enum type, boxed as a ValueType.
    /// </summary>
    public ValueType GetFirstKidInnerEnum(string strTagName, Type type) {
      Element elem = GetFirstKidOfType(strTagName);
      return elem != null ? Ut.Obj.StringToEnum(type, elem.InnerText.Trim()) : null;
    }

    public ValueType GetFirstKidInnerEnum(string strTagName, Type type, ValueType defaultValue) {
      Element elem = GetFirstKidOfType(strTagName);
      return elem != null ? Ut.Obj.StringToEnum(type, elem.InnerText.Trim(), defaultValue) : defaultValue;
    }

    public float GetFirstKidInnerFloat(string strTagName, float fDefault) {
      Element elem = GetFirstKidOfType(strTagName);
      return elem != null ? (float)Ut.Obj.GetDecimal(elem.InnerText.Trim()) : fDefault;
    }

    public DateTime GetFirstKidInnerDateTime(string strTagName) {
      Element elem = GetFirstKidOfType(strTagName);
      return elem != null ? Ut.Obj.GetDateTime(elem.InnerText.Trim()) : DateTime.MinValue;
    }

    public DateTime GetFirstKidInnerDateTime(string strTagName, IFormatProvider provider) {
      Element elem = GetFirstKidOfType(strTagName);
      return elem != null ? Ut.Obj.GetDateTime(elem.InnerText.Trim(), provider) : DateTime.MinValue;
    }

    public Decimal GetFirstKidInnerDecimal(string strTagName, Decimal dmDefault) {
      Element elem = GetFirstKidOfType(strTagName);
      return elem != null ? Ut.Obj.GetDecimal(elem.InnerText.Trim()) : dmDefault;
    }

    public string GetSumElementContent(string strTagName) => GetFirstElementOfType(strTagName)?.InnerText;

    /// <summary>
    /// Compares tag names without regard to case, checking this element first and then each
    /// ancestor. The result is null when the chain ends without a match.
    /// </summary>
    public Element GetAncestorOrSelfOfType(string strTagName) =>  strTagName.EqualsNoCase (TagName) ? this : Parent?.GetAncestorOrSelfOfType(strTagName);

    /// <summary>
    /// Deep copy: each child atom is cloned recursively, and both the unparsed attribute string and
    /// the parsed dictionary are copied over. The copy has Parent set to null, so it must be
    /// inserted before it is part of a tree.
    /// </summary>
    public IAtom CloneAtom() {
      Element elemNew = new Element (Parent, Doc) {
        TagName = TagName,
        Attribs = Attribs,
        IsSelfEnding = IsSelfEnding,
        Parent = null,
        Destroyed = Destroyed,
        Css = (Css != null) ? Css.Clone() : null
      };
      elemNew.Atoms = new List<IAtom>();
      foreach (IAtom atom in Atoms) {
        IAtom atomNew = atom.CloneAtom();
        elemNew.Atoms.Add(atomNew);
      }
      elemNew.DictAttribs.AddRange(DictAttribs);
      return elemNew;
    }

    public Element Clone() => CloneAtom() as Element;

    #region Moves and Exchanges

    /// <summary>
    /// Vraci vsecky Data Atomy v tomto Html elementu i pod nim.
    /// </summary>
    public void GetAllHtmlData(List<Data> arrData) {
      foreach (IAtom atom in Atoms) {
        switch (atom.Typ) {
          case AtomTyp.TypData: arrData.Add(atom as Data); break;
          case AtomTyp.TypElement:
            Element elem = atom as Element;
            elem.GetAllHtmlData(arrData);
            break;
        }
      }
    }

    public void InsertSyblinkAfter (Element elemNew)
      => Parent.InsertChildAfter (this, elemNew);

    public void InsertSyblinkBefore (Element elemNew)
      => Parent.InsertChildBefore (elemNew, this);

    /// <summary>
    /// Rebuilds the list and places the new atom right after the first occurrence of atomCurr only.
    /// If atomCurr is absent, the list is rebuilt unchanged and only the debug assert reports it.
    /// The new atom must have no parent, and that is checked only in debug builds.
    /// </summary>
    public void InsertChildAfter(IAtom atomCurr, IAtom atomNew) {
      System.Diagnostics.Debug.Assert(atomNew.Parent == null);
      List<IAtom> arrNew = new List<IAtom>();
      bool bFound = false;
      foreach (IAtom atom in Atoms) {
        arrNew.Add(atom);
        if (!bFound && atom == atomCurr) {
          arrNew.Add(atomNew);
          atomNew.Parent = this;
          bFound = true;
        }
      }
      Atoms = arrNew;
      System.Diagnostics.Debug.Assert(bFound, "Html.Element.InsertChildAfter - nenalezen match");
    }

    public void InsertChild(IAtom atomNew) {
      System.Diagnostics.Debug.Assert(atomNew.Parent == null);
      Atoms.Add(atomNew);
      atomNew.Parent = this;
    }

    /// <summary>
    /// Mirror of InsertChildAfter: the new atom goes in front of the first occurrence of atomCurr,
    /// and its Parent is set only when a match is found.
    /// </summary>
    public void InsertChildBefore(IAtom atomNew, IAtom atomCurr) {
      System.Diagnostics.Debug.Assert(atomNew.Parent == null);
      List<IAtom> arrNew = new List<IAtom>();
      bool bFound = false;
      foreach (IAtom atom in Atoms) {
        if (!bFound && atom == atomCurr) {
          arrNew.Add(atomNew);
          atomNew.Parent = this;
          bFound = true;
        }
        arrNew.Add(atom);
      }
      Atoms = arrNew;
      System.Diagnostics.Debug.Assert(bFound, "Html.Element.InsertChildBefore - nenalezen match");
    }

    /// <summary>
    /// Walks nDepth steps up the parent chain. A depth of 0 gives this element and 2 gives the
    /// grandparent. If the chain ends early, the result is null.
    /// </summary>
    public Element GetParent(int nDepth) {
      Element elem = this;
      for (; nDepth > 0; nDepth--) {
        elem = elem.Parent;
        if (elem == null)
          return null;
      }
      return elem;
    }

    /// <summary>
    /// Prohoda tuto instanci s tou v parametru.
    /// </summary>
    public void Exchange(Element elem2) {
      // Swaps parent links first, then swaps each element into the other's old slot by index. A
      // parentless element simply takes the other's parent without any list change.
      if (this == elem2)
        return;
      Element elem1parent = Parent;
      Element elem2parent = elem2.Parent;
      Parent = elem2parent;
      elem2.Parent = elem1parent;
      int n1 = -1, n2 = -1;
      if (elem1parent != null)
        n1 = elem1parent.Atoms.IndexOf(this);
      if (elem2parent != null)
        n2 = elem2parent.Atoms.IndexOf(elem2);
      if (elem1parent != null)
        elem1parent.Atoms [n1] = elem2;
      if (elem2parent != null)
        elem2parent.Atoms [n2] = this;
    }

    /// <summary>
    /// Only a value equal to "true", in any case, counts. A missing attribute or any other value,
    /// including "1", gives false.
    /// </summary>
    public bool IsAttributeTrue (string strName) {
      string val = this [strName];
      if (val != null
      && val.ToLower () == "true")
        return true;
      return false;
    }

    /// <summary>
    /// Vymaze tag tohoto elementu, ale zachova jeho obsah.
    /// </summary>
    public void RemoveTagButNoContents () {
      // tohle nelze delat na prvni urovni
      Element parentElem = Parent;
      if (parentElem != null)
        parentElem.RemoveTagButNoContents (this);
    }

    /// <summary>
    /// Unwraps a direct child. For `&lt;p&gt;a&lt;b&gt;x&lt;/b&gt;c&lt;/p&gt;`, calling this with b
    /// leaves p holding a, x and c, and each moved atom is re-parented to p. An element that is not
    /// among this element's atoms is ignored.
    /// </summary>
    public void RemoveTagButNoContents (Element elemToRemove) {
      int nIndex = Atoms.IndexOf(elemToRemove);
      if (nIndex < 0)
        return;
      // atomy, ktere byly Html_Ellementy uvnitr thoto si prepisu takovy ze tento element je jejich parent
      System.Diagnostics.Debug.Assert(nIndex >= 0);
      foreach (IAtom atom in elemToRemove.Atoms) {
        atom.Parent = this;
      }
      // a vlozim atomy z odmazaneho na misto elementu ktery je zmaze
      elemToRemove.Parent = null;
      // Removes the wrapper, splices its atoms in at the same index, and then empties its list.
      // Destroy below therefore has no children to recurse into. Parent was set to null
      // beforehand, so Destroy also skips its own removal from this list.
      Atoms.RemoveAt(nIndex);
      Atoms.InsertRange(nIndex, elemToRemove.Atoms);
      elemToRemove.Atoms.Clear();
      elemToRemove.Destroy ();
    }

    #endregion

    #region InnerHTML, OuterHTML

    /// <summary>
    /// Writes name="value" after passing both through Parser.EnforceEntities. A name in the
    /// "%%[...]%%" form is written bare, without any value. An attribute with no value repeats its
    /// name, so `checked` is written as checked="checked".
    /// </summary>
    private void AppendKeyValueString(Attrib attr, System.Text.StringBuilder sb) {
      string strName = Parser.EnforceEntities(attr.OriginalName);
      string strVal = Parser.EnforceEntities(attr.Value, false);
      sb.Append(strName);
      if (!IsSpecMark(attr)) {
        sb.Append("=\"");
        if (strVal != null)
          sb.Append(strVal);
        else
          sb.Append(strName);  // Debug pomuka, misto chybejicich atributu.
        sb.Append("\"");
      }
    }
    /// <summary>
    /// Surrounding white space is ignored, so " %%[x]%% " still counts as a marker.
    /// </summary>
    bool IsSpecMark(Attrib attr) {
      string name = attr.OriginalName.TrimSafe ();
      if (name.StartsWith("%%[") && name.EndsWith("]%%"))
        return true;
      return false;
    }
    /// <summary>
    /// Each child writes itself and updates atomPrev, so the line-break decision for each sibling
    /// sees the atom written just before it.
    /// </summary>
    public void GetInnerHTML(int nNestedLevel, ref IAtom atomPrev, bool bGenerateDoctype, bool bModeExact, System.Text.StringBuilder sb) {
      foreach (IAtom atom in Atoms)
        atom.GetOuterHTML(nNestedLevel, ref atomPrev, bGenerateDoctype, bModeExact, sb);
    }

    #endregion

    #region Adding elements

    public void AddData(string strData) {
      Data arrData = new Data(strData, this);
      if (Atoms == null)
        Atoms = new List<IAtom>();
      Atoms.Add(arrData);
    }

    /// <summary>
    /// Child elements take this element's Doc and this element as their parent. A doctype atom is
    /// kept only if the list is still empty, so repeated doctypes are dropped. Non-element atoms
    /// are added without any Parent change here.
    /// </summary>
    public void AddAtom(IAtom atom) {
      if (Atoms == null)
        Atoms = new List<IAtom>();
      if (atom.Typ == AtomTyp.TypElement) {
        Element element = atom as Element;
        element.Doc = Doc;
      }
      if (atom.Typ == AtomTyp.TypDoctype) {
        if (Atoms.Count == 0) // jen pokud to je prvni doctype
          Atoms.Add(atom);
      } else {
        Atoms.Add(atom);
        if (atom is Element)
          (atom as Element).Parent = this; // jsem pripadne ako parent 
      }
    }

    public void RemoveChildren() {
      Atoms.Clear();
    }

    /// <summary>
    /// Each moved element is re-parented to the target by AddAtom. The source list is cleared only
    /// after the loop, so the enumeration is not disturbed.
    /// </summary>
    public void MoveKidsTo(Element elemTarget) {
      foreach (IAtom atom in Atoms) {
        elemTarget.AddAtom(atom);
      }
      Atoms.Clear();
    }

    /// <summary>
    /// Parses the fragment in a fresh Doc and appends the top-level atoms of that Doc's MainElement
    /// through AddAtom. Child elements are thus re-homed to this element's document.
    /// </summary>
    public void AddHTML(string strHTML) {
      Doc doc = new Doc();
      doc.LoadFromString(strHTML);
      foreach (IAtom atom in doc.MainElement.TopLevelAtoms) {
        AddAtom(atom);
      }
    }

    #endregion

    #region Dealokace

    /// <summary>
    /// Detaches this element from its parent, destroys the child elements recursively, and marks it
    /// Destroyed. Removing a base element makes the document drop its base-directory cache.
    /// </summary>
    public void Destroy()  // Volat jen když opravdu jdu dealokovat tuhle instanci.
    {
      if (Parent != null) {
        Parent.Atoms.Remove(this);
        Parent = null;
      }
      {
        // ChildElements returns a snapshot array. Each child's Destroy removes it from this
        // element's Atoms list during the loop, and the snapshot keeps that from disturbing
        // enumeration.
        Element[] elems = ChildElements;
        foreach (Element elem in elems)
          elem.Destroy();
      }
      Destroyed = true;
      if (TagName == "base")
        Doc.BaseDirDeleteCache();
    }

    #endregion

    #region Attributy

    public bool ContainsAttribute(string strName) {
      return DictAttribs.ContainsKey(strName);
    }

    /// <summary>
    /// Names are lower-cased before lookup. Reading "style" builds the Style rule set as a side
    /// effect and returns its text rather than the raw attribute.
    /// </summary>
    public string GetAttribute(string strName) {
      strName = strName.ToLower();
      if (strName == "style")
        return Style.StyleString;
      return GetAttributeRaw(strName);
    }

    public int GetAttributeInt(string strName) => GetAttributeInt(strName, 0);

    public int GetAttributeInt(string strName, int nDefault) {
      string val = GetAttribute(strName);
      return Ut.Obj.IsInt(val) ? int.Parse(val) : nDefault;
    }

    public decimal GetAttributeDec (string strName, decimal decDefault, IFormatProvider provider) {
      string val = GetAttribute (strName);
      return val.IsNotEmpty () ? Convert.ToDecimal (val, provider) : decDefault;
    }

    public DateTime GetAttributeDateTime (string strName, IFormatProvider provider) {
      string value = GetAttribute (strName);
      return value.IsNotEmpty () ? DateTime.Parse (value, provider) : DateTime.MinValue;
    }

    /// <summary>
    /// Parses any pending raw attribute text before the dictionary lookup. The name must already be
    /// lower-case, and the result is null when the attribute is absent or has no value.
    /// </summary>
    private string GetAttributeRaw(string strName) {
      ParseAttribs();  // zabezpeci parsing atributu z urovne Html
      Attrib attr = DictAttribs[strName];
      return attr?.Value;
    }

    /// <summary>
    /// Adds a valueless attribute, which is later written as name="name" by AppendKeyValueString.
    /// </summary>
    public void SetSingleAttribute(string strName) {
      strName = strName.ToLower();
      ParseAttribs();
      DictAttribs[strName] = new Attrib(strName, null);
    }

    /// <summary>
    /// A null value removes the attribute. A name of the form "style.width" sets that property in
    /// the Style rule set instead, so SetAttribute("style.width", "5px") leaves the other style
    /// properties untouched.
    /// </summary>
    public void SetAttribute(string strName, string strValue) {
      strName = strName.ToLower();
      if (strName == "style")
        Css = null; // po zmene to must be be perzistentní pri dalším accessu
      if (strName.ToLower().StartsWith("style.")) {
        strName = strName.Substring(6);
        Style[strName] = strValue;
      } else {
        ParseAttribs();
        if (strValue != null)
          DictAttribs[strName] = new Attrib(strName, strValue);
        else
          DictAttribs.Remove(strName);
      }
    }

    /// <summary>
    /// For style, this asks whether a style string exists. StyleString may build the rule set here,
    /// so the answer comes from the rule set once one exists.
    /// </summary>
    public bool HasAttribute(string strName) {
      strName = strName.ToLower();
      if (strName == "style")
        return StyleString != null;
      if (Attribs != null)
        ParseAttribs();// kontroluje naplnovace
      return DictAttribs != null && DictAttribs.ContainsKey(strName);
    }

    public void RemoveAttribute(string strAttrName) {
      ParseAttribs();
      DictAttribs.Remove(strAttrName.ToLower());
    }

    #endregion

    #region Get arrays of elements

    /// <summary>
    /// Vraci vsecky Html_Ellementy z tohoto a i to, co tam uvnitr je
    /// </summary>
    public void GetAllAtoms(List<IAtom> arrAllAtoms) {
      // Pre-order: each atom is added before the atoms inside it, so the list follows the order of
      // the source.
      foreach (IAtom atom in Atoms) {
        arrAllAtoms.Add(atom);
        if (atom.Typ == AtomTyp.TypElement) {
          Element elem = atom as Element;
          elem.GetAllAtoms(arrAllAtoms);
        }
      }
    }

    /// <summary>
    /// Vraci vsecky Html_Ellementy z tohoto a i to, co tam uvnitr je
    /// </summary>
    public void GetAllElements(List<Element> arrElems) {
      foreach (IAtom atom in Atoms.GetElements()) {
        Element elem = atom as Element;
        arrElems.Add(elem);
        elem.GetAllElements(arrElems);
      }
    }

    /// <summary>
    /// Vraci vsecky Remark Atomy v tomto a i pod tim uvnitr
    /// </summary>
    public void GetAllRemarks(List<Remark> arrData) {
      foreach (IAtom atom in Atoms) {
        switch (atom.Typ) {
          case AtomTyp.TypRemark: arrData.Add(atom as Remark); break;
          case AtomTyp.TypElement:
            Element elem = atom as Element;
            elem.GetAllRemarks(arrData);
            break;
        }
      }
    }

    /// <summary>
    /// Vraci vsecky Data Atomy v tomto Html elementu i pod nim.
    /// </summary>
    public void GetAllData(List<Data> arrData) {
      foreach (IAtom atom in Atoms) {
        switch (atom.Typ) {
          case AtomTyp.TypData: arrData.Add(atom as Data); break;
          case AtomTyp.TypElement:
            Element elem = atom as Element;
            elem.GetAllData(arrData);
            break;
        }
      }
    }

    /// <summary>
    /// Vraci vsecky Data Atomy v tomto Html elementu i pod nim.
    /// </summary>
    public Data[] GetAllData() {
      List<Data> arrData = new List<Data>();
      GetAllData(arrData);
      return arrData.ToArray();
    }

    /// <summary>
    /// Vsechny podstatne elementy uvnitr teto struktury daneho typu.
    /// </summary>
    public Element[] ElementsOfType(string strTagNameSmall) => GetElementsOfTypeEnumer (strTagNameSmall).ToArray ();

    public Element GetFirstElementOfType(string strTag) {
      Element[] arrElems = GetElementsOfType(strTag);
      return arrElems.Length > 0 ? arrElems[0] : null;
    }

    public Element[] GetKidsTR() => GetKidsOfType("tr");
    public Element[] GetKidsTD() => GetKidsOfType("td");
    public Element[] GetKidsTH() => GetKidsOfType("th");
    public Element[] GetKidsA() => GetKidsOfType ("a");

    public Element[] GetElementsOfType(string strTagName) => GetElementsOfTypeEnumer (strTagName).ToArray ();
    public Element GetFirstKidOfType(string strTagNameSmall) => GetKidsOfTypeEnumer (strTagNameSmall).FirstOrDefault();
    public Element[] GetKidsOfType(string strTagNameSmall) => GetKidsOfTypeEnumer (strTagNameSmall).ToArray ();

    /// <summary>
    /// Only direct children are checked. The query is lower-cased to match the stored tag names,
    /// which works for plain tags but not for prefixed names that keep their case.
    /// </summary>
    public IEnumerable<Element> GetKidsOfTypeEnumer(string strTagNameSmall) {
      strTagNameSmall = strTagNameSmall.ToLower ();
      return Atoms.GetElements ()
        .Where (elem => elem.TagName == strTagNameSmall);
    }

    /// <summary>
    /// Depth-first pre-order search through all descendants, excluding this element. A match is
    /// yielded before anything found beneath it, so `&lt;div&gt;&lt;div/&gt;&lt;/div&gt;` yields
    /// the outer div first.
    /// </summary>
    public IEnumerable<Element> GetElementsOfTypeEnumer (string strTagName) {
      strTagName = strTagName.ToLower ();
      foreach (Element elem in Atoms.GetElements ()) {
        if (elem.TagName == strTagName)
          yield return elem;
        foreach (var kid in elem.GetElementsOfTypeEnumer (strTagName))
          yield return kid;
      }
    }
    public Element GetInputByName(string strName) => GetFirstElement("input", "name", strName);

    public Element GetFirstElement(string strTag, string strAttribName, string strAttribValue) {
      Element[] arrElems = GetElements(strTag, strAttribName, strAttribValue);
      return arrElems.Length > 0 ? arrElems[0] : null;
    }

    public Element [] GetElements(string strTag, string strAttribName, string strAttribValue) {
      return GetElementsEnumer (strTag, strAttribName, strAttribValue).ToArray ();
    }
    /// <summary>
    /// Here the tag is compared as given, without lower-casing, while attribute values are compared
    /// exactly. Passing a null value matches elements of that tag that lack the attribute.
    /// </summary>
    public IEnumerable<Element> GetElementsEnumer (string strTag, string strAttribName, string strAttribValue) {
      foreach (Element elem in Atoms.GetElements ()) {
        if (elem.TagName == strTag) {
          string strValue = elem.GetAttribute (strAttribName);
          if (strValue == strAttribValue)
            yield return elem;
        }
        foreach (var kid in elem.GetElements (strTag, strAttribName, strAttribValue))
          yield return kid;
      }
    }

    /// <summary>
    /// Find elements which have attribute of given name (any value).
    /// </summary>
    public Element[] GetElementsHavingAttr (string strAttrName) => GetElementsHavingAttrEnumer (strAttrName).ToArray ();

    /// <summary>
    /// Position of this element in the document's flattened element list, or -1 if it is not in
    /// that list. The list is rebuilt on every read.
    /// </summary>
    public int SourceIndex {
      get => Document.AllElements.ToList().IndexOf(this);
    }

    /// <summary>
    /// Find elements which have attribute of given name (any value). This method may be expensive.
    /// </summary>
    public IEnumerable<Element> GetElementsHavingAttrEnumer (string strAttrName) =>
      AllElements.Where (a => a.HasAttribute (strAttrName));

    #endregion

    #region Parsing

    public void Clear() {
      TagName = null;
      Attribs = null;
      Atoms = null;
      IsSelfEnding = false;
    }

    /// <summary>
    /// Includes this element in the check, while HasParentOfType starts from the parent.
    /// </summary>
    public bool IsInElementOfType(string strTagName) => TagName.EqualsNoCase(strTagName) || HasParentOfType(strTagName);

    public bool HasParentOfType(string strTagName) {
      strTagName = Ut.Text.ToLower(strTagName);
      for (Element elem = Parent; elem != null; elem = elem.Parent) {
        if (elem.TagName == strTagName)
          return true;
      }
      return false;
    }

    public Element GetParentOfType(string strTagName) {
      strTagName = Ut.Text.ToLower(strTagName);
      for (Element elem = Parent; elem != null; elem = elem.Parent) {
        if (elem.TagName == strTagName)
          return elem;
      }
      return null;
    }

    public bool HasParentOfType(StringContent stcTagName) {
      for (Element elem = Parent; elem != null; elem = elem.Parent) {
        if (Ut.Text.EqualNoCase(stcTagName, elem.TagName))
          return true;
      }
      return false;
    }
    /// <summary>
    /// Parses children from arrHTML, starting at nPos, until a closing condition is met. When this
    /// element's own end tag ends the loop, nPos is moved past that tag. When any other tag ends
    /// it, nPos is left at that tag so an ancestor can parse it. Every path returns true.
    /// </summary>
    public bool ParseFrom(char[] arrHTML, ref int nPos, string strAttribsIn, bool bIsSelfEndingIn) {
      Atoms = new List<IAtom>();
      Attribs = strAttribsIn;
      IsSelfEnding = bIsSelfEndingIn;
      // Void tags such as br or img written without a slash are treated as self-ending, so they
      // never take in the content that follows them.
      if (!IsSelfEnding && IsEndingByDefinition(TagName))
        IsSelfEnding = true; // bez lomitka ale stejně jako příslušný uzavírá, prostě byl hodnocen přímo jako samoukončující

      if (IsSelfEnding)
        return true;

      bool bIsInLineInElem = IsInlineElement(TagName);
      bool bIsInLineInside = IsInlineInside(TagName);

      bool bIsScript = TagName == "script";
      string strEndTag = "/" + TagName;
      int nHTMLEnd = arrHTML.Length;
      // Each pass skips white space, checks whether the next tag must close this element, and then
      // parses a single atom.
      for (; ; ) {
        int nWhiteFrom = nPos;
        Parser.SkipHTMLWhiteSpaces(arrHTML, ref nPos);
        if (nPos >= nHTMLEnd) 
          break;
        if (Parser.IsItElementTag(arrHTML, nPos)) {
          int nBegin = nPos;
          int nEnd = Parser.FindTagEnd(arrHTML, nPos);
          Parser.ParseTag(arrHTML, nBegin, nEnd, out string strTag, out StringContent str, out bool bSelfEnd);
          // An inline element, or one of p and h1 to h6, ends when a block-level opening tag
          // appears, unless the document keeps incorrect input or this element is an a. For
          // example, in `<span>x<div>`, the span closes before the div.
          if ((bIsInLineInElem || bIsInLineInside) && IsBlockLevelElement(strTag) && !Doc.PreserveIncorrectInput && strTag.FirstChar() != '/' && !Is("a")) {
            break;
          } else if (Is("p") && strTag.EqualsNoCase("table"))
          {
            break;
          } else if (Is("a") && strTag.EqualsNoCase("a"))
          {
            break;
          }
          else if (strTag.FirstChar() == '/') {
            if (strEndTag.EqualsNoCase(strTag)) {
              HasEndTag = true;
              nPos = nEnd;
              break;
            }
            string trimTag = strTag.Substring(1);
            if (HasParentOfType(trimTag)) {
              break;
            }
            else if (bIsInLineInElem && IsBlockLevelElement(strTag)) {
              break;
            }
          }
          // Implicit-close rules apply to both opening and closing tags. For example, an li ends
          // at the next li or at `</ul>`.
          if (MustEndBefore(strTag)) {
            break;
          }
          // White space between two inline elements ("</a> <strong>") is a space of the text.
          if (nPos > nWhiteFrom && IsInlineElement(strTag) && Atoms.Count > 0 && Atoms[Atoms.Count - 1] is Element elemPrev && elemPrev.IsInline && elemPrev.TagName != "br")
            Atoms.Add(new Data(" ", this));
        }
        // Any other tag, text or remark becomes a child. A closing tag that returns no atom ends
        // the loop only when it is this element's own end tag, and other stray closing tags are
        // passed over.
        IAtom atom = Parser.ParseAtom(Doc, arrHTML, this, ref nPos, out bool bIsTagEnd, bIsScript, out string strTagEnd);
        if (atom != null)
          Atoms.Add(atom);
        else if (bIsTagEnd &&
            strTagEnd.EqualsNoCase("/" + TagName))
          break; // break only on a correct/valid closing tag. Closing tag for a parent element is ignored.
      }
      return true;
    }

    /// <summary>
    /// True for li, tr and td, without regard to case.
    /// </summary>
    static public bool CannotBeNested(string strTagName) {
      switch (strTagName.ToLower()) {
        case "li":
        case "tr":
        case "td":
          return true;
      }
      return false;
    }

    /// <summary>
    /// nesmí zalomit Data
    /// </summary>
    static public bool IsInlineInside(string strTagName) {
      // Names here are compared in upper case, so the check does not depend on the case of the
      // input.
      switch (strTagName.ToUpper()) {
        case "P":
        case "H1":
        case "H2":
        case "H3":
        case "H4":
        case "H5":
        case "H6":
          return true;
      }
      return false;
    }

    /// <summary>
    /// Must be enclosed with in a block-level element such as P or DIV.
    /// </summary>
    static public bool IsInlineElement(string strTagName) {
      // Compared in upper case. Names that are not listed, including the ones that explicitly
      // return false, count as not inline, and IsBlock reports them as block.
      switch (strTagName.ToUpper()) {
        case "A":
        case "ABBR":
        case "ACRONYM":
        case "B":
        case "BASEFONT":
        case "BDO":
        case "BIG":
        case "BR":
        case "CITE":
        case "CODE":
        case "DFN":
        case "EM":
        case "FONT":
        case "I":
        case "IMG":
        case "INPUT":
        case "KBD":
        case "LABEL":
        case "Q":
        case "S":
        case "SAMP":
        case "SELECT":
        case "SMALL":
        case "SPAN":
        case "STRIKE":
        case "STRONG":
        case "SUB":
        case "SUP":
        case "TEXTAREA":
        case "TT":
        case "U":
        case "VAR":
          return true;
        case "APPLET":
        case "BUTTON":
        case "DEL":
        case "IFRAME":
        case "INS":
        case "MAP":
        case "OBJECT":
        case "SCRIPT":
          return false;
        case "EMBED":
          return true;
      }
      return false;

    }

    /// <summary>
    /// A leading '/' is removed first, so an end tag such as "/td" is classified the same as "td".
    /// </summary>
    static public bool IsBlockLevelElement(string strTagName) {
      if (strTagName.Length > 0 && strTagName[0] == '/')
        strTagName = strTagName.Substring(1);
      switch (strTagName.ToUpper()) {
        case "ADDRESS":
        case "BLOCKQUOTE":
        case "CENTER":
        case "DIR":
        case "DIV":
        case "DL":
        case "FIELDSET":
        case "FORM":
        case "H1":
        case "H2":
        case "H3":
        case "H4":
        case "H5":
        case "H6":
        case "HR":
        case "ISINDEX":
        case "MENU":
        case "NOFRAMES":
        case "NOSCRIPT":
        case "OL":
        case "P":
        case "PRE":
        case "TABLE":
        case "UL":
        case "DD":
        case "DT":
        case "FRAMESET":
        case "LI":
        case "TBODY":
        case "TD":
        case "TFOOT":
        case "TH":
        case "THEAD":
        case "TR":
          return true;
      }
      return false;
    }

    public void GetSplitStringEndTag(System.Text.StringBuilder sb) {
      if (!IsInline)
        sb.Append("\r\n");
    }
    /// <summary>
    /// Decides whether a line break and indent go between the atom written last (atom1) and the
    /// next one (atom2). After a br nothing is added. After a block element, a break is added
    /// unless atom2 is data inside that element when the element holds at most one atom, which
    /// keeps `&lt;td&gt;x&lt;/td&gt;` on one line. The break also trims leading white space from
    /// following data. After inline content or data, a break is added only before a block element.
    /// </summary>
    public static void GetSplitString(IAtom atom1, IAtom atom2, int nNestedLevel, System.Text.StringBuilder sb) {
      Element elem1 = atom1 as Element;
      Element elem2 = atom2 as Element;

      // A null or non-element atom counts as inline, so text and remarks never force a break by
      // themselves.
      bool atom1isInline = elem1 == null || IsInlineElement (elem1.TagName);
      bool atom2isInline = elem2 == null || IsInlineElement (elem2.TagName);
      bool sourceAtomContainsTag = false; // indicate that element contains other tag(s) then remark/data, thereby end-marker should contains a split
      if (elem1 != null && elem2 != null) {
        switch (elem1.TagName) {
          case "ul" or "ol":
            switch (elem2.TagName)
            {
              case "li":
                atom2isInline = true;
                break;
            }
            break;
        }
      }
      if (elem1 != null) {
        switch (elem1.TagName) {
          case "br":
            // <br> should not be followed by a line-break or white-space.
            return;
          default:
            if (!atom1isInline) {
              // If last tag consist of one tag only the closing is on one line
              if (atom2 != null && atom2.Typ == AtomTyp.TypData && atom2.Parent == atom1 &&
                elem1.ContainsLessThanTwoAtoms) {
                return;
              }

              GenSplitString (nNestedLevel, sb);
              // Move white-spaces from the beginning of text
              if (atom2 != null && atom2.Typ == AtomTyp.TypData) {
                Data data = (Data)atom2;
                data.Text = data.Text.TrimStart();
              }
              return;
            }
            break;
        }
      }

      // When the next element is the parent of the atom just written and holds at most one atom,
      // its end tag stays on the same line. For example, `<li>x</li>` keeps `</li>` right after
      // "x".
      if (atom1 != null && elem2 != null)
        sourceAtomContainsTag = atom1.Parent == elem2 && elem2.ContainsLessThanTwoAtoms;
      if (sourceAtomContainsTag || atom2isInline || atom1 == null)
        return;

      GenSplitString (nNestedLevel, sb);
    }
    /// <summary>
    /// Requires at most one direct child and at most one atom in the whole subtree. A single child
    /// element that itself has content therefore fails this test.
    /// </summary>
    bool ContainsLessThanTwoAtoms => KidAtomsCount <= 1 && AllAtoms.Length <=1;

    public Element[] XPathGetElements(string strXPath) {
      return XPathGetElementsEnumer (strXPath).ToArray ();
    }
    /// <summary>
    /// Handles slash-separated paths of child tag names only. "tr/td" yields the td children of
    /// each direct tr child, matched without regard to case. There is no support for predicates,
    /// "//" or attributes.
    /// </summary>
    public IEnumerable<Element> XPathGetElementsEnumer (string strXPath) {
      int nPos = strXPath.IndexOf('/');
      string strFirst, strNext;
      if (nPos >= 0) {
        strFirst = strXPath.Substring(0, nPos);
        strNext = strXPath.Substring(nPos+1);
      } else {
        strFirst = strXPath;
        strNext = null;
      }
      foreach (Element elemChild in ChildElements) {
        if (!elemChild.TagName.EqualsNoCase(strFirst))
          continue;
        if (strNext == null)
          yield return elemChild;
        else
          foreach (var elemFound in elemChild.XPathGetElements(strNext))
            yield return elemFound;
      }
    }

    /// <summary>
    /// A newline followed by one tab per level, so level 2 gives "\r\n\t\t" and level 0 gives just
    /// "\r\n".
    /// </summary>
    private static void GenSplitString(int nLevel, System.Text.StringBuilder sb) {
      sb.Append("\r\n");
      if (nLevel > 0)
        sb.Append (GetStartingFill (nLevel));
    }

    public static string GetStartingFill (int nLevel) {
      return new string ('\t', nLevel);
    }

    /// <summary>
    /// Jednoduche pravidlo - pokud jsem HTML element a narazim na neco, do ceho bych nemel jit.
    /// </summary>
    private bool MustEndBefore(string strNextName) {
      // Implicit closes keyed on the current tag. An option ends at any following tag. A p ends at
      // p, tr, td or tbody. A td ends at td, tr or tbody. A tr ends at tr, tbody or table. A tbody
      // ends at tbody or table. The next name is lower-cased first, so `</UL>` also closes an li.
      strNextName = strNextName.ToLower();
      switch (TagName) {
        case "option":
          return true;
        case "li":
          switch (strNextName) {
            case "li":
            case "/ul":
            case "/ol":
              return true;
          }
          break;
        case "p":
          switch (strNextName) {
            case "p":
            case "tr":
            case "td":
            case "tbody":
              return true;
          }
          break;
        case "td":
          switch (strNextName) {
            case "td":
            case "tr":
            case "tbody":
              return true;
          }
          break;
        case "tr":
          switch (strNextName) {
            case "tr":
            case "tbody":
            case "table":
              return true;
          }
          break;
        case "tbody":
          switch (strNextName) {
            case "tbody":
            case "table":
              return true;
          }
          break;
      }
      return false;
    }

    /// <summary>
    /// In XML documents no tag ends by definition, so every element needs a slash or an end tag.
    /// </summary>
    private bool IsEndingByDefinition (string strTag) {
      if (Doc.IsXML)
        return false;
      switch (Ut.Text.ToLower(strTag)) {
        case "area":
        case "base":
        case "basefont":
        case "br":
        case "col":
        case "frame":
        case "hr":
        case "img":
        case "input":
        case "isindex":
        case "link":
        case "meta":
        case "param":
        case "bgsound":
        case "!doctype":
          return true;
      }
      return false;
    }

    /// <summary>
    /// Runs at most once per raw string, because Attribs is set to null afterwards. A later
    /// duplicate name overwrites an earlier one, since keys are lower-cased. For example, `A=1 a=2`
    /// leaves a single entry with value "2" and the written name "a".
    /// </summary>
    private void ParseAttribs() {
      if (Attribs != null) {
        int nPos = 0;
        while (ParseNextAttribute(Attribs, ref nPos, out string strName, out string strValue)) {
          Attrib attr = new Attrib(strName, strValue);
          DictAttribs[strName.ToLower()] = attr;
        }
        Attribs = null;
      }
    }

    /// <summary>
    /// Vrací pravdu, když se tu něco našlo, jinak tu není nic.
    /// </summary>
    private bool ParseNextAttribute(string strSrc, ref int nPos, out string strName, out string strValue) {
      // Reads one attribute from nPos and leaves nPos after it. For `checked href=x title="a b"`,
      // three calls give (checked, null), (href, "x") and (title, "a b"), and a fourth returns
      // false. Both the name and the value are HTML-decoded.
      char[] arrSrc = strSrc.ToCharArray();
      int nLen = arrSrc.Length;
      strName = null;
      strValue = null;
      Parser.SkipHTMLWhiteSpaces(arrSrc, ref nPos);
      if (nPos >= nLen)
        return false;
      strName = ParseAttributeName(arrSrc, ref nPos, nLen);
      Parser.SkipHTMLWhiteSpaces(arrSrc, ref nPos);
      // Spaces are allowed around '=', so `href = x` reads as href with value x. Without '=', the
      // attribute has a null value.
      if (nPos < nLen && arrSrc[nPos] == '=') { // HTML atribut bez hodnoty je mozny - dle HTML specifikace
        nPos++;
        Parser.SkipHTMLWhiteSpaces(arrSrc, ref nPos);
        strValue = ParseAttributeValue(ref nPos, arrSrc, nLen);
      }
      strName = HttpUtility.HtmlDecode(strName);
      strValue = HttpUtility.HtmlDecode(strValue);
      return true;
    }

    private static string ParseAttributeValue (ref int nPos, char[] arrSrc, int nLen) {
      if (nPos >= nLen) // takova situace muze nastat treba u html bez hodnoty
        return null;
      if (arrSrc[nPos] == '"' || arrSrc[nPos] == '\'')
        return ParseAttrValueVUvozovkach (ref nPos, arrSrc, nLen);
      return ParseAttrValueBezUvozovek (ref nPos, arrSrc, nLen);
    }

    /// <summary>
    /// Reads up to the next quote of the opening kind, so a quote of the other kind stays in the
    /// value. Text between "%%[" and "]%%" is skipped as a whole, so quotes inside it do not end
    /// the value. If no closing quote is found, the value runs to the end of the string.
    /// </summary>
    private static string ParseAttrValueVUvozovkach (ref int nPos, char[] arrSrc, int nLen) {
      string strValue;
      char cType = arrSrc [nPos];
      nPos++;
      int nEnd = nPos;
      bool bEnd = false;
      while (nEnd < nLen && !bEnd) {
        char ch = arrSrc [nEnd];
        switch (ch) { // start of %%[
          case '%': 
            nEnd = SkipOldCmsStuff (arrSrc, nLen, nEnd); 
            break;
          case '"':
          case '\'':
            // jen pokud chodi jineho typu otevrajici uvozovky - stejnej typ ukoncuje hodnotu
            if (ch == cType)
              bEnd = true;
            else
              nEnd++;
            break;
          default: 
            nEnd++; 
            break;
        }
      }
      if (nEnd < 0) {
        strValue = new string(arrSrc, nPos, arrSrc.Length - nPos);
        nPos = arrSrc.Length;
      } else {
        strValue = new string(arrSrc, nPos, nEnd - nPos);
        nPos = nEnd + 1;
      }
      // In a single-quoted value, double quotes become single quotes. For example, 'say "hi"'
      // becomes say 'hi', which can then be written between double quotes by AppendKeyValueString.
      if (cType == '\'' && strValue.Contains ('"'))
        strValue = strValue.Replace ('"', '\'');
      return strValue;
    }

    /// <summary>
    /// At a '%' followed by "%[", moves to just past the next "]%%", or to the end if none is
    /// found. Any other '%' moves on by one character only.
    /// </summary>
    private static int SkipOldCmsStuff (char[] arrSrc, int nLen, int nEnd) {
      if (nEnd + 2 < nLen && arrSrc[nEnd + 1] == '%' && arrSrc[nEnd + 2] == '[') {
        nEnd += 3;
        while (nEnd < nLen) {
          if (nEnd + 2 < nLen && arrSrc [nEnd] == ']'  && arrSrc [nEnd + 1] == '%' && arrSrc [nEnd + 2] == '%') {
            nEnd += 3;
            break;
          }
          nEnd++;
        }
      } else
        nEnd++;
      return nEnd;
    }

    /// <summary>
    /// An unquoted value runs to the next HTML white-space character, so `a=x/y b` gives "x/y".
    /// </summary>
    private static string ParseAttrValueBezUvozovek (ref int nPos, char[] arrSrc, int nLen) {
      int nBeg = nPos;
      while (nPos < nLen && !Parser.IsHtmlWhiteSpace (arrSrc[nPos]))
        nPos++;
      return new string (arrSrc, nBeg, nPos - nBeg);
    }

    /// <summary>
    /// A name stops at '=' or at white space, so `a=1` and `a = 1` both give "a".
    /// </summary>
    private static string ParseAttributeName(char[] arrSrc, ref int nPos, int nLen) {
      int nBeg = nPos;
      while (nPos < nLen && arrSrc[nPos] != '=' && !Parser.IsHtmlWhiteSpace (arrSrc[nPos]))
        nPos++;
      return new string(arrSrc, nBeg, nPos - nBeg);
    }

    /// <summary>
    /// Line breaks are only added after some text has been collected, so leading breaks never
    /// appear.
    /// </summary>
    private void AppendLineBreak(List<string> arrList, string strBreak) {
      if (arrList.Count > 0)
        arrList.Add(strBreak);
    }

    /// <summary>
    /// Adds one space only when the last piece ends in a non-white-space character. An empty last
    /// piece adds nothing, which keeps repeated separators from stacking up.
    /// </summary>
    private static void AppendSpaceSeparator(List<string> arrList) {
      if (arrList == null || arrList.Count == 0)
        return;
      string strLast = arrList[arrList.Count - 1];
      if (strLast.Length > 0) {
        char chLast = strLast[strLast.Length - 1];
        if (!char.IsWhiteSpace(chLast)) {
          arrList.Add(" ");
        }
      }
    }

    #endregion

    #endregion

    /// <summary>
    /// Indexer wrapper behind Element.FirstKid. Each lookup searches the element's direct children
    /// afresh.
    /// </summary>
    public class FirstKidClass
    {
      private Element Elem { get; }
      public FirstKidClass (Element elem) => Elem = elem;
      public Element this [string strName] {
        get => Elem.GetFirstKidOfType (strName);
      }
    }
  }
}
