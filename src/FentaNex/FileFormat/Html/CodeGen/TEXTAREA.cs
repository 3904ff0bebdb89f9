using FentaNex.FileFormat.Html.Enum;
using FentaNex.Sys;
using FentaNex.Text;
using System;

namespace FentaNex.FileFormat.Html.CodeGen
{
	/// <summary>
	/// Textarea derives from INPUT but writes its value as content between the tags rather than as
	/// an attribute.
	/// </summary>
	public class TEXTAREA : INPUT
	{
		private string strInnerHTML;


		/// <summary>
		/// Počet viditelných řádků této textové oblasti.
		/// </summary>
		public int? Rows { get; set; }

		/// <summary>
		/// Maximální počet znakŧ (Unicode), které mohou být zobrazeny na jednom řádku v této textové oblasti.
		/// </summary>
		public int? Cols { get; set; }


		protected override bool IsSimpleElement
		{
			get
			{
				return false;
			}
		}

		public override string TagName
		{
			get
			{
				return "textarea";
			}
		}

		/// <summary>
		/// Tato property <b><u>je určena pouze k zápisu</u></b> a slouží jako zkratkový zápis pro nastavení <see cref="InnerHTML"/> 
		/// pomocí metody <see cref="String_Extensions.HtmlEncode(string)"/>.
		/// </summary>
		public string InnerText
		{
			set
			{
				// Content can be set only once; a second write through InnerText or InnerHTML
				// throws.
				if (InnerHTML != null)
					throw new Exception("InnerText se pokouší přepsat již existující obsah.");

				InnerHTML = value.HtmlEncode();
			}
		}

		/// <summary>
		/// Řetězec, který se uvnitř značky objeví.
		/// </summary>
		public string InnerHTML
		{
			get
			{
				return strInnerHTML;
			}
			set
			{
				if (InnerHTML != null)
					throw new Exception("InnerHTML se pokouší přepsat již existující obsah.");

				strInnerHTML = value;
			}
		}


		protected override void WriteAttributes(Text.TextBuilder sb)
		{
			// Rows and cols are written before the inherited attributes and are left out when
			// null.
			sb.HtmlAttrNN("rows", Rows)
			  .HtmlAttrNN("cols", Cols);
			base.WriteAttributes(sb);
		}

		protected override string GetInnerHTML()
		{
			return InnerHTML;
		}


		public TEXTAREA(string strID) : base(strID)
		{ }

		/// <summary>
		/// Převod na <see cref="string"/> a zápis jako <see cref="InnerText"/>
		/// </summary>
		/// <param name="objValue"></param>
		public override void SetValue(object objValue)
		{
			// Writes the field directly, which bypasses the set-once check, so SetValue can
			// overwrite existing content; a null value is turned into a string before encoding.
			strInnerHTML = objValue.ToStringSafe().HtmlEncode();
		}
	}
}
