/*
 * Inserts form buttons at the caret and runs a tabbed dialog that edits border, background, size
 * and position, title and caption of the selected button inputs. MenuButtonFormat creates the form
 * and calls MenuButtonFormatInternal, which loads the selection, shows the dialog and saves on
 * success. LoadData fills arrElems, which every user control and LoadThis read from. SaveData
 * writes the same list back inside one undo box, both on OK and on Apply. The bValueTheSame flag,
 * set during load, decides whether the caption is written back.
 */
#region

using System;
using FentaNex.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using mshtml;

using ME.Dialog;
using ME.Editor.UserControl;
using ME.Ut;

using FentaNex.FileFormat.Html;

#endregion

namespace ME.Editor.Dialog
{
	/// <summary>
	/// Dialog for formatting form buttons.
	/// </summary>
	public class Form_Button : IntelliForm
	{
		WebEngine Engine { get; }

		/// <summary>
		/// Set by LoadThis and read by SaveThis; when false, the caption box is not written, so
		/// each element keeps its own value.
		/// </summary>
		bool bValueTheSame = true;

		/// <summary>
		/// Filled by LoadData; it must run before SaveData or Apply, which write to this same list.
		/// </summary>
		List<IHTMLElement> arrElems;

		/// <summary> Required designer variable. </summary>
		readonly Container components = null;

		public Form_Button(WebEngine engine)
		{
			Engine = engine;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// SetBase runs after InitializeComponent so the child controls exist; BorderEnabled =
			// false then overrides the designer's true.
			usrCtrlBorder.SetBase(engine);
			usrCtrlBackground.SetBase(engine);
			usrCtrlElementSize.SetBase(true);
			usrCtrlBorder.BorderEnabled = false;
		}

		/// <summary>
		/// strType is matched case-insensitively only to pick the default caption, while the markup
		/// uses strType as passed; an unknown type throws before anything is pasted.
		/// </summary>
		public static void MenuInsertButton(string strType, WebEngine engine)
		{
			engine.Selection.EnsureEditability();
			using(engine.IUndo.NewBox())
			{
				String strValue = null;
				switch(strType.ToLower())
				{
					case "submit":
						strValue = "Odeslat";
						break;
					case "reset":
						strValue = "Vymazat";
						break;
					case "button":
						strValue = "Stiskni";
						break;
					case "image":
						strValue = "";
						break;
					default:
						throw new Exception("Neznámý typ tlačítka");
				}
				// For "image" the value attribute is emitted empty, giving value="".
				String strHTML = "<input type=\"" + strType +  "\" value=\"" + strValue + "\" />";
				engine.Browser.AxDoc.PasteHTMLAtCaretPosition(strHTML);
				engine.Browser.AxDoc.AsDisplayServices().GetCaret().Show(1);
			}
		}


		public static void MenuButtonFormat(WebEngine engine)
		{
			using(Form_Button frm = new Form_Button(engine))
			{
				frm.MenuButtonFormatInternal();
			}
		}
		void MenuButtonFormatInternal()
		{
			// LoadData runs before ShowDialog so the tabs open with the current values; SaveData
			// runs only when the dialog result counts as success, so Cancel leaves the elements
			// untouched.
			Engine.UndoSelection(()=>{
				LoadData();
				if(ShowDialog().Succeeded()) SaveData();
			});
		}

		/// <summary>
		/// Example: 1 gives the singular title and 3 gives "Formát 3 tlačítek"; 0 fails the debug
		/// assert and returns an empty title.
		/// </summary>
		public static String CreateMenuText(Int32 nCount)
		{
			switch(nCount)
			{
				case 0:
					Debug.Assert(false);
					return "";
				case 1:
					return "Formát tlačítka";
				default:
					return "Formát " + nCount + " tlačítek";
			}
		}


		// pomocne member funkce
		#region ====================== MEMBER FUNCKE ========================

