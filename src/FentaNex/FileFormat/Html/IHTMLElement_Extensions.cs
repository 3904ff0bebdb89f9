/*
 * Extension methods that read, change and tidy elements of an MSHTML document being edited: class
 * names, attributes, inline and computed CSS, DOM restructuring, markup pointers, text ranges and
 * post-edit cleanup. Reads mostly come from the computed currentStyle. Writes often edit the
 * inline cssText string directly, using the private GetAttributeNames_CssText pair to locate a
 * declaration, while types listed by CannotBeSetByForce go through SetExactCssProperty instead.
 * SetCssProperty first clears the property and its dependents, compares the result with the wanted
 * value and writes only on a difference; the Common variants apply this across collections. Many
 * helpers go through Document(), so they throw for an element that is not placed in a loaded
 * document.
 */
using System;
using System.Diagnostics;
using System.Runtime.Remoting.Messaging;
using FentaNex.FileFormat.Html;
using FentaNex.Collections.Generic;
using System.Collections.Generic;
using System.Linq;
using FentaNex.Text;
using System.Drawing;
using FentaNex.FileFormat.Css;
using mshtml;
using FentaNex.Sys;

namespace FentaNex.FileFormat.Html
{
	/// <summary>
	/// Static holder with no fields, so no state is kept between calls; apart from CorrectSize and
	/// GetBool, the public members are extension methods.
	/// </summary>
	public static class IHTMLElement_Extensions
	{
    //=============================================================== Člen IHTMLElementu
    public static void PasteToSelection(this IHTMLElement elem, IHTMLDocument2 axDoc)
    {
      // With no selected range the method stops with an ExceptionMessage before the document is
      // touched.
      IHTMLTxtRange range = axDoc.SelectedTxtRange(false); if (range == null) throw new ExceptionMessage("Není vybráno místo na stránce, kam se mají vložit data");
      // The selected content is replaced by elem, as done in InsertToRange.
      elem.InsertToRange(range, axDoc);
      // A pointer just after the inserted element is selected onto itself, which gives an empty
      // selection there, and the caret is moved to it so the insertion point follows the pasted
      // element.
      IMarkupPointer2 pNew = elem.CreateMarkupPointerAfterEnd(); pNew.SelectTo(pNew); pNew.MoveCaretToMe(true);
    }
    public static void InsertToRange(this IHTMLElement elem, IHTMLTxtRange range, IHTMLDocument2 axDoc)
    {
      // Both pointers are taken before anything changes, so the removal and the insertion below
      // work on the same span of the document.
      IMarkupPointer2 pStart = range.CreateMarkupAtBegin(axDoc);
      IMarkupPointer2 pEnd   = range.CreateMarkupAtEnd  (axDoc);
      // Everything between the two pointers is deleted and elem is inserted at the start pointer;
      // a collapsed range deletes nothing and only inserts.
      pStart.RemoveAllTo(pEnd);
      pStart.InsertElement(elem);
    }
    public static bool IsBold(this IHTMLElement elem)
    {
      // A strong tag counts as bold whatever its style says.
      if (elem.IsTagName("strong")) return true;
      // FontWeight is answered by GetFontWeight, which reads the inline style rather than the
      // computed one.
      string strWeight = elem.GetCurrentCssProperty(ECssPropertyType.FontWeight);
      switch (strWeight)
      {
        case "normal": return false;
        case "bold":
        case "bolder": return true;
        default:
          // Numeric weights count as bold only above 500: 600 and 700 are bold, 500 and 400 are
          // not. A null, empty or unparsable value ends as not bold.
          int nWeight; if (int.TryParse(strWeight, out nWeight)) return nWeight > 500;
          break;
      }
      return false;
    }
    /// <summary>
    /// True when the element carries any inline style text.
    /// </summary>
    public static bool MaStyleAtribut(this IHTMLElement elem) => elem.style.cssText.IsNotEmpty();
    /// <summary>
    /// Membership decides the direction, and re-adding appends at the end, so toggling 'a' on 'a b'
    /// gives 'b' and toggling again gives 'b a'.
    /// </summary>
    public static void ToggleClass(this IHTMLElement elem, string strName) { if (elem.HasClass(strName)) elem.RemoveClass(strName); else elem.AddClass(strName); }
    public static void AddClass(this IHTMLElement elem, string strName)
    {
      if (!elem.HasClass(strName))
      {
        // The existing list is trimmed before the new name is appended with one space, e.g. ' x '
        // plus 'y' gives 'x y'; the HasClass check above ignores case, so 'Y' is not added again.
        string className = elem.className;
        if (className.IsEmpty()) elem.className = strName; else elem.className = className.Trim() + " " + strName;
      }
    }
    public static void RemoveClass(this IHTMLElement elem, string strName) 
    { 
      if (elem.HasClass(strName)) 
      { 
        // Every case-insensitive match is dropped and the rest is rejoined with single spaces,
        // e.g. removing 'b' from 'a B c' gives 'a c'.
        elem.className = elem.ClassNames().Where(a=>!a.EqualsNoCase(strName)).JoinStrings(" ");
        // An emptied list sets className to null rather than leaving an empty string.
        if (elem.className.IsEmpty()) elem.className = null;
      }
    }
    public static bool HasClass(this IHTMLElement elem, string strName) { return elem.ClassNames().Any(a => a.EqualsNoCase(strName)); }
    /// <summary>
    /// Split() without arguments splits on any whitespace and keeps empty entries for repeated
    /// separators, so 'a  b' yields 'a', '' and 'b'; a null className gives an empty array.
    /// </summary>
    public static string[] ClassNames(this IHTMLElement elem) { string className = elem.className; return className?.Split()?.ToArray() ?? new string[0]; }
    /// <summary>
    /// A null element matches no tag; the comparison ignores case, so 'p' matches 'P'.
    /// </summary>
    public static bool IsTagName(this IHTMLElement elem, string strName) { if (elem == null) return false; return elem.tagName.EqualsNoCase(strName); }
    public static bool IsInsideTagName(this IHTMLElement elem, string strTagName)
    {
      if (elem == null) return false;
      // Recurses up the parent chain; the null check above ends it past the root.
      return elem.IsTagName(strTagName) || elem.parentElement.IsInsideTagName(strTagName);
    }
    public static void SetName(this IHTMLElement elem, string strName)
    {
      // Input and select elements also get their name property set; the setAttribute call below
      // runs for every element, these included.
      if (elem is IHTMLInputElement) 
      { 
        IHTMLInputElement inputElem = (elem as IHTMLInputElement);
        inputElem.name = strName;
      }
      else if (elem is IHTMLSelectElement) 
      { 
        IHTMLSelectElement selectElem = (elem as IHTMLSelectElement);
        selectElem.name = strName;
      }
      elem.setAttribute("Name", strName, 1);
    }
    public static bool IsId   (this IHTMLElement elem, string strId  ) { return elem.id  .EqualsNoCase(strId  ); }
    public static void SetValue(this IHTMLElement elem, string strValue)
    {
      // Only input and select elements receive a value; for any other element the call does
      // nothing.
      if (elem is IHTMLInputElement inputElem)
      {
        inputElem.value = strValue;
      }
      else if (elem is IHTMLSelectElement selectElem)
      {
        selectElem.value = strValue;
      }
    }
    public static bool IsEditableContent(this IHTMLElement elem)
    {
      // Only the value 'true', in any case, counts; 'inherit', an empty value or a missing
      // attribute do not.
      return elem.GetAttribute("contenteditable").EqualsNoCase("true");
    }
    public static bool IsEmpty(this IHTMLElement elem) { return elem.innerHTML.IsEmpty(); }
    /// <summary>
    /// True when elem or one of its ancestors has contenteditable set to true.
    /// </summary>
    public static bool IsEditable(this IHTMLElement elem) { return elem.GetEditableContainer() != null; }
    /// <summary>
    /// Editable through an ancestor, but not itself the contenteditable root.
    /// </summary>
    public static bool IsEditableFully(this IHTMLElement elem) { return elem.IsEditable() && !elem.IsEditableContent(); }
    public static IHTMLElement GetEditableContainer(this IHTMLElement elem)
    {
      // Walks up from elem and returns the nearest element, elem included, whose contenteditable
      // is 'true'; null once the root is passed without a match.
      if (elem == null) return null; else if (elem.IsEditableContent()) return elem; else { elem = elem.parentElement; return elem?.GetEditableContainer(); }
    }
    public static string GetAttribute(this IHTMLElement elem, string strName) 
    {
        // Any attribute value that is not a string, such as a number or boolean, comes back as
        // null through the 'as string' cast.
        try { return elem == null ? null : elem.getAttribute(strName, 0) as string; } // Strange behavior (HResult 0x80004005 => Neznámá chyba/nejasné chybové hlášení v javascriptu)
        catch (Exception) { return null; }
    }
      public static void   SetAttribute(this IHTMLElement elem, string strName, string strValue)
      {
        if (elem == null) return;
        // A null value removes the attribute instead of writing it; a null element makes the call
        // do nothing.
        if (strValue != null) elem.setAttribute(strName, strValue, 0); else elem.removeAttribute(strName, 0);
      }
      public static bool ContainsSomeText(this IHTMLElement elem) { return elem.innerText.IsNotEmpty(); }
    public static bool HasAttrVal(this IHTMLElement elem, string strAttrName, string strAttrValue)
    {
      // A null attribute name never matches; otherwise the attribute's string value is compared
      // with strAttrValue ignoring case, so a missing or non-string attribute reads as null before
      // the comparison.
      if (strAttrName == null) return false;
      return elem.GetAttribute(strAttrName).EqualsNoCase(strAttrValue);
    }
    public static string ChangeElementTypeStr(this IHTMLElement elem, string strNewTagName)
    {
      string strOuterHTML = elem.outerHTML;
      string tagName      = elem.tagName;
      // Works only on the serialized markup and leaves the live element untouched. The first
      // occurrence of the tag name marks the opening tag and the last '/tag' the closing one, both
      // found ignoring case.
      int index = strOuterHTML.IndexOfNoCase(tagName);
      string strEndTag = "/" + tagName;
      int lastIndexOf = strOuterHTML.LastIndexOfNoCase(strEndTag);

      int tagNameLength = tagName.Length;
      int nStartNnameValue = index + tagNameLength;
      int nLengthValue = 0;
      // With no '/tag' after the opening name, as for a void element, lastIndexOf becomes 0 and
      // the else branch below appends a new closing tag.
      if (lastIndexOf < nStartNnameValue) 
        lastIndexOf = 0;
      else
        nLengthValue = lastIndexOf - nStartNnameValue;

      string strRet;
      // Example: '<P class=x>Hi</P>' to 'DIV' gives index 1, name end 2, '/P' at 14 and length 12,
      // so the result is '<' + 'DIV' + ' class=x>Hi<' + '/DIV>', which is '<DIV class=x>Hi</DIV>'.
      if (lastIndexOf>0)
        strRet = strOuterHTML.Substring(0, index) + strNewTagName + strOuterHTML.Substring(nStartNnameValue, nLengthValue) + "/" + strNewTagName + ">";
      else
        strRet = strOuterHTML.Substring(0, index) + strNewTagName + strOuterHTML.Substring(nStartNnameValue) + "</" + strNewTagName + ">";

      return strRet;

    }
    public static KeyValuePair<string,string>[] Attributes(this IHTMLElement elem)
    {
      var arrRet = new List<KeyValuePair<string, string>>();
      // Names come from the DOM node's attribute list; only attributes whose value reads back as a
      // string are kept, so no pair in the result has a null value.
      foreach (string strName in elem.AsNode().AttributeNames())
      {
        string strVal = elem.GetAttribute(strName);
        if (strVal != null) arrRet.Add(new KeyValuePair<string, string>(strName, strVal));
      }
      return arrRet.ToArray();
    }
    public static void CopyAttributesTo(this IHTMLElement elemSrc, IHTMLElement elemTgt)
    {
      // Each copied attribute overwrites a same-named one on the target; target attributes that
      // the source lacks stay as they are.
      foreach (var attr in elemSrc.Attributes())
      {
        elemTgt.SetAttribute(attr.Key, attr.Value);
      }
    }
    public static IHTMLElement ChangeElementType(this IHTMLElement elem, string strNewTagName)
    {
      // Table cells come back unchanged, so callers must go on with the returned element, which
      // may be the original.
      if (elem.IsTagName("TD")) return elem;
      // Children are moved before the replacement, so the new element takes over the content, and
      // attributes are copied next; the old element ends up childless and out of the tree.
      // Document() throws for a detached element.
      IHTMLElement elemNew = elem.Document().createElement(strNewTagName);
      elem.MoveChildrenTo(elemNew);
      elem.CopyAttributesTo(elemNew);
      elem.ReplaceBy(elemNew);
      return elemNew;
    }
    public static IHTMLElement ParentOrSelfTagName(this IHTMLElement elem, string strTagName)
    {
      // Returns the nearest element named strTagName, starting with elem itself, or null when none
      // is found up to the root.
      while (elem!=null)
      {
        if (elem.IsTagName(strTagName)) return elem;
        elem = elem.parentElement;
      }
      return null;
    }
    public static IEnumerable<IHTMLElement> EditableSurroundingElementsOfType(this IEnumerable<IHTMLElement> arrElems, string strTagName, string strAttrName, string strAttrValue)
    {
      // Filters by attribute value first; a null strAttrName filters out everything and gives an
      // empty result.
      return arrElems.Where(a => a.HasAttrVal(strAttrName, strAttrValue)).EditableSurroundingElementsOfType(strTagName);
    }
    public static IEnumerable<IHTMLElement> EditableSurroundingElementsOfType(this IEnumerable<IHTMLElement> arrElems, string strTagName)
    {
      // The input is materialized once so it can be counted and then enumerated without running a
      // lazy query twice.
      arrElems = arrElems.ToList();
      if (arrElems.Count() == 0) return new IHTMLElement[0];
      // Containers are collected in a Mnozina keyed by sourceIndex, so several inputs inside one
      // container share one key, and are returned sorted ascending by sourceIndex, which is
      // document order.
      Mnozina<IHTMLElement> mnozinaElems = new Mnozina<IHTMLElement>(a => a.sourceIndex);
      foreach (IHTMLElement elem in arrElems)
      {
        IHTMLElement elemSurrounding = elem.ParentOrSelfTagName(strTagName);
        if (elemSurrounding !=null)
        {
          // A container that is itself the contenteditable root is skipped, so only elements
          // inside the editable area are returned.
          if (!elemSurrounding.IsEditableContent()) mnozinaElems.Add(elemSurrounding);
        }
      }
      return mnozinaElems.GetSortAsc(a => a.sourceIndex);
    }
    public static bool IsParagraphOrHeader(this IHTMLElement elem)
    {
      // Inline em, strong and cite also count here, while h5 and h6 do not; IsParagraphType uses a
      // different list.
      switch (elem.tagName.ToUpper())
      {
        case "P": case "H1": case "H2": case "H3": case "H4": 
        case "EM": case "STRONG":
        case "CITE":
          return true; 
        default:
          return false; 
      }
    }
    
