/*
 * Reports the common string form of all values passed to Register, or null once any two differ;
 * empty strings count as null.
 */
using System;

namespace FentaNex.FileFormat.Html
{
    /// <summary>
    /// Pro registrované hodnoty vrací společný jmenovatel, pokud je takový.
    /// </summary>
    internal class Determinator
    {
        private bool bUsed = false;
        public string Value = null;

        public void Register(object objValue)
        {
            string val = Convert.ToString(objValue);
            if (val == "")
                val = null;

            if (!bUsed)
            {
                Value = val;
                bUsed = true;
                return;
            }

            // For example, "a", "a" leaves "a", while "a", "b", "a" leaves null for good.
            if (Value != val)
                Value = null;
        }
    }
}
