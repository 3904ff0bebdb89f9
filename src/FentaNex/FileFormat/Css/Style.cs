/*
 * Represents one CSS rule: Load parses the selector text into a Selector and the declaration text
 * into a lowercase-keyed property dictionary, which Color reads through PropertyParser.
 */
using System.Linq;
using System.Diagnostics;
using FentaNex.Collections.Generic;
using System.Drawing;
using FentaNex.Sys;

namespace FentaNex.FileFormat.Css
{
    [DebuggerDisplay("{DebuggerText}")]
    public class Style
    {
        public Selector Selector { get; private set; }
        public SafeDictionary<string, string> Properties { get; private set; } = new SafeDictionary<string, string>();

        public Color? Color
        {
            get
            { return PropertyParser.ParseColor(Properties["color"]); }
        }


        public string DebuggerText => Selector?.DebugText + " {" + Properties.Select(kv => kv.Key + ": " + kv.Value).JoinStrings(";") + "}";

     
        public Style()
        {
          
           
        }

        public void Load(string strSelector, string strProperties)
        { 
            Selector = new Selector();
            Selector.Load(strSelector);

            // A fresh dictionary per Load means a second Load replaces the earlier properties
            // rather than merging with them.
            Properties = new SafeDictionary<string, string>();

            string[] propStrs = strProperties.SplitToSectionsTrim(";");
            foreach (string propStr in propStrs)
            {
                string[] nameVal = propStr.SplitToSectionsTrim(":");
                // A declaration with no colon, or with more than one, as in a URL value, is
                // skipped.
                if (nameVal.Length != 2) 
                {
                    Debug.WriteLine("*** ERR CSS PROPERTY: " + propStr);
                    continue;
                }

                string strName = nameVal[0].ToLowerSafe();
                string strValue = nameVal[1];

                // Names may hold only letters and hyphens, so "margin-top" is kept and
                // "-webkit-x2" is dropped.
                if (strName.Any(a => !a.IsLetter() && a != '-'))
                {
                    Debug.WriteLine("*** ERR CSS PROPERTY NAME: " + propStr);
                    continue;
                }

                // A repeated name overwrites the earlier value.
                Properties[strName] = strValue;

            }
        }

    }
}