  //======================================================== Člen IHTMLElement - styly
    public static string GetCurrentCssProperty(this IHTMLElement elem, ECssPropertyType type)
    {
        // currentStyle gives computed values; when it is unavailable, the type's default string is
        // returned instead.
        IHTMLElement2 elem2 = elem as IHTMLElement2;
        IHTMLCurrentStyle style = elem2.currentStyle;
        if (style == null)
          return CssStyleAttributeType_Extensions.GetDefaultString(type);

        switch (type)
        {
          // The shorthand is built from its three computed parts, joined by single spaces in
          // width, style, color order.
          case ECssPropertyType.BorderBottom: return style.borderBottomWidth + " " + style.borderBottomStyle + " " + style.borderBottomColor;
          // The border shorthand is not reported and reads as null.
          case ECssPropertyType.Border : return null;
          case ECssPropertyType.BackgroundAttachment: return style.backgroundAttachment;
          case ECssPropertyType.BackgroundColor: return style.backgroundColor.ToString();
          case ECssPropertyType.BackgroundImage: return style.backgroundImage;
          case ECssPropertyType.BackgroundPositionX: return style.backgroundPositionX.ToString();
          case ECssPropertyType.BackgroundPositionY: return style.backgroundPositionY.ToString();
          case ECssPropertyType.BackgroundRepeat: return style.backgroundRepeat;
          case ECssPropertyType.BorderBottomColor: return style.borderBottomColor.ToString();
          case ECssPropertyType.BorderBottomStyle: return style.borderBottomStyle.ToString();
          case ECssPropertyType.BorderBottomWidth: return style.borderBottomWidth.ToString();
          case ECssPropertyType.BorderCollapse: return style.borderCollapse;
          case ECssPropertyType.BorderColor: return style.borderColor;
          case ECssPropertyType.BorderLeftColor: return style.borderLeftColor.ToString();
          case ECssPropertyType.BorderLeftStyle: return style.borderLeftStyle;
          case ECssPropertyType.BorderLeftWidth: return style.borderLeftWidth.ToString();
          case ECssPropertyType.BorderRightColor: return style.borderRightColor.ToString();
          case ECssPropertyType.BorderRightStyle: return style.borderRightStyle;
          case ECssPropertyType.BorderRightWidth: return style.borderRightWidth.ToString();
          case ECssPropertyType.BorderStyle: return style.borderStyle;
          // border-spacing is read from the inline cssText by GetCssPropertyByForce, so only an
          // inline value is found, otherwise null.
          case ECssPropertyType.BorderSpacing: return elem.GetCssPropertyByForce(type);
          case ECssPropertyType.BorderTopColor: return style.borderTopColor.ToString();
          case ECssPropertyType.BorderTopStyle: return style.borderTopStyle;
          case ECssPropertyType.BorderTopWidth: return style.borderTopWidth.ToString();
          case ECssPropertyType.BorderWidth: return style.borderWidth;
          case ECssPropertyType.Clear: return style.clear;
          case ECssPropertyType.Cursor: return style.cursor;
          case ECssPropertyType.Display: return style.display;
          case ECssPropertyType.FontFamily: return style.fontFamily;
          case ECssPropertyType.FontStyle: return style.fontStyle;
          case ECssPropertyType.FontVariant: return style.fontVariant;
          case ECssPropertyType.Height: return style.height.ToString();
          case ECssPropertyType.Left: return style.left.ToString();
          case ECssPropertyType.LetterSpacing: return style.letterSpacing.ToString();
          case ECssPropertyType.LineHeight: return style.lineHeight.ToString();
          case ECssPropertyType.ListStyleImage: return style.listStyleImage;
          case ECssPropertyType.ListStylePosition: return style.listStylePosition;
          case ECssPropertyType.ListStyleType: return style.listStyleType;
          case ECssPropertyType.Margin: return style.margin;
          case ECssPropertyType.MarginBottom: return style.marginBottom.ToString();
          case ECssPropertyType.MarginLeft: return style.marginLeft.ToString();
          case ECssPropertyType.MarginRight: return style.marginRight.ToString();
          case ECssPropertyType.MarginTop: return style.marginTop.ToString();
          case ECssPropertyType.Overflow: return style.overflow;
          case ECssPropertyType.Padding: return style.padding;
          case ECssPropertyType.PaddingBottom: return style.paddingBottom.ToString();
          case ECssPropertyType.PaddingLeft: return style.paddingLeft.ToString();
          case ECssPropertyType.PaddingRight: return style.paddingRight.ToString();
          case ECssPropertyType.PaddingTop: return style.paddingTop.ToString();
          case ECssPropertyType.PageBreakAfter: return style.pageBreakAfter;
          case ECssPropertyType.PageBreakBefore: return style.pageBreakBefore;
          case ECssPropertyType.Position: return style.position;
          case ECssPropertyType.StyleFloat: return style.styleFloat;
          case ECssPropertyType.TextAlign: return style.textAlign;
          case ECssPropertyType.TextIndent: return style.textIndent.ToString();
          case ECssPropertyType.TextTransform: return style.textTransform;
          case ECssPropertyType.Top: return style.top.ToString();
          case ECssPropertyType.VerticalAlign: return style.verticalAlign.ToString();
          case ECssPropertyType.Visibility: return style.visibility;
          case ECssPropertyType.Width: return style.width.ToString();
          case ECssPropertyType.ZIndex: return style.zIndex.ToString();

          case ECssPropertyType.FontSize: return style.fontSize.ToString();
          case ECssPropertyType.Color: return style.color.ToString();
          // Font weight comes from GetFontWeight: '700' for strong, else the inline font-weight.
          case ECssPropertyType.FontWeight: return elem.GetFontWeight();
          case ECssPropertyType.TextDecoration: return style.textDecoration;
          // The text-decoration flags are 'true' or 'false' strings from a case-insensitive
          // substring test; e.g. 'underline overline' gives 'true' for Underline and Overline and
          // 'false' for LineThrough.
          case ECssPropertyType.TextDecorationBlink: return GetBoolString(style.textDecoration, "blink");
          case ECssPropertyType.TextDecorationLineThrough: return GetBoolString(style.textDecoration, "line-through");
          // An empty, whitespace-only or "none" text-decoration counts as "none".
          case ECssPropertyType.TextDecorationNone: return style.textDecoration.IsEmptyTrim() || style.textDecoration.Trim().EqualsNoCase("none") ? "true" : "false";
          case ECssPropertyType.TextDecorationOverline: return GetBoolString(style.textDecoration, "overline");
          case ECssPropertyType.TextDecorationUnderline: return GetBoolString(style.textDecoration, "underline");
        }
        // Types without a case here, such as Background or Font, trip the debug assertion and
        // return null.
        Debug.Assert(false, "Vnitřní chyba: GetCurrentStyleAttribute");
        return null;
    } // GetCurrentStyleAttribute
    private static string GetFontWeight(this IHTMLElement elem)
    {
      // A strong tag reports '700' without looking at its style; other elements report only their
      // inline font-weight.
      if (elem.IsTagName("strong")) return "700";
      return elem.style.fontWeight;

    }
    public static string GetCssPropertyByForce(this IHTMLElement elem, ECssPropertyType type)
    {
      // Nutné zpracovat přímo CSS text, protože používané knihovny pro zjištění aktuálního stav jsou zatíženy chybou https://stackoverflow.com/questions/5020075/ie-marginleft-and-margintop-always-return-0
      string strCssText = elem.style.cssText;
      // The CSS name from GetName is looked up in the inline text. The returned slice excludes the
      // surrounding whitespace and the ';', e.g. width in 'color: red; width: 10px' gives '10px'.
      // A missing declaration gives null.
      string strAttr = type.GetName();
      if (GetAttributeNames_CssText(strCssText, strAttr, out int nStartName, out int nEndName, out int nStartValue, out int nEndValue))
        return strCssText.Substring(nStartValue, nEndValue - nStartValue);
      else return null;
    }
    public static string GetCommonCurrentWidth(this IEnumerable<IHTMLElement> arrElems)
    {
      // Each element registers one width, from currentStyle when present and from the inline style
      // otherwise; the Determinator's Value is the result.
      Determinator determinator = new Determinator();
      foreach (var elem in arrElems)
      {
        var elem2 = (IHTMLElement2)elem;
        IHTMLCurrentStyle currentStyle = elem2.currentStyle;
        if (currentStyle != null)
          determinator.Register(elem2.currentStyle.width);
        else
        {
          determinator.Register(elem.style.width);
        }
      }
      return determinator.Value;
    } // GetCommonCurrentWidth
    public static string GetCommonCurrentHeight(this IEnumerable<IHTMLElement> arrElems)
    {
      // Same scheme as GetCommonCurrentWidth, applied to height.
      Determinator determinator = new Determinator();
      foreach (var elem in arrElems)
      {
        var elem2 = (IHTMLElement2)elem;
        IHTMLCurrentStyle currentStyle = elem2.currentStyle;
        if (currentStyle != null)
          determinator.Register(elem2.currentStyle.height);
        else
        {
          determinator.Register(elem.style.height);
        }
      }
      return determinator.Value;
    } // GetCommonCurrentHeight
    public static string GetCommonCurrentCssProperty(this IEnumerable<IHTMLElement> arrElemsIn, ECssPropertyType type)
    {
      IHTMLElement[] arrElems = arrElemsIn.ToArray();
      // An empty input yields null; a null result can also mean that the elements disagree or that
      // all of them report null.
      if (arrElems.Length == 0) return null;
      string strRet = arrElems[0].GetCurrentCssProperty(type);
      foreach (IHTMLElement elem in arrElems)
      {
        string strTemp = elem.GetCurrentCssProperty(type);
        if (strRet != strTemp) return null;
      }
      return strRet;
    }
    public static string GetCommonCurrentCssProperty(this List<IHTMLElement> arrElems, ECssPropertyType type, out bool bMultipleMismatch)
    {
      // bMultipleMismatch tells the kinds of null apart: it becomes true only when two elements
      // give different values, and stays false for an empty list or a shared null.
      bMultipleMismatch = false;
      // Enumerating by hand lets the first element seed the comparison and the rest be compared
      // against it.
      List<IHTMLElement>.Enumerator mnozinaElemEnumerator = arrElems.GetEnumerator();
      if (!mnozinaElemEnumerator.MoveNext()) return null;
      string strRet = mnozinaElemEnumerator.Current.GetCurrentCssProperty(type);
      while (mnozinaElemEnumerator.MoveNext())
      {
        if (strRet != mnozinaElemEnumerator.Current.GetCurrentCssProperty(type))
        {
          bMultipleMismatch = true;
          return null;
        }
      }
      return strRet;
    }
    public static bool RemoveCssPropertyByForce(this IHTMLElement elem, ECssPropertyType type)
    {
      // Nutné zpracovat přímo CSS text, protože používané knihovny pro zjištění aktuálního stav jsou zatíženy chybou https://stackoverflow.com/questions/5020075/ie-marginleft-and-margintop-always-return-0
      string strCssText = elem.style.cssText;

      //----------------- Zač. použití dílčího nastavení ---------------------------
      string strPropName = type.GetName(); if (strPropName == null) return false;
      // Side border longhands are cleared through the style object with an empty string, and these
      // cases return true whether or not a value was set. A type without a CSS name has already
      // returned false.
      switch (type)
      {
        case ECssPropertyType.BorderTopColor: elem.style.borderTopColor = ""; break;
        case ECssPropertyType.BorderTopStyle: elem.style.borderTopStyle = ""; break;
        case ECssPropertyType.BorderTopWidth: elem.style.borderTopWidth = ""; break;
        case ECssPropertyType.BorderLeftColor: elem.style.borderLeftColor = ""; break;
        case ECssPropertyType.BorderLeftStyle: elem.style.borderLeftStyle = ""; break;
        case ECssPropertyType.BorderLeftWidth: elem.style.borderLeftWidth = ""; break;
        case ECssPropertyType.BorderBottomColor: elem.style.borderBottomColor = ""; break;
        case ECssPropertyType.BorderBottomStyle: elem.style.borderBottomStyle = ""; break;
        case ECssPropertyType.BorderBottomWidth: elem.style.borderBottomWidth = ""; break;
        case ECssPropertyType.BorderRightColor: elem.style.borderRightColor = ""; break;
        case ECssPropertyType.BorderRightStyle: elem.style.borderRightStyle = ""; break;
        case ECssPropertyType.BorderRightWidth: elem.style.borderRightWidth = ""; break;
        default:
          // Every other property is cut out of cssText, from the start of its name through its ';'
          // and the whitespace after it; a property that is not present inline returns false and
          // leaves cssText untouched.
          if (GetAttributeNames_CssText(strCssText, strPropName, out int nStartName, out int nEndName, out int nStartValue, out int nEndValue))
          {
            // Example: removing color from 'color: red; width: 10px' gives nEndValue 10, nStart 11
            // and then 12 after the whitespace, so 12 characters are removed, leaving 'width:
            // 10px'.
            int nStart = nEndValue + 1;
            nStart = strCssText.SkipWhiteChars(nStart);
            // For the last declaration nEndValue equals the text length, so nEndValue + 1 lies
            // past the end; it is clamped back to the length before Remove.
            if (nStart > strCssText.Length) nStart = strCssText.Length;
            strCssText = strCssText.Remove(nStartName, nStart - nStartName);
            elem.style.cssText = strCssText;
          }
          else return false;
          break;
      }
      return true;

    }
    public static void RemoveExactCssProperty(this IHTMLElement elem, ECssPropertyType type)
    {
      // Zrušit atribut nastavený dílčí metodikou *** Nestačí to ***. Když nastavíme dílčí, zruší se celokový. Pak zrušíme dílčí a celkový nezrušíme.
      //    => Zruší se celokový a ostatní dílčí
      elem.RemoveCssPropertyByForce(type);
      // Dependent types come from GetDependedAttributes; a null list means there is nothing more
      // to clear.
      ECssPropertyType[] arrDependedTypes = type.GetDependedAttributes();
      if (arrDependedTypes != null)
      {
        foreach (ECssPropertyType typeDepended in arrDependedTypes) elem.RemoveCssPropertyByForce(typeDepended);
      }
    } // RemoveExactCssProperty
    public static void SetExactCssProperty(this IHTMLElement elem, ECssPropertyType type, string strValue)
    {
      // Generic or unknown elements fail this debug check; release builds still run the switch.
      Debug.Assert(elem.IsStandardElement());
      // Each type maps to the matching style property. Length-bearing values pass through
      // CorrectSize, which turns decimal commas into dots ('1,5mm' becomes '1.5mm') and needs a
      // non-null value.
      switch (type)
      {
        case ECssPropertyType.Background            : elem.style.background             = strValue; break;
        case ECssPropertyType.BackgroundAttachment  : elem.style.backgroundAttachment   = strValue; break;
        case ECssPropertyType.BackgroundColor       : elem.style.backgroundColor        = strValue; break;
        case ECssPropertyType.BackgroundImage       : elem.style.backgroundImage        = strValue; break;
        case ECssPropertyType.BackgroundPosition    : elem.style.backgroundPosition     = CorrectSize(strValue); break;
        case ECssPropertyType.BackgroundPositionX   : elem.style.backgroundPositionX    = CorrectSize(strValue); break;
        case ECssPropertyType.BackgroundPositionY   : elem.style.backgroundPositionY    = CorrectSize(strValue); break;
        case ECssPropertyType.BackgroundRepeat      : elem.style.backgroundRepeat       = strValue; break;
        case ECssPropertyType.Border                : elem.style.border                 = CorrectSize(strValue); break;
        case ECssPropertyType.BorderBottom          : elem.style.borderBottom           = CorrectSize(strValue); break;
        case ECssPropertyType.BorderBottomColor     : elem.style.borderBottomColor      = strValue; break;
        case ECssPropertyType.BorderBottomStyle     : elem.style.borderBottomStyle      = strValue; break;
        case ECssPropertyType.BorderBottomWidth     : elem.style.borderBottomWidth      = CorrectSize(strValue); break;
        // border-collapse and border-spacing are written through style.setAttribute with flag 1
        // rather than through a typed property.
        case ECssPropertyType.BorderCollapse        : elem.style.setAttribute("BORDER-COLLAPSE", strValue, 1); break;
        case ECssPropertyType.BorderColor           : elem.style.borderColor            = strValue; break;
        case ECssPropertyType.BorderLeft            : elem.style.borderLeft             = CorrectSize(strValue); break;
        case ECssPropertyType.BorderLeftColor       : elem.style.borderLeftColor        = strValue; break;
        case ECssPropertyType.BorderLeftStyle       : elem.style.borderLeftStyle        = strValue; break;
        case ECssPropertyType.BorderLeftWidth       : elem.style.borderLeftWidth        = CorrectSize(strValue); break;
        case ECssPropertyType.BorderRight           : elem.style.borderRight            = CorrectSize(strValue); break;
        case ECssPropertyType.BorderRightColor      : elem.style.borderRightColor       = strValue; break;
        case ECssPropertyType.BorderRightStyle      : elem.style.borderRightStyle       = strValue; break;
        case ECssPropertyType.BorderRightWidth      : elem.style.borderRightWidth       = CorrectSize(strValue); break;
        case ECssPropertyType.BorderSpacing         : elem.style.setAttribute("BORDER-SPACING", strValue, 1); break;
        case ECssPropertyType.BorderStyle           : elem.style.borderStyle            = strValue; break;
        case ECssPropertyType.BorderTop             : elem.style.borderTop              = CorrectSize(strValue); break;
        case ECssPropertyType.BorderTopColor        : elem.style.borderTopColor         = strValue; break;
        case ECssPropertyType.BorderTopStyle        : elem.style.borderTopStyle         = strValue; break;
        case ECssPropertyType.BorderTopWidth        : elem.style.borderTopWidth         = CorrectSize(strValue); break;
        case ECssPropertyType.BorderWidth           : elem.style.borderWidth            = CorrectSize(strValue); break;
        case ECssPropertyType.Clear                 : elem.style.clear                  = strValue; break;
        case ECssPropertyType.Clip                  : elem.style.clip                   = strValue; break;
        case ECssPropertyType.Color                 : elem.style.color                  = strValue; break;
        case ECssPropertyType.Cursor                : elem.style.cursor                 = strValue; break;
        case ECssPropertyType.Display               : elem.style.display                = strValue; break;
        case ECssPropertyType.Filter                : elem.style.filter                 = strValue; break;
        case ECssPropertyType.Font                  : elem.style.font                   = strValue; break;
        case ECssPropertyType.FontFamily            : elem.style.fontFamily             = strValue; break;
        case ECssPropertyType.FontSize              : elem.style.fontSize               = CorrectSize(strValue); break;
        case ECssPropertyType.FontStyle             : elem.style.fontStyle              = strValue; break;
        case ECssPropertyType.FontVariant           : elem.style.fontVariant            = strValue; break;
        case ECssPropertyType.FontWeight            : elem.style.fontWeight             = strValue; break;
        case ECssPropertyType.Height                : elem.style.height                 = CorrectSize(strValue); break;
        case ECssPropertyType.Left                  : elem.style.left                   = CorrectSize(strValue); break;
        case ECssPropertyType.LetterSpacing         : elem.style.letterSpacing          = CorrectSize(strValue); break;
        case ECssPropertyType.LineHeight            : elem.style.lineHeight             = CorrectSize(strValue); break;
        case ECssPropertyType.ListStyle             : elem.style.listStyle              = strValue; break;
        case ECssPropertyType.ListStyleImage        : elem.style.listStyleImage         = strValue; break;
        case ECssPropertyType.ListStylePosition     : elem.style.listStylePosition      = strValue; break;
        case ECssPropertyType.ListStyleType         : elem.style.listStyleType          = strValue; break;
        case ECssPropertyType.Margin                : elem.style.margin                 = CorrectSize(strValue); break;
        case ECssPropertyType.MarginBottom          : elem.style.marginBottom           = CorrectSize(strValue); break;
        case ECssPropertyType.MarginLeft            : elem.style.marginLeft             = CorrectSize(strValue); break;
        case ECssPropertyType.MarginRight           : elem.style.marginRight            = CorrectSize(strValue); break;
        case ECssPropertyType.MarginTop             : elem.style.marginTop              = CorrectSize(strValue); break;
        case ECssPropertyType.Overflow              : elem.style.overflow               = strValue; break;
        case ECssPropertyType.Padding               : elem.style.padding                = CorrectSize(strValue); break;
        case ECssPropertyType.PaddingBottom         : elem.style.paddingBottom          = CorrectSize(strValue); break;
        case ECssPropertyType.PaddingLeft           : elem.style.paddingLeft            = CorrectSize(strValue); break;
        case ECssPropertyType.PaddingRight          : elem.style.paddingRight           = CorrectSize(strValue); break;
        case ECssPropertyType.PaddingTop            : elem.style.paddingTop             = CorrectSize(strValue); break;
        case ECssPropertyType.PageBreakAfter        : elem.style.pageBreakAfter         = strValue; break;
        case ECssPropertyType.PageBreakBefore       : elem.style.pageBreakBefore        = strValue; break;
        case ECssPropertyType.StyleFloat            : elem.style.styleFloat             = strValue; break;
        case ECssPropertyType.TextAlign             : elem.style.textAlign              = strValue; break;
        case ECssPropertyType.TextDecoration        : elem.style.textDecoration         = strValue; break;
        case ECssPropertyType.TextIndent            : elem.style.textIndent             = CorrectSize(strValue); break;
        case ECssPropertyType.TextTransform         : elem.style.textTransform          = strValue; break;
        case ECssPropertyType.Top                   : elem.style.top                    = CorrectSize(strValue); break;
        case ECssPropertyType.VerticalAlign         : elem.style.verticalAlign          = CorrectSize(strValue); break;
        case ECssPropertyType.Visibility            : elem.style.visibility             = strValue; break;
        case ECssPropertyType.WhiteSpace            : elem.style.whiteSpace             = strValue; break;
        case ECssPropertyType.Width                 : elem.style.width                  = CorrectSize(strValue); break;
        case ECssPropertyType.WordSpacing           : elem.style.wordSpacing            = CorrectSize(strValue); break;
        case ECssPropertyType.ZIndex                : elem.style.zIndex                 = strValue; break;
        // The text-decoration flags take booleans parsed by GetBool from 'true' or 'false', the
        // same strings that GetCurrentCssProperty returns for them.
        case ECssPropertyType.TextDecorationBlink        : elem.style.textDecorationBlink         = GetBool(strValue); break;
        case ECssPropertyType.TextDecorationLineThrough  : elem.style.textDecorationLineThrough   = GetBool(strValue); break;
        case ECssPropertyType.TextDecorationNone         : elem.style.textDecorationNone          = GetBool(strValue); break;
        case ECssPropertyType.TextDecorationOverline     : elem.style.textDecorationOverline      = GetBool(strValue); break;
        case ECssPropertyType.TextDecorationUnderline    : elem.style.textDecorationUnderline     = GetBool(strValue); break;
        // Types without a setter here, such as Position, trip the debug assertion and change
        // nothing.
        default: Debug.Assert(false, "Chybný enum"); break;
      }
    } // SetExactCssProperty
    public static void SetCssPropertyByForce(this IHTMLElement elem, ECssPropertyType type, string strValue)
    {
      Debug.Assert(elem.IsStandardElement());
      // A null value means removal: the declaration is cut out of the inline style instead of
      // being set.
      if (strValue == null)
      {
        elem.RemoveCssPropertyByForce(type);
      }
      else
      {
        // A value starting with a digit is treated as a size and has its decimal commas replaced,
        // e.g. '2,5px' becomes '2.5px'; keywords such as 'auto' are left alone.
        if (strValue.IsNotEmpty() && char.IsDigit(strValue[0])) strValue = CorrectSize(strValue);

        // Nutné zpracovat přímo CSS text, protože používané knihovny pro zjištění aktuálního stav jsou zatíženy chybou https://stackoverflow.com/questions/5020075/ie-marginleft-and-margintop-always-return-0
        if (type.CannotBeSetByForce())
        {
          // Types listed by CannotBeSetByForce go through the typed style setter instead of text
          // editing.
          elem.SetExactCssProperty(type, strValue);
        }
        else
        {
          string strCssText = elem.style.cssText;
          string strAttr = type.GetName();
          // An existing declaration keeps its place and only its value slice is replaced, e.g.
          // width '20px' turns 'color: red; width: 10px' into 'color: red; width: 20px'.
          if (GetAttributeNames_CssText(strCssText, strAttr, out int nStartName, out int nEndName, out int nStartValue, out int nEndValue))
          {
            strCssText = strCssText.Remove(nStartValue, nEndValue - nStartValue);
            strCssText = strCssText.Insert(nStartValue, strValue);
            elem.style.cssText = strCssText;
          }
          else
          {
            // With no inline style the text becomes just 'name: value'; otherwise the declaration
            // is appended after '; ', e.g. 'color: red' plus width '5px' gives 'color: red; width:
            // 5px'.
            if (strCssText == null)
            {
              strCssText = strAttr + ": " + strValue;
            }
            else
            {
              strCssText = strCssText + "; " + strAttr + ": " + strValue;
            }
            elem.style.cssText = strCssText;
          }
        }
      }
    } // SetCssPropertyByForce

