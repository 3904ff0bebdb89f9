/*
 * Abstract base for the input form controls. It holds and writes the attributes those controls
 * share, and its factory maps an EType value to a concrete control. Subclasses add the type
 * attribute and their own value handling. SetValue lets a caller push a value without knowing the
 * concrete class.
 */
using FentaNex.Sys;
using System;
using FentaNex.Text;

namespace FentaNex.FileFormat.Html.CodeGen
{
	public abstract class INPUT : ElemBaseForBody
	{
		public enum EType
		{
			Button, Checkbox, Color, Date, Datetime_local, Email, File, Hidden, Image, Month
			, Number, PasswordNew, PasswordNew2, PasswordCheck, Radio, Range, Reset, Search, Submit, Tel, Text, Time, Url, Week, Textarea
		}

		/// <summary>
		/// Several enum values share a class: the three password kinds all give INPUT_Password, and
		/// Textarea gives a TEXTAREA rather than an input.
		/// </summary>
		public static INPUT CreateByType(EType typ, string strID)
		{
			switch (typ)
			{
				case EType.Text:
					return new INPUT_Text(strID);

				case EType.Tel:
					return new INPUT_Tel(strID);

				case EType.Email:
					return new INPUT_Email(strID);

				case EType.File:
					return new INPUT_File(strID);

				case EType.Checkbox:
					return new INPUT_Checkbox(strID);

				case EType.Number:
					return new INPUT_Number(strID);

				case EType.Radio:
					return new INPUT_Radio(strID);

				case EType.Textarea:
					return new TEXTAREA(strID);

				case EType.PasswordNew:
				case EType.PasswordNew2:
				case EType.PasswordCheck:
					return new INPUT_Password(strID);

				default:
					// Defined values without a case, such as Hidden or Submit, throw
					// NotImplementedException. Week and values outside the enum throw
					// ArgumentOutOfRangeException.
					if (System.Enum.IsDefined(typeof(EType), typ) && typ != EType.Week) throw new NotImplementedException($"Neimplementováno: {typ}");
					else throw new ArgumentOutOfRangeException();
			}
		}

		public abstract void SetValue(Object objValue);

		public Boolean? Autofocus { get; set; }

		public Boolean Disabled { get; set; }

		/// <summary>
		/// Defaults to true, which writes nothing; only false emits autocomplete="off".
		/// </summary>
		public Boolean Autocomplete { get; set; } = true;

		public Boolean? Readonly { get; set; }

		public String Name { get; set; }

		public String Pattern { get; set; }

		public String Placeholder { get; set; }

		public Int32? MaxLength { get; set; }

		public override String TagName { get { return "input"; } }

		protected override bool IsSimpleElement { get { return true; } }

		public INPUT(String strID) : base(strID)
		{
		}

		protected override void WriteAttributes(TextBuilder sb)
		{
			// Name is written ahead of the base attributes and the remaining ones after them,
			// which fixes the attribute order in the output.
			sb.HtmlAttrNN("name", Name);
			base.WriteAttributes(sb);

			sb.HtmlAttrNN("autocomplete", !Autocomplete ? "off" : null);

			sb.HtmlAttrNN("autofocus", Autofocus);
			sb.HtmlAttrNN("disabled", Disabled ? "disabled" : null);
			sb.HtmlAttrNN("maxlength", MaxLength);
			sb.HtmlAttrNN("pattern", Pattern);
			sb.HtmlAttrNN("placeholder", Placeholder);
			// Null and false both leave readonly out, unlike Autofocus, whose nullable value is
			// passed straight to HtmlAttrNN.
			if (Readonly.GetValueOrDefault()) 
				sb.HtmlAttrNN("readonly", "readonly");
		}
	}
}
