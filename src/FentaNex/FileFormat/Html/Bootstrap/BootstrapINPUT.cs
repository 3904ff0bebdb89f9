/*
 * Describes a Bootstrap form input as a set of settable properties and turns it into an INPUT
 * element. Two static methods convert between four fixed type strings and INPUT.EType, in both
 * directions, and throw NotImplementedException on anything else. CreateINPUT makes the element
 * with INPUT.CreateByType, then copies value, name, placeholder, max length and custom attributes
 * onto it. It always puts "form-control" first in the class list.
 */
using FentaNex.Collections.Generic;
using FentaNex.FileFormat.Html.CodeGen;
using FentaNex.Sys;
using System;

namespace FentaNex.FileFormat.Html.Bootstrap
{
    public class BootstrapINPUT
    {
        public const string TYPE_TEXT = "Text";
        public const string TYPE_EMAIL = "Email";
        public const string TYPE_TELEPHONE = "Telephone";
        public const string TYPE_TEXTAREA = "TextArea";

        public string ID { get; set; }

        public string Name { get; set; }
        public string Class { get; set; }
        public string Value { get; set; }

        public INPUT.EType Type { get; set; }

        public int? MaxLength { get; set; }

        public string Placeholder { get; set; }

        public int? TextAreaRows { get; set; }
        public int? TextAreaCols { get; set; }

        
        /// <summary>
        /// The string switch is exact and case sensitive, so "text", an unlisted name or null all
        /// fall through to the exception below.
        /// </summary>
        public static INPUT.EType GetInputType(string strType)
        {
            switch (strType)
            {
                case TYPE_TEXT: return INPUT.EType.Text;
                case TYPE_EMAIL: return INPUT.EType.Email;
                case TYPE_TELEPHONE: return INPUT.EType.Tel;
                case TYPE_TEXTAREA: return INPUT.EType.Textarea;
            }

            throw new NotImplementedException("Unknown input type: " + strType);
        }

        public static string GetInputTypeString(INPUT.EType type)
        {
            switch (type)
            {
                case INPUT.EType.Text: return TYPE_TEXT;
                case INPUT.EType.Email: return TYPE_EMAIL;
                case INPUT.EType.Tel: return TYPE_TELEPHONE;
                case INPUT.EType.Textarea: return TYPE_TEXTAREA;

                // Any EType member other than these four ends here, so a type built by
                // GetInputType always round-trips, but other enum values do not.
                default: throw new NotImplementedException(string.Format("Neimplementovaný typ inputu: {0}", type));
            }

        }

        public INPUT CreateINPUT()
        {
            string myClass = "form-control".HtmlAddClass(this.Class);

            INPUT inpt = INPUT.CreateByType(this.Type, this.ID);
            inpt.SetValue(this.Value);
            inpt.Name = this.Name;
            inpt.Class = myClass;
            inpt.Placeholder = this.Placeholder;
            inpt.MaxLength = this.MaxLength;
            inpt.CustomAttributes = this.CustomAttributes;

            return inpt;
        }

        /// <summary>
        /// Starts as an empty dictionary, so CreateINPUT passes a non-null value unless a caller
        /// sets it to null.
        /// </summary>
        public SafeDictionary<string, string> CustomAttributes { get; set; } = new SafeDictionary<string, string>();
    }
}