    public static void SetCommonCssProperty(this IEnumerable<IHTMLElement> arrElems, ECssPropertyType type, string strValue)
    {
      // SetCssProperty runs on each element independently; no shared value is worked out first.
      foreach (IHTMLElement elem in arrElems) elem.SetCssProperty(type, strValue);
    } // SetCommonCssProperty
    public static void SetCssProperty(this IHTMLElement elem, ECssPropertyType type, string strValue)
    {
      Debug.Assert(elem.IsStandardElement());

      // Elements carrying a DesignBackgroundID attribute keep their existing inline declaration.
      // All others have the property and its dependents cleared first, so the comparison below
      // sees the value that comes from elsewhere.
      string strAttr = elem.GetAttribute("DesignBackgroundID");
      if (strAttr == null)
      {
        elem.RemoveExactCssProperty(type);
      }
      // A write happens only when the computed value differs, ignoring case; if clearing already
      // produced the wanted value, nothing is written back inline.
      string strOldValue = elem.GetCurrentCssProperty(type);
      if (!strOldValue.EqualsNoCase(strValue))
      {
        // Podivné variantní omezení z praktického důvodu
        if (strOldValue == "0" && (strValue == "0mm" || strValue == "0px")) return;
        // Example: a computed '0' with a requested '0px' or '0mm' returns above without writing,
        // while a computed '0' with '1px' writes '1px'.
        elem.SetCssPropertyByForce(type, strValue);
      }
    } // SetCssProperty
    public static void SetCommonCssPropertyChildrenAlso(this IEnumerable<IHTMLElement> arrElems, ECssPropertyType type, string strValue)
    {
      foreach (IHTMLElement elem in arrElems) elem.SetCssPropertyChildrenAlso(type, strValue);
    } // SetCommonCssPropertyChildrenAlso
    public static void SetCssPropertyChildrenAlso(this IHTMLElement elem, ECssPropertyType type, string strValue)
    {
        // Clears the inline property and its dependents first, then writes only where the computed
        // value still differs.
        elem.RemoveExactCssProperty(type);
        if (!elem.GetCurrentCssProperty(type).EqualsNoCase(strValue))
        {
            // Generic and unknown elements get no write, but their children are still visited
            // below.
            if (elem.IsStandardElement()) elem.SetExactCssProperty(type, strValue);
        }
        // Recurses over the element children, so the whole subtree gets the same treatment.
        foreach (IHTMLElement elemSon in elem.children as IHTMLElementCollection)
            elemSon.SetCssPropertyChildrenAlso(type, strValue);
    } // SetCssPropertyChildrenAlso
    public static void SetCommonCssProperty_KeepChildrenUnchanged(this IEnumerable<IHTMLElement> arrElems, ECssPropertyType type, string strValue)
    {
      // A null value is ignored here, whereas SetCssProperty would treat it as a removal.
      if (strValue == null) return;
      foreach (IHTMLElement elem in arrElems) elem.SetCssProperty_KeepChildrenUnchanged(type, strValue);
    } // SetCommonCssPropertyKeepChildrenUnchanged
    public static void SetCssProperty_KeepChildrenUnchanged(this IHTMLElement elem, ECssPropertyType type, string strValue)
    {
      // Records each direct child's computed value before the parent changes, stored by child
      // position.
      List<string> arrOldValues = new List<string>();
      IHTMLElementCollection children = elem.children as IHTMLElementCollection;
      int nCnt = children.length;
      arrOldValues.Capacity = nCnt;
      for (int n = 0; n < nCnt; n++)
      {
        IHTMLElement elemSon = children.item(n, n) as IHTMLElement;
        string strOldValue = elemSon.GetCurrentCssProperty(type);
        arrOldValues.Add(strOldValue);
      }
      // Changing the parent can change what the children inherit.
      elem.SetCssProperty(type, strValue);
      // Any child whose computed value moved gets its recorded value back as an explicit inline
      // property. The same children collection is read before and after, so positions line up as
      // long as the parent's children are not added or removed in between.
      for (int n = 0; n < nCnt; n++)
      {
        IHTMLElement elemSon = children.item(n, n) as IHTMLElement;
        string strOldValue = elemSon.GetCurrentCssProperty(type);
        string strOldValue2 = arrOldValues[n];
        if (strOldValue2 != strOldValue)
        {
          elemSon.SetExactCssProperty(type, strOldValue2);
        }
      }
    } // SetCssPropertyKeepChildrenUnchanged

