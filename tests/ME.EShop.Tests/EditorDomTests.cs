/*
 * Exercises the page editor's DOM helpers on HTMLDocumentClass documents built from strings. Each
 * test wraps body markup in a contenteditable div, finds elements by id, builds markup pointers by
 * right moves from an element's start, runs one helper, and compares outerHTML or text nodes. One
 * test instead parses a whole page with ME.Html.Doc and checks what EditableContent.GetDictOfAll
 * collects from it.
 */
using System.Linq;
using FentaNex.FileFormat.Html;
using mshtml;
using Xunit;

namespace ME.EShop.Tests
{
    /// <summary>
    /// The page editor's rules (008's helpers over the editing DOM), run over the MSHTML stand-in's
    /// document parsed from a page.
    /// </summary>
    public class EditorDomTests
    {
        /// <summary>
        /// Wrapping the body in a contenteditable div makes the content editable, which the
        /// selection and caret helpers work on.
        /// </summary>
        static IHTMLDocument2 Page(string body) =>
            new HTMLDocumentClass("<html><head><title>T</title></head><body><div contenteditable=\"true\">" + body + "</div></body></html>", "http://127.0.0.1/page");

        static IHTMLElement Elem(IHTMLDocument2 doc, string id) => ((IHTMLDocument3)doc).getElementById(id);

        /// <summary>A pointer in the element's content, moved right by the given steps.</summary>
        static IMarkupPointer2 In(IHTMLDocument2 doc, string id, params int[] steps)
        {
            // The pointer starts just inside the element's opening tag. Each step is a separate
            // RightMove, so a list such as 2, 1, 3 moves in stages into child content.
            IMarkupPointer2 ptr = doc.CreateMarkupPointer();
            ptr.MoveAdjacentToElement(Elem(doc, id), _ELEMENT_ADJACENCY.ELEM_ADJ_AfterBegin);
            foreach (int n in steps)
                ptr.RightMove(n);
            return ptr;
        }

        [Fact]
        public void Bold_SelectedWordGetsItsOwnBoldSpan_AndUnboldRetypesStrong()
        {
            IHTMLDocument2 doc = Page("<p id=\"p\">Hello world</p><p id=\"q\">a <strong>big</strong> tea</p>");
            // Offsets 6 to 11 span "world" in "Hello world".
            In(doc, "p", 6).SelectTo(In(doc, "p", 11));
            doc.SetBoldStatus_OfSelectedText(true);
            Assert.Equal("<p id=\"p\">Hello <span style=\"font-weight: bold;\">world</span></p>", Elem(doc, "p").outerHTML);

            // In "q", the steps 2, 1 and 2, 1, 3 bound "big" inside the strong element. The
            // expected output has no strong element: the word is retyped as a span with normal
            // weight.
            In(doc, "q", 2, 1).SelectTo(In(doc, "q", 2, 1, 3));
            doc.SetBoldStatus_OfSelectedText(false);
            Assert.Equal("<p id=\"q\">a <span style=\"font-weight: normal;\">big</span> tea</p>", Elem(doc, "q").outerHTML);
        }

        [Fact]
        public void Italic_WithOnlyTheCaretInAWord_TakesThatWord()
        {
            IHTMLDocument2 doc = Page("<p id=\"p\">Hello world again</p>");
            // Offset 8 falls inside "world". Selection type "None" shows that nothing is selected,
            // so the helper itself must widen to the word around the caret.
            In(doc, "p", 8).MoveCaretToMe(true);
            Assert.Equal("None", doc.selection.type);

            doc.InvertItalicStatus_OfSelectedText();

            Assert.Equal("<p id=\"p\">Hello <span style=\"font-style: italic;\">world</span> again</p>", Elem(doc, "p").outerHTML);
        }

        [Fact]
        public void PasteToSelection_PutsElementAtCaretInsideText_CaretAfterIt()
        {
            IHTMLDocument2 doc = Page("<p id=\"p\">Hello world</p>");
            // The caret sits at offset 6, just before "world". The image goes in there, and the
            // caret ends to its right.
            In(doc, "p", 6).MoveCaretToMe(true);
            Assert.Equal("P", doc.GetElementUnderCaret().tagName);
            IHTMLElement img = doc.createElement("img");
            img.setAttribute("src", "/img/cup.png");

            img.PasteToSelection(doc);

            Assert.Equal("<p id=\"p\">Hello <img src=\"/img/cup.png\">world</p>", Elem(doc, "p").outerHTML);
            Assert.Same(img, doc.CaretMarkupPointer().ElementOnLeft());
        }

