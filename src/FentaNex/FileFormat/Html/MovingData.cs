/*
 * Tracks one MSHTML markup pointer walking through a document, together with a clone of where it
 * started. Right and Left call the pointer's own right or left with the current Move flag and
 * character limit, then store the returned context type, element, character count and text here
 * for the caller to read. LeftPtr and RightPtr pick whichever of the two pointers lies further
 * left or right and set its gravity to match.
 */
using System;
using mshtml;
using FentaNex.Collections.Generic;

namespace FentaNex.FileFormat.Html
{
    [System.Diagnostics.DebuggerDisplay("{DebugText}")]
    public class MovingData
    {
        public IMarkupPointer2 Markup { get; private set; }
        /// <summary>
        /// Cloned in the constructor, so it keeps the starting point while Markup moves.
        /// </summary>
        public IMarkupPointer2 MarkupOriginal { get; private set; }

        /// <summary>
        /// muze byt null!
        ///  jen pokud count=1 !!!!!!!!!!!
        /// </summary>
        public IHTMLElement Element { get; internal set; }

        public _MARKUP_CONTEXT_TYPE ContextType { get;  internal set; }

        public string Text { get; internal set; }

        public int CountChars { get;  internal set; }

        /// <summary>
        /// Passed as the pointer's move flag: nonzero advances Markup, zero only reports what lies
        /// next to it.
        /// </summary>
        public int Move { get; internal set; }


        string DebugText
        {
            get
            {
                switch (this.ContextType)
                {
                    case _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_Text:
                        return "CONTEXT_TYPE_Text: '" + this.Text + "'";
                    case _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_EnterScope:
                        return "CONTEXT_TYPE_EnterScope: '" + Element.outerHTML + "'";
                    case _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_ExitScope:
                        return "CONTEXT_TYPE_ExitScope: '" + Element.outerHTML + "'";
                    case _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_None:
                        return "CONTEXT_TYPE_None";
                    case _MARKUP_CONTEXT_TYPE.CONTEXT_TYPE_NoScope:
                        return "CONTEXT_TYPE_NoScope";
                    default:
                        return "Neznámý stav";
                }
            }
        }

        public IMarkupPointer2 LeftPtr 
        {

            get
            {
                // When both pointers sit at the same place, MarkupOriginal is the one returned;
                // RightPtr behaves the same way.
                if (Markup.IsLeftOf(MarkupOriginal))
                    return Markup.SetGravityLeft();
                else
                    return MarkupOriginal.SetGravityLeft();
            } 
        }

        public IMarkupPointer2 RightPtr 
        {
            get
            {
                if (Markup.IsRightOf(MarkupOriginal))
                    return Markup.SetGravityRight();
                else
                    return MarkupOriginal.SetGravityRight();
            } 
        }

        internal MovingData(IMarkupPointer2 markup)
        {
            // Starting at one makes the first Right or Left read at most one character of a text
            // run.
            this.CountChars = 1;
            this.Move = 1;
            Markup = markup;
            MarkupOriginal = markup.Clone();
        }

        internal void Right()
        {
            // At least one slot is needed so that buffer[0] exists to pass; pcch carries the
            // character limit in and the count actually written back out.
            int count = Math.Max(CountChars, 1);
            ushort[] buffer = new ushort[count];
            int pcch = CountChars;
            Markup.right(Move, out _MARKUP_CONTEXT_TYPE chContext, out IHTMLElement pElement, ref pcch, out buffer[0]);
            this.ContextType = chContext;
            this.Element = pElement;
            // The returned count becomes the limit for the next call.
            this.CountChars = pcch;
            this.Text = buffer.UShortToString(CountChars);
        }

        internal void Left()
        {
            int count = Math.Max(CountChars, 1);
            ushort[] buffer = new ushort[count];
            int pcch = CountChars;
            Markup.left(Move, out _MARKUP_CONTEXT_TYPE chContext, out IHTMLElement pElement, ref pcch, out buffer[0]);
            this.ContextType = chContext;
            this.Element = pElement;
            this.CountChars = pcch;
            this.Text = buffer.UShortToString(CountChars);
        }

        internal void Left(int nMaxCount)
        {
            // The buffer holds at least nMaxCount characters, while the limit passed in stays
            // CountChars.
            int count = Math.Max(CountChars, nMaxCount);
            ushort[] buffer = new ushort[count];
            int pcch = CountChars;
            Markup.left(Move, out _MARKUP_CONTEXT_TYPE chContext, out IHTMLElement pElement, ref pcch, out buffer[0]);
            this.ContextType = chContext;
            this.Element = pElement;
            this.CountChars = pcch;
            this.Text = buffer.UShortToString(CountChars);
        }
    }

}
