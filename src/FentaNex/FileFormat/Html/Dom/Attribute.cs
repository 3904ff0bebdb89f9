/*
 * Holds one name/value attribute of an Element. It keeps a lowercased copy of the name alongside
 * it, and evaluates "<%" sections in the value through the owning element's Document.
 */
using FentaNex.Sys;
using System;

namespace FentaNex.FileFormat.Html.Dom
{
    public class Attribute
    {
        public Attribute(Element parent)
        {
            this.Parent = parent;
        }

        // --------------------------------------------------------------------------------
        //yh,1:1,Proměnné
        // --------------------------------------------------------------------------------

        private Element Parent { get; }

        private Document Document { get { return Parent?.Document; } }

        public string Name
        {
            get
            {
                return strName;
            }
            set
            {
                strName = value;
                // NameLower is refreshed on every Name assignment. Because NameLower also has a
                // public setter, assigning it directly breaks the pairing until Name is set again.
                NameLower = value.ToLowerSafe();
            }
        }
        public string NameLower { get; set; }

        public string Value { get; set; }

        /// <summary>
        /// Returns null for a null Value. Otherwise the Document's ComputeText evaluates the
        /// "&lt;%" sections. Document is read through Parent, so this needs a Parent whose Document
        /// is set.
        /// </summary>
        public string ValueComputed(NodeStatus status)
        {
            if (Value == null) return null;
            return this.Document.ComputeText(Value, status);
        }
        private string strName;

        public void Remove()
        {
            // Delegates to the parent by Name; with no parent this does nothing.
            Parent?.RemoveAttribute(this.Name);
        }
    }
}