    /// <summary>
    /// Replaces every comma with a dot; a null argument throws NullReferenceException.
    /// </summary>
    public static string CorrectSize(string strSize) { return strSize.Replace(',', '.'); }
    public static bool GetBool(string strValue)
    {
      // 'true' and 'false' are accepted in any case; any other text trips a debug assertion and
      // reads as false.
      switch (strValue.ToLowerSafe())
      {
        case "true": return true;
        case "false": return false;
        default: Debug.Assert(false); return false;
      }
    }
    private static bool CannotBeSetByForce(this ECssPropertyType type)
    {
      // DesignOutline, tj. BorderTop si pletou některé metodiky
      switch (type)
      {
        case ECssPropertyType.BackgroundColor: // Nutné kvůli nastavení barvy tabulky a následnému umísťování hvězdičky
        case ECssPropertyType.BorderTopColor: // DesignOutline, tj. BorderTop si pletou některé metodiky
        case ECssPropertyType.Width: return true; // Nutné kvůli editaci velikosti obrázku
        default: return false;
      }
    }
    private static bool GetAttributeNames_CssText(string strCssText, string strAttributeName,
      out int nStartNamePos, out int nEndNamePos, out int nStartValuePos, out int nEndValuePos)
    {
      // Starting at -1 makes the first call parse from the beginning; each successful call leaves
      // nStartNamePos at the current name, from which the next call searches for the closing ';'.
      nStartNamePos = -1;
      while (strCssText.GetAttributeNames_CssText(ref nStartNamePos, out nEndNamePos, out nStartValuePos, out nEndValuePos))
      {
        string strAttrTemp = strCssText.Substring(nStartNamePos, nEndNamePos - nStartNamePos);
        // Names are compared ignoring case and the first matching declaration wins, so a later
        // duplicate is never reached.
        if (strAttributeName.EqualsNoCase(strAttrTemp))
        {
          return true;
        }
      }
      return false;
    }
    private static bool GetAttributeNames_CssText(this string strCssText, ref int nStartNamePos,
      out int nEndNamePos, out int nStartValuePos, out int nEndValuePos)
    {
      nEndNamePos = -1;
      nStartValuePos = -1;
      nEndValuePos = -1;

      // Parses one 'name: value' declaration. Example 'color: red; width: 10px': the first call
      // gives name 0..5 and value 7..10 ('red'); the next finds ';' at 10, skips to 12, and gives
      // name 12..17 and value 19..23 ('10px').
      if (strCssText == null) return false;
      int nLength = strCssText.Length;


      // A negative position means a first call, which starts at the first non-white character;
      // empty or all-white text has no declarations.
      if (nStartNamePos < 0)
      {
        nStartNamePos = 0;
        nStartNamePos = strCssText.SkipWhiteChars(nStartNamePos);
        if (!(nStartNamePos < nLength)) return false;
      }
      else
      {
        // Otherwise nStartNamePos still marks the previous name, so searching for ';' from there
        // finds the end of the previous declaration; when there is no further ';', parsing stops.
        nStartNamePos = strCssText.IndexOf(';', nStartNamePos); if (nStartNamePos < 0) return false;
        nStartNamePos = nStartNamePos + 1;
        nStartNamePos = strCssText.SkipWhiteChars(nStartNamePos);
        if (!(nStartNamePos < nLength)) return false;
      }

      // When no colon follows, IndexOf returns -1 and no further declaration is reported.
      nEndNamePos = strCssText.IndexOf(':', nStartNamePos);
      if (nEndNamePos < 0 || !(nEndNamePos < nLength)) return false;

      nStartValuePos = nEndNamePos + 1;
      nStartValuePos = strCssText.SkipWhiteChars(nStartValuePos);
      // A colon followed only by whitespace yields no declaration.
      if (!(nStartValuePos < nLength)) return false;

      nEndValuePos = strCssText.IndexOf(';', nStartValuePos);
      // The last declaration may lack a ';', so its value then runs to the end of the text.
      if (nEndValuePos < 0) nEndValuePos = nLength;
      while (char.IsWhiteSpace(strCssText[nEndValuePos - 1]) && nStartValuePos < nEndValuePos) nEndValuePos = nEndValuePos - 1;

      return true;

    }
    private static string GetBoolString(string strValue, string strMatch)
    {
      // A null text-decoration gives 'false' for every flag; the match is a substring search on
      // lower-cased text.
      if (strValue == null) return "false";
      strValue = strValue.ToLower(); strMatch = strMatch.ToLower();
      if (strValue.IndexOf(strMatch) >= 0) return "true";
      return "false";
    }
  
