/*
 * Holds one attribute as a name and a value, each a StringContent, and sets entity replacement on
 * both when a Parameter is built.
 */
namespace ME.Html
{
    /// <summary>
    /// attribute.
    /// </summary>
    public class Parameter
    {
        StringContent stcName;
        StringContent stcValue;

        /// <summary>Name</summary>
        public StringContent Name
        {
            get { return stcName; }
            set { stcName = value; }
        }

        /// <summary>Value of parameter.
        /// </summary>
        public StringContent Value
        {
            get { return stcValue; }
            set { stcValue = value; }
        }

        /// <summary>Cntor.</summary>
        public Parameter()
        {
            // The flag is set on the fields; a StringContent later assigned through Name or Value
            // brings its own setting.
            stcName.ReplaceEntities = true;
            stcValue.ReplaceEntities = true;
        }
    }
}
