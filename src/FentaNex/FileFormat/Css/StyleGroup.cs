/*
 * Splits stylesheet text into rules at braces and adds one Style per "selector { declarations }"
 * block.
 */
using System;
using System.Collections.Generic;

namespace FentaNex.FileFormat.Css
{
    public class StyleGroup
    {
        public List<Style> Styles { get; } = new List<Style>();

        public StyleGroup()
        { 
        }

        public void LoadFromString(string strText)
        {
            int iSearch = 0;
            int iEnd = strText.Length;
            while (iSearch < iEnd)
            {
                int iSel = iSearch;
                iSearch = strText.IndexOf('{', iSearch);
                // Stopping at a missing brace drops any trailing text that is not a complete
                // block.
                if (iSearch < 0) return;
                int iSelEnd = iSearch;

                iSearch = strText.IndexOf('}', iSearch);
                if (iSearch < 0) return;
                int iPropEnd = iSearch;

                // The selector runs from just after the previous '}', so "a{x:y} b{z:w}" gives
                // "a", then " b" with its leading space.
                string strSelector = strText.Substring(iSel, iSelEnd-iSel);
                string strProperties = strText.Substring(iSelEnd+1, iPropEnd-iSelEnd-1);
                
                iSearch++;

                Style st = new Style();
                st.Load(strSelector, strProperties);
                Styles.Add(st);
            }
        }

        
    }

    
}