		/// <summary> Clean up any resources being used. </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing){
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary> Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			button_Apply = new System.Windows.Forms.Button();
			button_Cancel = new System.Windows.Forms.Button();
			button_OK = new System.Windows.Forms.Button();
			tabControl1 = new System.Windows.Forms.TabControl();
			tabPage_Button = new System.Windows.Forms.TabPage();
			label_Type = new System.Windows.Forms.Label();
			textBox_Value = new System.Windows.Forms.TextBox();
			label2 = new System.Windows.Forms.Label();
			label_Typ = new System.Windows.Forms.Label();
			tabPage_Border = new System.Windows.Forms.TabPage();
			usrCtrlBorder = new ME.Editor.UserControl.Border();
			tabPage_Position = new System.Windows.Forms.TabPage();
			usrCtrlElementSize = new ME.Editor.UserControl.SizeAndPosition();
			tabPage_Background = new System.Windows.Forms.TabPage();
			usrCtrlBackground = new ME.Editor.UserControl.Background();
			tabPage_Title = new System.Windows.Forms.TabPage();
			usrCtrlTitle = new ME.Editor.UserControl.Title();
			tabControl1.SuspendLayout();
			tabPage_Button.SuspendLayout();
			tabPage_Border.SuspendLayout();
			tabPage_Position.SuspendLayout();
			tabPage_Background.SuspendLayout();
			tabPage_Title.SuspendLayout();
			this.SuspendLayout();
			// 
			// button_Apply
			// 
			button_Apply.Location = new System.Drawing.Point(312, 344);
			button_Apply.Name = "button_Apply";
			button_Apply.Size = new System.Drawing.Size(64, 23);
			button_Apply.TabIndex = 11;
			button_Apply.Text = "Použít";
			button_Apply.Click += new System.EventHandler(Button_Apply_Click);
			// 
			// button_Cancel
			// 
			button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			button_Cancel.Location = new System.Drawing.Point(384, 344);
			button_Cancel.Name = "button_Cancel";
			button_Cancel.Size = new System.Drawing.Size(64, 23);
			button_Cancel.TabIndex = 10;
			button_Cancel.Text = "Storno";
			// 
			// button_OK
			// 
			button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			button_OK.Location = new System.Drawing.Point(240, 344);
			button_OK.Name = "button_OK";
			button_OK.Size = new System.Drawing.Size(64, 23);
			button_OK.TabIndex = 9;
			button_OK.Text = "OK";
			// 
			// tabControl1
			// 
			tabControl1.Controls.Add(tabPage_Button);
			tabControl1.Controls.Add(tabPage_Border);
			tabControl1.Controls.Add(tabPage_Position);
			tabControl1.Controls.Add(tabPage_Background);
			tabControl1.Controls.Add(tabPage_Title);
			tabControl1.ItemSize = new System.Drawing.Size(58, 18);
			tabControl1.Location = new System.Drawing.Point(8, 16);
			tabControl1.Name = "tabControl1";
			tabControl1.SelectedIndex = 0;
			tabControl1.Size = new System.Drawing.Size(448, 312);
			tabControl1.TabIndex = 8;
			tabControl1.SelectedIndexChanged += new System.EventHandler(TabControl1_SelectedIndexChanged);
			// 
			// tabPage_Button
			// 
			tabPage_Button.Controls.Add(textBox_Value);
			tabPage_Button.Controls.Add(label2);
			tabPage_Button.Controls.Add(label_Typ);
			tabPage_Button.Location = new System.Drawing.Point(4, 22);
			tabPage_Button.Name = "tabPage_Button";
			tabPage_Button.Size = new System.Drawing.Size(440, 286);
			tabPage_Button.TabIndex = 5;
			tabPage_Button.Text = "Tlačítko";
			// 
			// label_Type
			// 
			label_Type.Location = new System.Drawing.Point(0, 0);
			label_Type.Name = "label_Type";
			label_Type.TabIndex = 0;
			// 
			// textBox_Value
			// 
			textBox_Value.Location = new System.Drawing.Point(24, 72);
			textBox_Value.Name = "textBox_Value";
			textBox_Value.Size = new System.Drawing.Size(192, 20);
			textBox_Value.TabIndex = 3;
			textBox_Value.Text = "";
			// 
			// label2
			// 
			label2.Location = new System.Drawing.Point(24, 56);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(100, 16);
			label2.TabIndex = 2;
			label2.Text = "Nápis na tlačítku:";
			// 
			// label_Typ
			// 
			label_Typ.Location = new System.Drawing.Point(24, 24);
			label_Typ.Name = "label_Typ";
			label_Typ.Size = new System.Drawing.Size(224, 16);
			label_Typ.TabIndex = 0;
			label_Typ.Text = "Typ tlačítka:";
			// 
			// tabPage_Border
			// 
			tabPage_Border.Controls.Add(usrCtrlBorder);
			tabPage_Border.Location = new System.Drawing.Point(4, 22);
			tabPage_Border.Name = "tabPage_Border";
			tabPage_Border.Size = new System.Drawing.Size(440, 286);
			tabPage_Border.TabIndex = 1;
			tabPage_Border.Text = "Rámeček";
			// 
			// usrCtrlBorder
			// 
			usrCtrlBorder.BorderEnabled = true;
			usrCtrlBorder.Location = new System.Drawing.Point(0, 8);
			usrCtrlBorder.Name = "usrCtrlBorder";
			usrCtrlBorder.Size = new System.Drawing.Size(512, 304);
			usrCtrlBorder.TabIndex = 0;
			// 
			// tabPage_Position
			// 
			tabPage_Position.Controls.Add(usrCtrlElementSize);
			tabPage_Position.Location = new System.Drawing.Point(4, 22);
			tabPage_Position.Name = "tabPage_Position";
			tabPage_Position.Size = new System.Drawing.Size(440, 286);
			tabPage_Position.TabIndex = 3;
			tabPage_Position.Text = "Rozměr a umístění";
			tabPage_Position.Visible = false;
			// 
			// usrCtrlElementSize
			// 
			usrCtrlElementSize.Location = new System.Drawing.Point(0, 8);
			usrCtrlElementSize.Name = "usrCtrlElementSize";
			usrCtrlElementSize.Size = new System.Drawing.Size(440, 256);
			usrCtrlElementSize.TabIndex = 0;
			// 
			// tabPage_Background
			// 
			tabPage_Background.Controls.Add(usrCtrlBackground);
			tabPage_Background.Location = new System.Drawing.Point(4, 22);
			tabPage_Background.Name = "tabPage_Background";
			tabPage_Background.Size = new System.Drawing.Size(440, 286);
			tabPage_Background.TabIndex = 2;
			tabPage_Background.Text = "Pozadí";
			tabPage_Background.Visible = false;
			// 
			// usrCtrlBackground
			// 
			usrCtrlBackground.Location = new System.Drawing.Point(0, 8);
			usrCtrlBackground.Name = "usrCtrlBackground";
			usrCtrlBackground.Size = new System.Drawing.Size(480, 360);
			usrCtrlBackground.TabIndex = 0;
			// 
			// tabPage_Title
			// 
			tabPage_Title.Controls.Add(usrCtrlTitle);
			tabPage_Title.Location = new System.Drawing.Point(4, 22);
			tabPage_Title.Name = "tabPage_Title";
			tabPage_Title.Size = new System.Drawing.Size(440, 286);
			tabPage_Title.TabIndex = 4;
			tabPage_Title.Text = "Popiska";
			tabPage_Title.Visible = false;
			// 
			// usrCtrlTitle
			// 
			usrCtrlTitle.Location = new System.Drawing.Point(0, 0);
			usrCtrlTitle.Name = "usrCtrlTitle";
			usrCtrlTitle.Size = new System.Drawing.Size(424, 296);
			usrCtrlTitle.TabIndex = 0;
			// 
			// Form_Button
			// 
			AcceptButton = button_OK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			CancelButton = button_Cancel;
			ClientSize = new System.Drawing.Size(466, 383);
			Controls.Add(button_Apply);
			Controls.Add(button_Cancel);
			Controls.Add(button_OK);
			Controls.Add(tabControl1);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "Form_Button";
			Text = "Formát tlačítka";
			tabControl1.ResumeLayout(false);
			tabPage_Button.ResumeLayout(false);
			tabPage_Border.ResumeLayout(false);
			tabPage_Position.ResumeLayout(false);
			tabPage_Background.ResumeLayout(false);
			tabPage_Title.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		void LoadData()
		{
			// Only editable INPUT elements whose type is button, submit, reset or image stay, so
			// other inputs in the selection are ignored.
			arrElems = Engine.Selection.SelectedEditable("INPUT").ToList(); // vypustime neupravitelne elementy
			arrElems = arrElems.FilterByAttributes("type", new[] { "button", "submit", "reset", "image" }).ToList();
			Text = CreateMenuText(arrElems.Count);
			usrCtrlBorder.LoadDataFrom(arrElems);
			usrCtrlBackground.LoadDataFrom(arrElems);
			usrCtrlElementSize.LoadDataFrom(arrElems);
			usrCtrlTitle.LoadDataFrom(arrElems);
			LoadThis(arrElems);
		}
		void LoadThis(List<IHTMLElement> arrElems)
		{
			String strType = arrElems.GetMultiAttribute("type");
			// Matching is case-insensitive, and any type outside the four falls to the unknown
			// label.
			switch(ME.Ut.Text.ToLower(strType))
			{
				case "submit":
					label_Typ.Text = "Typ tlačítka:   Submit (odesílací)";
					break;
				case "reset":
					label_Typ.Text = "Typ tlačítka:   Reset (mazací)";
					break;
				case "button":
					label_Typ.Text = "Typ tlačítka:   Button (standardní)";
					break;
				case "image":
					label_Typ.Text = "Typ tlačítka:   Image (obrázkový)";
					break;
				default:
					label_Typ.Text = "Typ tlačítka:   Nezmámý";
					break;
			}

			String strValue = arrElems.GetMultiAttribute("value");
			textBox_Value.Text = strValue;
			// A null combined value clears the flag, so an untouched caption box cannot overwrite
			// the differing captions.
			bValueTheSame = strValue != null;
		}

