/*
 * Declares the kinds of nodes in an HTML tree and their shared contract. Each node knows its
 * parent Element, can clone itself and writes its own markup into a StringBuilder. The atomPrev
 * argument is threaded through by ref from one node to the next. A URL translation hook takes the
 * URL plus a context object.
 */
using System.Text;

namespace ME.Html
{
    public enum AtomTyp : int
    {
        TypElement = 0,
        TypData = 1,
        TypRemark = 2,
        TypDoctype = 3
    }

    public interface IAtom
    {
        AtomTyp Typ { get; }

        Element Parent { get; set; }

        // Warning: k vedeni jednotek atomu jsou zde pouzity ukazatele!
        void GetOuterHTML (int nNestedLevel, ref IAtom atomPrev, bool bGenerateDoctype, bool bModeExact, StringBuilder sb);

        IAtom CloneAtom ();
    }
}

namespace ME.Html.Interface
{
    public interface ITranslateURL
    {
        string Translate (string strURL, object obj);
    }
}