  //======================================================================== Člen IHTMLElement - změny obsahu
    public static void OptimizeStyle(this IHTMLElement elem)
    {
        string strStyle = elem.style.cssText;
        if (strStyle.IsNotEmpty())
        {
            // Toto styl da, ale prohlider s ním neumi zachazet
            strStyle = strStyle.Replace("border-image: none;", "");
            elem.style.cssText = strStyle;
        }
    }
    public static void RemoveFormatting(this IHTMLElement elem)
    {
        // Inline style is cleared on elem and on every descendant element; the descendants are
        // copied to an array first, so changes made during the loop do not disturb the walk.
        elem.RemoveStyle();
        IHTMLElement[] kids = elem.AllKids().ToArray();
        foreach (IHTMLElement kid in kids) kid.RemoveStyle();

        string strNameLow = elem.tagName.ToLowerSafe();
        // i, b and strong wrappers are then unwrapped: the element goes and its children stay in
        // its place.
        switch (strNameLow)
        {
            case "i":
            case "b":
            case "strong":
                elem.RemoveJustMe();
                break;
        }
    }
    public static void RemoveStyle(this IHTMLElement elem)
    {

        // Images keep their size: width and height are read before cssText is cleared and written
        // back in px, so an image of 120 by 80 gets width 120px and height 80px.
        if (elem.IsTagName("img"))
        {
            IHTMLImgElement elemImg = elem as IHTMLImgElement;
            int w = elemImg.width;
            int h = elemImg.height;
            elem.style.cssText = null;
            elem.style.width = w.ToString() + "px";
            elem.style.height = h.ToString() + "px";
        }
        else elem.style.cssText = null;
    }
    public static IHTMLElement EnforceOuterHTML(this IHTMLElement elem, string strOuterHTML)
    {
      // Pointers before and after the element bracket it, and pasteHTML replaces everything in the
      // text range between them with the new markup.
      IMarkupPointer2 pStart = elem.CreateMarkupPointerBeforeBegin(); IMarkupPointer2 pEnd = elem.CreateMarkupPointerAfterEnd();
      IHTMLTxtRange range = pStart.CreateTxtRangeTo(pEnd);
      if (range != null)
      {
        range.pasteHTML(strOuterHTML);
        // Steps right from the start pointer, peeking before each move, and returns the first
        // element met before the end pointer; it returns null if the range could not be built or
        // no element is found.
        while (pStart.IsLeftOf(pEnd))
        {
          MovingData data = pStart.RightNotMove(1);
          if (data.Element != null) return data.Element;
          pStart.RightMove(1);
        }
      }
      return null;
    }
    public static void MoveCaretToMe(this IHTMLElement elem)
    {
      // The caret comes from the document's display services and is placed at the element.
      var displayServices = elem.Document().AsDisplayServices();
      var caret = displayServices.GetCaret();
      caret.MoveCaretToElement(elem);
    }
    public static void InsertMeAtCaretPosition(this IHTMLElement elem)
    {
      // Begin and end are the same caret pointer, so the element is inserted at a single point and
      // encloses nothing.
      var pCaret = IHTMLDocument2_Extensions.CaretMarkupPointer(elem.Document());
      elem.InsertElementBetween(pCaret, pCaret);
    }
    public static IHTMLDocument2 Document(this IHTMLElement elem)
    {
      // Throws for a null element, for one without an IHTMLDocument2, or for one whose document
      // URL is 'about:blank'; every helper that builds pointers or elements through Document()
      // shares this behaviour.
      var doc = elem?.document as IHTMLDocument2;
      if (doc == null || doc.url == "about:blank")
      {
        throw new Exception("Nelze získat dokument z nezařazeného elementu");
      }
      return doc;
    }
    public static IHTMLDOMNode AsNode(this IHTMLElement elem)
    {
      return elem as IHTMLDOMNode;
    }
    public static void MoveChildrenTo(this IHTMLElement elemSrc, IHTMLElement elemTgt)
    {
      var elemNodeSrc = elemSrc as IHTMLDOMNode;
      var elemNodeTgt = elemTgt as IHTMLDOMNode;
      IHtmlNodeExtensions.MoveChildrenTo(elemNodeSrc, elemNodeTgt);
    }
    public static void ClearAll(this IHTMLElement elem)
    {
      var elemNode = elem as IHTMLDOMNode;
      IHtmlNodeExtensions.RemoveAllChildren(elemNode);
    }
    public static IEnumerable<IHTMLDOMNode> AllKidNodes(this IHTMLElement elem)
    {
      var elemNode = elem as IHTMLDOMNode;
      return IHtmlNodeExtensions.AllKids(elemNode);
    }
    public static IEnumerable<IHTMLDOMNode> ChildNodes(this IHTMLElement elem)
    {
      var elemNode = elem as IHTMLDOMNode;
      return IHtmlNodeExtensions.ChildNodes(elemNode);
    }
    public static void AppendChildren(this IHTMLElement elem, IEnumerable<IHTMLDOMNode> arrNewNodes)
    {
      foreach (var newNode in arrNewNodes) elem.AppendChild(newNode);
    }
    public static void AppendChildTextNode(this IHTMLElement elem, string strText)
    {
      // A temporary span takes the text through innerText, which creates the text node; the span
      // is then unwrapped, so only that text node remains in elem.
      IHTMLElement elemSpan = elem.Document().createElement("span");
      elem.AppendChild(elemSpan);
      elemSpan.innerText = strText;
      // Nelze použít IHTMLElement.insertAdjacentText  (., 0) ani (., 1), C# s ním nemoc umí pracovat

      var arrKidNodes = elemSpan.ChildNodes().ToArray();
      // Anything other than exactly one child node in the span raises an exception instead of
      // leaving extra nodes behind.
      if (arrKidNodes.Length != 1) throw new Exception("Internal node error");
      elemSpan.RemoveJustMe();
    }
    public static void AppendChild(this IHTMLElement elem, IHTMLElement elemNewChild) { elem.AppendChild(elemNewChild as IHTMLDOMNode); }
    public static void AppendChild(this IHTMLElement elem, IHTMLDOMNode nodeNewChild)
    {
      // Script elements accept only text nodes, whose text is appended to the script's innerText;
      // any other node raises ExceptionMessage.
      if (elem.tagName.EqualsNoCase("script"))
      {
        IHTMLDOMTextNode textNode = nodeNewChild as IHTMLDOMTextNode;
        if (textNode == null) throw new ExceptionMessage("Pokus o vložení elementu do skriptu");
        string strText = "";
        strText += elem.innerText;
        strText += textNode.data;
        // A failure while setting innerText is ignored, and the method still returns normally.
        try
        {
          elem.innerText = strText;
        }
        catch (Exception) { }
        return;
      }
      (elem as IHTMLDOMNode).appendChild(nodeNewChild);
    }
    public static void InsertFirst(this IHTMLElement elem, IEnumerable<IHTMLDOMNode> arrChildren) { (elem as IHTMLDOMNode).InsertFirst(arrChildren); }
    public static void InsertBehindMe(this IHTMLElement elem, IEnumerable<IHTMLDOMNode> arrChildren)
    {
      var elemNode = elem as IHTMLDOMNode;
      // Each new node goes right after the one inserted before it, so order is kept: inserting A
      // and B behind E gives E, A, B.
      foreach (IHTMLDOMNode newChild in arrChildren)
      {
        newChild.InsertMeBehind(elemNode);
        elemNode = newChild;
      }
    }
    public static void AppendContent(this IHTMLElement elemTarget, IHTMLElement elemSource)
    {
      // Debug checks that neither element contains the other.
      Debug.Assert(!elemTarget.IsParentOrMe(elemSource));
      Debug.Assert(!elemSource.IsParentOrMe(elemTarget));

      var elemNodeTgt = elemTarget as IHTMLDOMNode;
      var elemNodeSrc = elemSource as IHTMLDOMNode;
      while (elemNodeSrc.firstChild != null) elemNodeTgt.appendChild(elemNodeSrc.firstChild);
      // appendChild moves each first child out of the source, so the loop ends once the source is
      // empty; the emptied source is then removed.
      elemSource.Remove();
    }
    /// <summary>
    /// removeNode(true) drops the element with its whole subtree, while removeNode(false) in
    /// RemoveJustMe drops only the element and leaves its children in its place.
    /// </summary>
    public static void Remove(this IHTMLElement elem) { (elem as IHTMLDOMNode).removeNode(true); }
    public static void RemoveJustMe(this IHTMLElement elem) { (elem as IHTMLDOMNode).removeNode(false); }
    /// <summary>
    /// Needs a parent element; the old element leaves the tree with its content.
    /// </summary>
    public static void ReplaceBy(this IHTMLElement elemOld, IHTMLElement elemNew) 
    { 
      (elemOld.parentElement as IHTMLDOMNode).replaceChild(elemNew as IHTMLDOMNode, elemOld as IHTMLDOMNode); 
    }
    public static IHTMLDOMNode PreviousSyblinkNode(this IHTMLElement elem) { return (elem as IHTMLDOMNode).PreviousSyblink(); }
    public static IHTMLDOMNode NextSyblinkNode(this IHTMLElement elem) { return (elem as IHTMLDOMNode).NextSyblink(); }
    public static IHTMLDOMNode PreviousNode(this IHTMLElement elem) { return (elem as IHTMLDOMNode).PreviousNode(); }
    public static IHTMLElement PreviousElement(this IHTMLElement elem) { return (elem as IHTMLDOMNode).PreviousElement(); }
    public static IHTMLDOMNode NextNode(this IHTMLElement elem) { return (elem as IHTMLDOMNode).NextNodeRightOrUp(); }
    public static IHTMLDOMTextNode NextTextNodeDeep(this IHTMLElement elem) { return (elem as IHTMLDOMNode).NextTextNodeDeep(); }
    /// <summary>
    /// Najde další sourozenecký element; textové a ostatní uzly přeskočí.
    /// </summary>
    public static IHTMLElement NextSiblinkElement(this IHTMLElement elem)
    {
      IHTMLDOMNode nodeRef = elem as IHTMLDOMNode;
      nodeRef = nodeRef.nextSibling;
      while (nodeRef != null)
      {
        if (nodeRef.GetNodeType() == DomNodeType.Element) return nodeRef as IHTMLElement;
        nodeRef = nodeRef.nextSibling;
      }
      return null;
    }
    /// <summary>
    /// Mirror of NextSiblinkElement that walks previousSibling and skips non-element nodes.
    /// </summary>
    public static IHTMLElement PreviousSyblinkElement(this IHTMLElement elem)
    {
      IHTMLDOMNode nodeRef = elem as IHTMLDOMNode;
      nodeRef = nodeRef.previousSibling;
      while (nodeRef != null)
      {
        if (nodeRef.GetNodeType() == DomNodeType.Element) return nodeRef as IHTMLElement;
        nodeRef = nodeRef.previousSibling;
      }
      return null;
    }

