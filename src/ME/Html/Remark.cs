/*
 * Wraps a comment or other raw block (ASP, PHP, template blocks) as a tree atom. The constructor
 * decodes entities, OuterHTML re-encodes them unless a script element encloses the atom, and
 * GetOuterHTML appends the text after Element.GetSplitString adds the separator.
 */
using System.Linq;
using System.Text;

namespace ME.Html
{
	/// <summary>
	/// Komentář a jiné HTML celky.
	/// </summary>
	public class Remark : IAtom
	{
		public bool IsSpecial { get; }

		#region .::. Properties .::.

		public AtomTyp Typ
		{
			get
			{
				return AtomTyp.TypRemark;
			}
		}

		public string Text
		{
			get
			{
				return strContent;
			}
			set
			{
				strContent = value;
			}
		}

		public string OuterHTML
		{
			get
				        {
					        // Inside script, text is written as stored; elsewhere
					        // EnforceEntitiesNotBraces encodes it.
					        return IsInScript != false ? strContent : Parser.EnforceEntitiesNotBraces(strContent);
				        }
		}

		public Element Parent
		{
			get
			{
				return elemParent;
			}
			set
			{
				elemParent = value;
			}
		}
		#endregion

		#region .::. Fields .::.
		private string strContent = null;
		private Element elemParent = null;
		#endregion

		#region .::. Constructors & Destructors .

		public Remark(string strContent, Element elemParent)
		{
			this.elemParent = elemParent;
			this.strContent = Parser.ReplaceEntities(strContent);
			// Reads the raw argument, not the decoded field; "<?x?>" has '?' at index 1, so
			// IsSpecial is true.
			IsSpecial = strContent.Length >= 4 && strContent[1] == '?';
		}
		#endregion

		#region .::. Functions .::.

		public IAtom CloneAtom()
		{
			// The stored text goes through ReplaceEntities once more, and IsSpecial is recomputed
			// from it.
			return new Remark(strContent, elemParent);
		}
		#endregion

		public bool IsInScript
		{
			get
			{
				if (elemParent != null)
				{
					return elemParent.TagName == "script" || elemParent.HasParentOfType("script");
				}
				return false;
			}
		}

		#region .::. Void .::.
		public void GetOuterHTML(int nNestedLevel, ref IAtom atomPrev, bool bGenerateDoctype, bool bModeExact, StringBuilder sb)
		{
			Element.GetSplitString(atomPrev, this, nNestedLevel, sb);
			sb.Append(OuterHTML);
			// The next atom's separator is computed against this remark.
			atomPrev = this;
		}
		#endregion
	}
}
