/*
 * Extends the generic element for a select tag with read-only views of its option children. Each
 * view calls GetElementsOfType("option") afresh, so it reflects the current tree and nothing is
 * cached. When no option is marked selected, the selection falls back to the first option.
 */
using System.Collections;

namespace ME.Html;

public class SelectElement : Element
{
    public SelectElement(Element? elemParent, Doc doc) : base("select", elemParent, doc)
    {
    }

    #region Vlastnosti

    /// <summary>
    /// Holds each option's inner text, in the order GetElementsOfType returns the options.
    /// </summary>
    public string[] OptionNames
    {
        get
        {
            ArrayList arr;
            arr = new();

            Element[] arrElems = GetElementsOfType("option");
            foreach (Element elem in arrElems)
                arr.Add(elem.InnerText);

            return ((string[])arr.ToArray(typeof(string)));
        }        // get
    }

    public string[] OptionTexts
    {
        get
        {
            ArrayList arr;
            arr = new();

            Element[] arrElems = GetElementsOfType("option");
            foreach (Element elem in arrElems)
                arr.Add(elem.InnerText);

            return ((string[])arr.ToArray(typeof(string)));
        }
    }

    /// <summary>
    /// Returns the value attribute of the first option that carries a selected attribute, whatever
    /// that attribute's own value is. With none marked it returns the first option's value, and
    /// null when there are no options.
    /// </summary>
    public string? SelectedValue
    {
        get
        {
            Element[] arr = GetElementsOfType("option");
            foreach (Element elem in arr)
            {
                if (elem.HasAttribute("selected"))
                    return elem["value"];
            }

            if (arr.Length > 0)
                return arr[0]["value"];
            else
                return null;
        }        // get
    }

    public string? SelectedText
    {
        get
        {
            Element[] arr = GetElementsOfType("option");
            foreach (Element elem in arr)
            {
                if (elem.HasAttribute("selected"))
                    return elem.InnerText;
            }

            if (arr.Length > 0)
                return arr[0].InnerText;
            else
                return null;
        }        // get
    }

    #endregion

    /// <summary>
    /// Finds an option by exact, case-sensitive inner text and returns the value of the first
    /// match, or null when none matches.
    /// </summary>
    public string? GetOptionValue(string strName)
    {
        Element[] arr = GetElementsOfType("option");
        foreach (Element elem in arr)
        {
            if (elem.InnerText == strName)
                return elem["value"];
        }

        return null;
    }
}
