/*
 * Shows and edits the id, name and value of one or more selected HTML elements in three text
 * boxes. LoadDataFrom fills each box with the attribute value that every element shares, or with
 * null when the list is empty or the elements disagree. SaveDataTo writes the box texts back to
 * all elements through extension methods from the Html namespace. The static helpers share one
 * pattern: take the first element's value, then return null as soon as any element differs.
 */
namespace ME.Editor.UserControl
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Windows.Forms;
	using FentaNex.FileFormat.Html;
	/// <summary>
	/// Summary description for BasicProps.
	/// </summary>
	public class BasicProps : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox_Name;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox_ID;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBox_Value;
		private readonly System.ComponentModel.Container components = null;
		public BasicProps()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		#region LoadDataFrom
		internal void LoadDataFrom(List<mshtml.IHTMLElement> arrElems)
		{
			// A TextBox shows a null Text as empty, so an empty selection and mixed values both
			// appear as a blank box.
			textBox_ID.Text = GetAttribute(arrElems, "id");
			textBox_Name.Text = GetAttribute(arrElems, "Name");
			textBox_Value.Text = GetAttribute(arrElems, "Value");
		}
		#endregion
		#region LoadDataTo
		internal void SaveDataTo(IEnumerable<mshtml.IHTMLElement> arrElems)
		{
			// The writes run whatever the boxes hold, so a blank box is written too.
			arrElems.SetID(textBox_ID.Text);
			arrElems.SetName(textBox_Name.Text);
			arrElems.SetValue(textBox_Value.Text);
		}
		#endregion
		#region Získei vlastnosti z daného seznamu prvků
		/// <summary>
		/// Returns the value common to all elements: "a","a" gives "a", while "a","b" gives null.
		/// The as cast turns a non-string attribute into null, so it matches only other nulls.
		/// </summary>
		public static string GetAttribute(List<mshtml.IHTMLElement> arrElems, string strName)
		{
			// list je prázdný
			if (arrElems.Count < 1) return null;
			// první prvek a název atributu
			string strFirst = arrElems[0].getAttribute(strName, 0) as string;
			// je-li jiný, je to konec
			foreach (mshtml.IHTMLElement elem in arrElems)
			{
				// The loop starts again at element 0, which matches itself. The string != operator
				// compares contents, not references.
				if (strFirst != elem.getAttribute(strName, 0) as string) return null;
			}
			return strFirst;
		}
		/// <summary>
		/// Reads the name through the input or textarea interface, chosen by the lower-cased tag
		/// name. Any other tag yields null.
		/// </summary>
		public static string GetName(mshtml.IHTMLElement elem)
		{
			switch (elem.tagName.ToLower())
			{
				case "input":
					return (elem as mshtml.IHTMLInputElement).name;
				case "textarea":
					return (elem as mshtml.IHTMLTextAreaElement).name;
				default:
					return null;
			}
		}
		/// <summary>
		/// Uses the same first-then-compare rule as GetAttribute, over an untyped ArrayList, with
		/// GetName applied to each item.
		/// </summary>
		public static string GetName(ArrayList arrList)
		{
			// list je prázdný
			if (arrList.Count < 1) return null;
			// první prvek a název atributu
			string strFirst = GetName(arrList[0] as mshtml.IHTMLElement);
			// je-li jiný, je to konec
			foreach (mshtml.IHTMLElement elem in arrList)
			{
				if (strFirst != GetName(elem)) return null;
			}
			return strFirst;
		}
		public static string GetID(ArrayList arrList)
		{
			// list je prázdný
			if (arrList.Count < 1) return null;
			// první prvek a název atributu
			string strFirst = ((mshtml.IHTMLElement)arrList[0]).id;
			// je-li jiný, je to konec
			foreach (mshtml.IHTMLElement elem in arrList)
			{
				if (strFirst != elem.id) return null;
			}
			return strFirst;
		}
		/// <summary>
		/// Treats every item as an input element and compares its value property.
		/// </summary>
		public static string GetValue(ArrayList arrList)
		{
			// list je prázdný
			if (arrList.Count < 1) return null;
			// první prvek a název atributu
			string strFirst = ((mshtml.IHTMLInputElement)arrList[0]).value;
			// je-li jiný, je to konec
			foreach (mshtml.IHTMLInputElement elem in arrList)
			{
				if (strFirst != elem.value) return null;
			}
			return strFirst;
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
			this.textBox_Name = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.textBox_ID = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.textBox_Value = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// textBox_Name
			// 
			this.textBox_Name.Location = new System.Drawing.Point(24, 56);
			this.textBox_Name.Name = "textBox_Name";
			this.textBox_Name.Size = new System.Drawing.Size(128, 20);
			this.textBox_Name.TabIndex = 0;
			this.textBox_Name.Text = "";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "Name:";
			// 
			// textBox_ID
			// 
			this.textBox_ID.Location = new System.Drawing.Point(24, 104);
			this.textBox_ID.Name = "textBox_ID";
			this.textBox_ID.Size = new System.Drawing.Size(128, 20);
			this.textBox_ID.TabIndex = 2;
			this.textBox_ID.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(24, 88);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(40, 16);
			this.label2.TabIndex = 3;
			this.label2.Text = "Id:";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.textBox_Value);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.textBox_Name);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.textBox_ID);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Location = new System.Drawing.Point(16, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(408, 224);
			this.groupBox1.TabIndex = 4;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Základní data";
			// 
			// textBox_Value
			// 
			this.textBox_Value.Location = new System.Drawing.Point(24, 152);
			this.textBox_Value.Name = "textBox_Value";
			this.textBox_Value.Size = new System.Drawing.Size(128, 20);
			this.textBox_Value.TabIndex = 4;
			this.textBox_Value.Text = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(24, 136);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(40, 16);
			this.label3.TabIndex = 5;
			this.label3.Text = "Value:";
			// 
			// BasicProps
			// 
			this.Controls.Add(this.groupBox1);
			this.Name = "BasicProps";
			this.Size = new System.Drawing.Size(440, 256);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
