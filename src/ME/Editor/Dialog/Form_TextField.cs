/*
 * Shows a modal tabbed dialog that edits the formatting of selected editable INPUT elements whose
 * type attribute is text, password or file, and offers a static command that inserts a new INPUT
 * at the caret. MenuTextFieldFormat creates the dialog and runs it inside Engine.UndoSelection.
 * LoadData fills arrElems, sets the title from its count and lets each property control load from
 * it. SaveData, reached by OK or by Apply, writes every control back to the same list inside one
 * undo box, so LoadData must run before the dialog is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;

using System.Windows.Forms;

using FentaNex.FileFormat.Html;

using ME.Ut;

using mshtml;
using ME.Dialog;

namespace ME.Editor.Dialog
{
	/// <summary>
	/// Zobrazeni dialogu pro INPUT.
	/// </summary>
	public class Form_TextField : IntelliForm
	{
		/// <summary>
		/// Holds the filtered INPUT elements, shared by LoadData, SaveData and the Apply handler;
		/// it stays fixed while the dialog is open.
		/// </summary>
		List<IHTMLElement> arrElems;

		WebEngine Engine { get; }

		private TabControl tabControl1;
		private TabPage tabPage_Border;
		private ME.Editor.UserControl.Border usrCtrlBorder;
		private ME.Editor.UserControl.SizeAndPosition usrCtrlElementSize;
		private ME.Editor.UserControl.Background usrCtrlBackground;
		private ME.Editor.UserControl.Title usrCtrlTitle;
		private ME.Editor.UserControl.BasicProps usrCtrlBasicProps;
		private TabPage tabPage_Position;
		private TabPage tabPage_Background;
		private TabPage tabPage_Title;
		private Button button_Apply;
		private Button button_Cancel;
		private Button button_OK;
		private TabPage tabPage_BasicProps;

        readonly Container components = null;

		/// <summary>
		/// Standard constructor.
		/// </summary>
		public Form_TextField(WebEngine engine)
		{
			this.Engine = engine;

			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();

			this.usrCtrlBorder.SetBase(engine);
			this.usrCtrlBackground.SetBase(engine);
			this.usrCtrlElementSize.SetBase(true);
		}

		public static void MenuInsertTextField(WebEngine engine)
		{
			engine.Selection.EnsureEditability();
			// The using block closes the undo box after the insert and caret update, even if one
			// of them throws.
			using (engine.IUndo.NewBox())
			{
				IHTMLElement newElem = engine.Browser.AxDoc.createElement("INPUT");
				newElem.InsertMeAtCaretPosition();
				engine.Browser.AxDoc.AsDisplayServices().GetCaret().Show(1);
			}
		}

		public static void MenuTextFieldFormat(WebEngine engine)
		{
			// The using statement disposes the dialog once it closes, on both OK and Storno.
			using(Form_TextField dlg = new Form_TextField(engine))
				dlg.MenuTextFieldFormatInternal();
		}

		private void MenuTextFieldFormatInternal()
		{
			Engine.UndoSelection(delegate
				{
					// Nacteni dat do dialogu.
					LoadData();
					// Zobrazeni formulare.
					if (Ut.WinForm.Succeeded(this.ShowDialog()))
					{
						// Ulozeni dat z dialogu.
						SaveData();
					}
				});
		}

		/// <summary>
		/// Vraci text pro menu reprezentujici otevreni dialogu.
		/// </summary>
		public static string CreateMenuText(int nCount)
		{
			// Zero elements is not expected: debug builds assert, and release builds get an empty
			// title. A count of 1 gives the singular text, and 2 gives "Formát 2 textových polí".
			switch (nCount)
			{
				case 0:
                    {
                        Debug.Assert(false);
                        return "";
                    }
				case 1:
					return "Formát textového pole";
				default:
					return "Formát " + nCount + " textových polí";
			}
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

        void InitializeComponent()
		{
			this.tabControl1 = new TabControl();
			this.tabPage_BasicProps = new TabPage();
			this.usrCtrlBasicProps = new ME.Editor.UserControl.BasicProps();
			this.tabPage_Border = new TabPage();
			this.usrCtrlBorder = new ME.Editor.UserControl.Border();
			this.tabPage_Position = new TabPage();
			this.usrCtrlElementSize = new ME.Editor.UserControl.SizeAndPosition();
			this.tabPage_Background = new TabPage();
			this.usrCtrlBackground = new ME.Editor.UserControl.Background();
			this.tabPage_Title = new TabPage();
			this.usrCtrlTitle = new ME.Editor.UserControl.Title();
			this.button_Apply = new Button();
			this.button_Cancel = new Button();
			this.button_OK = new Button();
			this.tabControl1.SuspendLayout();
			this.tabPage_BasicProps.SuspendLayout();
			this.tabPage_Border.SuspendLayout();
			this.tabPage_Position.SuspendLayout();
			this.tabPage_Background.SuspendLayout();
			this.tabPage_Title.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage_BasicProps);
			this.tabControl1.Controls.Add(this.tabPage_Border);
			this.tabControl1.Controls.Add(this.tabPage_Position);
			this.tabControl1.Controls.Add(this.tabPage_Background);
			this.tabControl1.Controls.Add(this.tabPage_Title);
			this.tabControl1.ItemSize = new Size(58, 18);
			this.tabControl1.Location = new Point(8, 16);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new Size(448, 312);
			this.tabControl1.TabIndex = 5;
			// 
			// tabPage_BasicProps
			// 
			this.tabPage_BasicProps.Controls.Add(this.usrCtrlBasicProps);
			this.tabPage_BasicProps.Location = new Point(4, 22);
			this.tabPage_BasicProps.Name = "tabPage_BasicProps";
			this.tabPage_BasicProps.Size = new Size(440, 286);
			this.tabPage_BasicProps.TabIndex = 5;
			this.tabPage_BasicProps.Text = "Základní";
			// 
			// usrCtrlBasicProps
			// 
			this.usrCtrlBasicProps.Location = new Point(8, 8);
			this.usrCtrlBasicProps.Name = "usrCtrlBasicProps";
			this.usrCtrlBasicProps.Size = new Size(440, 256);
			this.usrCtrlBasicProps.TabIndex = 0;
			// 
			// tabPage_Border
			// 
			this.tabPage_Border.Controls.Add(this.usrCtrlBorder);
			this.tabPage_Border.Location = new Point(4, 22);
			this.tabPage_Border.Name = "tabPage_Border";
			this.tabPage_Border.Size = new Size(440, 286);
			this.tabPage_Border.TabIndex = 1;
			this.tabPage_Border.Text = "Rámeček";
			// 
			// usrCtrlBorder
			// 
			this.usrCtrlBorder.BorderEnabled = true;
			this.usrCtrlBorder.Location = new Point(0, 8);
			this.usrCtrlBorder.Name = "usrCtrlBorder";
			this.usrCtrlBorder.Size = new Size(512, 304);
			this.usrCtrlBorder.TabIndex = 0;
			// 
			// tabPage_Position
			// 
			this.tabPage_Position.Controls.Add(this.usrCtrlElementSize);
			this.tabPage_Position.Location = new Point(4, 22);
			this.tabPage_Position.Name = "tabPage_Position";
			this.tabPage_Position.Size = new Size(440, 286);
			this.tabPage_Position.TabIndex = 3;
			this.tabPage_Position.Text = "Rozměr a umístění";
			this.tabPage_Position.Visible = false;
			// 
			// usrCtrlElementSize
			// 
			this.usrCtrlElementSize.Location = new Point(0, 8);
			this.usrCtrlElementSize.Name = "usrCtrlElementSize";
			this.usrCtrlElementSize.Size = new Size(440, 256);
			this.usrCtrlElementSize.TabIndex = 0;
			// 
			// tabPage_Background
			// 
			this.tabPage_Background.Controls.Add(this.usrCtrlBackground);
			this.tabPage_Background.Location = new Point(4, 22);
			this.tabPage_Background.Name = "tabPage_Background";
			this.tabPage_Background.Size = new Size(440, 286);
			this.tabPage_Background.TabIndex = 2;
			this.tabPage_Background.Text = "Pozadí";
			this.tabPage_Background.Visible = false;
			// 
			// usrCtrlBackground
			// 
			this.usrCtrlBackground.Location = new Point(0, 8);
			this.usrCtrlBackground.Name = "usrCtrlBackground";
			this.usrCtrlBackground.Size = new Size(480, 360);
			this.usrCtrlBackground.TabIndex = 0;
			// 
			// tabPage_Title
			// 
			this.tabPage_Title.Controls.Add(this.usrCtrlTitle);
			this.tabPage_Title.Location = new Point(4, 22);
			this.tabPage_Title.Name = "tabPage_Title";
			this.tabPage_Title.Size = new Size(440, 286);
			this.tabPage_Title.TabIndex = 4;
			this.tabPage_Title.Text = "Popiska";
			this.tabPage_Title.Visible = false;
			// 
			// usrCtrlTitle
			// 
			this.usrCtrlTitle.Location = new Point(0, 0);
			this.usrCtrlTitle.Name = "usrCtrlTitle";
			this.usrCtrlTitle.Size = new Size(424, 296);
			this.usrCtrlTitle.TabIndex = 0;
			// 
			// button_Apply
			// 
			this.button_Apply.Location = new Point(312, 344);
			this.button_Apply.Name = "button_Apply";
			this.button_Apply.Size = new Size(64, 23);
			this.button_Apply.TabIndex = 10;
			this.button_Apply.Text = "Použít";
			this.button_Apply.Click += new EventHandler(this.Button_Apply_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.DialogResult = DialogResult.Cancel;
			this.button_Cancel.Location = new Point(384, 344);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new Size(64, 23);
			this.button_Cancel.TabIndex = 9;
			this.button_Cancel.Text = "Storno";
			// 
			// button_OK
			// 
			this.button_OK.DialogResult = DialogResult.OK;
			this.button_OK.Location = new Point(240, 344);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new Size(64, 23);
			this.button_OK.TabIndex = 8;
			this.button_OK.Text = "OK";
			// 
			// Form_TextField
			// 
			this.AcceptButton = this.button_OK;
			this.AutoScaleBaseSize = new Size(5, 13);
			this.CancelButton = this.button_Cancel;
			this.ClientSize = new Size(466, 383);
			this.ControlBox = false;
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.button_Apply);
			this.Controls.Add(this.button_Cancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Name = "Form_TextField";
			this.Text = "Formát textového pole";
			this.tabControl1.ResumeLayout(false);
			this.tabPage_BasicProps.ResumeLayout(false);
			this.tabPage_Border.ResumeLayout(false);
			this.tabPage_Position.ResumeLayout(false);
			this.tabPage_Background.ResumeLayout(false);
			this.tabPage_Title.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Selection works in two passes: all editable selected INPUT elements, then only those
		/// whose type is text, password or file. An input of type checkbox, for example, is left
		/// out of both the dialog and the count shown in the title.
		/// </summary>
		void LoadData()
		{
			// Ziskani prvnich INPUT elementu (editovatelnych).
			this.arrElems = Engine.Selection.SelectedEditable("INPUT").ToList();
			// Z nich se zachovaji jen ty s atributem type (a s odpovidajici hodnotou).
			this.arrElems = arrElems.FilterByAttributes("type", new string[] { "text", "password", "file" }).ToList();

			// Nastaveni nadpisu dialogu.
			this.Text = CreateMenuText(arrElems.Count);

			// Nacteni dat do dialogu.
			usrCtrlBorder.LoadDataFrom(arrElems);
			usrCtrlBackground.LoadDataFrom(arrElems);
			usrCtrlElementSize.LoadDataFrom(arrElems);
			usrCtrlTitle.LoadDataFrom(arrElems);
			usrCtrlBasicProps.LoadDataFrom(arrElems);
		}

		void SaveData()
		{
			// Every control writes inside one undo box, in the same order in which LoadData read
			// them.
			using (Engine.IUndo.NewBox())
			{
				usrCtrlBorder.SaveDataTo(arrElems);
				usrCtrlBackground.SaveDataTo(arrElems);
				usrCtrlElementSize.SaveDataTo(arrElems);
				usrCtrlTitle.SaveDataTo(arrElems);
				usrCtrlBasicProps.SaveDataTo(arrElems);
			}
		}

		private void Button_Apply_Click(object sender, EventArgs e)
		{
			// Writes at once and leaves the dialog open, since this button sets no DialogResult.
			// An exception from SaveData is not caught in this handler.
			SaveData();
		}
	}
}
