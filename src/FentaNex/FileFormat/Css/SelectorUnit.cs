/*
 * Splits one comma-separated selector into its whitespace-separated parts, each kept as a
 * SelectorElement.
 */
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using FentaNex.Sys;
using FentaNex.Collections.Generic;

namespace FentaNex.FileFormat.Css
{
    [DebuggerDisplay("{DebugText}")]
    public class SelectorUnit
    {
        public string DebugText => Name;

        /// <summary>
        /// Parts are joined with ", " even though they came from whitespace, so "div p" reads as
        /// "div, p".
        /// </summary>
        public string Name => SelectorElements.Select(a => a.ElementText).JoinStrings(", ");

        public List<SelectorElement> SelectorElements { get; } = new List<SelectorElement>();

        public SelectorUnit()
        {
        }

        internal void Load(string strUnitText) 
        {

            // Load appends without clearing the list.
            string[] elemStrs = strUnitText.SplitByWhiteSpaces();
            foreach (string elemStr in elemStrs)
            {
                SelectorElement elem = new SelectorElement();
                elem.Load(elemStr);

                SelectorElements.Add(elem); 
            } 

        }


    }
}