		void SaveData()
		{
			// All user-control saves and the caption share one undo box.
			using (Engine.IUndo.NewBox())
			{
				usrCtrlBorder.SaveDataTo(arrElems);
				usrCtrlBackground.SaveDataTo(arrElems);
				usrCtrlElementSize.SaveDataTo(arrElems);
				usrCtrlTitle.SaveDataTo(arrElems);
				SaveThis();
			}
		}

		void SaveThis()
		{
			if(bValueTheSame)
				arrElems.SetMultiAttribute("value", textBox_Value.Text);
		}

		#endregion

		#region ======================GUI CALLBACKS========================
		// callback from controls
		void Button_Apply_Click(object sender, EventArgs e)
		{
			// Apply saves without closing, and OK then saves the same list again.
			SaveData();
		}

		void TabControl1_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		#endregion

		TabControl tabControl1;
		TabPage tabPage_Border;
		Border usrCtrlBorder;
		TabPage tabPage_Position;
		SizeAndPosition usrCtrlElementSize;
		TabPage tabPage_Background;
		Background usrCtrlBackground;
		TabPage tabPage_Title;
		Title usrCtrlTitle;
		Button button_OK;
		Button button_Apply;
		Button button_Cancel;
		TabPage tabPage_Button;
		Label label2;
		TextBox textBox_Value;
		Label label_Type;
		Label label_Typ;
	}
}
