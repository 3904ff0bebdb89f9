/*
 * Inserts an empty checkbox input at the caret and runs a tabbed dialog that edits border,
 * background, size and position, and title of the selected checkboxes. MenuCheckBoxFormat creates
 * the form, then loads the selection into arrElems, shows the dialog and saves on success. The
 * same arrElems list is passed to each user control for loading and saving. OK and Apply both
 * write through SaveData inside one undo box.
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
using ME.Editor;

using FentaNex.FileFormat.Html;

#endregion

namespace ME.Editor.Dialog
{
	/// <summary>
	/// Dialog for formatting checkboxes.
	/// </summary>
	public class Form_CheckBox : IntelliForm
	{
		WebEngine Engine { get; }

		/// <summary>
		/// Set by LoadData and reused by SaveData; it must be loaded before Apply or OK writes.
		/// </summary>
		List<IHTMLElement> arrElems;

		/// <summary> Required designer variable. </summary>
		readonly Container components = null;

		public Form_CheckBox(WebEngine engine)
		{
			Engine = engine;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			usrCtrlBorder.SetBase(engine);
			usrCtrlBackground.SetBase(engine);
			// Unlike the button dialog, BorderEnabled is not reset here, so the designer's true
			// stays.
			usrCtrlElementSize.SetBase(true);
		}

		public static void MenuInsertCheckBox(WebEngine engine)
		{
			engine.Selection.EnsureEditability();
			// Paste and caret display share one undo box, so a single undo removes the inserted
			// checkbox.
			using(engine.IUndo.NewBox())
			{
				String strHTML = "<input type=\"checkbox\" />";
				engine.Browser.AxDoc.PasteHTMLAtCaretPosition(strHTML);
				engine.Browser.AxDoc.AsDisplayServices().GetCaret().Show(1);
			}
		}


		public static void MenuCheckBoxFormat(WebEngine engine)
		{
			using(Form_CheckBox frm = new Form_CheckBox(engine))
			{
				frm.MenuCheckBoxFormatInternal();
			}
		}
		void MenuCheckBoxFormatInternal()
		{
			Engine.UndoSelection(()=>{
				LoadData();
				// Loading precedes ShowDialog so the tabs show current values; only a successful
				// result saves.
				if(ShowDialog().Succeeded()) SaveData();
			});
		}

		/// <summary>
		/// Example: 2 gives "Formát 2 zaškrtávacích políček"; 0 fails the debug assert and yields
		/// an empty title.
		/// </summary>
		public static String CreateMenuText(Int32 nCount)
		{
			switch(nCount)
			{
				case 0:
					Debug.Assert(false);
					return "";
				case 1:
					return "Formát zaškrtávacího políčka";
				default:
					return "Formát " + nCount + " zaškrtávacích políček";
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
			tabControl1 = new System.Windows.Forms.TabControl();
			tabPage_Border = new System.Windows.Forms.TabPage();
			usrCtrlBorder = new ME.Editor.UserControl.Border();
			tabPage_Position = new System.Windows.Forms.TabPage();
			usrCtrlElementSize = new ME.Editor.UserControl.SizeAndPosition();
			tabPage_Background = new System.Windows.Forms.TabPage();
			usrCtrlBackground = new ME.Editor.UserControl.Background();
			tabPage_Title = new System.Windows.Forms.TabPage();
			usrCtrlTitle = new ME.Editor.UserControl.Title();
			button_OK = new System.Windows.Forms.Button();
			button_Apply = new System.Windows.Forms.Button();
			button_Cancel = new System.Windows.Forms.Button();
			tabControl1.SuspendLayout();
			tabPage_Border.SuspendLayout();
			tabPage_Position.SuspendLayout();
			tabPage_Background.SuspendLayout();
			tabPage_Title.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			tabControl1.Controls.Add(tabPage_Border);
			tabControl1.Controls.Add(tabPage_Position);
			tabControl1.Controls.Add(tabPage_Background);
			tabControl1.Controls.Add(tabPage_Title);
			tabControl1.ItemSize = new System.Drawing.Size(58, 18);
			tabControl1.Location = new System.Drawing.Point(8, 16);
			tabControl1.Name = "tabControl1";
			tabControl1.SelectedIndex = 0;
			tabControl1.Size = new System.Drawing.Size(448, 312);
			tabControl1.TabIndex = 19;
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
			// button_OK
			// 
			button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			button_OK.Location = new System.Drawing.Point(240, 344);
			button_OK.Name = "button_OK";
			button_OK.Size = new System.Drawing.Size(64, 23);
			button_OK.TabIndex = 20;
			button_OK.Text = "OK";
			// 
			// button_Apply
			// 
			button_Apply.Location = new System.Drawing.Point(312, 344);
			button_Apply.Name = "button_Apply";
			button_Apply.Size = new System.Drawing.Size(64, 23);
			button_Apply.TabIndex = 22;
			button_Apply.Text = "Použít";
			button_Apply.Click += new System.EventHandler(Button_Apply_Click);
			// 
			// button_Cancel
			// 
			button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			button_Cancel.Location = new System.Drawing.Point(384, 344);
			button_Cancel.Name = "button_Cancel";
			button_Cancel.Size = new System.Drawing.Size(64, 23);
			button_Cancel.TabIndex = 21;
			button_Cancel.Text = "Storno";
			// 
			// Form_CheckBox
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			ClientSize = new System.Drawing.Size(466, 381);
			Controls.Add(tabControl1);
			Controls.Add(button_OK);
			Controls.Add(button_Apply);
			Controls.Add(button_Cancel);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			Name = "Form_CheckBox";
			Text = "Formát zaškrtávacího políčka";
			tabControl1.ResumeLayout(false);
			tabPage_Border.ResumeLayout(false);
			tabPage_Position.ResumeLayout(false);
			tabPage_Background.ResumeLayout(false);
			tabPage_Title.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		void LoadData()
		{
			arrElems = Engine.Selection.SelectedEditable("INPUT").ToList(); // vypustime neupravitelne elementy
			// Only editable inputs whose type attribute is checkbox remain; other selected inputs
			// are dropped.
			arrElems = arrElems.FilterByAttribute("type", "checkbox").ToList();
			Text = CreateMenuText(arrElems.Count);
			usrCtrlBorder.LoadDataFrom(arrElems);
			usrCtrlBackground.LoadDataFrom(arrElems);
			usrCtrlElementSize.LoadDataFrom(arrElems);
			usrCtrlTitle.LoadDataFrom(arrElems);
		}

		void SaveData()
		{
			// Every control's save falls in one undo box, so one undo reverts all tabs.
			using (Engine.IUndo.NewBox())
			{
				usrCtrlBorder.SaveDataTo(arrElems);
				usrCtrlBackground.SaveDataTo(arrElems);
				usrCtrlElementSize.SaveDataTo(arrElems);
				usrCtrlTitle.SaveDataTo(arrElems);
			}
		}

		#endregion

		#region ======================GUI CALLBACKS========================
		// callback from controls
		void Button_Apply_Click(object sender, EventArgs e)
		{
			// Apply writes immediately and leaves the dialog open; OK later saves again.
			SaveData();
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
	}
}
