/*
 * Edits one or more selected, editable HTML select elements in the editor document through a
 * tabbed dialog. LoadData collects the elements into arrElems and fills the shared border,
 * background, size and title controls and the entry tree. SaveData writes the same list back
 * inside an undo box, and the OK path and the Apply button both call it. The entry tree holds one
 * node per option, with an Option object in each node Tag. The text box and checkbox handlers
 * write into whichever node is selected. MenuInsertSelect works on its own and only pastes an
 * empty list at the caret.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using ME.Dialog;
using ME.Ut;
using mshtml;
using System.Collections.Generic;
using FentaNex.FileFormat.Html;
using System.Linq;

namespace ME.Editor.Dialog
{
    using UserControl;

    public class Form_Select : IntelliForm
	{
		/// <summary>
		/// Filled by LoadData and reused by every later SaveData call, including each Apply, so all
		/// saves target the elements gathered when the dialog opened. It stays null until LoadData
		/// runs.
		/// </summary>
		private List<IHTMLElement> arrElems;
		private TabControl tabControl1;
		private TabPage tabPage_Border;
		private Border usrCtrlBorder;
		private System.Windows.Forms.TabPage tabPage_Position;
		private SizeAndPosition usrCtrlElementSize;
		private TabPage tabPage_Background;
		private Background usrCtrlBackground;
		private TabPage tabPage_Title;
		private Title usrCtrlTitle;
		private Button button_OK;
		private Button button_Apply;
		private Button button_Cancel;
		private System.Windows.Forms.TabPage tabPage_Select;
		private Label label1;
		private Button button_PridatPolozku;
		private Button button_OdstranitPolozku;
		private Button button_Up;
		private Button button_Down;
		private System.Windows.Forms.TreeView treeView_PolozkySelectu;
		private System.Windows.Forms.TextBox textBox_Value;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox checkBox_Selected;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textBox_Nazev;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBox_N;
		/// <summary>
		/// Set once in the constructor. It supplies the selection, the undo boxes and the browser
		/// document used to create new options.
		/// </summary>
		private WebEngine Engine { get; }

		private void LoadData()
		{
			using (Engine.IUndo.NewBox())
			{
				// Only editable SELECT elements are gathered. Their count sets the dialog caption.
				arrElems = Engine.Selection.SelectedEditable("SELECT").ToList();
				this.Text = CreateMenuText(arrElems.Count);
				usrCtrlBorder.LoadDataFrom(arrElems);
				usrCtrlBackground.LoadDataFrom(arrElems);
				usrCtrlElementSize.LoadDataFrom(arrElems);
				usrCtrlTitle.LoadDataFrom(arrElems);

				LoadThisData(arrElems);
			}
			// Runs after the tree has been refilled, so the entry editors and the move and remove
			// buttons match the tree's selection state at that moment.
			UpdateControls();
		}

		private void SaveData()
		{
			using (Engine.IUndo.NewBox())
			{
				// The shared controls write first. SaveThisData then rebuilds only the children of
				// a single list, so the attributes set here are kept.
				usrCtrlBorder.SaveDataTo(arrElems);
				usrCtrlBackground.SaveDataTo(arrElems);
				usrCtrlElementSize.SaveDataTo(arrElems);
				usrCtrlTitle.SaveDataTo(arrElems);

				SaveThisData(arrElems);
			}
		}
		/// <summary>
		/// Entries are shown only when exactly one list is selected. With several lists the tree
		/// stays empty, and their options are never changed.
		/// </summary>
		private void LoadThisData(List<IHTMLElement> arrElems)
		{
			treeView_PolozkySelectu.Nodes.Clear();
			if (arrElems.Count == 1)
			{
				IHTMLElement o = arrElems[0];
				// When the name attribute is not a string, the cast yields null, and WinForms
				// shows a null Text as an empty text box.
				this.textBox_N.Text = o.getAttribute("name", 0) as string;
				// Only option children become entries. Other child elements are skipped here and
				// are lost when the list is saved.
				IHTMLElementCollection coll = o.children as IHTMLElementCollection;
				foreach (IHTMLElement item2 in coll)
				{
					IHTMLOptionElement il = item2 as IHTMLOptionElement;
					if (il != null)
					{
						// The node text holds the option's visible text. Value, label and the
						// selected flag go into the Tag.
						var node = new TreeNode(il.text);
						Option data = new Option()
						{
							strValue = il.value,
							strLabel = item2.getAttribute("Label", 0) as string,
							bSelected = il.defaultSelected
						};
						node.Tag = data;
						treeView_PolozkySelectu.Nodes.Add(node);
					}
				}
			}
		}
		/// <summary>
		/// Only a single list is rewritten. Its children are cleared and rebuilt from the tree, so
		/// the tree order becomes the order in the document. Any child that was not loaded as an
		/// option is dropped.
		/// </summary>
		private void SaveThisData(List<IHTMLElement> arrElems)
		{
			if (arrElems.Count == 1)
			{
				IHTMLElement parentElement = arrElems[0];
				// SetName is called on the whole list, which holds only this one element at this
				// point. The name is written before the children are cleared.
				arrElems.SetName(textBox_N.Text);
				parentElement.innerHTML = "";
				foreach (TreeNode item in treeView_PolozkySelectu.Nodes)
				{
					Option data = item.Tag as Option;
					// Each option is created through the browser document and filled from its node
					// before it is appended. Appending in node order keeps the tree order.
					IHTMLElement option = Engine.Browser.AxDoc.createElement("OPTION");
					IHTMLOptionElement s = option as IHTMLOptionElement;
					option.innerText = item.Text;
					// An empty value leaves the value attribute unset. HTML then treats the option
					// text as its value.
					if (Ut.Text.IsNotEmpty(data.strValue))
					{
						s.value = data.strValue;
					}
					if (Ut.Text.IsNotEmpty(data.strLabel))
					{
						option.setAttribute("label", data.strLabel, 0);
					}
					// This writes the selected attribute. More than one entry may carry it,
					// because the dialog does not make the checkboxes exclusive.
					s.defaultSelected = data.bSelected;
					parentElement.AppendChild(option);
				}
			}
		}
		/// <summary>
		/// The entry editors and the move and remove buttons are usable only while a node is
		/// selected.
		/// </summary>
		private void UpdateControls()
		{
			// A single flag drives every control that edits or moves the current entry. The add
			// button is never disabled.
			bool sel = treeView_PolozkySelectu.SelectedNode != null;
			button_OdstranitPolozku.Enabled = sel;
			button_Up.Enabled = sel;
			button_Down.Enabled = sel;
			textBox_Nazev.Enabled = sel;
			textBox_Value.Enabled = sel;
			checkBox_Selected.Enabled = sel;
		}

		/// <summary>
		/// The per-entry data lives in the node Tag. The visible text of the entry is the node
		/// text, not a field here.
		/// </summary>
		private class Option
		{
			/// <summary>
			/// These defaults are what a newly added entry carries until the user edits it.
			/// </summary>
			public string strValue = null;
			public string strLabel = null;
			public bool bSelected = false;
		}

		public Form_Select(WebEngine engine)
		{
			// Engine is stored before InitializeComponent, and the sub-controls receive their base
			// settings only after they exist. The border and background controls get the engine
			// and the size control gets true. The title control gets no SetBase call.
			this.Engine = engine;
			InitializeComponent();
			usrCtrlBorder.SetBase(engine);
			usrCtrlBackground.SetBase(engine);
			usrCtrlElementSize.SetBase(true);
		}

		/// <summary>
		/// An empty list is pasted at the caret inside one undo box, and the caret is shown again
		/// afterwards.
		/// </summary>
		public static void MenuInsertSelect(WebEngine engine)
		{
			// The selection is made editable before the paste. The paste and the caret display
			// then share one undo box.
			engine.Selection.EnsureEditability();
			using (engine.IUndo.NewBox())
			{
				string strSelect = "<select />";

				engine.Browser.AxDoc.PasteHTMLAtCaretPosition(strSelect);
				engine.Browser.AxDoc.AsDisplayServices().GetCaret().Show(1);
			}
		}

		public static void MenuSelectFormat(WebEngine engine)
		{
			// The form is disposed as soon as the dialog flow returns, whether or not anything was
			// saved.
			using (var form = new Form_Select(engine))
			{
				form.MenuSelectFormatInternal();
			}
		}

		/// <summary>
		/// The changes are saved only when the dialog closes successfully. The Apply button saves
		/// earlier, each time in its own undo box.
		/// </summary>
		private void MenuSelectFormatInternal()
		{
			Engine.UndoSelection(() =>
			{
				LoadData();
				// The OK button carries DialogResult.OK and the Cancel button DialogResult.Cancel.
				// Only a result that Ut.WinForm.Succeeded accepts triggers the save, and changes
				// already written by Apply stay in the document after a cancel.
				if (Ut.WinForm.Succeeded(ShowDialog())) SaveData();
			});
		}

		/// <summary>
		/// Zero lists is not expected here and yields an empty caption. Example: 3 lists gives
		/// "Formát 3 seznamů".
		/// </summary>
		public static string CreateMenuText(int nCount)
		{
			switch (nCount)
			{
				case 0:
					Debug.Assert(false);
					return "";
				case 1:
					return "Formát seznamu";
				default:
					return "Formát " + nCount.ToString() + " seznamů";
			}
		}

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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form_Select));
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage_Select = new System.Windows.Forms.TabPage();
			this.textBox_N = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBox_Nazev = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.checkBox_Selected = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox_Value = new System.Windows.Forms.TextBox();
			this.treeView_PolozkySelectu = new System.Windows.Forms.TreeView();
			this.button_Down = new System.Windows.Forms.Button();
			this.button_Up = new System.Windows.Forms.Button();
			this.button_OdstranitPolozku = new System.Windows.Forms.Button();
			this.button_PridatPolozku = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.tabPage_Border = new System.Windows.Forms.TabPage();
			this.usrCtrlBorder = new ME.Editor.UserControl.Border();
			this.tabPage_Position = new System.Windows.Forms.TabPage();
			this.usrCtrlElementSize = new ME.Editor.UserControl.SizeAndPosition();
			this.tabPage_Background = new System.Windows.Forms.TabPage();
			this.usrCtrlBackground = new ME.Editor.UserControl.Background();
			this.tabPage_Title = new System.Windows.Forms.TabPage();
			this.usrCtrlTitle = new ME.Editor.UserControl.Title();
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Apply = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.tabControl1.SuspendLayout();
			this.tabPage_Select.SuspendLayout();
			this.tabPage_Border.SuspendLayout();
			this.tabPage_Position.SuspendLayout();
			this.tabPage_Background.SuspendLayout();
			this.tabPage_Title.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage_Select);
			this.tabControl1.Controls.Add(this.tabPage_Border);
			this.tabControl1.Controls.Add(this.tabPage_Position);
			this.tabControl1.Controls.Add(this.tabPage_Background);
			this.tabControl1.Controls.Add(this.tabPage_Title);
			this.tabControl1.ItemSize = new System.Drawing.Size(58, 18);
			this.tabControl1.Location = new System.Drawing.Point(8, 16);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(448, 312);
			this.tabControl1.TabIndex = 15;
			// 
			// tabPage_Select
			// 
			this.tabPage_Select.Controls.Add(this.textBox_N);
			this.tabPage_Select.Controls.Add(this.label3);
			this.tabPage_Select.Controls.Add(this.textBox_Nazev);
			this.tabPage_Select.Controls.Add(this.label4);
			this.tabPage_Select.Controls.Add(this.checkBox_Selected);
			this.tabPage_Select.Controls.Add(this.label2);
			this.tabPage_Select.Controls.Add(this.textBox_Value);
			this.tabPage_Select.Controls.Add(this.treeView_PolozkySelectu);
			this.tabPage_Select.Controls.Add(this.button_Down);
			this.tabPage_Select.Controls.Add(this.button_Up);
			this.tabPage_Select.Controls.Add(this.button_OdstranitPolozku);
			this.tabPage_Select.Controls.Add(this.button_PridatPolozku);
			this.tabPage_Select.Controls.Add(this.label1);
			this.tabPage_Select.Location = new System.Drawing.Point(4, 22);
			this.tabPage_Select.Name = "tabPage_Select";
			this.tabPage_Select.Size = new System.Drawing.Size(440, 286);
			this.tabPage_Select.TabIndex = 5;
			this.tabPage_Select.Text = "Seznam";
			// 
			// textBox_N
			// 
			this.textBox_N.Location = new System.Drawing.Point(56, 24);
			this.textBox_N.Name = "textBox_N";
			this.textBox_N.Size = new System.Drawing.Size(144, 20);
			this.textBox_N.TabIndex = 15;
			this.textBox_N.Text = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 24);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(48, 16);
			this.label3.TabIndex = 14;
			this.label3.Text = "Name:";
			// 
			// textBox_Nazev
			// 
			this.textBox_Nazev.Location = new System.Drawing.Point(264, 72);
			this.textBox_Nazev.Name = "textBox_Nazev";
			this.textBox_Nazev.Size = new System.Drawing.Size(152, 20);
			this.textBox_Nazev.TabIndex = 13;
			this.textBox_Nazev.Text = "";
			this.textBox_Nazev.TextChanged += new System.EventHandler(this.TextBox_Nazev_TextChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(216, 72);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(40, 23);
			this.label4.TabIndex = 12;
			this.label4.Text = "Název:";
			// 
			// checkBox_Selected
			// 
			this.checkBox_Selected.Location = new System.Drawing.Point(224, 136);
			this.checkBox_Selected.Name = "checkBox_Selected";
			this.checkBox_Selected.TabIndex = 11;
			this.checkBox_Selected.Text = "Selected";
			this.checkBox_Selected.CheckedChanged += new System.EventHandler(this.CheckBox_Selected_CheckedChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(216, 104);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(40, 16);
			this.label2.TabIndex = 8;
			this.label2.Text = "Value:";
			// 
			// textBox_Value
			// 
			this.textBox_Value.Location = new System.Drawing.Point(264, 104);
			this.textBox_Value.Name = "textBox_Value";
			this.textBox_Value.Size = new System.Drawing.Size(152, 20);
			this.textBox_Value.TabIndex = 7;
			this.textBox_Value.Text = "";
			this.textBox_Value.TextChanged += new System.EventHandler(this.TextBox_Value_TextChanged);
			// 
			// treeView_PolozkySelectu
			// 
			this.treeView_PolozkySelectu.FullRowSelect = true;
			this.treeView_PolozkySelectu.HideSelection = false;
			this.treeView_PolozkySelectu.ImageIndex = -1;
			this.treeView_PolozkySelectu.Location = new System.Drawing.Point(16, 72);
			this.treeView_PolozkySelectu.Name = "treeView_PolozkySelectu";
			this.treeView_PolozkySelectu.SelectedImageIndex = -1;
			this.treeView_PolozkySelectu.Size = new System.Drawing.Size(184, 168);
			this.treeView_PolozkySelectu.TabIndex = 6;
			this.treeView_PolozkySelectu.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeView_PolozkySelectu_AfterSelect);
			// 
			// button_Down
			// 
			this.button_Down.Image = ((System.Drawing.Image)(resources.GetObject("button_Down.Image")));
			this.button_Down.Location = new System.Drawing.Point(208, 216);
			this.button_Down.Name = "button_Down";
			this.button_Down.Size = new System.Drawing.Size(24, 23);
			this.button_Down.TabIndex = 5;
			this.button_Down.Click += new System.EventHandler(this.Button_Down_Click);
			// 
			// button_Up
			// 
			this.button_Up.Image = ((System.Drawing.Image)(resources.GetObject("button_Up.Image")));
			this.button_Up.Location = new System.Drawing.Point(208, 184);
			this.button_Up.Name = "button_Up";
			this.button_Up.Size = new System.Drawing.Size(24, 23);
			this.button_Up.TabIndex = 4;
			this.button_Up.Click += new System.EventHandler(this.Button_Up_Click);
			// 
			// button_OdstranitPolozku
			// 
			this.button_OdstranitPolozku.Location = new System.Drawing.Point(120, 248);
			this.button_OdstranitPolozku.Name = "button_OdstranitPolozku";
			this.button_OdstranitPolozku.TabIndex = 3;
			this.button_OdstranitPolozku.Text = "Odstranit";
			this.button_OdstranitPolozku.Click += new System.EventHandler(this.Button_OdstranitPolozku_Click);
			// 
			// button_PridatPolozku
			// 
			this.button_PridatPolozku.Location = new System.Drawing.Point(24, 248);
			this.button_PridatPolozku.Name = "button_PridatPolozku";
			this.button_PridatPolozku.TabIndex = 2;
			this.button_PridatPolozku.Text = "Přidat";
			this.button_PridatPolozku.Click += new System.EventHandler(this.Button_PridatPolozku_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 56);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "Položky seznamu:";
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
			this.button_OK.TabIndex = 16;
			this.button_OK.Text = "OK";
			// 
			// button_Apply
			// 
			this.button_Apply.Location = new System.Drawing.Point(312, 344);
			this.button_Apply.Name = "button_Apply";
			this.button_Apply.Size = new System.Drawing.Size(64, 23);
			this.button_Apply.TabIndex = 18;
			this.button_Apply.Text = "Použít";
			this.button_Apply.Click += new System.EventHandler(this.Button_Apply_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Cancel.Location = new System.Drawing.Point(384, 344);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(64, 23);
			this.button_Cancel.TabIndex = 17;
			this.button_Cancel.Text = "Storno";
			// 
			// Form_Select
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
			this.Name = "Form_Select";
			this.Text = "Form_Select";
			this.tabControl1.ResumeLayout(false);
			this.tabPage_Select.ResumeLayout(false);
			this.tabPage_Border.ResumeLayout(false);
			this.tabPage_Position.ResumeLayout(false);
			this.tabPage_Background.ResumeLayout(false);
			this.tabPage_Title.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private readonly System.ComponentModel.Container components = null;

		private void Button_Apply_Click(Object sender, System.EventArgs e)
		{
			// Apply saves without closing the dialog. A later OK writes the current state to the
			// same elements again.
			SaveData();
		}

		private void Button_PridatPolozku_Click(object sender, EventArgs e)
		{
			try
			{
				// A new entry starts with no value and no label, and it is not selected.
				var node = new TreeNode("Položka");
				Option data = new Option();
				node.Tag = data;
				// Adding a node does not select it, so UpdateControls keeps the entry editors tied
				// to the previous selection.
				treeView_PolozkySelectu.Nodes.Add(node);
				UpdateControls();
			}
			catch (System.Exception ex)
			{
				Ut.Message.Error(ex);
			}
		}

		/// <summary>
		/// Controls are enabled first. Setting the text boxes and checkbox then fires their change
		/// handlers, which write the same values back into the newly selected node.
		/// </summary>
		private void TreeView_PolozkySelectu_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			try
			{
				UpdateControls();
				TreeNode node = treeView_PolozkySelectu.SelectedNode;
				if (node != null)
				{
					Option data = node.Tag as Option;
					textBox_Nazev.Text = node.Text;
					// A null value from an untouched entry shows as an empty box. The resulting
					// TextChanged event can then store an empty string in place of null.
					textBox_Value.Text = data.strValue;
					checkBox_Selected.Checked = data.bSelected;
				}
			}
			catch (System.Exception ex)
			{
				Ut.Message.Error(ex);
			}
		}

		private void TextBox_Nazev_TextChanged(System.Object sender, System.EventArgs e)
		{
			try
			{
				TreeNode node = treeView_PolozkySelectu.SelectedNode;
				if (node == null)
					return;
				// Renaming goes straight into the node text, which SaveThisData writes as the
				// option text.
				node.Text = textBox_Nazev.Text;
			}
			catch (System.Exception ex)
			{
				Ut.Message.Error(ex);
			}
		}

		private void TextBox_Value_TextChanged(System.Object sender, System.EventArgs e)
		{
			try
			{
				TreeNode node = treeView_PolozkySelectu.SelectedNode;
				if (node == null)
					return;
				Option data = node.Tag as Option;
				// The value is stored only in the node Tag. The tree does not show it.
				data.strValue = textBox_Value.Text;
			}
			catch (System.Exception ex)
			{
				Ut.Message.Error(ex);
			}
		}

		private void Button_OdstranitPolozku_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				TreeNode node = treeView_PolozkySelectu.SelectedNode;
				// The remove button is enabled only while a node is selected, so a node is
				// expected here.
				Debug.Assert(node != null);
				node.Remove();
				// After the removal the tree may select another node or none, and UpdateControls
				// follows whichever it is.
				UpdateControls();
			}
			catch (System.Exception ex)
			{
				Ut.Message.Error(ex);
			}
		}

		private void Button_Up_Click(object sender, EventArgs e)
		{
			try
			{
				TreeNode node = treeView_PolozkySelectu.SelectedNode;
				if (node != null)
				{
					// Removing the node drops the tree selection, so it is reselected after the
					// insert. Example: a node at index 2 is removed and reinserted at index 1.
					int i = treeView_PolozkySelectu.Nodes.IndexOf(node);
					if (i > 0)
					{
						treeView_PolozkySelectu.Nodes.Remove(node);
						treeView_PolozkySelectu.Nodes.Insert(i - 1, node);
						treeView_PolozkySelectu.SelectedNode = node;
					}
				}
				// This call also runs when the node was already first and nothing moved, so the
				// controls always match the selection.
				UpdateControls();
			}
			catch (System.Exception ex)
			{
				Ut.Message.Error(ex);
			}
		}

		private void Button_Down_Click(object sender, EventArgs e)
		{
			try
			{
				TreeNode node = treeView_PolozkySelectu.SelectedNode;
				if (node != null)
				{
					int i = treeView_PolozkySelectu.Nodes.IndexOf(node);
					// The last node cannot move. After the removal the collection is one shorter,
					// so inserting at i + 1 places the node after its former successor. Example:
					// with 3 nodes, index 0 goes to index 1.
					if (i + 1 < treeView_PolozkySelectu.Nodes.Count)
					{
						treeView_PolozkySelectu.Nodes.Remove(node);
						treeView_PolozkySelectu.Nodes.Insert(i + 1, node);
						treeView_PolozkySelectu.SelectedNode = node;
					}
				}
				// This call also runs when the node was already last and nothing moved.
				UpdateControls();
			}
			catch (System.Exception ex)
			{
				Ut.Message.Error(ex);
			}
		}
		private void CheckBox_Selected_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				TreeNode node = treeView_PolozkySelectu.SelectedNode;
				if (node == null)
					return;
				Option data = node.Tag as Option;
				// The flag is kept per entry and is written to the option as its default selected
				// state on save.
				data.bSelected = checkBox_Selected.Checked;
			}
			catch (System.Exception ex)
			{
				Ut.Message.Error(ex);
			}
		}
	}
}
