/*
 * Keeps a string plus a selection, given by FirstPos and Length, and lets a caller step through
 * the string. The caller alternately selects the next run of HTML whitespace and the next run of
 * other characters, can replace the current selection in place, and skips past it. Replacement
 * rebuilds Text and sets Length to the new text's length. A SkipSelection after SetSelection
 * therefore moves past what was inserted, not what was removed. HText.PrepareForMSIEEdit drives it
 * in that select, replace, skip order.
 */
using FentaNex.Sys;
using System.Diagnostics;

namespace FentaNex.FileFormat.Html.Dom
{
    public class TextParser
    {
        // ----------------------------------------------------------------------------
        //yh,1:1,Interní proměnné (properties).
        // ----------------------------------------------------------------------------

        public string              Text { get; private set; }
        public int                 FirstPos { get; set; }  // První znak vybraného bloku
        public int                 Length { get; set; }    // Délka vybraného textu
        // Vybraný text
        public string Selection
        {
            get
            {
                // Returns null when FirstPos lies outside the text, and an empty string when
                // Length is 0 at a valid position.
                if (FirstPos < 0 || FirstPos >= Text.Length)
                    return null;
                return Text.Substring(FirstPos, Length);
            }
        }

        // --------------------------------------------------------------------------------
        //yd,1:1,Interní proměnné (properties).
        // --------------------------------------------------------------------------------

        public bool IsAtBegin
        {
            get
            {
                return FirstPos == 0;
            }
        }

        public bool IsAtEnd
        {
            get
            {
                // True when the selection reaches the last character, for example Text "ab " with
                // FirstPos 2 and Length 1. Also true for an empty selection at the very end.
                return (FirstPos + Length) == Text.Length;
            }
        }

        // ----------------------------------------------------------------------------

        public TextParser(string strText)
        {
            this.Text = strText;
            FirstPos = 0;
            Length   = 0;
        }

        // ----------------------------------------------------------------------------
        //yy,1:1,UVEDENÉ FUNKCE V KOMENTÁŘI GLOBALNÍ METODY
        // ----------------------------------------------------------------------------

        public void SetSelection(string strNewSelectionText)
        {
            // The check runs only in debug builds; release builds replace the selection without
            // verifying it.
            Debug.Assert(IsSelectionActive);

            string strNewText = "";

            // Text is rebuilt as left part plus replacement plus right part. Example: "a   b" with
            // FirstPos 1, Length 3 and replacement " " gives "a b" with Length 1, and FirstPos
            // stays at 1.
            if (FirstPos > 0)
            {
                string strLeft = Text.Substring(0, FirstPos);

                strNewText += strLeft;
            }

            strNewText += strNewSelectionText;

            if ((FirstPos + Length) < Text.Length)
            {
                string strRight = Text.Substring(FirstPos + Length);

                strNewText += strRight;
            }

            Text   = strNewText;
            Length = strNewSelectionText.Length;
        }

        // ----------------------------------------------------------------------------
        //yr,1:1,UVEDENÉ FUNKCE V KOMENTÁŘI GLOBALNÍ METODY
        // ----------------------------------------------------------------------------

        public void SkipSelection()
        {
            // With Length 0 the position does not move.
            FirstPos += Length;
        }

        // ----------------------------------------------------------------------------
        //ya,1:1,INTERNAL: Správná, platná extrakce
        // ----------------------------------------------------------------------------

        public bool IsSelectionActive
        {
            get
            {
                // Active means a non-empty selection that starts inside the text; the end of the
                // selection is not checked against Text.Length.
                if (FirstPos < 0) return false;
                if (FirstPos >= Text.Length) return false;
                if (Length <= 0) return false;

                return true;
            }
        }

        // ----------------------------------------------------------------------------
        //ym,1:1,MCN:hledá white-space [mark capture next current]
        // ----------------------------------------------------------------------------

        public bool SelectNextWhiteSpaces()
        {
            // Najít 1. WS
            while (FirstPos < Text.Length)
            {
                // Scanning starts at FirstPos itself, so a whitespace character there begins the
                // run. FirstPos moves to the run's start, which leaves the skipped characters
                // behind the selection.
                char ch = Text[FirstPos];

                if (ch.IsWhiteSpaceHtml()) break;
                FirstPos++;
            }

            // Všechno prošmýdlováno - konec
            if (FirstPos >= Text.Length)
            {
                // No run was found: FirstPos ends at Text.Length and the selection is emptied, so
                // IsAtEnd is true and IsSelectionActive is false.
                Length = 0;
                return false;
            }

            // ----------------------------------------------------------------------------

            int n = FirstPos;

            while (n < Text.Length)
            {
                char ch = Text[n];
                if (!ch.IsWhiteSpaceHtml()) break;
                n++;
            }

            // Length counts the whole run. Example: "ab \t c" searched from FirstPos 0 gives
            // FirstPos 2 and Length 3.
            int nWSCount = n - FirstPos;
            Length = nWSCount;

            return true;
        }

        // ----------------------------------------------------------------------------
        //ye,1:1,METODA:hledá NE-white-space [mark capture next current]
        // ----------------------------------------------------------------------------

        public bool SelectNextNonWhiteSpaces()
        {
            // Najít 1. NE-WS
            while (FirstPos < Text.Length)
            {
                // Same scan as SelectNextWhiteSpaces with the tests swapped: skip whitespace, then
                // select up to the next whitespace or the end.
                char ch = Text[FirstPos];
                if (!ch.IsWhiteSpaceHtml()) break;

                FirstPos++;
            }

            // Všechno prošmýdlováno - konec
            if (FirstPos >= Text.Length)
            {
                // Only whitespace remained: FirstPos is at Text.Length with an empty selection,
                // which tells PrepareForMSIEEdit to stop.
                Length = 0;
                return false;
            }

            // ----------------------------------------------------------------------------

            int n = FirstPos;

            while (n < Text.Length)
            {
                char ch = Text[n];
                if (ch.IsWhiteSpaceHtml()) break;
                n++;
            }

            // Example: "  xy z" searched from FirstPos 0 gives FirstPos 2 and Length 2.
            int nWSCount = n - FirstPos;
            Length = nWSCount;

            return true;
        }
    }
}
