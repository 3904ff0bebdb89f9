/*
 * Holds the raw text of one whitespace-separated part of a selector unit, set through Load.
 */
using FentaNex.Sys;
using System.Diagnostics;

namespace FentaNex.FileFormat.Css
{
    [DebuggerDisplay("{ElementText}")]
    public class SelectorElement
    {
        public string ElementText { get; private set; }

        internal void Load(string strElementText) 
        {
            this.ElementText = strElementText;
        }
    }
}
