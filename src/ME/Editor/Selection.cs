/*
 * Works out which HTML elements the user is editing, from the browser document's current text or
 * control selection. When that is empty, it falls back to the last clicked element or the element
 * at the caret. The table, cell and paragraph queries are all built on SelectedElements.
 * ElemJustClicked lives only until CheckNewSelection runs and clears it. EnsureEditability moves
 * the caret into the first editable element when the current one is not editable.
 */
using FentaNex.Sys;
using mshtml;
using System;
using System.Collections.Generic;
using System.Linq;
using ME;
using FentaNex.FileFormat.Html;
using FentaNex.Collections.Generic;

namespace ME.Editor
{
    public class Selection
    {
        public WebEngine Engine { get; private set; }
        public IHTMLElement ElemLastContextClick { get; set; }
        /// <summary>
        /// Set from outside and read by ElementsFromElsewhere, where it takes priority over the
        /// caret whenever the text range holds no elements.
        /// </summary>
        public IHTMLElement ElemJustClicked { get; set; }
        public Selection(WebEngine engine)
        {
            this.Engine = engine;
            ElemLastContextClick = null;
            ElemJustClicked = null;
        }
        /// <summary>
        /// Clearing ElemJustClicked here stops a stale click from being reported once the selection
        /// really changes, and it happens before the edit buttons are refreshed.
        /// </summary>
        public void CheckNewSelection()
        {
            ElemJustClicked = null;

            Engine.UpdateEditButtons();
        }
        /// <summary>
        /// Removes from the selection any element that fails IsEditable, so callers can change the
        /// result without touching read-only parts.
        /// </summary>
        public List<IHTMLElement> GetSelElementsEditable(bool bExpandToWord = false)
        {
            IHTMLElement[] c = SelectedElements(bExpandToWord);
            return (from elem in c
                    where elem.IsEditable()
                    select elem).ToList();
        }

        public IEnumerable<IHTMLElement> SelectedElementsOfType(string strTagName)
        {
            return from a in SelectedElements() where a.IsTagName(strTagName) select a;
        }

        /// <summary>
        /// Every failure here, including a document not yet loaded, returns an empty array instead
        /// of throwing, so callers can always enumerate the result.
        /// </summary>
        public IHTMLElement[] SelectedElements(bool bExpandToWord = false)
        {
            try
            {
                ESelectionType selType = Engine.Browser.AxDoc.selection.Type();
                switch (selType)
                {
                    case ESelectionType.None:
                    // None, Text and any other selection type share the text-range path, and only
                    // Control selections take the control-range branch.
                    case ESelectionType.Text:
                    default:
                        IHTMLTxtRange txtRange = Engine.Browser.AxDoc.SelectedTxtRange();
                        IHTMLElement[] elements = txtRange.GetElements(bExpandToWord, Engine.Browser.AxDoc).ToArray();
                        if (elements.Length > 0) return elements;
                        // Reached when the text range yields no elements, for example a collapsed
                        // caret, so the lookup falls back to the clicked element or the element at
                        // the caret.
                        return ElementsFromElsewhere(bExpandToWord, txtRange).ToArray();
                    case ESelectionType.Control:
                        return GetControlRangeElements();
                }
            }
            catch (Exception)
            {
                return new IHTMLElement[0];
            }
        }
        private IHTMLElement[] GetControlRangeElements()
        {
            var elems = (Engine.Browser.AxDoc.selection.CreateControlRange().GetElements()).ToArray();
            // A control selection, such as a selected image or table, also counts the descendants
            // of each selected control as selected.
            return elems.GetElementsAndTheirChildren().ToArray();
        }
        private IEnumerable<IHTMLElement> ElementsFromElsewhere(bool bExpandToWord, IHTMLTxtRange txtRange)
        {
            if (ElemJustClicked != null) return new[] { ElemJustClicked };

            // let's look for a caret then
            if (txtRange != null && bExpandToWord) txtRange.ExpandToWord(Engine.Browser.AxDoc);
            // Handles a null range and a range whose text is empty the same way, and both mean no
            // real text is selected.
            if (txtRange == null || txtRange.text == null || txtRange.text.IsEmpty())
            {
                // if there is really no selection, try something like an elem with firebug-ish behavior
                IHTMLElement elemAtCaret = Engine.Browser.AxDoc.GetElementAtCaret();
                IHTMLElement clickedElem = Engine.Browser.AxDoc.GetClickedElemFromRange();
                // The clicked element replaces the caret element only when IsParentOrMe holds
                // between them, so a click on a wrapper takes precedence over a nested caret
                // position.
                if (clickedElem != null && clickedElem.IsParentOrMe(elemAtCaret)) elemAtCaret = clickedElem;

                // A non-editable element at the caret yields an empty array, not a read-only
                // element.
                if (elemAtCaret.IsEditable()) return new[] { elemAtCaret };
                return new IHTMLElement[0];
            }
            return txtRange.GetElements(bExpandToWord, Engine.Browser.AxDoc);
        }

