#region Using directives

using System;
using System.Text;

#endregion

namespace ME.Html
{
    /// <summary>
    /// Doctype element.
    /// </summary>
    public class Doctype : IAtom
    {
        /// <summary>
        /// OuterHTML is whole text of DocTypeis.
        /// </summary>
        string OuterHTML { get; }

        /// <summary>
        /// Type of this atom.
        /// </summary>
        public AtomTyp Typ
        {
            get { return AtomTyp.TypDoctype; }
        }

        /// <summary>
        /// Parent of this atom is <u>very</u>bad nomenclature
        /// </summary>
        public Element Parent
        {
            get { return elemParent; }
            set { elemParent = value; }
        }
        private Element elemParent = null;

        /// <summary>
        /// Creates doctype.
        /// </summary>
        /// <param name="strHTML"></param>
        public Doctype(string strHTML)
        {
            OuterHTML = strHTML;
        }

        /// <summary>
        /// Creates copy of this object.
        /// </summary>
        public IAtom CloneAtom()
        {
            // The clone gets the same text and points to the same parent as this item, and the
            // parent itself is not changed here.
            Doctype elemClone = new Doctype(OuterHTML);
            elemClone.elemParent = elemParent;
            return elemClone;
        }

        /// <summary>
        /// Composes text representation of element.
        /// </summary>
        /// <param name="nNestedLevel">Nesting level.</param>
        /// <param name="atomPrev">Previous atom. If currently generated atom is element, this param tells previous atom. Can be null for first atom</param>
        /// <param name="bGenerateDoctype">Will DOCTYPE be also generated? Applies only for root element.</param>
        /// <param name="bModeExact">Is generation done for view mode, or it should restore exactly read input?</param>
        /// <param name="sb">Place for output.</param>
        public void GetOuterHTML(int nNestedLevel, ref IAtom atomPrev, bool bGenerateDoctype, bool bModeExact, StringBuilder sb)
        {
            // Output is written only when the caller asks for the doctype. Nesting level, previous
            // atom and exact mode have no effect here.
            if (bGenerateDoctype)
            {
                sb.Append(OuterHTML);
                // A line break is added unless the text already ends in CR or LF. Whatever follows
                // then starts on its own line without a doubled break.
                if (! OuterHTML.EndsWith("\r") && ! OuterHTML.EndsWith("\n"))
                    sb.Append("\r\n");
            }
        }
    }
}
