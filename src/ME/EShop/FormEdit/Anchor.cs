/*
 * Provides a WinForms dialog for creating and editing hyperlinks (A elements) in the HTML editor
 * driven by WebEngine, together with static entry points for the editor's hyperlink menu. The
 * static Menu* methods build an Anchor around the engine. Each instance loads an existing or
 * freshly created A element into its controls through LoadDataFrom, shows itself modally, and on
 * OK writes back through SaveDataTo. The link target is sorted into an EAnchorFormat by GetFormat,
 * which checks the protocol first and then looks up a Url record in the data manager; that format
 * decides which shop object list fills comboBox_Stranka, and GetAnchorURL turns the chosen item
 * back into a URL. The SelectedFormat setter and RefreshLabels keep the type combo, labels,
 * visible controls and OK button in step, and bInRefreshLabel stops RefreshLabels from re-entering
 * itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FentaNex.FileFormat.Html;
using FentaNex.IO;
using FentaNex.Sys;
using Path = FentaNex.IO.Path;
using FentaNex.Collections.Generic;
using FentaNex.FileFormat;
using FentaNex.Windows.Forms;
using ME.Dialog;
using ME.Editor;
using ME.Editor.Forms;
using ME.EShop.Common;
using ME.EShop.DataEx;
using ME.Html;
using ME.WinForm;
using mshtml;

namespace ME.EShop.FormEdit
{
	public class Anchor : IntelliForm, ILanguagedForm
	{

		/// <summary>
		/// Selects the selected A element, or else the first A ancestor of a selected element. The
		/// Menu* callers are expected to be gated by CanShowMenuHypertext.
		/// </summary>
		private static void SelectPureAnchor(WebEngine engine)
		{
			SelectedAnchor(engine).Select();
		}

		/// <summary>
		/// The selected A element, or else the first A ancestor of a selected element; null when
		/// there is neither.
		/// </summary>
		private static IHTMLElement SelectedAnchor(WebEngine engine)
		{
			// A directly selected A element wins; ancestors are searched only when no A is
			// selected itself.
			var elem = engine.Selection.GetFirstSelectedElementOfType("A");
			if (elem == null)
			{
				foreach (var e in engine.Selection.SelectedElements())
				{
					// The loop stops at the first selected element that is or lies inside an A, so
					// selection order decides which link is returned when several match.
					elem = e.AncestorOrSelfOfType("A");
					if (elem != null) break;
				}
			}
			return elem;
		}

		public static void MenuGoToTarget(WebEngine engine)
		{
			// Only the first editable surrounding link is followed; with none, href1 is null and
			// IsEmpty ends the method.
			var arr1 = engine.Selection.SelectedElements().EditableSurroundingElementsOfType("A").ToList();
			var href1 = (arr1.FirstOrDefault() as IHTMLAnchorElement)?.href;
			if (href1.IsEmpty()) return;

			var eng = engine.DataManagerCached;
			var strBaseURL = eng.Status.WebURL_WithProtocol;

			// A root-relative href is joined to the shop's web URL so the domain check below
			// compares two full URLs.
			if (href1.StartsWith(@"/")) href1 = Path.JoinPaths(strBaseURL, href1);

			// Links on the shop's own domain open in the editor's viewer through ShowURL; anything
			// else goes to ShowInExplorer.
			if (Path.JsouNaStejneDomene2R(strBaseURL, href1))
				engine.ShowURL(href1);
			else
			{
				Ut.Misc.ShowInExplorer(href1); //někde externě
			}
		}

		/// <summary>
		/// Cached data manager captured in the constructor; every list load and URL lookup in the
		/// dialog goes through it.
		/// </summary>
		private IDataManager DataSource { get; }

		/// <summary>
		/// Backing field of SelectedFormat; starting at Undefined means the first assignment of any
		/// real format runs RefreshLabels.
		/// </summary>
		private Anchor.EAnchorFormat format = EAnchorFormat.Undefined;

		/// <summary>
		/// How a new link is inserted: Normal pastes a new A at the caret, Image wraps each
		/// selected IMG in its own A, and Text replaces the single selected text container.
		/// </summary>
		private enum ETypInsertu
		{
			Normal, Image, Text
		}


		/// <summary>
		/// The dialog is created for one call and disposed when it returns.
		/// </summary>
		public static void MenuInsertHypertext(WebEngine engine)
		{
			using (var properties1 = new Anchor(engine))
			{
				properties1.MenuInsertHypertext();
			}
		}
		public void MenuInsertHypertext()
		{
			// The whole insertion, including any element replacement done by SaveDataTo, is
			// grouped into one undo step.
			using (Engine.IUndo.NewBox())
			{
				var arrElemsImages = GetSelectedImages().ToList();
				var arrElemsText = GetSelectedTexts().ToList();
				string strTextOdkazu = null;
				var typInsertu = ETypInsertu.Normal;

				// Images take priority: if any IMG is selected, the Image path is used even when
				// text is selected too.
				if (arrElemsImages.Count > 0)
				{
					typInsertu = ETypInsertu.Image;
				}
				else if (arrElemsText.Count > 0 && Ut.Text.IsNotEmpty(strTextOdkazu = Engine.Selection.GetSelectedText()))
				{
					typInsertu = ETypInsertu.Text;
				}
				else
				{
					typInsertu = ETypInsertu.Normal;
				}

				// The new A is created detached from the document; it enters the document only in
				// one of the SaveData* methods.
				var newElem1 = Engine.Browser.AxDoc.createElement("A") as IHTMLAnchorElement;
				var element1 = newElem1 as IHTMLElement;
				// Setting innerText before LoadDataFrom lets the visible-text box start from the
				// selected text.
				element1.innerText = strTextOdkazu;
				LoadDataFrom(newElem1);
				// LoadDataFrom has already filled the page list, so for Image and Normal inserts
				// the visible text is prefilled with the current page name.
				if (typInsertu != ETypInsertu.Text) textBox_TextOdkazu.Text = comboBox_Stranka.Text;

				// A new A has no href, which SetAnchorURL treats as Externi; this line makes Page
				// the default link type instead.
				comboEx_TypOdkazu.Value = EAnchorFormat.Page;

				var dr = this.ShowDialog();
				if (Ut.WinForm.Succeeded(dr))
				{
					// bIsNew is true, so the element is inserted rather than edited;
					// arrElemsImages is read only on the Image path.
					SaveDataTo(newElem1, typInsertu, true, arrElemsImages);
				}
			}
		}
		public static void MenuSelectHypertext(WebEngine engine)
		{
			using (engine.IUndo.NewBox())
			{
				SelectPureAnchor(engine);
			}
		}
		public static void MenuCopyHypertext(WebEngine engine)
		{
			using (engine.IUndo.NewBox())
			{
				// The Copy command acts on the current selection, so the anchor is selected before
				// copying and again afterwards so it stays selected.
				SelectPureAnchor(engine);
				engine.Browser.AxDoc.execCommand("Copy", true, null);
				SelectPureAnchor(engine);
			}
		}
		public static void MenuRemoveHypertext(WebEngine engine)
		{
			engine.UndoSelection(() =>
			{
				var elem = SelectedAnchor(engine);
				// Replaces the A with its own content, removing only the tag: <a href="x">Hi
				// <b>there</b></a> becomes Hi <b>there</b>.
				elem.EnforceOuterHTML(elem.innerHTML);
			});
		}
		public static void MenuHypertextFormatEx(WebEngine engine)
		{
			using (var properties1 = new Anchor(engine))
			{
				// The dialog can switch the language (SetAnchorURL calls SetLanguage with the
				// link's language), so the previous language is restored once the dialog returns.
				var lang1 = engine.DataManagerCached.Status.CurrentLanguage;
				properties1.MenuHypertextFormat();
				engine.LanguageMenuHelper.SetLanguage(lang1);
			}
		}
		public void MenuHypertextFormat()
		{
			Engine.UndoSelection(() =>
			{
				var arr1 = Engine.Selection.SelectedElements().EditableSurroundingElementsOfType("A").ToList();
				// Only the first surrounding link is edited; with none, the method returns without
				// showing the dialog.
				if (!(arr1.FirstOrDefault() is IHTMLAnchorElement el)) return;

				// ArrAnchors is reset to hold just the link being edited.
				ArrAnchors.Clear();
				ArrAnchors.Add(el);
				LoadDataFrom(el);
				var dr = this.ShowDialog();
				// bIsNew is false, so the existing element is changed in place and nothing is
				// pasted.
				if (Ut.WinForm.Succeeded(dr)) SaveDataTo(el, ETypInsertu.Normal, false, null);
			});
		}
		public static void MenuCreateAnchor()
		{

		}


		/// <summary>
		/// The menu guards count editable A elements around the selection: exactly one enables the
		/// hyperlink edit items, zero enables inserting one.
		/// </summary>
		public static bool CanShowMenuHypertext(List<IHTMLElement> arrElems)
		{
			return arrElems.EditableSurroundingElementsOfType("A").Count() == 1;
		}
		public static bool CanShowMenuInsertHypertext(List<IHTMLElement> arrElems)
		{
			return arrElems.EditableSurroundingElementsOfType("A").Count() == 0;
		}
		public static bool CanShowMenuCreateAnchor(List<IHTMLElement> arrElems)
		{
			// Creating an anchor also needs at least one selected element.
			return arrElems.EditableSurroundingElementsOfType("A").Count() == 0 && arrElems.Count > 0;
		}


#region Members

		private TextBox textBox_Adresa;
		private Label label_Adresa;
		private TextBox textBox_TextOdkazu;
		private Label label_TextOdkazu;
		private Label label_OdkazNa;
		private Button button_OK;
		private Button button_Cancel;
		/// <summary>
		/// Shares its position with textBox_Adresa; RefreshLabels shows one of the two and hides
		/// the other, depending on the link type.
		/// </summary>
		private ComboEx comboBox_Stranka;
		private CheckBox checkBox_OpenNewWindow;
		private Button button_Apply;

		private TabControl tabControl1;
		private TabPage tabPage_Anchor;
		private TabPage tabPage_Text;
		private TabPage tabPage_Hover;
		private TabPage tabPage_Visited;
		private TabPage tabPage_Title;

		/// <summary>
		/// Style editors for the Text, Hover and Visited tabs; each receives the engine through
		/// SetBase in the constructor.
		/// </summary>
		private ME.Editor.UserControl.Text usrCtrlText;
		private ME.Editor.UserControl.Text usrCtrlHover;
		private ME.Editor.UserControl.Text usrCtrlVisited;

		private MenuStrip mainMenu1;
		private ToolStripMenuItem menuItem_Jazyk;
		private ToolStripMenuItem menuItem2;
		private ComboEx comboEx_TypOdkazu;

		/// <summary>
		/// Loads its data from the edited A in LoadDataFrom and writes it back in every SaveData*
		/// method.
		/// </summary>
		private ME.Editor.UserControl.Title usrCtrlTitle;
		private Button button_Nastavit;
		private Button button_NovaPriloha;
		private CheckBox checkBox_RelNoFollow;
		private Button button_Nahled;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private readonly System.ComponentModel.Container components = null;
#endregion


		/// <summary>
		/// Engine and DataSource are set before InitializeComponent, and LanguageMenuHelper is
		/// created after it because it needs mainMenu1 and menuItem_Jazyk to exist.
		/// </summary>
		public Anchor(WebEngine engine)
		{
			Engine = engine;
			DataSource = engine.DataManagerCached;
			ArrAnchors = new ArrayList();

			InitializeComponent();

			LanguageMenuHelper = new LanguageMenuHelper(this, mainMenu1, menuItem_Jazyk);

			usrCtrlText.SetBase(engine);
			usrCtrlHover.SetBase(engine);
			usrCtrlVisited.SetBase(engine);

			// The language menu is rebuilt each time the dialog is activated, as well as when the
			// Jazyk menu drops down.
			Activated += Anchor_Activated;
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



		/// <summary>
		/// Designer layout; five tabs, with the link settings on tabPage_Anchor and OK/Cancel also
		/// set as the form's Accept and Cancel buttons.
		/// </summary>
		private void InitializeComponent()
		{
			this.textBox_Adresa = new System.Windows.Forms.TextBox();
			this.label_Adresa = new System.Windows.Forms.Label();
			this.textBox_TextOdkazu = new System.Windows.Forms.TextBox();
			this.label_TextOdkazu = new System.Windows.Forms.Label();
			this.label_OdkazNa = new System.Windows.Forms.Label();
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.comboBox_Stranka = new ME.WinForm.ComboEx();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage_Anchor = new System.Windows.Forms.TabPage();
			this.button_Nahled = new System.Windows.Forms.Button();
			this.checkBox_RelNoFollow = new System.Windows.Forms.CheckBox();
			this.button_Nastavit = new System.Windows.Forms.Button();
			this.comboEx_TypOdkazu = new ME.WinForm.ComboEx();
			this.button_NovaPriloha = new System.Windows.Forms.Button();
			this.checkBox_OpenNewWindow = new System.Windows.Forms.CheckBox();
			this.tabPage_Text = new System.Windows.Forms.TabPage();
			this.usrCtrlText = new ME.Editor.UserControl.Text();
			this.tabPage_Hover = new System.Windows.Forms.TabPage();
			this.usrCtrlHover = new ME.Editor.UserControl.Text();
			this.tabPage_Visited = new System.Windows.Forms.TabPage();
			this.usrCtrlVisited = new ME.Editor.UserControl.Text();
			this.tabPage_Title = new System.Windows.Forms.TabPage();
			this.usrCtrlTitle = new ME.Editor.UserControl.Title();
			this.button_Apply = new System.Windows.Forms.Button();
			this.mainMenu1 = new System.Windows.Forms.MenuStrip();
			this.menuItem_Jazyk = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.tabControl1.SuspendLayout();
			this.tabPage_Anchor.SuspendLayout();
			this.tabPage_Text.SuspendLayout();
			this.tabPage_Hover.SuspendLayout();
			this.tabPage_Visited.SuspendLayout();
			this.tabPage_Title.SuspendLayout();
			this.mainMenu1.SuspendLayout();
			this.SuspendLayout();
			// 
			// textBox_Adresa
			// 
			this.textBox_Adresa.Location = new System.Drawing.Point(16, 80);
			this.textBox_Adresa.Name = "textBox_Adresa";
			this.textBox_Adresa.Size = new System.Drawing.Size(272, 20);
			this.textBox_Adresa.TabIndex = 0;
			this.textBox_Adresa.TextChanged += new System.EventHandler(this.TextBox_Adresa_TextChanged);
			// 
			// label_Adresa
			// 
			this.label_Adresa.Location = new System.Drawing.Point(16, 64);
			this.label_Adresa.Name = "label_Adresa";
			this.label_Adresa.Size = new System.Drawing.Size(312, 16);
			this.label_Adresa.TabIndex = 1;
			this.label_Adresa.Text = "Adresa  (např. www.obchod.example )";
			// 
			// textBox_TextOdkazu
			// 
			this.textBox_TextOdkazu.Location = new System.Drawing.Point(16, 136);
			this.textBox_TextOdkazu.Name = "textBox_TextOdkazu";
			this.textBox_TextOdkazu.Size = new System.Drawing.Size(579, 20);
			this.textBox_TextOdkazu.TabIndex = 2;
			this.textBox_TextOdkazu.TextChanged += new System.EventHandler(this.TextBox_TextOdkazu_TextChanged);
			// 
			// label_TextOdkazu
			// 
			this.label_TextOdkazu.Location = new System.Drawing.Point(16, 120);
			this.label_TextOdkazu.Name = "label_TextOdkazu";
			this.label_TextOdkazu.Size = new System.Drawing.Size(80, 16);
			this.label_TextOdkazu.TabIndex = 3;
			this.label_TextOdkazu.Text = "Viditelný text:";
			// 
			// label_OdkazNa
			// 
			this.label_OdkazNa.Location = new System.Drawing.Point(16, 16);
			this.label_OdkazNa.Name = "label_OdkazNa";
			this.label_OdkazNa.Size = new System.Drawing.Size(72, 16);
			this.label_OdkazNa.TabIndex = 5;
			this.label_OdkazNa.Text = "Typ odkazu:";
			// 
			// button_OK
			// 
			this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button_OK.Location = new System.Drawing.Point(224, 344);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(64, 23);
			this.button_OK.TabIndex = 6;
			this.button_OK.Text = "OK";
			this.button_OK.Click += new System.EventHandler(this.Button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Cancel.Location = new System.Drawing.Point(376, 344);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(64, 23);
			this.button_Cancel.TabIndex = 7;
			this.button_Cancel.Text = "Storno";
			// 
			// comboBox_Stranka
			// 
			this.comboBox_Stranka.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Stranka.Location = new System.Drawing.Point(16, 80);
			this.comboBox_Stranka.MaxDropDownItems = 25;
			this.comboBox_Stranka.Name = "comboBox_Stranka";
			this.comboBox_Stranka.ReadOnly = false;
			this.comboBox_Stranka.Size = new System.Drawing.Size(579, 21);
			this.comboBox_Stranka.Sorted = true;
			this.comboBox_Stranka.TabIndex = 8;
			this.comboBox_Stranka.Value = null;
			this.comboBox_Stranka.ValueName = "";
			this.comboBox_Stranka.SelectedIndexChanged += new System.EventHandler(this.ComboBox_Stranka_SelectedIndexChanged);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage_Anchor);
			this.tabControl1.Controls.Add(this.tabPage_Text);
			this.tabControl1.Controls.Add(this.tabPage_Hover);
			this.tabControl1.Controls.Add(this.tabPage_Visited);
			this.tabControl1.Controls.Add(this.tabPage_Title);
			this.tabControl1.ItemSize = new System.Drawing.Size(58, 18);
			this.tabControl1.Location = new System.Drawing.Point(8, 16);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(764, 312);
			this.tabControl1.TabIndex = 10;
			// 
			// tabPage_Anchor
			// 
			this.tabPage_Anchor.Controls.Add(this.button_Nahled);
			this.tabPage_Anchor.Controls.Add(this.checkBox_RelNoFollow);
			this.tabPage_Anchor.Controls.Add(this.button_Nastavit);
			this.tabPage_Anchor.Controls.Add(this.comboEx_TypOdkazu);
			this.tabPage_Anchor.Controls.Add(this.button_NovaPriloha);
			this.tabPage_Anchor.Controls.Add(this.checkBox_OpenNewWindow);
			this.tabPage_Anchor.Controls.Add(this.comboBox_Stranka);
			this.tabPage_Anchor.Controls.Add(this.label_TextOdkazu);
			this.tabPage_Anchor.Controls.Add(this.textBox_TextOdkazu);
			this.tabPage_Anchor.Controls.Add(this.label_Adresa);
			this.tabPage_Anchor.Controls.Add(this.textBox_Adresa);
			this.tabPage_Anchor.Controls.Add(this.label_OdkazNa);
			this.tabPage_Anchor.Location = new System.Drawing.Point(4, 22);
			this.tabPage_Anchor.Name = "tabPage_Anchor";
			this.tabPage_Anchor.Size = new System.Drawing.Size(756, 286);
			this.tabPage_Anchor.TabIndex = 5;
			this.tabPage_Anchor.Text = "Odkaz";
			// 
			// button_Nahled
			// 
			this.button_Nahled.Location = new System.Drawing.Point(686, 80);
			this.button_Nahled.Name = "button_Nahled";
			this.button_Nahled.Size = new System.Drawing.Size(53, 23);
			this.button_Nahled.TabIndex = 14;
			this.button_Nahled.Text = "Náhled";
			this.button_Nahled.Click += new System.EventHandler(this.Button_Nahled_Click);
			// 
			// checkBox_RelNoFollow
			// 
			this.checkBox_RelNoFollow.Location = new System.Drawing.Point(16, 216);
			this.checkBox_RelNoFollow.Name = "checkBox_RelNoFollow";
			this.checkBox_RelNoFollow.Size = new System.Drawing.Size(208, 24);
			this.checkBox_RelNoFollow.TabIndex = 13;
			this.checkBox_RelNoFollow.Text = "rel = \"nofollow\" (pouze pro experty!)";
			// 
			// button_Nastavit
			// 
			this.button_Nastavit.Location = new System.Drawing.Point(601, 136);
			this.button_Nastavit.Name = "button_Nastavit";
			this.button_Nastavit.Size = new System.Drawing.Size(64, 23);
			this.button_Nastavit.TabIndex = 12;
			this.button_Nastavit.Text = "Nastavit";
			this.button_Nastavit.Click += new System.EventHandler(this.Button_Nastavit_Click);
			// 
			// comboEx_TypOdkazu
			// 
			this.comboEx_TypOdkazu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboEx_TypOdkazu.Location = new System.Drawing.Point(80, 16);
			this.comboEx_TypOdkazu.MaxDropDownItems = 25;
			this.comboEx_TypOdkazu.Name = "comboEx_TypOdkazu";
			this.comboEx_TypOdkazu.ReadOnly = false;
			this.comboEx_TypOdkazu.Size = new System.Drawing.Size(208, 21);
			this.comboEx_TypOdkazu.Sorted = true;
			this.comboEx_TypOdkazu.TabIndex = 11;
			this.comboEx_TypOdkazu.Value = null;
			this.comboEx_TypOdkazu.ValueName = "";
			this.comboEx_TypOdkazu.SelectedIndexChanged += new System.EventHandler(this.ComboEx_TypOdkazu_SelectedIndexChanged);
			// 
			// button_NovaPriloha
			// 
			this.button_NovaPriloha.Location = new System.Drawing.Point(601, 80);
			this.button_NovaPriloha.Name = "button_NovaPriloha";
			this.button_NovaPriloha.Size = new System.Drawing.Size(79, 23);
			this.button_NovaPriloha.TabIndex = 10;
			this.button_NovaPriloha.Text = "Nová příloha";
			this.button_NovaPriloha.Click += new System.EventHandler(this.Button_NovaPriloha_Click);
			// 
			// checkBox_OpenNewWindow
			// 
			this.checkBox_OpenNewWindow.Location = new System.Drawing.Point(16, 184);
			this.checkBox_OpenNewWindow.Name = "checkBox_OpenNewWindow";
			this.checkBox_OpenNewWindow.Size = new System.Drawing.Size(144, 24);
			this.checkBox_OpenNewWindow.TabIndex = 9;
			this.checkBox_OpenNewWindow.Text = "Otevřít v novém okně";
			// 
			// tabPage_Text
			// 
			this.tabPage_Text.Controls.Add(this.usrCtrlText);
			this.tabPage_Text.Location = new System.Drawing.Point(4, 22);
			this.tabPage_Text.Name = "tabPage_Text";
			this.tabPage_Text.Size = new System.Drawing.Size(756, 286);
			this.tabPage_Text.TabIndex = 6;
			this.tabPage_Text.Text = "Text";
			// 
			// usrCtrlText
			// 
			this.usrCtrlText.Location = new System.Drawing.Point(0, 0);
			this.usrCtrlText.Name = "usrCtrlText";
			this.usrCtrlText.Size = new System.Drawing.Size(432, 245);
			this.usrCtrlText.TabIndex = 0;
			// 
			// tabPage_Hover
			// 
			this.tabPage_Hover.Controls.Add(this.usrCtrlHover);
			this.tabPage_Hover.Location = new System.Drawing.Point(4, 22);
			this.tabPage_Hover.Name = "tabPage_Hover";
			this.tabPage_Hover.Size = new System.Drawing.Size(756, 286);
			this.tabPage_Hover.TabIndex = 7;
			this.tabPage_Hover.Text = "Hover";
			// 
			// usrCtrlHover
			// 
			this.usrCtrlHover.Location = new System.Drawing.Point(0, 0);
			this.usrCtrlHover.Name = "usrCtrlHover";
			this.usrCtrlHover.Size = new System.Drawing.Size(432, 245);
			this.usrCtrlHover.TabIndex = 0;
			// 
			// tabPage_Visited
			// 
			this.tabPage_Visited.Controls.Add(this.usrCtrlVisited);
			this.tabPage_Visited.Location = new System.Drawing.Point(4, 22);
			this.tabPage_Visited.Name = "tabPage_Visited";
			this.tabPage_Visited.Size = new System.Drawing.Size(756, 286);
			this.tabPage_Visited.TabIndex = 8;
			this.tabPage_Visited.Text = "Visited";
			// 
			// usrCtrlVisited
			// 
			this.usrCtrlVisited.Location = new System.Drawing.Point(0, 0);
			this.usrCtrlVisited.Name = "usrCtrlVisited";
			this.usrCtrlVisited.Size = new System.Drawing.Size(432, 245);
			this.usrCtrlVisited.TabIndex = 0;
			// 
			// tabPage_Title
			// 
			this.tabPage_Title.Controls.Add(this.usrCtrlTitle);
			this.tabPage_Title.Location = new System.Drawing.Point(4, 22);
			this.tabPage_Title.Name = "tabPage_Title";
			this.tabPage_Title.Size = new System.Drawing.Size(756, 286);
			this.tabPage_Title.TabIndex = 4;
			this.tabPage_Title.Text = "Popiska";
			this.tabPage_Title.Visible = false;
			// 
			// usrCtrlTitle
			// 
			this.usrCtrlTitle.Location = new System.Drawing.Point(0, 0);
			this.usrCtrlTitle.Name = "usrCtrlTitle";
			this.usrCtrlTitle.Size = new System.Drawing.Size(432, 256);
			this.usrCtrlTitle.TabIndex = 0;
			// 
			// button_Apply
			// 
			this.button_Apply.Location = new System.Drawing.Point(296, 344);
			this.button_Apply.Name = "button_Apply";
			this.button_Apply.Size = new System.Drawing.Size(72, 23);
			this.button_Apply.TabIndex = 11;
			this.button_Apply.Text = "Použít";
			this.button_Apply.Click += new System.EventHandler(this.Button_Apply_Click);
			// 
			// mainMenu1
			// 
			this.mainMenu1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_Jazyk});
			this.mainMenu1.Location = new System.Drawing.Point(0, 0);
			this.mainMenu1.Name = "mainMenu1";
			this.mainMenu1.Size = new System.Drawing.Size(784, 24);
			this.mainMenu1.TabIndex = 12;
			// 
			// menuItem_Jazyk
			// 
			this.menuItem_Jazyk.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem2});
			this.menuItem_Jazyk.MergeIndex = 0;
			this.menuItem_Jazyk.Name = "menuItem_Jazyk";
			this.menuItem_Jazyk.Size = new System.Drawing.Size(46, 20);
			this.menuItem_Jazyk.Text = "Jazyk";
			this.menuItem_Jazyk.DropDownOpening += new System.EventHandler(this.MenuItem_Jazyk_Popup);
			// 
			// menuItem2
			// 
			this.menuItem2.MergeIndex = 0;
			this.menuItem2.Name = "menuItem2";
			this.menuItem2.Size = new System.Drawing.Size(103, 22);
			this.menuItem2.Text = "česky";
			// 
			// Anchor
			// 
			this.AcceptButton = this.button_OK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.button_Cancel;
			this.ClientSize = new System.Drawing.Size(784, 375);
			this.Controls.Add(this.button_Apply);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.mainMenu1);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(487, 411);
			this.Name = "Anchor";
			this.Text = "Odkaz na jinou stránku";
			this.Load += new System.EventHandler(this.PropertiesHypertext_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabPage_Anchor.ResumeLayout(false);
			this.tabPage_Anchor.PerformLayout();
			this.tabPage_Text.ResumeLayout(false);
			this.tabPage_Hover.ResumeLayout(false);
			this.tabPage_Visited.ResumeLayout(false);
			this.tabPage_Title.ResumeLayout(false);
			this.mainMenu1.ResumeLayout(false);
			this.mainMenu1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

        }


		#region Get Members
		/// <summary>
		/// Drives the Jazyk menu; SetAnchorURL uses it to switch to the language of the loaded
		/// link.
		/// </summary>
		private LanguageMenuHelper LanguageMenuHelper { get; }

		private WebEngine Engine { get; }

		/// <summary>
		/// Returns the IMG elements among the selected elements, which decide whether an insert
		/// wraps images.
		/// </summary>
		private IEnumerable<IHTMLElement> GetSelectedImages()
		{
			var arrSelElems = Engine.Selection.SelectedElements();
			return arrSelElems.FilterByTagName("IMG");
		}

		private IEnumerable<IHTMLElement> GetSelectedTexts()
		{
			var arrSelElems = Engine.Selection.SelectedElements();
			return arrSelElems.TextNodeContainers();
		}

		#endregion







		#region LoadSave


		/// <summary>
		/// Offers only pages that exist in the current language, each listed under its NazevLang
		/// with the page object as its value; every Load*List method uses the same Init, AddSoft,
		/// FlushAdded sequence.
		/// </summary>
		private void LoadPageList()
		{
			comboBox_Stranka.Init();
			var lang = DataSource.Status.CurrentLanguage;

			var arr1 = DataSource.SelectAll<Page>().ToArray();
			arr1 = Page.FilterPagesHavingLanguage(arr1, lang).ToArray();

			foreach (var pg1 in arr1)
				comboBox_Stranka.AddSoft(pg1.NazevLang, pg1);

			comboBox_Stranka.FlushAdded();
		}

		private void LoadProductList()
		{
			comboBox_Stranka.Init();

			foreach (var pr1 in DataSource.SelectAll<Produkt>())
				comboBox_Stranka.AddSoft(pr1.NazevLang, pr1);

			comboBox_Stranka.FlushAdded();
		}

		private void LoadPrilohaList()
		{
			comboBox_Stranka.Init();

			foreach (var p1 in DataSource.SelectAll<Priloha>())
				comboBox_Stranka.AddSoft(p1.NazevLang, p1);

			comboBox_Stranka.FlushAdded();
		}
		private void LoadClanekList()
		{
			comboBox_Stranka.Init();

			foreach (var p1 in DataSource.SelectAll<Clanek>())
				comboBox_Stranka.AddSoft(p1.NazevLang, p1);

			comboBox_Stranka.FlushAdded();
		}

		private void LoadAkceList()
		{
			comboBox_Stranka.Init();

			foreach (var a1 in DataSource.SelectAll<Akce>())
				comboBox_Stranka.AddSoft(a1.NazevLang, a1);

			comboBox_Stranka.FlushAdded();
		}

		/// <summary>
		/// Names are counted over all categories first, so a duplicated name is shown as FullPath
		/// instead: two categories named Sale under different parents both appear by full path,
		/// while a unique Shoes stays short. Root categories are counted but not listed, so a child
		/// sharing its name with a root also gets its full path.
		/// </summary>
		private void LoadKategorieList()
		{
			comboBox_Stranka.Init();

			// je tu více kategorií o jednom názvu? je potřeba je
			var cnt = new CounterInt<string>();
			foreach (var strName1 in DataSource.SelectAll<Kategorie>().Select(a => a.NazevLang))
				cnt.Add(strName1, 1);

			foreach (var kat1 in DataSource.SelectAll<Kategorie>())
				if (!kat1.IsRoot) //Nepřidávat kořeny
				{
					var strName1 = kat1.NazevLang;
					var count1 = cnt.Get(strName1);
					if (count1 > 1) strName1 = kat1.FullPath;
					comboBox_Stranka.AddSoft(strName1, kat1);
				}

			comboBox_Stranka.FlushAdded();
		}


		private void LoadVyrobciList()
		{
			comboBox_Stranka.Init();

			foreach (var vyr1 in DataSource.SelectAll<Vyrobce>())
				comboBox_Stranka.AddSoft(vyr1.NazevLang, vyr1);

			comboBox_Stranka.FlushAdded();
		}

		/// <summary>
		/// Existing record counts decide which link types are offered; Page, Mail and external link
		/// are always offered.
		/// </summary>
		private void LoadDataFrom(IHTMLAnchorElement elemAnchor)
		{
			var eng = DataSource;
			int nCounAnchors = eng.SelectAll<Kategorie>().ToArray().Length;
			int nCounClanky = eng.SelectAll<Clanek>().ToArray().Length;
			int nCounProducts = eng.SelectAll<Produkt>().ToArray().Length;
			int nCounAttachments = eng.SelectAll<Priloha>().ToArray().Length;
			int nCounVyrobce = eng.SelectAll<Vyrobce>().ToArray().Length;
			int nCounAkce = eng.SelectAll<Akce>().ToArray().Length;

			comboEx_TypOdkazu.Init();
			comboEx_TypOdkazu.AddSoft("Stránka", EAnchorFormat.Page);
			// Kategorie needs more than one category, while the other entity types need at least
			// one record.
			if (nCounAnchors > 1) comboEx_TypOdkazu.AddSoft("Kategorie", EAnchorFormat.Kategorie);
			if (nCounClanky > 0) comboEx_TypOdkazu.AddSoft("Článek", EAnchorFormat.Clanek);
			if (nCounAkce > 0) comboEx_TypOdkazu.AddSoft("Akce", EAnchorFormat.Akce);
			if (nCounProducts > 0) comboEx_TypOdkazu.AddSoft("Produkt", EAnchorFormat.Produkt);
			if (nCounAttachments > 0) comboEx_TypOdkazu.AddSoft("Příloha", EAnchorFormat.Priloha);
			if (nCounVyrobce > 0) comboEx_TypOdkazu.AddSoft("Výrobce", EAnchorFormat.Vyrobce);
			comboEx_TypOdkazu.AddSoft("Mail", EAnchorFormat.Mail);
			comboEx_TypOdkazu.AddSoft("Externí odkaz", EAnchorFormat.Externi);
			comboEx_TypOdkazu.FlushAdded();


			// The page list is loaded as the default contents; SetAnchorURL may replace it with
			// another list.
			LoadPageList();

			IHTMLElement element1 = (IHTMLElement)elemAnchor;
			// The href is read from a Doc reparse of the element's outerHTML rather than from the
			// element's href property; the assert expects the A itself to be the first parsed
			// element.
			var parser1 = new Doc();
			parser1.LoadFromString(element1.outerHTML);
			var arrElemAnchor = parser1.AllElements;
			Debug.Assert(arrElemAnchor.Length >= 1);

			// URL
			var strURL = arrElemAnchor[0].HREF;
			SetAnchorURL(strURL);

			// Text
			var strInnerHTML = element1.innerHTML;
			// Any < or > in the inner HTML means the link holds markup such as an image or bold
			// text; the text box and Nastavit are disabled, and SaveDataNormal checks Enabled, so
			// saving keeps that markup instead of overwriting it with plain text.
			if (strInnerHTML != null && (strInnerHTML.IndexOf('<') >= 0 || strInnerHTML.IndexOf('>') >= 0))
			{
				textBox_TextOdkazu.Enabled = false;
				label_TextOdkazu.Enabled = false;
				button_Nastavit.Enabled = false;
			}
			else
			{
				textBox_TextOdkazu.Enabled = true;
				label_TextOdkazu.Enabled = true;
				button_Nastavit.Enabled = true;
			}
			textBox_TextOdkazu.Text = element1.innerText;

			// rel = "nofollow"
			checkBox_RelNoFollow.Checked = (element1.getAttribute("rel", 0) as string)?.ToLower() == "nofollow";

			checkBox_OpenNewWindow.Checked = Ut.Text.EqualNoCase(elemAnchor.target, "_blank");

			var arrElems = new List<IHTMLElement>() { element1 };
			usrCtrlTitle.LoadDataFrom(arrElems);

			UpdateControls();
		}

		private void SaveDataTo(IHTMLAnchorElement elemAnchor, ETypInsertu eTypInsertu, bool bIsNew, List<IHTMLElement> arrImages)
		{
			switch (eTypInsertu)
			{
				case ETypInsertu.Normal:
					SaveDataNormal(elemAnchor, bIsNew);
					break;
				case ETypInsertu.Text:
					SaveDataText(elemAnchor, bIsNew);
					break;
				case ETypInsertu.Image:
					SaveDataImage(elemAnchor, arrImages, bIsNew);
					break;
			}
		}
		private void SaveDataNormal(IHTMLAnchorElement elemAnchor, bool bIsNew)
		{
			// Empty visible text falls back to the element's href, so an unnamed link shows its
			// address.
			elemAnchor.href = GetAnchorURL();
			IHTMLElement element2 = (IHTMLElement)elemAnchor;
			if (textBox_TextOdkazu.Enabled)
			{
				if (textBox_TextOdkazu.Text.Length > 0) element2.innerText = textBox_TextOdkazu.Text;
				else element2.innerText = elemAnchor.href;
			}

			elemAnchor.target = GetTarget();

			// rel = "nofollow"
			SetNoFollow(element2);

			usrCtrlTitle.SaveDataTo(elemAnchor as IHTMLElement);

			// The detached element is pasted as serialized outerHTML, so the document receives a
			// copy of it.
			if (bIsNew) //vložit
			{
				IHTMLElement element5 = (IHTMLElement)elemAnchor;
				Engine.Browser.AxDoc.PasteHTMLAtCaretPosition(element5.outerHTML);
			}
		}

		private void SetNoFollow(IHTMLElement elemAnchor)
		{
			if (checkBox_RelNoFollow.Checked) elemAnchor.setAttribute("rel", "nofollow", 0);
			else elemAnchor.removeAttribute("rel", 0);
		}

		/// <summary>
		/// The A's text is not set here; on insert it keeps the selected text put there in
		/// MenuInsertHypertext.
		/// </summary>
		private void SaveDataText(IHTMLAnchorElement elemAnchor, bool bIsNew)
		{
			elemAnchor.href = GetAnchorURL();
			elemAnchor.target = GetTarget();

			usrCtrlTitle.SaveDataTo(elemAnchor as IHTMLElement);

			if (bIsNew)
			{
				// When several text containers come back, only those with no other container
				// inside them are kept; anything other than exactly one then raises an exception.
				var arrTextContainers = Engine.Browser.AxDoc.PrepareForEdit().ToList();
				if (arrTextContainers.Count > 1) arrTextContainers = arrTextContainers.FilterOutInnerElements().ToList(); //vyberu ty, ve kterých nejsou další uvnitř

				if (arrTextContainers.Count != 1)
				{
					arrTextContainers.ForEach(a => Debug.WriteLine(a.outerHTML));
					throw new Exception("Vnitřní chyba ve funkci \"SaveDataText\"");
				}

				IHTMLElement elemFound = arrTextContainers[0];
				IHTMLElement elemAnchor2 = (IHTMLElement)elemAnchor;

				switch (elemFound.tagName.ToLower())
				{
					// A td cell is kept and its content replaced by the link; any other container
					// is replaced by the link entirely.
					case "td":
						elemFound.innerHTML = elemAnchor2.outerHTML;
						break;
					default:
						elemFound.ReplaceBy(elemAnchor2);
						break;
				}
			}
		}

		/// <summary>
		/// Each selected image gets its own new A, built from its outerHTML; the A passed in is not
		/// inserted on this path.
		/// </summary>
		private void SaveDataImage(IHTMLAnchorElement elemAnchor, List<IHTMLElement> arrImages, bool bIsNew)
		{
			Debug.Assert(bIsNew);

			foreach (var imgElem1 in arrImages)
			{
				var imgWrapElement1 = Engine.Browser.AxDoc.createElement("A");
				var imgWrapAnchor1 = imgWrapElement1 as IHTMLAnchorElement;
				imgWrapElement1.innerHTML = imgElem1.outerHTML;

				imgWrapAnchor1.href = GetAnchorURL();
				usrCtrlTitle.SaveDataTo(imgWrapElement1);

				imgElem1.ReplaceBy(imgWrapElement1);

				imgWrapAnchor1.target = GetTarget();
			}
		}


		/// <summary>
		/// A target is always written: _blank when the checkbox is ticked, otherwise _self.
		/// </summary>
		private string GetTarget()
		{
			if (checkBox_OpenNewWindow.Checked)
				return ("_blank");
			return ("_self");
		}


		/// <summary>
		/// Undefined and external links return the typed address as is, and Page resolves the
		/// combo's text by name; entity types use the record's language URL and return an empty
		/// string when there is none. Mail adds the prefix once: "x@y" and "MAILTO:x@y" both become
		/// "mailto:x@y".
		/// </summary>
		private string GetAnchorURL()
		{
			switch (SelectedFormat)
			{
				case EAnchorFormat.Undefined:
				case EAnchorFormat.Externi:
					return (textBox_Adresa.Text);
				case EAnchorFormat.Page:
					Debug.Assert(comboBox_Stranka.SelectedIndex >= 0);

					return GetURLByUserName(comboBox_Stranka.Text);

				case EAnchorFormat.Produkt:
					Debug.Assert(comboBox_Stranka.SelectedIndex >= 0);
					var produkt1 = comboBox_Stranka.Value as Produkt;
					if (produkt1 != null)
					{
						var u1 = produkt1.UrlLang;
						if (u1 != null)
							return u1.URL;
					}
					return "";
				case EAnchorFormat.Kategorie:
					Debug.Assert(comboBox_Stranka.SelectedIndex >= 0);
					var kat1 = comboBox_Stranka.Value as Kategorie;
					if (kat1 != null)
					{
						var u1 = kat1.UrlLang;
						if (u1 != null)
							return u1.URL;
					}
					return "";
				case EAnchorFormat.Priloha:
					Debug.Assert(comboBox_Stranka.SelectedIndex >= 0);
					var priloha1 = comboBox_Stranka.Value as Priloha;
					if (priloha1 != null)
					{
						return priloha1.URL;
					}
					return "";
				case EAnchorFormat.Clanek:
					var arti1 = comboBox_Stranka.Value as Clanek;
					return (arti1 != null && arti1.UrlLang != null ? arti1.UrlLang.URL : "");
				case EAnchorFormat.Akce:
					var akce1 = comboBox_Stranka.Value as Akce;
					return (akce1 != null ? akce1.UrlLang.URL : "");
				case EAnchorFormat.Vyrobce:
					var vyr1 = comboBox_Stranka.Value as Vyrobce;
					return (vyr1 != null && vyr1.Url != null ? vyr1.Url.URL : "");
				case EAnchorFormat.Mail:
					return ("mailto:" + RemoveMailtoFormatIdentifier(textBox_Adresa.Text));
				default:
					Debug.Assert(false, "Unimplemented");
					return null;
			}
		}

		/// <summary>
		/// Tries a page whose Nazev matches, then a language-specific page with that name; null
		/// when neither exists.
		/// </summary>
		private string GetURLByUserName(string strUserName)
		{
			var pageArr1 = DataSource.SelectWhereArray<Page, string>("Nazev", strUserName, a => a.Nazev);
			if (pageArr1.Length > 0) return pageArr1[0].URL;

			var pageLangSpec1 = PageLangSpec.FindByNazev(strUserName, DataSource);
			if (pageLangSpec1 != null) return pageLangSpec1.URL;

			return null;
		}


		/// <summary>
		/// The URL is trimmed for classification, but external and undefined links show the
		/// original text unchanged. An empty href becomes an external link with an empty address.
		/// </summary>
		private void SetAnchorURL(string strURLOrig)
		{
			var strURL = strURLOrig;
			if (Ut.Text.IsNotEmpty(strURL))
			{
				strURL = strURL.Trim();

				var eFormat = GetFormat(strURL, out var objFound, out var jazykURL);

				SelectedFormat = eFormat;

				// Switches the dialog to the language the URL belongs to; GetFormat returns the
				// default language when no Url record is found.
				LanguageMenuHelper.SetLanguage(jazykURL);

				switch (eFormat)
				{
					case EAnchorFormat.Page:
						LoadPageList();
						comboBox_Stranka.Value = objFound;
						break;
					case EAnchorFormat.Produkt:
						LoadProductList();
						comboBox_Stranka.Value = objFound;
						break;
					case EAnchorFormat.Kategorie:
						LoadKategorieList();
						comboBox_Stranka.Value = objFound;
						break;
					case EAnchorFormat.Priloha:
						LoadPrilohaList();
						comboBox_Stranka.Value = objFound;
						break;
					case EAnchorFormat.Clanek:
						LoadClanekList();
						comboBox_Stranka.Value = objFound;
						break;
					case EAnchorFormat.Akce:
						LoadAkceList();
						comboBox_Stranka.Value = objFound;
						break;
					case EAnchorFormat.Undefined:
					case EAnchorFormat.Externi:
						textBox_Adresa.Text = strURLOrig;
						break;
					case EAnchorFormat.Mail:
						textBox_Adresa.Text = RemoveMailtoFormatIdentifier(strURL);
						break;
					default:
						Debug.Assert(false, "Neimplementováno");
						break;
				}
			}
			else
			{
				SelectedFormat = EAnchorFormat.Externi;
				textBox_Adresa.Text = "";
			}
		}

		/// <summary>
		/// Protocol wins first: http and ftp are external, mailto is mail. Otherwise the Url record
		/// decides the type and object, and an unknown URL is Undefined, which the dialog handles
		/// like an external link.
		/// </summary>
		private EAnchorFormat GetFormat(string strURL, out object objFound, out Language lang)
		{
			objFound = null;
			lang = DataSource.Status.DefaultLanguage;

			var protocolType1 = Path.GetProtocolType(strURL);
			switch (protocolType1)
			{
				case Path.ProtocolType.HTTP:
				case Path.ProtocolType.FTP:
					return EAnchorFormat.Externi;
				case Path.ProtocolType.MAILTO:
					return EAnchorFormat.Mail;
			}

			var url1 = Url.FindByURL(strURL, DataSource);
			if (url1 == null) return EAnchorFormat.Undefined;

			lang = url1.Language;

			// Pokud to bylo v jiném jazyce, tak je to externi URL :(
			if (lang.ID != url1.DataSource.Status.CurrentLanguage.ID) return EAnchorFormat.Externi;

			switch (url1.UrlTyp.Typ)
			{
				case UrlType.EType.Clanek:
					objFound = url1.Clanek;
					return EAnchorFormat.Clanek;
				case UrlType.EType.ClanekLangSpec:
					objFound = url1.ClanekLangSpec.Clanek;
					lang = url1.Language;
					return EAnchorFormat.Clanek;
				case UrlType.EType.Akce:
					objFound = url1.Akce;
					return EAnchorFormat.Akce;
				case UrlType.EType.Kategorie:
					objFound = url1.Kategorie;
					return EAnchorFormat.Kategorie;
				case UrlType.EType.KategorieLangSpec:
					objFound = url1.KategorieLangSpec.Kategorie;
					return EAnchorFormat.Kategorie;
				case UrlType.EType.Produkt:
					objFound = url1.Produkt;
					return EAnchorFormat.Produkt;
				case UrlType.EType.ProduktLangSpec:
					objFound = url1.ProduktLangSpec.Produkt;
					return EAnchorFormat.Produkt;
				case UrlType.EType.Page:
					objFound = url1.Page;
					return EAnchorFormat.Page;
				case UrlType.EType.PageLangSpec:
					objFound = url1.PageLangSpec.Page;
					return EAnchorFormat.Page;
				case UrlType.EType.Priloha:
					objFound = url1.Priloha;
					return EAnchorFormat.Priloha;
				default:
					return EAnchorFormat.Undefined;
			}
		}
		#endregion

		/// <summary>
		/// Assigning the current value does nothing; a change is pushed into the type combo and
		/// then RefreshLabels.
		/// </summary>
		private EAnchorFormat SelectedFormat
		{
			get { return (format); }
			set
			{
				if (format == value) return;
				format = value;
				comboEx_TypOdkazu.Value = value;
				RefreshLabels();
			}
		}

		/// <summary>
		/// Strips the prefix only when it stands at index 0, in any letter case, removing its 7
		/// characters.
		/// </summary>
		private string RemoveMailtoFormatIdentifier(string strURL)
		{
			if (Ut.Text.IndexOfNoCase("mailto:", strURL) == 0)
			{
				return (strURL.Substring(7));
			}
			return strURL;
		}

		/// <summary>
		/// Guards RefreshLabels against nested calls, such as change events raised while it refills
		/// or resets the combos.
		/// </summary>
		private bool bInRefreshLabel = false;

		private void RefreshLabels()
		{
			if (bInRefreshLabel) return;

			bInRefreshLabel = true;
			try
			{
				// Refilling the list would lose the pick, so the previous value is put back after
				// each reload.
				var oldValue = comboBox_Stranka.Value;

				switch (SelectedFormat)
				{
					case EAnchorFormat.Undefined:
					case EAnchorFormat.Externi:
						label_Adresa.Text = "Kompletní URL (např. http://www.obchod.example )";
						comboBox_Stranka.Hide();
						textBox_Adresa.Show();
						// External links need an address plus visible text, unless the text box is
						// disabled; Mail below always needs both, and list types need only the
						// text or a disabled box.
						this.button_OK.Enabled = textBox_Adresa.Text.Length > 0 && (textBox_TextOdkazu.Text.Length > 0 || !textBox_TextOdkazu.Enabled);
						break;
					case EAnchorFormat.Mail:
						label_Adresa.Text = "E-mail  (např. jmeno@obchod.example )";
						comboBox_Stranka.Hide();
						textBox_Adresa.Show();
						this.button_OK.Enabled = textBox_Adresa.Text.Length > 0 && textBox_TextOdkazu.Text.Length > 0;
						break;
					case EAnchorFormat.Page:
						label_Adresa.Text = "Název stránky";
						LoadPageList();
						comboBox_Stranka.Value = oldValue;
						comboBox_Stranka.Show();
						textBox_Adresa.Hide();
						this.button_OK.Enabled = textBox_TextOdkazu.Text.Length > 0 || !textBox_TextOdkazu.Enabled;
						break;
					case EAnchorFormat.Produkt:
						label_Adresa.Text = "Název produktu";
						LoadProductList();
						comboBox_Stranka.Value = oldValue;
						comboBox_Stranka.Show();
						textBox_Adresa.Hide();
						this.button_OK.Enabled = textBox_TextOdkazu.Text.Length > 0 || !textBox_TextOdkazu.Enabled;
						break;
					case EAnchorFormat.Kategorie:
						label_Adresa.Text = "Název kategorie";
						LoadKategorieList();
						comboBox_Stranka.Value = oldValue;
						comboBox_Stranka.Show();
						textBox_Adresa.Hide();
						this.button_OK.Enabled = textBox_TextOdkazu.Text.Length > 0 || !textBox_TextOdkazu.Enabled;
						break;
					case EAnchorFormat.Priloha:
						label_Adresa.Text = "Název přílohy";
						LoadPrilohaList();
						comboBox_Stranka.Value = oldValue;
						comboBox_Stranka.Show();
						textBox_Adresa.Hide();
						this.button_OK.Enabled = textBox_TextOdkazu.Text.Length > 0 || !textBox_TextOdkazu.Enabled;
						break;
					case EAnchorFormat.Clanek:
						label_Adresa.Text = "Název článku";
						LoadClanekList();
						comboBox_Stranka.Value = oldValue;
						comboBox_Stranka.Show();
						textBox_Adresa.Hide();
						this.button_OK.Enabled = textBox_TextOdkazu.Text.Length > 0 || !textBox_TextOdkazu.Enabled;
						break;
					case EAnchorFormat.Akce:
						label_Adresa.Text = "Název akce";
						LoadAkceList();
						comboBox_Stranka.Value = oldValue;
						comboBox_Stranka.Show();
						textBox_Adresa.Hide();
						this.button_OK.Enabled = textBox_TextOdkazu.Text.Length > 0 || !textBox_TextOdkazu.Enabled;
						break;
					case EAnchorFormat.Vyrobce:
						label_Adresa.Text = "Název výrobce";
						LoadVyrobciList();
						comboBox_Stranka.Value = oldValue;
						comboBox_Stranka.Show();
						textBox_Adresa.Hide();
						this.button_OK.Enabled = textBox_TextOdkazu.Text.Length > 0 || !textBox_TextOdkazu.Enabled;
						break;
					default:
						Debug.Assert(false, "Unimplemented");
						break;
				}
			}
			finally
			{
				// The finally clears the guard even if a list load throws, so later refreshes
				// still run.
				bInRefreshLabel = false;
			}
		}


		/// <summary>
		/// Only acts for the attachment type; a newly created attachment is reloaded into the list
		/// and selected by name, and cancelling clears the selection.
		/// </summary>
		private void NovaPriloha()
		{
			if ((EAnchorFormat)comboEx_TypOdkazu.Value != EAnchorFormat.Priloha) return;

			var priloha1 = ME.Editor.Forms.PrilohaForm.RunFormNew(DataSource, null);
			if (priloha1 != null)
			{
				LoadPrilohaList();
				comboBox_Stranka.ValueName = priloha1.NazevLang;
			}
			else comboBox_Stranka.Value = null;
		}


		private void UpdateControls()
		{
			// The new-attachment button is enabled only when the link type is Priloha.
			if (comboEx_TypOdkazu.Value == null) button_NovaPriloha.Enabled = false;
			else button_NovaPriloha.Enabled = (EAnchorFormat)comboEx_TypOdkazu.Value == EAnchorFormat.Priloha;
		}


		private void ComboBox_TypOdkazu_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (comboEx_TypOdkazu.Value != null)
				SelectedFormat = (EAnchorFormat)(comboEx_TypOdkazu.Value);
		}



		/// <summary>
		/// Holds the link being edited by MenuHypertextFormat.
		/// </summary>
		private ArrayList ArrAnchors { get; }

		private void Button_OK_Click(object sender, EventArgs e)
		{
			// Hiding the form with DialogResult set ends the modal ShowDialog call.
			DialogResult = DialogResult.OK;
			Hide();
		}

		private void PropertiesHypertext_Load(object sender, EventArgs e)
		{
			RefreshLabels();
		}

		private void TextBox_Adresa_TextChanged(object sender, EventArgs e)
		{
			RefreshLabels();
		}

		private void TextBox_TextOdkazu_TextChanged(object sender, EventArgs e)
		{
			RefreshLabels();
		}

		private void ComboBox_Stranka_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateControls();
		}

		private void Button_Apply_Click(object sender, EventArgs e)
		{
		}

		private void Button_NovaPriloha_Click(object sender, EventArgs e)
		{
			try
			{
				NovaPriloha();
			}
			catch (Exception exc)
			{
				Ut.Message.Error(exc);
			}
		}

		private void MenuItem_Jazyk_Popup(object sender, EventArgs e)
		{
			LanguageMenuHelper.UpdateMenu(DataSource);
		}

		private void Anchor_Activated(object sender, EventArgs e)
		{
			LanguageMenuHelper.UpdateMenu(DataSource);
		}

		/// <summary>
		/// RefreshLabels reloads the lists, which read the language from DataSource's status rather
		/// than from the argument.
		/// </summary>
		public void SwitchLanguageTo(Language lang)
		{
			RefreshLabels();
		}

		/// <summary>
		/// The SelectedFormat setter refreshes only on a change, so RefreshLabels is called here
		/// directly as well; errors are shown to the user instead of escaping the event.
		/// </summary>
		private void ComboEx_TypOdkazu_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				object val1 = comboEx_TypOdkazu.Value;
				if (val1 == null) return;

				SelectedFormat = (EAnchorFormat) val1;
				RefreshLabels();
				UpdateControls();
			}
			catch (Exception exc)
			{
				Ut.Message.Error(exc);
			}
		}

		/// <summary>
		/// Copies the picked item's name, or the typed address when the list is hidden, into the
		/// visible text.
		/// </summary>
		private void Button_Nastavit_Click(object sender, EventArgs e)
		{
			try
			{
				if (comboBox_Stranka.Visible)
					this.textBox_TextOdkazu.Text = comboBox_Stranka.Text;
				else
					this.textBox_TextOdkazu.Text = this.textBox_Adresa.Text;
			}
			catch (Exception exc)
			{
				Ut.Message.Error(exc);
			}
		}

		/// <summary>
		/// Builds the same URL that saving would write, makes it absolute, and opens it with
		/// ShowInExplorer; nothing opens when either step yields an empty string.
		/// </summary>
		private void Button_Nahled_Click(object sender, EventArgs e)
		{
			this.TryFun(() =>
			{
				var strAnchor = GetAnchorURL();
				if (strAnchor.IsNotEmpty())
				{
					strAnchor = Engine.DataManagerCached.Status.GetAbsoluteURL(strAnchor);
					if (strAnchor.IsNotEmpty()) Ut.Misc.ShowInExplorer(strAnchor);
				}
			});
		}

		/// <summary>
		/// Undefined is -1 and the other formats count from 0 in declaration order; these members
		/// are the values stored in comboEx_TypOdkazu and cast back from its Value.
		/// </summary>
		public enum EAnchorFormat
		{
			Undefined = -1,
			Page,
			Produkt,
			Kategorie,
			Vyrobce,
			Mail,
			Externi,
			Clanek,
			Priloha,
			Akce
		}
	}
}