    public static bool IsBold(this IEnumerable<IHTMLElement> arrTxtElems)
    {
      // Weighs bold against plain by the non-white characters in each element's direct text nodes;
      // ties and an empty input give false. Example: bold elements with 12 characters against
      // plain ones with 5 give true.
      int nCntBold = 0;
      int nCntPlain = 0;
      foreach (IHTMLElement elemText in arrTxtElems)
      {
        if (elemText.IsBold()) nCntBold += elemText.NonWhiteKidCharCount(); else nCntPlain += elemText.NonWhiteKidCharCount();
      }
      return nCntBold > nCntPlain;
    }
    public static int NonWhiteKidCharCount(this IHTMLElement elem)
    {
      int nRet = 0;
      // Only direct text children count, and text inside child elements is left out; the
      // per-string count comes from the string overload of the same name.
      foreach (IHTMLDOMNode childNode in elem.ChildNodes())
      {
        var textNode = childNode as IHTMLDOMTextNode;
        if (textNode != null) nRet += textNode.data.NonWhiteKidCharCount();
      }
      return nRet;
    }

    /// <summary>
    /// Needs elemRef to have a parent element; elemNew becomes its previous sibling.
    /// </summary>
    public static void InsertMeBefore(this IHTMLElement elemNew, IHTMLElement elemRef)
    { 
      (elemRef.parentElement as IHTMLDOMNode).insertBefore(elemNew as IHTMLDOMNode, elemRef as IHTMLDOMNode); 
    }
    public static void InsertMeAfter(this IHTMLElement elemNew, IHTMLElement elemRef)
    {
      // Inserting before the reference and then swapping the two nodes puts elemNew after it: [R]
      // becomes [N, R] and then [R, N].
      elemNew.InsertMeBefore(elemRef);
      elemNew.Swap(elemRef);
    }
    public static void Swap(this IHTMLElement elemNewChild, IHTMLElement elemRefChild)
    {
      elemNewChild.AsNode().swapNode(elemRefChild.AsNode());
    }
    /// <summary>Vloží this před a okolo, takže vymezí stejně jako elemToBecomeChild</summary>
    public static void InsertAround(this IHTMLElement elemNewParent, IHTMLElement elemToBecomeChild)
    {
      // The new parent first takes the child's place, then the child is moved inside it, so the
      // new parent stands where the child stood.
      elemNewParent.InsertMeBefore(elemToBecomeChild);
      elemNewParent.AppendChild(elemToBecomeChild);
    }
    public static void OdstranEditovaciZadrhele(this IHTMLElement elemCurrent)
    {
      // Only the trailing br removal runs here.
      OdstranBrNaKonciHxNeboP(elemCurrent);
    }
    private static void OdstranNetucneStrongy(IHTMLElement elemCurrent)
    {
      // Strong elements whose inline style text contains 'font-weight: 400;' are turned into
      // spans, keeping their attributes and content.
      IHTMLElement[] arrStrongs = elemCurrent.AllKids().Where(a => a.IsTagName("strong")).ToArray();
      foreach (IHTMLElement strong in arrStrongs)
      {
        string strCssText = strong.style.cssText;
        if (strCssText == null) continue;
        if (strCssText.Contains("font-weight: 400;"))
        {
          IHTMLElement elemSpan = strong.ChangeElementType("span");
        }
      }
    }
    private static void OdstranVnoreneStrongy(IHTMLElement elemCurrent)
    {
      IHTMLElement[] arrStrongs = elemCurrent.AllKids().Where(a => a.IsTagName("strong")).ToArray();
      foreach (IHTMLElement strong in arrStrongs)
      {
        // Handles strong elements with exactly one child node. The 'mso-bidi-font-weight: normal;'
        // declaration is stripped from the inline style. If that single child is itself a strong
        // without meaningful attributes, the outer strong is unwrapped, leaving one strong.
        IHTMLDOMNode[] arrChildNodes = strong.ChildNodes().ToArray();
        if (arrChildNodes.Length != 1) continue;

        string strOuterHTML = strong.outerHTML;
        string strCssText = strong.style.cssText;
        string strFontWeight = strong.GetCurrentCssProperty(ECssPropertyType.FontWeight);
        if (strCssText.IsNotEmpty())
        {
          const string strMicFontWeightNormal = "mso-bidi-font-weight: normal;";
          if (strCssText.Contains(strMicFontWeightNormal))
          {
            strCssText = strCssText.Replace(strMicFontWeightNormal, "");
            strong.style.cssText = strCssText;
          }
        }
        IHTMLElement strongKid = arrChildNodes[0] as IHTMLElement; if (strongKid == null) continue; if (!strongKid.IsTagName("strong")) continue;

        if (strongKid.NemaAtributy()) strong.RemoveJustMe();
      }
    }
    private static bool NemaAtributy(this IHTMLElement elem)
    {
      var arrAttributes = elem.Attributes();
      // No attributes at all, or a single attribute whose value is 'inherit', counts as having
      // none.
      return arrAttributes.Length == 0 || (arrAttributes.Length == 1 && arrAttributes[0].Value == "inherit");
    }
    private static void OdstranPrazdneSpany(IHTMLElement elemCurrent)
    {
      // Spans without meaningful attributes are unwrapped, and their content stays.
      foreach (IHTMLElement spanKid in elemCurrent.AllKids().Where(a => a.IsTagName("span")).ToArray())
        if (spanKid.NemaAtributy()) spanKid.RemoveJustMe();
    }
    private static void OdstranBrNaKonciHxNeboP(this IHTMLElement elemCurrent)
    {
      foreach (IHTMLElement brKid in elemCurrent.AllKids().Where(a => a.IsTagName("br")).ToArray())
      {
        // A br is removed only when it is the last node of an h1 to h6, with no next sibling of
        // any kind, and its previous element sibling is not another br: '<h2>Title<br></h2>' loses
        // the br, while '<h2>a<br><br></h2>' keeps both.
        if (brKid.NextSyblinkNode() != null) continue;
        IHTMLElement elemParent = brKid.parentElement; if (elemParent == null) continue;
        IHTMLElement elemPrevious = brKid.PreviousSyblinkElement();
        if (elemPrevious != null && elemPrevious.IsTagName("br")) continue;
        switch (elemParent.tagName.ToLowerSafe())
        {
          case "h1":
          case "h2":
          case "h3":
          case "h4":
          case "h5":
          case "h6":
            brKid.Remove();
            break;
        }
      }
    }