        [Fact]
        public void MarkupPointer_RemovesWhitespaceOnLeft_ThenTypesIntoTheSameTextNode()
        {
            IHTMLDocument2 doc = Page("<p id=\"p\">ab   cd</p>");
            // "ab" plus three spaces is five steps, so the character on the left is a space. After
            // the spaces are removed, the text goes into the same text node, leaving a single
            // child.
            IMarkupPointer2 ptr = In(doc, "p", 5);
            Assert.Equal(' ', ptr.CharOnLeft());

            Assert.True(ptr.RemoveWhiteSpacesToLeft());
            ptr.InsertTextEx("XY");

            IHTMLDOMNode p = (IHTMLDOMNode)Elem(doc, "p");
            Assert.Equal("abXYcd", ((IHTMLDOMTextNode)p.firstChild).data);
            Assert.Single(p.ChildNodes());
            // The left character is now "Y", so there is no whitespace left to remove and the call
            // reports false.
            Assert.False(ptr.RemoveWhiteSpacesToLeft());
        }

        [Fact]
        public void NormalizeDOM_MergesAndCollapsesText_ExceptInTheElementHoldingTheCaret()
        {
            IHTMLDocument2 doc = Page("<p id=\"p\">one  two</p><p id=\"q\">three</p>");
            foreach (string id in new[] { "p", "q" })
            {
                // Each paragraph gets a " more" node and an empty node. "p" merges into one node
                // with the double space collapsed. "q" holds the caret, so its three nodes are
                // left alone.
                Elem(doc, id).AsNode().appendChild(doc.CreateTextNode(" more"));
                Elem(doc, id).AsNode().appendChild(doc.CreateTextNode(""));
            }
            In(doc, "q", 2).MoveCaretToMe(true);

            doc.NormalizeDOM(false);

            Assert.Equal(new[] { "one two more" }, Elem(doc, "p").AsNode().ChildNodes().Select(n => ((IHTMLDOMTextNode)n).data));
            Assert.Equal(3, Elem(doc, "q").AsNode().ChildNodes().Count());
        }

        /// <summary>
        /// What the editor saves from a page: each block with an EditableContentID, by ID; for
        /// export without the editing marks (contenteditable, _moz_*, fragment comments), words in
        /// the text kept; two of one ID differ when their HTML does.
        /// </summary>
        [Fact]
        public void EditableContents_OfAPage_ByID_TrashRemovedForExport()
        {
            var doc = ME.Html.Doc.CreateFromString("<html><body><h1>T</h1>"
                + "<div class=\"EditableContent\" id=\"EditableContent_4\" EditableContentID=\"4\" contenteditable=\"true\"><!--StartFragment--><p _moz_dirty=\"\">the contenteditable word</p></div>"
                + "<div EditableContentID=\"7\"><p>b</p></div></body></html>");

            // Blocks are keyed by their EditableContentID attribute, so the div without the class,
            // ID 7, is collected too.
            var dict = ME.EShop.DataEx.EditableContent.GetDictOfAll(doc, null, true);

            Assert.Equal(new[] { 4, 7 }, dict.Keys.OrderBy(k => k));
            // The exported HTML drops the contenteditable attribute, _moz_dirty and the fragment
            // comment but keeps the word "contenteditable" in the text. TempData still holds the
            // raw markup.
            Assert.Equal("<p>the contenteditable word</p>", dict[4].TextDataEx);
            Assert.Contains("_moz_dirty", dict[4].TempData);
            // the editor's change check: the same block with other HTML differs
            Assert.True(dict[4].Equals(new ME.EShop.DataEx.EditableContent(null) { ID = 4, TextDataEx = "<p>the contenteditable word</p>" }));
            Assert.False(dict[4].Equals(new ME.EShop.DataEx.EditableContent(null) { ID = 4, TextDataEx = "<p>other</p>" }));
        }

        [Fact]
        public void BoldWithNoSelectionOrCaret_DoesNothing()
        {
            IHTMLDocument2 doc = Page("<p id=\"p\">Hello world</p>");
            // No selection and no caret were set, so the markup must come back unchanged.
            doc.SetBoldStatus_OfSelectedText(true);
            Assert.Equal("<p id=\"p\">Hello world</p>", Elem(doc, "p").outerHTML);
        }

        [Fact]
        public void ImageSizedByAttributesOnly_GivesTheAttributeSize()
        {
            IHTMLDocument2 doc = Page("<img id=\"i\" src=\"a.png\" width=\"120\" height=\"80\">");
            // The image has no style size, so its pixel size comes from the width and height
            // attributes.
            Assert.Equal(new System.Drawing.Size(120, 80), ((IHTMLImgElement)Elem(doc, "i")).GetPixelSize());
        }
    }
}
