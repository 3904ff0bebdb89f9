/*
 * Provides the editor's form dialog: static menu entry points either paste ready-made form HTML at
 * the caret or open the dialog for the one selected form. The dialog runs LoadData, then
 * ShowDialog, then SaveData, and the Apply button calls SaveData while the dialog stays open. The
 * shared user controls and the form tab all read from and write to the same single-element
 * arrElems list. SaveThis rebuilds the form's markup to rewrite its hidden inputs, then puts the
 * new element back into arrElems so a later save targets the live form.
 */
using System;
using FentaNex.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;

using ME.Ut;

using mshtml;

using ME;
using FentaNex.FileFormat.Html;

#pragma warning disable CS0618, CS0168, CS8602, CS4014, CS8625, CS8618, CS8604, CS1998, CS8600, CS4024, CS8629, CS8644, CS1501

namespace ME.Editor.Dialog
{
	/// <summary>
	/// Dialog formátu formuláře
	/// </summary>
	public class Form_Form : ME.Dialog.IntelliForm
	{
		// List všech vzájemně editovatelných IHTMLElementů
		List<IHTMLElement> arrElems;

		/// <summary>
		/// Set once in the constructor and used by every instance method to reach the selection,
		/// undo and browser document.
		/// </summary>
		private WebEngine Engine { get;}

		/// <summary>
		/// Konstruktor.
		/// </summary>
		public Form_Form(WebEngine engine)
		{
			this.Engine = engine;

			// The user controls exist only after InitializeComponent, so the SetBase calls must
			// come after it.
			InitializeComponent();

			this.usrCtrlBorder.SetBase(engine);
			this.usrCtrlBackground.SetBase(engine);
			this.usrCtrlElementSize.SetBase(true);
		}

		public static void MenuInsertForm(WebEngine engine)
		{
			// The dialog is created per call and disposed as soon as the insert finishes.
			using(var m = new Form_Form(engine)) m.MenuInsertFormInternal();
		}
		private void MenuInsertFormInternal()
		{
			// Editability is ensured before pasting, and the paste sits in one undo box so a
			// single undo removes it.
			this.Engine.Selection.EnsureEditability();
			using(this.Engine.IUndo.NewBox())
			{
				// The inline border and height give the empty form a visible box in the editor.
				const string c = "<form style=\"border: solid 1px black; height: 100px\" />";
				Engine.Browser.AxDoc.PasteHTMLAtCaretPosition(c);
				this.Engine.Browser.AxDoc.AsDisplayServices().GetCaret().Show(1);
			}
		}

		public static void MenuFormFormat(WebEngine engine)
		{
			using(var m = new Form_Form(engine)) m.MenuFormFormatInternal();
		}
		private void MenuFormFormatInternal()
		{
			// The whole load, show and save sequence runs inside UndoSelection, and SaveData runs
			// only if the dialog result counts as success.
			this.Engine.UndoSelection(() =>
				{
					this.LoadData();
					if(this.ShowDialog().Succeeded()) this.SaveData();
				});
		}


		/// <summary>
		/// Pastes a complete posting form with a text area, a submit button and hidden fields
		/// directly at the caret, without creating a dialog instance.
		/// </summary>
		public static void MenuInsertOdesilaciFormular(WebEngine engine)
		{
			const string c = "<form method=\"post\" action=\"/formaccept\" ID=\"Form1\">\r\n"+
				"Vzkaz:\r\n"+
				"<br>\r\n"+
				"<textarea name=\"Vzkaz\" rows=\"10\" cols=\"50\" ID=\"Textarea1\"></textarea> <input type=\"submit\" name=\"Odeslat\" value=\"Odeslat\" id=\"Button1\">\r\n"+
				"<input name=\"SendTo\" type=\"hidden\" value=\"info@shop.example\" ID=\"Text1\">\r\n"+
				"<input name=\"_SendingForm_\" type=\"hidden\" value=\"true\">\r\n"+
				"<input name=\"_SendFrom_\" type=\"hidden\" value=\"true\">\r\n"+
				"<input name=\"_SendTo_\" type=\"hidden\" value=\"true\">\r\n"+
				"</form>\r\n";
			engine.Browser.AxDoc.PasteHTMLAtCaretPosition(c);
		}


		/// <summary>
		/// A count of 0 asserts and returns an empty title, 1 gives the singular title, and any
		/// other count is inserted into the plural text, e.g. 3 gives the title with "3" in it.
		/// </summary>
		public static string CreateMenuText(int nCount)
		{
			switch(nCount)
			{
				case 0:
					Debug.Assert(false);
					return "";
				case 1:
					return "Formát formuláře";
			}
			return "Formát " + nCount + " formulářů";
		}