        public static IHTMLElement GetNextElement(this IHTMLElement elemCurrent)
        {
            // The next element in document.all order, at sourceIndex plus one, which is the first
            // descendant if there is one; null after the last element.
            int nIndex = elemCurrent.sourceIndex + 1;
            IHTMLDocument2 doc = elemCurrent.Document();
            if (nIndex >= doc.all.length) return null;
      return doc.all.item(nIndex, nIndex) as IHTMLElement;
    }
    public static IEnumerable<IHTMLElement> Parents(this IHTMLElement elem)
    {
      // Yields only ancestors, from the parent up to the root; elem itself is left out, unlike
      // Ancestors.
      while (elem.parentElement != null)
      {
        yield return elem.parentElement;
        elem = elem.parentElement;
      }
    }
    public static IEnumerable<IHTMLElement> AllKidsAndSelf(this IHTMLElement elem)
    {
      yield return elem;
      foreach (IHTMLElement kid in elem.AllKids()) yield return kid;
    }
    public static IEnumerable<IHTMLElement> AllKids(this IHTMLElement elem)
    {
      // Element descendants in the order of the node walk; text and comment nodes are filtered
      // out.
      return elem.AsNode().AllKids().Where(a => a.GetNodeType() == DomNodeType.Element).Select(a=>a as IHTMLElement);
    }
    public static IEnumerable<IHTMLElement> AllKidsAndSelfOfType(this IHTMLElement elem, string strTagName)
    {
      // Yields elem itself first when its tag matches, then the matching descendants.
      if (elem.IsTagName(strTagName)) yield return elem;
      foreach (IHTMLElement kid in elem.AllKidsOfType(strTagName)) yield return kid;
    }
    public static IEnumerable<IHTMLElement> AllKidsOfType(this IHTMLElement elem, string strTagName)
    {
      return elem.AsNode().AllKids().Where(a => a.GetNodeType() == DomNodeType.Element).Select(a => a as IHTMLElement).Where(a => a.IsTagName(strTagName));
    }
    public static IEnumerable<IHTMLElement> GetAllParagraphSelfAndKids(this IHTMLElement elem)
    {
      return elem.AllKidsAndSelf().Where(a => a.IsParagraphType());
    }
  //==========================================================================================
    public static IEnumerable<IHTMLElement> Children            (this IHTMLElement elem)
    {
       // Direct element children only, read from the children collection.
       foreach (IHTMLElement child in elem.children as IHTMLElementCollection) yield return child;
    }
    public static IEnumerable<IHTMLElement> Ancestors(this IHTMLElement elem)
    {
      // Starts with elem itself, unlike Parents.
      while (elem != null)
      {
        yield return elem;
        elem = elem.parentElement;
      }
    }
    public static T AncestorOfType<T>(this IHTMLElement elem) where T : class
    {
      // Because Ancestors includes elem, elem itself is returned when it already implements T.
      return (elem.Ancestors().Select(a => a as T)).FirstOrDefault(a => a != null);
    }
    public static T AncestorOrSelfOfType<T>(this IHTMLElement elem) where T : class
    {
      if (elem == null) return null;
      T a = elem as T; if (a != null) return a;
      return elem.parentElement.AncestorOrSelfOfType<T>();
    }
    public static IHTMLElement AncestorOrSelfOfType(this IHTMLElement elem, string strName)
    {
      for (; elem != null ; elem = elem.parentElement)
      {
        if (elem.IsTagName(strName)) return elem;
      }
      return null;
    }
    /// <summary>
    /// True when every element lies inside or equals elemParent; an empty input gives true.
    /// </summary>
    public static bool IsParentOfAll(this IHTMLElement elemParent, IEnumerable<IHTMLElement> arrElems) { return arrElems.FirstOrDefault(a => !a.IsParentOrMe(elemParent)) == null; }
    public static bool IsChildOf(this IHTMLElement elem, IHTMLElement elemParent)
    {
      // Strictly inside: only elem's parents are compared with elemParent, by sourceIndex, never
      // elem itself.
      if (elem == null || elemParent == null || elem.parentElement == null) return false;
      if (elem.parentElement.sourceIndex == elemParent.sourceIndex) return true;
      return elem.parentElement.IsChildOf(elemParent);
    }
    public static bool IsParentOrMe(this IHTMLElement elem, IHTMLElement elemParent)
    {
      if (elem == null || elemParent == null) return false;
      // A negative sourceIndex gives false.
      if (elem.sourceIndex < 0) return false;
      if (elem.sourceIndex == elemParent.sourceIndex) return true;
      // Walks up through parentElement; the null check above ends the walk past the root.
      return elem.parentElement.IsParentOrMe(elemParent);
    }
    public static bool Overlaps(this IHTMLElement elemInner, IHTMLElement elemOuter)
    {
      // True when either element contains the other, or when both are the same.
      bool a = elemInner.IsParentOrMe(elemOuter);
      bool b = elemOuter.IsParentOrMe(elemInner);
      return a || b;
    }
    public static IEnumerable<IHTMLElement> GetSelfAndAncestors(this IHTMLElement elem)
    {
      for (; elem != null; elem = elem.parentElement)
      {
        yield return elem;
      }
    }
    public static IEnumerable<int> SourceIndexesOfAllKidsAndSelf(this IHTMLElement elem) { return elem.AllKidsAndSelf().Select(a => a.sourceIndex); }

    public static bool IsInRangePartially(this IHTMLElement elem, IHTMLTxtRange txtRange)
    {
      var pThisStart = elem.CreateMarkupPointerBeforeBegin();
      var pThisEnd = elem.CreateMarkupPointerAfterEnd();
      var doc = elem.Document();
      var pStart = txtRange.CreateMarkupAtBegin(doc);
      var pEnd = txtRange.CreateMarkupAtEnd(doc);

      // Partial overlap: the range starts no later than the element ends, and the element starts
      // no later than the range ends. IsLeftOfOrApproxTo is used, so positions it treats as
      // approximately equal also count.
      return pStart.IsLeftOfOrApproxTo(pThisEnd)
          && pThisStart.IsLeftOfOrApproxTo(pEnd);
    }
    public static bool IsInRangeFully(this IHTMLElement elem, IHTMLTxtRange txtRange)
    {
      var pThisStart = elem.CreateMarkupPointerBeforeBegin();
      var pThisEnd = elem.CreateMarkupPointerAfterEnd();
      var doc = elem.Document();
      var pStart = txtRange.CreateMarkupAtBegin(doc);
      var pEnd = txtRange.CreateMarkupAtEnd(doc);

      // Full containment: the range starts at or before the element's start and the element ends
      // at or before the range's end.
      return pStart.IsLeftOfOrApproxTo(pThisStart)
        && pThisEnd.IsLeftOfOrApproxTo(pEnd);
    }
    public static IHTMLTxtRange CreateTxtRange(this IHTMLElement elem)
    {
      if (elem == null) return null;
      // The new range is moved onto the element's outer boundaries; null when the pointers are not
      // positioned.
      var txtRange = elem.Document().CreateTxtRange();
      var pElemStart = elem.CreateMarkupPointerBeforeBegin();
      var pElemEnd = elem.CreateMarkupPointerAfterEnd();
      if (txtRange.MoveRangeToPointers(pElemStart, pElemEnd)) return txtRange;
      return null;
    }
    public static bool MoveRangeToPointers(this IHTMLTxtRange txtRange, IMarkupPointer2 pStart, IMarkupPointer2 pFinish)
    {
      // A null range, a null pointer or an unpositioned pointer gives false and leaves the range
      // untouched.
      if (txtRange == null) return false;
      if (pStart != null && pFinish != null)
      {
        if (pStart.IsPositioned() && pFinish.IsPositioned())
        {
          pStart.Document().AsMarkupServices().MoveRangeToPointers(pStart, pFinish, txtRange);
          return true;
        }
      }
      return false;
    }
    public static void InsertElementBetween(this IHTMLElement elem, IMarkupPointer2 begin, IMarkupPointer2 end)
    {
      // When begin equals end the element is inserted empty at that point; otherwise it wraps the
      // content between the pointers.
      IMarkupServices ms = begin.MarkupServices();
      ms.InsertElement(elem, begin, end);
    }
    public static IMarkupPointer2 CreateMarkupPointerBeforeBegin(this IHTMLElement elem)
    {
      var doc = elem.Document();
      var ret = doc.CreateMarkupPointer();
      ret.MoveAdjacentToElement(elem, _ELEMENT_ADJACENCY.ELEM_ADJ_BeforeBegin);
      return ret;
    }
    public static IMarkupPointer2 CreateMarkupPointerAfterBegin(this IHTMLElement elem)
    {
      var doc = elem.Document();
      var ret = doc.CreateMarkupPointer();
      ret.MoveAdjacentToElement(elem, _ELEMENT_ADJACENCY.ELEM_ADJ_AfterBegin);
      return ret;
    }
    public static IMarkupPointer2 CreateMarkupPointerAfterEnd(this IHTMLElement elem)
    {
      var doc = elem.Document();
      var ret = doc.CreateMarkupPointer();
      ret.MoveAdjacentToElement(elem, _ELEMENT_ADJACENCY.ELEM_ADJ_AfterEnd);
      return ret;
    }
    public static IMarkupPointer2 CreateMarkupPointerBeforeEnd(this IHTMLElement elem)
    {
      // Starting after the end, one step left should enter the element's scope and land just
      // before its end tag. If the step reports anything else, a debug assertion fires and the
      // after-end pointer is returned instead.
      IMarkupPointer2 pStart = elem.CreateMarkupPointerAfterEnd();
      IMarkupPointer2 pFinish = pStart.Clone();
      MovingData res = pFinish.LeftMove(1);
      if (res.ContextType == _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_EnterScope) return pFinish;
      Debug.Assert(false, "Chyba v CreateMarkupBeforeEnd");
      return pStart;
    }
    public static bool OverlapsApprox(this IHTMLElement elemInner, IMarkupPointer2 pBegin, IMarkupPointer2 pEnd)
    {
      var pInnerStart = elemInner.CreateMarkupPointerBeforeBegin();
      var pInnerEnd = elemInner.CreateMarkupPointerAfterEnd();
      // Overlap with a pointer span: the element starts at or before the span's end and ends at or
      // after its start.
      bool a = pInnerStart.IsLeftOfOrApproxTo(pEnd);
      bool b = pInnerEnd.IsRightOfOrApproxTo(pBegin);
      return a && b;
    }
    public static bool IsLeftOfOrApproxTo(this IHTMLElement elem, IMarkupPointer2 p)
    {
      // The element's end, not its start, is compared with p.
      IMarkupPointer2 pElem = elem.CreateMarkupPointerAfterEnd();
      return pElem.IsLeftOfOrApproxTo(p);
    }
    public static void NormalizeKidsAfterEdit(this IHTMLElement elem)
    {
      // Strongs are handled before spans, since NormalizeStrong can turn strongs into spans that
      // the span pass can then merge.
      elem.NormalizeStrongs();
      elem.NormalizeSpans();
    }
    private static void NormalizeStrongs(this IHTMLElement elem)
    {
      // Snapshot first, because normalization unwraps and retypes elements during the loop.
      IHTMLElement[] arrStrongs = elem.AllKidsAndSelfOfType("strong").ToArray();
      foreach (IHTMLElement strong in arrStrongs) strong.NormalizeStrong();
    }
    private static void NormalizeStrong(this IHTMLElement strong)
    {
      if (!strong.IsTagName("strong")) throw new ArgumentException();
      // An element at sourceIndex 0 is skipped.
      if (strong.sourceIndex == 0) return;
      IHTMLElement[] arrKids = strong.Children().Where(a => a.IsTagName("strong")).ToArray();
      foreach (IHTMLElement kid in arrKids)
      {
        // A nested strong with no inline style is simply unwrapped; one with inline style becomes
        // a span with font-weight bold, so its other styles survive.
        if (kid.style.cssText.IsEmpty()) kid.RemoveJustMe();
        else
        {
          IHTMLElement span = kid.ChangeElementType("span");
          span.SetCssProperty(ECssPropertyType.FontWeight, "bold");
        }
      }
      IHTMLElement[] arrKidSpans = strong.Children().Where(a => a.IsTagName("span")).ToArray();
      foreach (IHTMLElement kid in arrKidSpans)
      {
        // Direct child spans whose whole inline style is exactly 'font-weight: bold;' are
        // unwrapped inside a strong.
        if (kid.style.cssText == "font-weight: bold;") kid.RemoveJustMe();
      }
    }
    private static void NormalizeSpans(this IHTMLElement elem)
    {
      IHTMLElement[] arrSpans = elem.AllKidsAndSelfOfType("span").ToArray();
      foreach (IHTMLElement span in arrSpans) span.NormalizeSpan();
    }
    private static void NormalizeSpan(this IHTMLElement span)
    {
      if (!span.IsTagName("span")) throw new ArgumentException();
      // Spans at sourceIndex 0 or below are skipped.
      if (span.sourceIndex < 1) return;
      // Merges a following span with identical inline style text into this one: the children move
      // over, then the emptied next span is unwrapped. Only the very next node counts, so any text
      // or other element in between stops the merge.
      IHTMLDOMNode nodeNext = span.NextNode();
      if (nodeNext == null) return;
      IHTMLElement elemNext = nodeNext as IHTMLElement; if (elemNext == null) return;
      if (!elemNext.IsTagName("span")) return;

      if (span.style.cssText != elemNext.style.cssText) return;
      elemNext.MoveChildrenTo(span);
      elemNext.RemoveJustMe();
    }
    /// <summary>Nemůže  odstranit prvek, na který ukazuje kurzor  </summary>
    public static void NormalizeDOM(this IHTMLElement elem)
    {
      // The element containing the caret is looked up once and passed down the recursion; its
      // direct text nodes are neither removed nor merged. With no caret it is null and every
      // element is processed.
      IHTMLElement elemCaretInside = elem.Document()?.CaretMarkupPointer()?.ParentElement();
      elem.NormalizeChildrenNodesExInner(elemCaretInside);
    }


