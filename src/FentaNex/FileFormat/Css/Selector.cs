/*
 * Parses a selector list: Load splits the text at commas and builds one SelectorUnit per part, so
 * "h1, div p" gives two units.
 */
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using FentaNex.Sys;
using FentaNex.Collections.Generic;

namespace FentaNex.FileFormat.Css
{
    [DebuggerDisplay("{DebugText}")]
    public class Selector
    {
        public string DebugText => SelectorUnits.Select(a => a.DebugText).JoinStrings(", ");

        public List<SelectorUnit> SelectorUnits { get; } = new List<SelectorUnit>();

        public Selector()
        { }

        public void Load(string strText)
        {
            

            // Load appends to SelectorUnits without clearing, so calling it twice keeps the
            // earlier units.
            string[] sectionStrs = strText.SplitToSectionsTrim(",");
            foreach (string sectStr in sectionStrs)
            {
                SelectorUnit unit = new SelectorUnit();
                unit.Load(sectStr);
                SelectorUnits.Add(unit);

            }


        }
    }
}
