/*
 * String-sequence helpers. One picks a text not yet present in a collection by appending a growing
 * counter to a proposal. The others concatenate the items, optionally with a separator between
 * them and a per-item transform. No method keeps state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
namespace FentaNex.Collections.Generic
  {


	 public static class IEnumerableStringExtension
		{

		  /// <summary>
		  /// Returns strNavrh if arrSrc lacks it; otherwise it tries strNavrh + before + counter +
		  /// after for counter 1, 2, … and returns the first one absent. For example, with {"a", "a
		  /// (1)"}, " (" and ")", it tests "a (1)" and then returns "a (2)". Null separators become
		  /// empty strings. The loop ends only once a free candidate is found.
		  /// </summary>
		  public static string CreateNewUniqueString(this IEnumerable<string> arrSrc, string strNavrh, string strSeparatorBefore, string strSeparatorAfter = null)
			 {
				if(strSeparatorBefore == null) strSeparatorBefore = "";
				if(strSeparatorAfter == null) strSeparatorAfter = "";

				var mn = new Mnozina<string>(arrSrc);
				if(!mn.Contains(strNavrh)) return strNavrh;

				int nCounter = 1;
				while(true)
				  {
						string strKandidat = $"{strNavrh}{strSeparatorBefore}{nCounter}{strSeparatorAfter}";
						if(!mn.Contains(strKandidat)) return strKandidat;
						nCounter++;
				  }
			 }

		  public static string JoinStrings(this IEnumerable<string> arrSrc, Func<string, string> selector, string strInterText)
			 {
				StringBuilder sb = new StringBuilder();
				bool bNotFirst = false;
				foreach(string val in arrSrc)
				  {
						// The separator goes before every item except the first, so n items get
						// n-1 separators and an empty source gives "".
						if(!bNotFirst) bNotFirst = true;
						else sb.Append(strInterText);
						// selector is applied to each item before it is appended; the separator
						// itself is not passed through selector.
						string sel = selector(val);
						sb.Append(sel);
				  }
				return sb.ToString();
			 }

		  public static string JoinStrings(this IEnumerable<string> arrSrc, string strInterText)
			 {
				StringBuilder sb = new StringBuilder();
				bool bNotFirst = false;
				foreach(string val in arrSrc)
				  {
						if(!bNotFirst) bNotFirst = true;
						else sb.Append(strInterText);

						sb.Append(val);
				  }
				return sb.ToString();
			 }

		  public static string JoinStrings(this IEnumerable<string> arrSrc)
			 {
				// The 4096 is only the builder's initial capacity; longer results still grow
				// normally.
				StringBuilder sb = new StringBuilder(4096);
				foreach(string val in arrSrc)
				  {
						sb.Append(val);
				  }
				return sb.ToString();
			 }
	 }
  }