        #region //Designer

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


        private readonly System.ComponentModel.Container components = null;

        #region Kód vygenerovaný pomocí Návrháře Windows Form 


        private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage_Border;
		private ME.Editor.UserControl.Border usrCtrlBorder;
		private System.Windows.Forms.TabPage tabPage_Position;
		private ME.Editor.UserControl.SizeAndPosition usrCtrlElementSize;
		private System.Windows.Forms.TabPage tabPage_Background;
		private ME.Editor.UserControl.Background usrCtrlBackground;
		private System.Windows.Forms.TabPage tabPage_Title;
		private ME.Editor.UserControl.Title usrCtrlTitle;
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Apply;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.TabPage tabPage_Form;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox_Action;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox comboBox_Method;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBox_Name;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textBox_enctype;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox textBox_Value1;
		private System.Windows.Forms.TextBox textBox_Name1;
		private System.Windows.Forms.TextBox textBox_Name2;
		private System.Windows.Forms.TextBox textBox_Value4;
		private System.Windows.Forms.TextBox textBox_Name4;
		private System.Windows.Forms.TextBox textBox_Value3;
		private System.Windows.Forms.TextBox textBox_Name3;
		private System.Windows.Forms.TextBox textBox_Value2;
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage_Form = new System.Windows.Forms.TabPage();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.textBox_Value4 = new System.Windows.Forms.TextBox();
			this.textBox_Name4 = new System.Windows.Forms.TextBox();
			this.textBox_Value3 = new System.Windows.Forms.TextBox();
			this.textBox_Name3 = new System.Windows.Forms.TextBox();
			this.textBox_Value2 = new System.Windows.Forms.TextBox();
			this.textBox_Name2 = new System.Windows.Forms.TextBox();
			this.textBox_Value1 = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.textBox_Name1 = new System.Windows.Forms.TextBox();
			this.textBox_enctype = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.textBox_Name = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.comboBox_Method = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox_Action = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.tabPage_Position = new System.Windows.Forms.TabPage();
			this.usrCtrlElementSize = new ME.Editor.UserControl.SizeAndPosition();
			this.tabPage_Background = new System.Windows.Forms.TabPage();
			this.usrCtrlBackground = new ME.Editor.UserControl.Background();
			this.tabPage_Border = new System.Windows.Forms.TabPage();
			this.usrCtrlBorder = new ME.Editor.UserControl.Border();
			this.tabPage_Title = new System.Windows.Forms.TabPage();
			this.usrCtrlTitle = new ME.Editor.UserControl.Title();
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Apply = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.tabControl1.SuspendLayout();
			this.tabPage_Form.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.tabPage_Position.SuspendLayout();
			this.tabPage_Background.SuspendLayout();
			this.tabPage_Border.SuspendLayout();
			this.tabPage_Title.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage_Form);
			this.tabControl1.Controls.Add(this.tabPage_Position);
			this.tabControl1.Controls.Add(this.tabPage_Background);
			this.tabControl1.Controls.Add(this.tabPage_Border);
			this.tabControl1.Controls.Add(this.tabPage_Title);
			this.tabControl1.ItemSize = new System.Drawing.Size(58, 18);
			this.tabControl1.Location = new System.Drawing.Point(8, 16);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(448, 312);
			this.tabControl1.TabIndex = 11;
			// 
			// tabPage_Form
			// 
			this.tabPage_Form.Controls.Add(this.groupBox1);
			this.tabPage_Form.Controls.Add(this.textBox_enctype);
			this.tabPage_Form.Controls.Add(this.label4);
			this.tabPage_Form.Controls.Add(this.textBox_Name);
			this.tabPage_Form.Controls.Add(this.label3);
			this.tabPage_Form.Controls.Add(this.comboBox_Method);
			this.tabPage_Form.Controls.Add(this.label2);
			this.tabPage_Form.Controls.Add(this.textBox_Action);
			this.tabPage_Form.Controls.Add(this.label1);
			this.tabPage_Form.Location = new System.Drawing.Point(4, 22);
			this.tabPage_Form.Name = "tabPage_Form";
			this.tabPage_Form.Size = new System.Drawing.Size(440, 286);
			this.tabPage_Form.TabIndex = 5;
			this.tabPage_Form.Text = "Formulář";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.textBox_Value4);
			this.groupBox1.Controls.Add(this.textBox_Name4);
			this.groupBox1.Controls.Add(this.textBox_Value3);
			this.groupBox1.Controls.Add(this.textBox_Name3);
			this.groupBox1.Controls.Add(this.textBox_Value2);
			this.groupBox1.Controls.Add(this.textBox_Name2);
			this.groupBox1.Controls.Add(this.textBox_Value1);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.textBox_Name1);
			this.groupBox1.Location = new System.Drawing.Point(24, 128);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(392, 144);
			this.groupBox1.TabIndex = 8;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Skryté hodnoty";
			// 
			// textBox_Value4
			// 
			this.textBox_Value4.Location = new System.Drawing.Point(176, 112);
			this.textBox_Value4.Name = "textBox_Value4";
			this.textBox_Value4.Size = new System.Drawing.Size(176, 20);
			this.textBox_Value4.TabIndex = 9;
			this.textBox_Value4.Text = "";
			// 
			// textBox_Name4
			// 
			this.textBox_Name4.Location = new System.Drawing.Point(24, 112);
			this.textBox_Name4.Name = "textBox_Name4";
			this.textBox_Name4.Size = new System.Drawing.Size(128, 20);
			this.textBox_Name4.TabIndex = 8;
			this.textBox_Name4.Text = "";
			// 
			// textBox_Value3
			// 
			this.textBox_Value3.Location = new System.Drawing.Point(176, 88);
			this.textBox_Value3.Name = "textBox_Value3";
			this.textBox_Value3.Size = new System.Drawing.Size(176, 20);
			this.textBox_Value3.TabIndex = 7;
			this.textBox_Value3.Text = "";
			// 
			// textBox_Name3
			// 
			this.textBox_Name3.Location = new System.Drawing.Point(24, 88);
			this.textBox_Name3.Name = "textBox_Name3";
			this.textBox_Name3.Size = new System.Drawing.Size(128, 20);
			this.textBox_Name3.TabIndex = 6;
			this.textBox_Name3.Text = "";
			this.textBox_Name3.TextChanged += new System.EventHandler(this.TextBox4_TextChanged);
			// 
			// textBox_Value2
			// 
			this.textBox_Value2.Location = new System.Drawing.Point(176, 64);
			this.textBox_Value2.Name = "textBox_Value2";
			this.textBox_Value2.Size = new System.Drawing.Size(176, 20);
			this.textBox_Value2.TabIndex = 5;
			this.textBox_Value2.Text = "";
			// 
			// textBox_Name2
			// 
			this.textBox_Name2.Location = new System.Drawing.Point(24, 64);
			this.textBox_Name2.Name = "textBox_Name2";
			this.textBox_Name2.Size = new System.Drawing.Size(128, 20);
			this.textBox_Name2.TabIndex = 4;
			this.textBox_Name2.Text = "";
			// 
			// textBox_Value1
			// 
			this.textBox_Value1.Location = new System.Drawing.Point(176, 40);
			this.textBox_Value1.Name = "textBox_Value1";
			this.textBox_Value1.Size = new System.Drawing.Size(176, 20);
			this.textBox_Value1.TabIndex = 3;
			this.textBox_Value1.Text = "";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(176, 24);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(64, 16);
			this.label6.TabIndex = 2;
			this.label6.Text = "Value";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(24, 24);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(40, 16);
			this.label5.TabIndex = 1;
			this.label5.Text = "Name";
			// 
			// textBox_Name1
			// 
			this.textBox_Name1.Location = new System.Drawing.Point(24, 40);
			this.textBox_Name1.Name = "textBox_Name1";
			this.textBox_Name1.Size = new System.Drawing.Size(128, 20);
			this.textBox_Name1.TabIndex = 0;
			this.textBox_Name1.Text = "";
			// 
			// textBox_enctype
			// 
			this.textBox_enctype.Location = new System.Drawing.Point(72, 88);
			this.textBox_enctype.Name = "textBox_enctype";
			this.textBox_enctype.Size = new System.Drawing.Size(176, 20);
			this.textBox_enctype.TabIndex = 7;
			this.textBox_enctype.Text = "";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(24, 88);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(48, 16);
			this.label4.TabIndex = 6;
			this.label4.Text = "Enctype:";
			// 
			// textBox_Name
			// 
			this.textBox_Name.Location = new System.Drawing.Point(72, 56);
			this.textBox_Name.Name = "textBox_Name";
			this.textBox_Name.Size = new System.Drawing.Size(176, 20);
			this.textBox_Name.TabIndex = 5;
			this.textBox_Name.Text = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(24, 56);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(40, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Name:";
			// 
			// comboBox_Method
			// 
			this.comboBox_Method.Items.AddRange(new object[] {
																 "GET",
																 "POST"});
			this.comboBox_Method.Location = new System.Drawing.Point(312, 88);
			this.comboBox_Method.Name = "comboBox_Method";
			this.comboBox_Method.Size = new System.Drawing.Size(88, 21);
			this.comboBox_Method.TabIndex = 3;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(264, 88);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Method:";
			// 
			// textBox_Action
			// 
			this.textBox_Action.Location = new System.Drawing.Point(72, 24);
			this.textBox_Action.Name = "textBox_Action";
			this.textBox_Action.Size = new System.Drawing.Size(336, 20);
			this.textBox_Action.TabIndex = 1;
			this.textBox_Action.Text = "";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Action:";
			// 
			// tabPage_Position
			// 
			this.tabPage_Position.Controls.Add(this.usrCtrlElementSize);
			this.tabPage_Position.Location = new System.Drawing.Point(4, 22);
			this.tabPage_Position.Name = "tabPage_Position";
			this.tabPage_Position.Size = new System.Drawing.Size(440, 286);
			this.tabPage_Position.TabIndex = 3;
			this.tabPage_Position.Text = "Rozměr a umístění";
			this.tabPage_Position.Visible = false;
			// 
			// usrCtrlElementSize
			// 
			this.usrCtrlElementSize.Location = new System.Drawing.Point(0, 8);
			this.usrCtrlElementSize.Name = "usrCtrlElementSize";
			this.usrCtrlElementSize.Size = new System.Drawing.Size(440, 256);
			this.usrCtrlElementSize.TabIndex = 0;
			// 
			// tabPage_Background
			// 
			this.tabPage_Background.Controls.Add(this.usrCtrlBackground);
			this.tabPage_Background.Location = new System.Drawing.Point(4, 22);
			this.tabPage_Background.Name = "tabPage_Background";
			this.tabPage_Background.Size = new System.Drawing.Size(440, 286);
			this.tabPage_Background.TabIndex = 2;
			this.tabPage_Background.Text = "Pozadí";
			this.tabPage_Background.Visible = false;
			// 
			// usrCtrlBackground
			// 
			this.usrCtrlBackground.Location = new System.Drawing.Point(0, 8);
			this.usrCtrlBackground.Name = "usrCtrlBackground";
			this.usrCtrlBackground.Size = new System.Drawing.Size(480, 360);
			this.usrCtrlBackground.TabIndex = 0;
			// 
			// tabPage_Border
			// 
			this.tabPage_Border.Controls.Add(this.usrCtrlBorder);
			this.tabPage_Border.Location = new System.Drawing.Point(4, 22);
			this.tabPage_Border.Name = "tabPage_Border";
			this.tabPage_Border.Size = new System.Drawing.Size(440, 286);
			this.tabPage_Border.TabIndex = 1;
			this.tabPage_Border.Text = "Rámeček";
			// 
			// usrCtrlBorder
			// 
			this.usrCtrlBorder.BorderEnabled = true;
			this.usrCtrlBorder.Location = new System.Drawing.Point(0, 8);
			this.usrCtrlBorder.Name = "usrCtrlBorder";
			this.usrCtrlBorder.Size = new System.Drawing.Size(512, 304);
			this.usrCtrlBorder.TabIndex = 0;
			// 
			// tabPage_Title
			// 
			this.tabPage_Title.Controls.Add(this.usrCtrlTitle);
			this.tabPage_Title.Location = new System.Drawing.Point(4, 22);
			this.tabPage_Title.Name = "tabPage_Title";
			this.tabPage_Title.Size = new System.Drawing.Size(440, 286);
			this.tabPage_Title.TabIndex = 4;
			this.tabPage_Title.Text = "Popiska";
			this.tabPage_Title.Visible = false;
			// 
			// usrCtrlTitle
			// 
			this.usrCtrlTitle.Location = new System.Drawing.Point(0, 0);
			this.usrCtrlTitle.Name = "usrCtrlTitle";
			this.usrCtrlTitle.Size = new System.Drawing.Size(424, 296);
			this.usrCtrlTitle.TabIndex = 0;
			// 
			// button_OK
			// 
			this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button_OK.Location = new System.Drawing.Point(240, 344);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(64, 23);
			this.button_OK.TabIndex = 12;
			this.button_OK.Text = "OK";
			// 
			// button_Apply
			// 
			this.button_Apply.Location = new System.Drawing.Point(312, 344);
			this.button_Apply.Name = "button_Apply";
			this.button_Apply.Size = new System.Drawing.Size(64, 23);
			this.button_Apply.TabIndex = 14;
			this.button_Apply.Text = "Použít";
			this.button_Apply.Click += new System.EventHandler(this.Button_Apply_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Cancel.Location = new System.Drawing.Point(384, 344);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(64, 23);
			this.button_Cancel.TabIndex = 13;
			this.button_Cancel.Text = "Storno";
			// 
			// Form_Form
			// 
			this.AcceptButton = this.button_OK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.button_Cancel;
			this.ClientSize = new System.Drawing.Size(466, 383);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.button_Apply);
			this.Controls.Add(this.button_Cancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form_Form";
			this.Text = "Formát formuláře";
			this.tabControl1.ResumeLayout(false);
			this.tabPage_Form.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.tabPage_Position.ResumeLayout(false);
			this.tabPage_Background.ResumeLayout(false);
			this.tabPage_Border.ResumeLayout(false);
			this.tabPage_Title.ResumeLayout(false);
			this.ResumeLayout(false);

		}
        #endregion

        #endregion

        private void LoadData()
        {
            // Collects the editable FORM elements in the current selection.
            arrElems = this.Engine.Selection.SelectedEditable("FORM").ToList();

            // Exactly one form is required, so zero or several forms throw before any control is
            // loaded, which means CreateMenuText always receives 1 here.
            if(arrElems.Count != 1) throw new Exception("Musí být vybrán právě jeden formulář");
            this.Text = CreateMenuText(arrElems.Count);

            // Each user control reads the same list, and LoadThis then fills the form tab from the
            // same element.
            this.usrCtrlBorder.LoadDataFrom(arrElems);
            this.usrCtrlBackground.LoadDataFrom(arrElems);
            this.usrCtrlElementSize.LoadDataFrom(arrElems);
            this.usrCtrlTitle.LoadDataFrom(arrElems);
            this.LoadThis();
        }


        private void LoadThis()
        {
            Debug.Assert(arrElems.Count == 1);

            var frm = arrElems[0] as IHTMLFormElement;

            textBox_Action.Text = frm.action;
            textBox_Name.Text = frm.name;

            // The method is compared in lower case, so "POST" selects index 1, while an empty or
            // unknown method gives -1, which leaves nothing selected.
            var s = frm.method;
            switch(ME.Ut.Text.ToLower(s))
            {
                case "get":
                    comboBox_Method.SelectedIndex = 0;
                    break;
                case "post":
                    comboBox_Method.SelectedIndex = 1;
                    break;
                default:
                    comboBox_Method.SelectedIndex = -1;
                    break;
            }


            // The two arrays are parallel: row i pairs the name box and the value box at the same
            // index.
            var arrNames = new TextBox[]{textBox_Name1, textBox_Name2, textBox_Name3, textBox_Name4};
            var arrHiddens = new TextBox[]{textBox_Value1, textBox_Value2, textBox_Value3, textBox_Value4};


            var arrFormInputs = this.GetHiddenInputElems(frm);

            // Hidden inputs fill the rows in collection order, e.g. with two inputs rows 1 and 2
            // are filled and rows 3 and 4 are cleared.
            for(int i = 0; i < 4; i++)
            {
                if(i < arrFormInputs.Count)
                {
                    IHTMLInputElement formInput = arrFormInputs[i] as IHTMLInputElement;
                    arrNames[i].Text = formInput.name;
                    arrHiddens[i].Text = formInput.value;
                }
                else
                {
                    arrNames[i].Text = null;
                    arrHiddens[i].Text = null;
                }
            }
        }


        private void SaveData()
        {
            // All controls save inside one undo box, so each save, whether from OK or Apply,
            // undoes as a single step.
            using(this.Engine.IUndo.NewBox())
            {
                this.usrCtrlBorder.SaveDataTo(arrElems);
                this.usrCtrlBackground.SaveDataTo(arrElems);
                this.usrCtrlElementSize.SaveDataTo(arrElems);
                this.usrCtrlTitle.SaveDataTo(arrElems);
                this.SaveThis();
            }
        }


        /// <summary>
        /// Walks the form's all collection, so it includes nested descendants as well as direct
        /// children, and keeps inputs whose type is hidden in any letter case.
        /// </summary>
        ArrayList GetHiddenInputElems(IHTMLFormElement form)
        {
            var result = new ArrayList();
            IHTMLElement el = form as IHTMLElement;

            foreach(IHTMLElement child in el.all as IHTMLElementCollection)
            {
                if(ME.Ut.Text.EqualNoCase(child.tagName, "input"))
                {
                    IHTMLInputElement currentInput = child as IHTMLInputElement;

                    if(ME.Ut.Text.EqualNoCase(currentInput.type, "hidden"))
                        result.Add(currentInput);
                }
            }
            return result;
        }

		void SaveThis()
		{
			Debug.Assert(arrElems.Count == 1);

			var ielForm = arrElems[0] as IHTMLFormElement;
			Debug.Assert(ielForm != null);

			var ielOldForm = ielForm as IHTMLElement;

			ielForm.action = this.textBox_Action.Text;

            ielForm.name = this.textBox_Name.Text;

            // Index -1 matches neither case, so a form with no selected method keeps its current
            // method attribute.
            switch (this.comboBox_Method.SelectedIndex)
			{
				case 0:
					ielForm.method = "get";
					break;
				case 1:
					ielForm.method = "post";
					break;
			}


            // The texts are read before any markup changes so the rows can be rebuilt from them.
            string[] arrNames = new string[] { textBox_Name1.Text, textBox_Name2.Text, textBox_Name3.Text, textBox_Name4.Text };
            string[] arrHiddens = new string[] { textBox_Value1.Text, textBox_Value2.Text, textBox_Value3.Text, textBox_Value4.Text };

            var arrFormInputs = this.GetHiddenInputElems(ielForm);


            // The existing hidden inputs are removed first so the innerHTML read below no longer
            // contains them, and the rows from the text boxes replace them instead of duplicating
            // them.
            foreach(IHTMLElement formInput in arrFormInputs)
                    formInput.Remove();



            string sNewElems = null;

            // Rows whose trimmed name is empty are dropped, while an empty value is kept, e.g.
            // name " a " and value " 1 " produce name="a" value="1". If no row qualifies,
            // sNewElems stays null, and appending null to a string adds nothing.
            for(int i = 0; i < 4; i++)
            {
                arrNames[i] = arrNames[i].Trim();
                arrHiddens[i] = arrHiddens[i].Trim();

                if(arrNames[i].Length > 0)
                {
                    sNewElems += "\r\n<INPUT type=hidden name=\"" + arrNames[i] + "\" value=\"" + arrHiddens[i] + "\" />";
                }
            }

            // The outer HTML already reflects the action, name and method set above, so the start
            // tag copied from it keeps those attributes.
            var outerHTML = ielOldForm.outerHTML;


            //Najdu první tag a ten uložím, abych si mohl zachovat tag na konci
            int l = outerHTML.IndexOf('>'); //Uložil jsem si startovní tag
            // Everything up to and including the first '>' is the start tag, e.g. for "<FORM
            // name=f>x</FORM>" this gives "<FORM name=f>".
            var additionalHTML = outerHTML.Substring(0, l + 1);  //Startovní tag
            additionalHTML += ielOldForm.innerHTML;  //Dosavadní vnitřek
            additionalHTML += sNewElems;  //Dodatek z textboxů.
            additionalHTML += "\r\n</FORM>";  //Koncový FORM tag


            // The neighbour and parent are captured before replacement because the old node leaves
            // the tree once its outer HTML is replaced.
            var oldNode = ielOldForm as IHTMLDOMNode;
            var prevNode = oldNode.previousSibling;
            var parentNode = oldNode.parentNode;
            ielOldForm.EnforceOuterHTML(additionalHTML); //Konecny form tag se automaticky nezachová, je treba ho doplnit.
            // The replaced form is a new element at the same place, so later saves must use it.
            var newNode = prevNode != null ? prevNode.nextSibling : parentNode.firstChild;
            // arrElems[0] is updated only when the node found at the old position is an element;
            // otherwise it keeps the old reference.
            if(newNode is IHTMLElement newForm) arrElems[0] = newForm;
		}

		/// <summary>
		/// Saves without closing, so the dialog stays open and later saves, including the one after
		/// OK, work on the replaced form.
		/// </summary>
		private void Button_Apply_Click(object sender, EventArgs e)
		{
			SaveData();
		}

		private void TextBox4_TextChanged(object sender, EventArgs e)
		{

		}
	}
}