        public IEnumerable<IHTMLElement> SelectedEditable(string strTagName)
        {
            return SelectedElements(true).EditableSurroundingElementsOfType(strTagName);
        }
        public IEnumerable<IHTMLTable> SelectedTables
        {
            get { return SelectedEditable("TABLE").Cast<IHTMLTable>(); }
        }
        public IEnumerable<IHTMLTableCell> SelectedCells
        {
            get { return SelectedEditable("TD").Cast<IHTMLTableCell>(); }
        }
        /// <summary>
        /// Parent tables go through UniqueSorted, so a table with several selected cells appears
        /// only once.
        /// </summary>
        public IEnumerable<IHTMLTable> SelectedCellsParentTables
        {
            get { return SelectedCells.ParentTables().Cast<IHTMLElement>().UniqueSorted().Cast<IHTMLTable>(); }
        }

        public IHTMLElement GetFirstSelectedElementOfType(string strTagName)
        {
            return (from elem in SelectedElements() where elem.IsTagName(strTagName) select elem).FirstOrDefault();
        }
        public IEnumerable<IHTMLElement> GetSelectedParagraphTypeElems()
        {
            IEnumerable<IHTMLElement> c = SelectedElements(true);
            return GetParagraphElements(c);
        }

        /// <summary>
        /// Maps each element to the paragraph-like block that contains it. Duplicates are removed
        /// by keying the set on sourceIndex, so two selected spans in one P yield that P once.
        /// </summary>
        public IEnumerable<IHTMLElement> GetParagraphElements(IEnumerable<IHTMLElement> arrInElems)
        {
            Mnozina<IHTMLElement> setElems = new Mnozina<IHTMLElement>(a => a.sourceIndex);
            string[] tags = { "P", "H1", "H2", "H3", "H4", "EM", "STRONG", "CITE", "LI", "TD" };
            foreach (IHTMLElement elem in arrInElems)
            {
                // The ancestor search stops at TABLE, so text inside a table maps to its LI, TD or
                // heading, not to a paragraph outside the table.
                IHTMLElement paraElem = elem.GetAncestorOrSelfOfTypesStopAt(tags, "TABLE");
                if (paraElem != null) { setElems.Add(paraElem); continue; }

                if (elem.IsTagName("TABLE")) { setElems.Add(elem); continue; }

                // Used for elements with no paragraph ancestor, such as a whole DIV, where only
                // the paragraph descendants that at least partly overlap the current text range
                // are kept.
                IHTMLTxtRange range = Engine.Browser.AxDoc.SelectedTxtRange();
                if (range != null)
                {
                    setElems.AddRange(elem.GetAllParagraphSelfAndKids().Where(a => a.IsInRangePartially(range)));
                }
            }
            IEnumerable<IHTMLElement> result = setElems.ToList(); return result;
        }

        public string GetSelectedText()
        {
            var txtRange = Engine.Browser.AxDoc.SelectedTxtRange();
            if (txtRange != null) return txtRange.text;
            return null;
        }

        public void RemoveFormatting()
        {
            // The whole loop is one undoable step, and each element's failure is swallowed so that
            // one element that cannot be changed does not stop the rest.
            Engine.TryUndoFun(() =>
            {
                foreach (var elem in SelectedElements(true))
                {
                    try
                    {
                        elem.RemoveFormatting();
                    }
                    catch (Exception) { }
                }
            });
        }
        public void EnsureEditability()
        {
            IHTMLTxtRange txtRange = Engine.Browser.AxDoc.SelectedTxtRange();
            if (txtRange != null)
            {
                // The caret is left alone when the element holding it is already editable.
                if (txtRange.parentElement().IsEditable()) return;
            }

            IHTMLElement firstElemEditable = Engine.Browser.AxDoc.Elements().FirstOrDefault(a => a.IsEditable());
            if (firstElemEditable != null)
            {
                // then select the beginning as we just tried to put text at the end of the doc
                txtRange = Engine.Browser.AxDoc.CreateTxtRange();
                txtRange.moveToElementText(firstElemEditable);
                // Moving the range's end to its own start collapses it to a caret at the very
                // beginning of the first editable element.
                txtRange.setEndPoint("EndToStart", txtRange);
                txtRange.select();
            }
        }
    }
}
