using FentaNex.Sys;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace FentaNex.FileFormat.Html.CodeGen
{
	/// <summary>
	/// V HTML slučuje třídy <code>&lt;SCRIPT src="..." ..&gt;/&lt;/SCRIPT&gt;</code> i <code>&lt;SCRIPT&gt;...&lt;/SCRIPT&gt;</code>.
	/// </summary>
	public class SCRIPT
	{
		private string strInnerCode;

		/// <summary>
		/// Externí skript.
		/// </summary>
		/// <param name="strSrc">Cesta nebo URL odkazující na externí skriptový soubor.</param>
		/// <returns>typ <see cref="SCRIPT" /></returns>
		public static SCRIPT CreateExternalScript(string strSrc)
		{
			return new SCRIPT(false)
			{
				Src = strSrc
			};
		}

		/// <summary>
		/// Inline skript.
		/// </summary>
		/// <param name="strCode">Kód skriptu</param>
		/// <param name="bCanJoinWithOthers"><see langword="true" />, pokud mohou být skripty tohoto typu sjednoceny v rámci prezentace.</param>
		/// <param name="strRemarkName">Název tohoto skriptu, který se objeví v komentáři v rámci zobrazeného skriptu.</param>
		/// <returns>typ <see cref="SCRIPT" /></returns>
		public static SCRIPT CreateInlineScript(string strCode, bool bCanJoinWithOthers, string strRemarkName = null)
		{
			return new SCRIPT(bCanJoinWithOthers)
			{
				RemarkName = strRemarkName,
				InnerCode = strCode
			};
		}

		/// <summary>
		/// Sjednotí skripty podle příznaku <see cref="CanJoinWithOthers" />. Zachovává pořadí, vkládá komentáře s názvem skriptu.
		/// </summary>
		/// <param name="arrSrc">Zdrojové skriptly</param>
		/// <returns>sjednocené skripty</returns>
		public static IEnumerable<SCRIPT> MergeScripts(IEnumerable<SCRIPT> arrSrc)
		{
			// Holds the inline script that consecutive joinable scripts are appended to; it is
			// reset whenever a non-joinable script breaks the run.
			SCRIPT currScript = null;
			foreach (SCRIPT scr in arrSrc)
			{
				if (scr.CanJoinWithOthersSure)
				{
					if (currScript != null)
					{
						// sjednocování
						if (scr.RemarkName.IsNotEmpty())
						{
							currScript.InnerCode += "\r\n/*** " + scr.RemarkName + " ***/\r\n";
						}
						// The first joinable script of a run is copied, so the caller's
						// instance keeps its own code.
						currScript.InnerCode += scr.InnerCode;
					}
					else
						currScript = new SCRIPT(scr.CanJoinWithOthers)
						{
							RemarkName = scr.RemarkName,
							Charset = scr.Charset,
							Defer = scr.Defer,
							Src = scr.Src,
							DoNotAddScriptTag = scr.DoNotAddScriptTag,
							InnerCode = scr.InnerCode
						};
				}
				else
				{
					if (currScript != null)
					{
						// The pending merged script is returned before the non-joinable one to
						// keep the original order: for A(j) B(j) C(n) D(j) the output is AB, C, D.
						yield return currScript;
						currScript = null;
					}
					yield return scr;
				}
			}
			// Returns the last run if the input ends with joinable scripts; empty input gives an
			// empty result.
			if (currScript != null)
				yield return currScript;
		}

		/// <summary>
		/// Jméno tohoto skriptu, které bude vloženo do zdrojového kódu jako komenšář.
		/// </summary>
		public string RemarkName { get; set; }

		/// <summary>
		/// Kódování skriptu, pokud se liší od kódování dokumentu.
		/// </summary>
		public string Charset { get; set; }

		public bool? Defer { get; set; }

		public string Src { get; set; }

		public bool DoNotAddScriptTag { get; set; }

		/// <summary>
		/// <code>true</code>, pokud mohou být skripty tohoto typu sjednoceny v rámci prezentace.
		/// </summary>
		public bool CanJoinWithOthers { get; set; }

		/// <summary>
		/// A script written without its own tag cannot be merged, because its code would end up
		/// inside another script's tag.
		/// </summary>
		private bool CanJoinWithOthersSure
		{
			get
			{
				return CanJoinWithOthers && !DoNotAddScriptTag;
			}
		}

		/// <summary>
		/// Kód tohoto (inline) skriptu.
		/// </summary>
		public string InnerCode
		{
			get
			{
				return this.strInnerCode;
			}
			set
			{
				if (value.IsNotEmpty())
				{
					// Rejects code that begins with a script tag, after trimming and case-folding,
					// so the tag is not written twice.
					string strTmp = value.Trim().ToLower();
					if (strTmp.StartsWith("<script"))
						throw new Exception("Chyba skriptu - InnerCode");
				}
				this.strInnerCode = value;
			}
		}

		public SCRIPT(bool bCanJoinWithOthers)
		{
			this.CanJoinWithOthers = bCanJoinWithOthers;
		}

		/// <summary>
		/// HTML-kód celé této značky.
		/// </summary>
		public string OuterHTML
		{
			get
			{
				// The rule is either Src or InnerCode, never both and never neither; Charset and
				// Defer are allowed only with Src.
				if (Src.IsNotEmpty())
				{
					if (InnerCode.IsNotEmpty())
						throw new Exception("Script musí mít nastaven buď 'Src' nebo 'InnerCode', ale ne oba zároveň.");
				}
				else if (InnerCode.IsNotEmpty())
				{
					if (Charset.IsNotEmpty())
						throw new Exception("Parametr 'Charset' je povolen pouze spolu s parametrem 'Src'.");
					if (Defer.HasValue)
						throw new Exception("Parametr 'Defer' je povolen pouze spolu s parametrem 'Src'.");
				}
				else
					throw new Exception("Script musí mít nastaven buď 'Src' nebo 'InnerCode'");

				StringBuilder sb = new StringBuilder();
				// The name is written as an HTML comment before the tag and is HTML-encoded.
				if (RemarkName.IsNotEmpty())
					sb.Append("<!-- ").HtmlText(RemarkName).AppendLine(" -->");

				if (!DoNotAddScriptTag)
				{
					sb.Append("<script")
					  .HtmlAttrNN("src", Src)
					  .HtmlAttrNN("charset", Charset)
					  .HtmlAttrSimple("defer", Defer)
					  .Append(">");
				}
				// Inline code is written on its own lines between the opening and closing tags.
				if (InnerCode.IsNotEmpty())
				{
					sb.AppendLine()
					  .AppendLine(InnerCode);
				}
				if (!DoNotAddScriptTag)
				{
					sb.Append("</script>")
					  .AppendLine();
				}
				return sb.ToString();
			}
		}
	}
}
