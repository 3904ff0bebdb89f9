/*
 * Walks a string with a selection window (FirstPos, Length) that is moved over runs of HTML
 * whitespace or non-whitespace. A caller selects a run, may replace it with SetSelection, and then
 * calls SkipSelection to move past it. Replacing rebuilds Text from the parts before and after the
 * window and resizes the window to fit the new text.
 */
using FentaNex.Text;
using FentaNex.Sys;
namespace ME.Html
{
	public class TextParser
	{
		public string Text { get; private set; }
		public int FirstPos { get; set; }
		public int Length { get; set; }
		public string Selection
		{
			get
			{
				if (FirstPos < 0 || FirstPos >= this.Text.Length) return null;
				return this.Text.Substring(FirstPos, Length);
			}
		}
		public bool IsAtBegin { get { return this.FirstPos == 0; } }
		public bool IsAtEnd { get { return this.FirstPos + this.Length == this.Text.Length;} }
		public TextParser(string strText)
		{
			this.Text = strText;
			this.FirstPos = 0;
			this.Length = 0;
		}
		/// <summary>
		/// Example: Text "a  b" with FirstPos 1, Length 2 and new text " " gives "a b" with Length
		/// 1. FirstPos stays the same, so SkipSelection then lands on "b".
		/// </summary>
		public void SetSelection(string strNewSelectionText)
		{
			System.Diagnostics.Debug.Assert(this.IsSelectionActive);
			string strNext = "";
			if (this.FirstPos > 0)
			{
				string strPrev = Text.Substring(0, FirstPos);
				strNext += strPrev;
			}
			strNext += strNewSelectionText;
			if (this.FirstPos + this.Length < this.Text.Length)
			{
				string strSelected = this.Text.Substring(this.FirstPos + this.Length);
				strNext += strSelected;
			}
			this.Text = strNext;
			this.Length = strNewSelectionText.Length;
		}
		public void SkipSelection()
		{
			this.FirstPos += this.Length;
		}
		public bool IsSelectionActive { get { return this.FirstPos >= 0 && this.FirstPos < this.Text.Length && this.Length > 0; } }
		/// <summary>
		/// First advances FirstPos to the next whitespace, then measures that run. At the end of
		/// the text, Length becomes 0 and false is returned.
		/// </summary>
		public bool SelectNextWhiteSpaces()
		{
			while (this.FirstPos < this.Text.Length)
			{
				if (this.Text[this.FirstPos].IsWhiteSpaceHtml()) break;
				this.FirstPos ++;
			}
			if (this.FirstPos >= this.Text.Length)
			{
				this.Length = 0;
				return false;
			}
			int iLen = this.FirstPos;
			while (iLen < this.Text.Length)
			{
				if (!(this.Text[iLen].IsWhiteSpaceHtml())) break;
				iLen++;
			}
			this.Length = iLen - this.FirstPos;
			return true;
		}
		public bool SelectNextNonWhiteSpaces()
		{
			while (this.FirstPos < this.Text.Length)
			{
				if (!(this.Text[this.FirstPos].IsWhiteSpaceHtml())) break;
				this.FirstPos++;
			}
			if (this.FirstPos >= this.Text.Length)
			{
				this.Length = 0;
				return false;
			}
			int iLen = this.FirstPos;
			while (iLen < this.Text.Length)
			{
				if (this.Text[iLen].IsWhiteSpaceHtml()) break;
				iLen++;
			}
			this.Length = iLen - this.FirstPos;
			return true;
		}
	}
}
