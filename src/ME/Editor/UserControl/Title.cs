/*
 * Edits the title, alt and class of the selected HTML elements. LoadDataFrom fills each text box
 * with the value all elements share and paints the box pink when they differ, white otherwise; the
 * alt box is shown only when every element is an img. SaveDataTo writes a box back only when it is
 * white or holds typed text, so mixed values left blank stay untouched. Title and alt are also
 * copied to the anchor that FindFancyboxAnchor returns for an image.
 */
namespace ME.Editor.UserControl
{
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Ut = ME.Ut;
	using Html = FentaNex.FileFormat.Html;
	using FentaNex.FileFormat.Html;
	using System.Collections.Generic;
	using System.Linq;
	/// <summary>
	/// Summary description for Title.
	/// </summary>
	public class Title : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox_Title;
		private System.Windows.Forms.TextBox textBox_Alt;
		private System.Windows.Forms.Label label_Alt;
		private System.Windows.Forms.Label Label_Class;
		private System.Windows.Forms.TextBox TextBox_Class;
		private readonly System.ComponentModel.Container components = null;
		#region

		public Title()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		public void Clear()
		{
		}
		public void LoadDataFrom(IEnumerable<mshtml.IHTMLElement> arrElems)
		{
			// An empty set counts as all images, so the alt box is shown, empty and pink.
			bool bAllImages = true;
			foreach (mshtml.IHTMLElement elem in arrElems)
			{
				if (!Ut.Text.EqualNoCase(elem.tagName, "img"))
				{
					bAllImages = false;
					break;
				}
			}
			textBox_Title.Text = GetTitle(arrElems, out bool bDiffer);
			textBox_Title.BackColor = GetColor(bDiffer);
			TextBox_Class.Text = GetClass(arrElems, out bool bDifferClass);
			TextBox_Class.BackColor = GetColor(bDifferClass);

			if (bAllImages)
			{
				string[] arrAlt = GetAlt(arrElems);
				// Exactly one distinct non-null alt is shown in white. Because GetAlt drops nulls,
				// one image with alt "a" and one without show "a" in white, and saving then writes
				// "a" to both.
				if (arrAlt.Length == 1)
				{
					textBox_Alt.Text = arrAlt[0];
					textBox_Alt.BackColor = GetColor(false);
				}
				else
				{
					textBox_Alt.Text = null;
					textBox_Alt.BackColor = GetColor(true);
				}
				textBox_Alt.Show();
				label_Alt.Show();
			}
			else
			{
				// A hidden alt box is left empty and pink, so SaveDataTo skips it while it stays
				// empty.
				textBox_Alt.Text = null;
				textBox_Alt.BackColor = GetColor(true);
				textBox_Alt.Hide();
				label_Alt.Hide();
			}
		}
		public void SaveDataTo(mshtml.IHTMLElement elem)
		{
			SaveDataTo(new mshtml.IHTMLElement[] { elem });
		}
		public void SaveDataTo(IEnumerable<mshtml.IHTMLElement> arrElems)
		{
			// Pink and empty means the values differ and nothing was typed, so the attribute is
			// skipped. White writes even empty text to every element.
			if (textBox_Title.BackColor == GetColor(false) || textBox_Title.Text.Length > 0)
				SetDuoAttribute(arrElems, "title", textBox_Title.Text);
			if (textBox_Alt.BackColor == GetColor(false) || textBox_Alt.Text.Length > 0)
				SetDuoAttribute(arrElems, "alt", textBox_Alt.Text);
			if (TextBox_Class.BackColor == GetColor(false) || TextBox_Class.Text.Length > 0)
				SetClassName(arrElems, TextBox_Class.Text);
		}
		private void SetClassName(IEnumerable<mshtml.IHTMLElement> arrElems, string strClassName)
		{
			foreach (mshtml.IHTMLElement elem in arrElems)
				elem.className = strClassName;
		}
		private static void SetDuoAttribute(IEnumerable<mshtml.IHTMLElement> arrElems, string strName, string strValue)
		{
			foreach (mshtml.IHTMLElement elem in arrElems)
			{
				// ctrl
				elem.SetAttribute(strName, strValue);
				// celý anchor v případě, že je to obrázek a ...
				if (elem is mshtml.IHTMLImgElement imgElem)
				{
					// The pattern match applies only when the call returns an IHTMLElement.
					if (imgElem.FindFancyboxAnchor() is mshtml.IHTMLElement anchorElem)
						anchorElem.SetAttribute(strName, strValue);
				}
			}
		}
		#endregion
		#region GetColor
		private System.Drawing.Color GetColor(bool bDiffer)
		{
			if (bDiffer) return Color.Pink;
			else return Color.White;
		}
		#endregion
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.textBox_Title = new System.Windows.Forms.TextBox();
			this.textBox_Alt = new System.Windows.Forms.TextBox();
			this.label_Alt = new System.Windows.Forms.Label();
			this.Label_Class = new System.Windows.Forms.Label();
			this.TextBox_Class = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Title:";
			// 
			// textBox_Title
			// 
			this.textBox_Title.Location = new System.Drawing.Point(16, 32);
			this.textBox_Title.MaxLength = 1000;
			this.textBox_Title.Multiline = true;
			this.textBox_Title.Name = "textBox_Title";
			this.textBox_Title.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox_Title.Size = new System.Drawing.Size(400, 48);
			this.textBox_Title.TabIndex = 1;
			// 
			// textBox_Alt
			// 
			this.textBox_Alt.Location = new System.Drawing.Point(16, 108);
			this.textBox_Alt.MaxLength = 1000;
			this.textBox_Alt.Multiline = true;
			this.textBox_Alt.Name = "textBox_Alt";
			this.textBox_Alt.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox_Alt.Size = new System.Drawing.Size(400, 56);
			this.textBox_Alt.TabIndex = 3;
			// 
			// label_Alt
			// 
			this.label_Alt.Location = new System.Drawing.Point(16, 92);
			this.label_Alt.Name = "label_Alt";
			this.label_Alt.Size = new System.Drawing.Size(100, 16);
			this.label_Alt.TabIndex = 4;
			this.label_Alt.Text = "Alt:";
			// 
			// Label_Class
			// 
			this.Label_Class.Location = new System.Drawing.Point(16, 177);
			this.Label_Class.Name = "Label_Class";
			this.Label_Class.Size = new System.Drawing.Size(100, 16);
			this.Label_Class.TabIndex = 6;
			this.Label_Class.Text = "Class:";
			// 
			// TextBox_Class
			// 
			this.TextBox_Class.Location = new System.Drawing.Point(16, 193);
			this.TextBox_Class.MaxLength = 1000;
			this.TextBox_Class.Name = "TextBox_Class";
			this.TextBox_Class.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.TextBox_Class.Size = new System.Drawing.Size(400, 20);
			this.TextBox_Class.TabIndex = 5;
			// 
			// Title
			// 
			this.Controls.Add(this.Label_Class);
			this.Controls.Add(this.TextBox_Class);
			this.Controls.Add(this.label_Alt);
			this.Controls.Add(this.textBox_Alt);
			this.Controls.Add(this.textBox_Title);
			this.Controls.Add(this.label1);
			this.Name = "Title";
			this.Size = new System.Drawing.Size(432, 256);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private string GetClass(IEnumerable<mshtml.IHTMLElement> arrElems, out bool bDifferClass)
		{
			// Null classes count as one distinct value. An empty set gives null without the differ
			// flag, one class gives that class, and several give null with the flag.
			string[] arrClass = arrElems.Select(a => a.className).Distinct().ToArray();
			switch (arrClass.Length)
			{
				case 0:
					bDifferClass = false;
					return null;
				case 1:
					bDifferClass = false;
					return arrClass[0];
				default:
					bDifferClass = true;
					return null;
			}
		}
		#region Title
		public string GetTitle(IEnumerable<mshtml.IHTMLElement> arrList, out bool bDiffer)
		{
			bDiffer = false;
			// The enumerator walks the sequence once and stops at the first title that differs
			// from the first. An empty set gives null with bDiffer false.
			var iter = arrList.GetEnumerator();
			if (!iter.MoveNext()) return null;
			string strTitle = iter.Current.title;
			while (iter.MoveNext())
			{
				if (strTitle != iter.Current.title)
				{
					bDiffer = true;
					return null;
				}
			}
			return strTitle;
		}
		#endregion

		public string[] GetAlt(IEnumerable<mshtml.IHTMLElement> arrList)
		{
			// Null results are removed before Distinct, so elements without an alt never make the
			// set look mixed.
			return arrList.Select(a => a.GetAttribute("alt")).Where(a => a != null).Distinct().ToArray();
		}
	}
}
