// Stands in for MSHTML's interop interfaces (Microsoft.mshtml, Internet Explorer's editing DOM),
// which can't be had here: markup services and pointers, display pointers and the caret, with only
// the members that the program's files call, in the interop assembly's shapes (HRESULT methods as
// void with out parameters, BOOL as int).

namespace mshtml
{
    public interface IMarkupServices
    {
        void CreateMarkupPointer(out IMarkupPointer ppPointer);
        void InsertElement(IHTMLElement pElementInsert, IMarkupPointer pPointerStart, IMarkupPointer pPointerFinish);
        void remove(IMarkupPointer pPointerStart, IMarkupPointer pPointerFinish);
        void MovePointersToRange(IHTMLTxtRange pIRange, IMarkupPointer pPointerStart, IMarkupPointer pPointerFinish);
        void MoveRangeToPointers(IMarkupPointer pPointerStart, IMarkupPointer pPointerFinish, IHTMLTxtRange pIRange);
    }

    public interface IMarkupContainer
    {
    }

    public interface IMarkupContainer2 : IMarkupContainer
    {
    }

    public interface IMarkupPointer
    {
        void OwningDoc(out IHTMLDocument2 ppDoc);
        void SetGravity(_POINTER_GRAVITY Gravity);
        void Cling(out int pfCling);
        void SetCling(int fCLing);
        void IsPositioned(out int pfPositioned);
        void MoveAdjacentToElement(IHTMLElement pElement, _ELEMENT_ADJACENCY eAdj);
        void MoveToPointer(IMarkupPointer pPointer);
        void left(int fMove, out _MARKUP_CONTEXT_TYPE pContext, out IHTMLElement ppElement, ref int pcch, out ushort pchText);
        void right(int fMove, out _MARKUP_CONTEXT_TYPE pContext, out IHTMLElement ppElement, ref int pcch, out ushort pchText);
        void CurrentScope(out IHTMLElement ppElemCurrent);
        void IsLeftOf(IMarkupPointer pPointerThat, out int pfResult);
        void IsLeftOfOrEqualTo(IMarkupPointer pPointerThat, out int pfResult);
        void IsRightOf(IMarkupPointer pPointerThat, out int pfResult);
        void IsRightOfOrEqualTo(IMarkupPointer pPointerThat, out int pfResult);
        void IsEqualTo(IMarkupPointer pPointerThat, out int pfAreEqual);
    }

    public interface IMarkupPointer2 : IMarkupPointer
    {
        void GetMarkupPosition(out int plMP);
        void MoveToMarkupPosition(IMarkupContainer pContainer, int lMP);
    }

    public interface IDisplayServices
    {
        void CreateDisplayPointer(out IDisplayPointer ppDispPointer);
        void GetCaret(out IHTMLCaret ppCaret);
    }

    public interface IDisplayPointer
    {
        void moveToPoint(tagPOINT ptPoint, _COORD_SYSTEM eCoordSystem, IHTMLElement pElementContext, uint dwHitTestOptions, out uint pdwHitTestResults);
        void MoveToMarkupPointer(IMarkupPointer pMarkupPointer, IDisplayPointer pDispLineContext);
    }

    public interface IHTMLCaret
    {
        void MoveCaretToPointer(IDisplayPointer pDispPointer, int fScrollIntoView, _CARET_DIRECTION eDir);
        void MoveMarkupPointerToCaret(IMarkupPointer pIMarkupPointer);
        void IsVisible(out int pIsVisible);
        void Show(int fScrollIntoView);
        void GetLocation(out tagPOINT pPoint, int fTranslate);
    }

    public enum _MARKUP_CONTEXT_TYPE
    {
        CONTEXT_TYPE_None = 0,
        CONTEXT_TYPE_Text = 1,
        CONTEXT_TYPE_EnterScope = 2,
        CONTEXT_TYPE_ExitScope = 3,
        CONTEXT_TYPE_NoScope = 4
    }

    public enum _POINTER_GRAVITY
    {
        POINTER_GRAVITY_Left = 0,
        POINTER_GRAVITY_Right = 1
    }

    /// <summary>
    /// MSHTML's ELEMENT_ADJACENCY also has ELEM_ADJ_BeforeEnd, with value 2, which this stub does
    /// not declare; the three members here keep MSHTML's values.
    /// </summary>
    public enum _ELEMENT_ADJACENCY
    {
        ELEM_ADJ_BeforeBegin = 0,
        ELEM_ADJ_AfterBegin = 1,
        ELEM_ADJ_AfterEnd = 3
    }

    /// <summary>
    /// MSHTML's caret directions also include CARET_DIRECTION_INVALID (0) and
    /// CARET_DIRECTION_BACKWARD (2), which are not declared here.
    /// </summary>
    public enum _CARET_DIRECTION
    {
        CARET_DIRECTION_SAME = 1,
        CARET_DIRECTION_FORWARD = 3
    }

    public enum _COORD_SYSTEM
    {
        COORD_SYSTEM_CONTENT = 3
    }

    public struct tagPOINT
    {
        public int x;
        public int y;
    }
}
