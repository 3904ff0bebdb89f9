using System;
using System.Collections.Generic;
using System.Text;

namespace ME.Css
{
	/// <summary>
	/// Vlastnosti vloženého stylu prvku (atribut style), v pořadí zápisu. Jména se porovnávají
	/// bez ohledu na velikost písmen a ukládají malými písmeny.
	/// </summary>
	public class RuleSetInner
	{
		/// <summary>
		/// Vlastnosti, jejichž hodnota může obsahovat url(...).
		/// </summary>
		public static readonly string[] CouldContainURL = { "background", "background-image", "list-style", "list-style-image", "cursor", "border-image" };

		private List<KeyValuePair<string, string>> ArrProps { get; }

		public RuleSetInner(string strStyle)
		{
			ArrProps = new List<KeyValuePair<string, string>>();
			foreach (KeyValuePair<string, string> prop in ME.Ut.ParserCss.GetPropList(strStyle))
				this[prop.Key] = prop.Value;
		}

		private RuleSetInner(List<KeyValuePair<string, string>> arrProps)
		{
			ArrProps = arrProps;
		}

		/// <summary>
		/// Chybějící vlastnost je null; nastavení null nebo prázdné hodnoty vlastnost odebere.
		/// </summary>
		public string this[string strName]
		{
			get
			{
				int i = IndexOf(strName);
				return i < 0 ? null : ArrProps[i].Value;
			}
			set
			{
				strName = strName.Trim().ToLowerInvariant();
				int i = IndexOf(strName);
				if (string.IsNullOrEmpty(value))
				{
					if (i >= 0) ArrProps.RemoveAt(i);
				}
				else if (i >= 0)
					ArrProps[i] = new KeyValuePair<string, string>(strName, value);
				else
					ArrProps.Add(new KeyValuePair<string, string>(strName, value));
			}
		}

		/// <summary>
		/// "jméno: hodnota; jméno2: hodnota2", nebo null, když styl nemá žádnou vlastnost
		/// (prvek pak atribut style nezapíše).
		/// </summary>
		public string StyleString
		{
			get
			{
				if (ArrProps.Count == 0) return null;
				StringBuilder sb = new StringBuilder();
				foreach (KeyValuePair<string, string> prop in ArrProps)
				{
					if (sb.Length > 0) sb.Append("; ");
					sb.Append(prop.Key).Append(": ").Append(prop.Value);
				}
				return sb.ToString();
			}
		}

		/// <summary>
		/// Jména vlastností v pořadí zápisu (kopie: volající smí během procházení vlastnosti odebírat).
		/// </summary>
		public string[] AttributeNames
		{
			get { return ArrProps.ConvertAll(a => a.Key).ToArray(); }
		}

		public RuleSetInner Clone()
		{
			return new RuleSetInner(new List<KeyValuePair<string, string>>(ArrProps));
		}

		private int IndexOf(string strName)
		{
			strName = strName.Trim();
			return ArrProps.FindIndex(a => string.Equals(a.Key, strName, StringComparison.OrdinalIgnoreCase));
		}
	}
}