    private static void NormalizeChildrenNodesExInner(this IHTMLElement elem, IHTMLElement elemCaretInside)
    {
      if (elem == null) throw new ArgumentNullException();
      // Script content is never touched.
      if (elem.tagName.EqualsNoCase("script")) return;
      bool bNotContainTheCaret = elemCaretInside != elem;
      IHTMLDOMNode kid = (elem as IHTMLDOMNode).firstChild;
      // The next sibling is read before a node is removed, so the walk always goes on from a node
      // still in the tree.
      while (kid != null)
      {
        switch (kid.GetNodeType())
        {
          case DomNodeType.Element:
            // Element - oper. se synem
            (kid as IHTMLElement).NormalizeChildrenNodesExInner(elemCaretInside);
            kid = kid.nextSibling;
            break;
          case DomNodeType.Text:
            var textNode = kid as IHTMLDOMTextNode;
            IHTMLDOMNode nodeKid = kid;
            // Empty text nodes are dropped.
            if (textNode.data.IsEmpty() && bNotContainTheCaret)
            {
              kid = kid.nextSibling;
              nodeKid.Remove();
              break;
            }
            var textNodePrevious = kid.previousSibling as IHTMLDOMTextNode;
            // A text node that follows another text node is appended to it and removed, so 'a' and
            // 'b' become one node 'ab'; the merged node then has its whitespace normalized.
            if (textNodePrevious != null && bNotContainTheCaret)
            {
              textNodePrevious.data += textNode.data;
              kid = kid.nextSibling;
              nodeKid.Remove();
              textNodePrevious.NormalizeWhiteSpaces();
            }
            else
            {
              kid = kid.nextSibling;
              textNode.NormalizeWhiteSpaces();
            }
            break;
          case DomNodeType.Comment:
          default:
            kid = kid.nextSibling;
            break;
        }
      }
    } // NormalizeChildrenNodesExInner
    private static void NormalizeWhiteSpaces(this IHTMLDOMTextNode textNode)
    {
      string strText = textNode.data;
      if (strText.IsEmpty()) return;
      IHTMLDOMNode node = textNode as IHTMLDOMNode;
      // Runs of space, tab, CR or LF collapse to their first character, but the text is rewritten
      // only when two such characters are adjacent; e.g. 'a  \t b' becomes 'a b'.
      if (strText.Contains2Whitespaces()) strText = strText.RemoveMultiWhiteSpaces();
      // A leading white character is dropped when the node before is a block element (p, h1 to h6,
      // ul, ol, li), e.g. '\n text' after a p becomes 'text'.
      if (strText.FirstChar().IsWhiteToNormalize()) if (node.PreviousNode().IsSpecBlockTag()) strText = strText.TrimBeginChars(1);

      // The DOM is written only when the text changed; text left empty removes the node.
      if (textNode.data != strText)
      {
        if (strText.IsEmpty()) (textNode as IHTMLDOMNode).Remove(); // Nelze udělat innerText, protože editovaný text nemá značky <span>
        else textNode.data = strText;
      }
    }
    private static bool IsSpecBlockTag(this IHTMLDOMNode node)
    {
      if (node == null) return false;
      if (node.IsElement())
      {
        IHTMLElement elem = node as IHTMLElement;
        switch (elem.tagName.ToLowerSafe())
        {
          case "p": case "h1": case "h2": case "h3": case "h4": case "h5": case "h6":
          case "ul": case "ol": case "li":
            return true;
          default: return false;
        }
      }
      return false;
    }
    private static bool Contains2Whitespaces(this string strText)
    {
      // Only space, tab, CR and LF count; other whitespace, such as a non-breaking space, is kept
      // as it is.
      for (int n = 1; n < strText.Length; n++) if (strText[n - 1].IsWhiteToNormalize() && strText[n].IsWhiteToNormalize()) return true;
      return false;
    }
    private static bool IsWhiteToNormalize(this char c)
    {
      switch (c)
      {
        case ' ':
        case '\t':
        case '\n':
        case '\r': return true;
        default: return false;
      }
    }
    private static string RemoveMultiWhiteSpaces(this string strText)
    {
      TextBuilder builder = new TextBuilder(); bool bIsWhite = false;
      foreach (char c in strText)
      {
        if (c.IsWhiteToNormalize())
        {
          // Only the first white character of a run is kept, so '\r\n' becomes '\r'.
          if (!bIsWhite)
          {
            bIsWhite = true;
            builder.Append(c);
          }
          continue;
        }
        bIsWhite = false;
        builder.Append(c);
      }
      return builder.ToString(); 
    }

    public static IHTMLElement FindBestMatch(this IHTMLElement elem, System.Drawing.Point pointMouseInBrowser)
    {
      // Depth-first hit test: when the point lies inside elem, the children are searched in order
      // and the first match found is followed down, so the deepest hit wins. elem itself is
      // returned when no child matches, and null when the point lies outside.
      if (!elem.IsAtPoint(pointMouseInBrowser)) return null;

      foreach (IHTMLElement kid in elem.Children())
      {
        IHTMLElement elemRet = kid.FindBestMatch(pointMouseInBrowser); if (elemRet != null) return elemRet;
      }
      return elem;
    }
    public static bool IsAtPoint(this IHTMLElement elem, System.Drawing.Point pointMouseInBrowser)
    {
      IHTMLElement2 elem2 = elem as IHTMLElement2;
      if (elem2 == null) return false;
      // Bounds are inclusive on every side: with left 10 and right 50, both X = 10 and X = 50 hit.
      // The point must use the same client coordinates as getBoundingClientRect.
      IHTMLRect rect = elem2.getBoundingClientRect();
      return rect.left <= pointMouseInBrowser.X && pointMouseInBrowser.X <= rect.right
          && rect.top  <= pointMouseInBrowser.Y && pointMouseInBrowser.Y <= rect.bottom;
    }
    public static bool IsParagraphType(this IHTMLElement elem)
    {
      // Block-level set: p, h1 to h6, ul, ol and li.
      switch (elem.tagName.ToLowerSafe())
      {
        case "p": case "h1": case "h2": case "h3": case "h4": case "h5": case "h6":
        case "ul": case "ol": case "li":
          return true;
        default: return false;
      }
    }
    public static void Dump(this IHTMLElement elem, string strMessage)
    {
      // Writes to the debug output only; a null element prints nothing.
      if (elem == null) return;
      string strParent = elem.parentElement != null ? ", Parent: <" + elem.parentElement.tagName + ">" : ", Parent: null";
      Debug.WriteLine("");
      Debug.WriteLine("*** DUMP BEGIN IHTMLElement " + strMessage + " ***");
      Debug.WriteLine("Source index:" + elem.sourceIndex.ToString() + strParent);
      Debug.WriteLine("OuterHTML:" + elem.outerHTML);
      Debug.WriteLine("*** DUMP END IHTMLElement " + strMessage + " ***");
      Debug.WriteLine("");
    }
    public static IEnumerable<IHTMLElement> TextNodeContainers(this IHTMLElement elem)
    {
      foreach (var node in elem.AsNode().TextNodeContainers())
      {
        // Node containers that are not elements are skipped.
        if (node.IsElement()) yield return node as IHTMLElement;
      }
    }
    public static void Select(this IHTMLElement elem) { elem.CreateTxtRange().Select(); }
    public static bool IsStandardElement(this IHTMLElement elem)
    {
      // Generic and unknown tags give false and every other element counts as standard; the CSS
      // setters assert this.
      if (elem is mshtml.IHTMLGenericElement) return false;
      if (elem is mshtml.IHTMLUnknownElement) return false;
      return true;
    }
    public static void ClearText(this IHTMLElement elem)
    {
      // Recursively blanks the value of every non-element node, text and comments included, and
      // leaves elements and attributes in place.
      IHTMLDOMNode node = (elem as IHTMLDOMNode).firstChild;
      for (; node != null; node = node.nextSibling)
      {
        if (node.IsElement()) (node as IHTMLElement).ClearText();
        else node.nodeValue = "";
      }
    }
  }
}
