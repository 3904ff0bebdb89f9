/*
 * Runs a modal WinForms dialog that inserts, edits, selects, copies and removes hyperlink (A)
 * elements in the MSHTML document held by a WebEngine. Static entry points either create the
 * dialog or act directly on the current selection. Inserting and editing both follow the same
 * sequence: LoadDataFrom fills the controls from an anchor, ShowDialog runs, and on success
 * SaveDataTo writes the controls back. comboBox_TypOdkazu and SelectedFormat keep each other in
 * sync, and RefreshLabels picks the address control and enables OK from the current input. Each
 * editing path runs inside Engine.IUndo.NewBox() or Engine.UndoSelection.
 */
using System;
using FentaNex.Windows.Forms;
using System.Collections;
using System.Linq;
using ME.Dialog;
using ME.Ut;
using FentaNex.FileFormat.Html;
using FentaNex.IO;
using System.Collections.Generic;
using System.Diagnostics;
using Path = FentaNex.IO.Path;
using File = System.IO.File;
using mshtml;
using System.Windows.Forms;
using ME.Html;
using ME.Editor.UserControl;

namespace ME.Editor.Dialogxxxx
{
	/// <summary>
	/// Hypertext.
	/// </summary>
	public partial class Anchor : IntelliForm
	{
		/// <summary>
		/// The values 0 to 2 equal the item indexes of comboBox_TypOdkazu, as mapped in
		/// ComboBox_TypOdkazu_SelectedIndexChanged. Undefined is the starting value of format, so
		/// the first assignment to SelectedFormat is not skipped by its equality check.
		/// </summary>
		public enum EAnchorFormatURL
		{
			Undefined = -1,
			InternalPage = 0,
			Mail = 1,
			ObecnáURL = 2
		}

		/// <summary>
		/// Selects which SaveData method SaveDataTo runs.
		/// </summary>
		enum ETypInsertu
		{
			Normal, Image, Text
		}

		#region Komponenty formuláře
		private TextBox textBox_Adresa;
		private Label label_Adresa;
		private TextBox textBox_TextOdkazu;
		private Label label_TextOdkazu;
		private ComboBox comboBox_TypOdkazu;
		private Label label_OdkazNa;
		private Button button_OK;
		private Button button_Cancel;
		private WebEngine Engine { get; }
		private ArrayList ArrAnchors { get; }
		private ComboBox comboBox_Stranka;
		private CheckBox checkBox_OpenNewWindow;
		private Button button_Apply;
		private TabControl tabControl1;
		private TabPage tabPage_Anchor;
		private TabPage tabPage_Text;
		private TabPage tabPage_Hover;
		private TabPage tabPage_Visited;
		private ME.Editor.UserControl.Text usrCtrlText;
		private ME.Editor.UserControl.Text usrCtrlHover;
		private ME.Editor.UserControl.Text usrCtrlVisited;
		private TabPage tabPage_Title;
		private Title usrCtrlTitle;
		private Button button_Najit;
		private OpenFileDialog openFileDialog_Najit;
		private Button button_Nahled;
		private Title title3;
		private Title title2;
		private Title title1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private readonly System.ComponentModel.Container components = null;
		#endregion

		#region Jeden objekt na komponentě
		/// <summary>
		/// Backing field for SelectedFormat.
		/// </summary>
		private EAnchorFormatURL format = EAnchorFormatURL.Undefined;
		#endregion

		/// <summary>
		/// InitializeComponent attaches the SelectedIndexChanged handler, so setting index 0
		/// afterwards changes it from -1 to 0. The handler then sets SelectedFormat to
		/// InternalPage, which passes the check because format is still Undefined, and
		/// RefreshLabels runs.
		/// </summary>
		public Anchor( WebEngine engine )
			: base()
		{
			Engine = engine;
			ArrAnchors = new ArrayList();

			#region Inicializace komponent
			InitializeComponent();
			comboBox_TypOdkazu.SelectedIndex = 0;
			usrCtrlText.SetBase( engine );
			usrCtrlHover.SetBase( engine );
			usrCtrlVisited.SetBase( engine );
			#endregion
		}



		#region Vstupní body
		/// <summary>
		/// The using block disposes the dialog once the insert flow returns.
		/// </summary>
		static public void MenuInsertHypertext( WebEngine engine )
		{
			using ( Anchor a = new Anchor( engine ) )
			{
				a.MenuInsertHypertextInternal();
			}
		}

		private void MenuInsertHypertextInternal()
		{
			using ( Engine.IUndo.NewBox() )
			{
				// Images take priority: a selection holding an image and text goes to Image mode.
				// Text mode needs text containers and non-empty selected text. Because of the
				// short-circuit, GetSelectedText runs only when text containers exist, so
				// strSelectedText stays null in the other cases.
				List<IHTMLElement> arrImages = GetSelectedImages().ToList();
				List<IHTMLElement> arrTexts = GetSelectedTexts().ToList();
				string strSelectedText = null;
				ETypInsertu eTypInsertu;

				// Najdeme, co chceme dělat
				if ( arrImages.Count > 0 )
					eTypInsertu = ETypInsertu.Image;
				else if ( arrTexts.Count > 0 && ( strSelectedText = Engine.Selection.GetSelectedText() ).IsNotEmpty() )
					eTypInsertu = ETypInsertu.Text;
				else eTypInsertu = ETypInsertu.Normal;

				// Inicializace prvku pro plnění data z formuláře
				IHTMLAnchorElement elemNovyOdkaz = Engine.Browser.AxDoc.createElement( "A" ) as IHTMLAnchorElement;
				// The new anchor starts with the selected text as its content, or null in Image
				// and Normal modes.
				IHTMLElement elemNovyOdkaz2 = elemNovyOdkaz as IHTMLElement;
				elemNovyOdkaz2.innerText = strSelectedText;

				// Passing true for Image and Text modes disables the visible-text box, because the
				// link content then comes from the selection.
				LoadDataFrom( elemNovyOdkaz, eTypInsertu != ETypInsertu.Normal );

				// In Text mode the box keeps the selected text loaded by LoadDataFrom; otherwise
				// it is prefilled from the page combo.
				if ( eTypInsertu != ETypInsertu.Text )
					textBox_TextOdkazu.Text = comboBox_Stranka.Text;
				// Forces the link type back to internal page, whatever LoadDataFrom left in the
				// combo.
				comboBox_TypOdkazu.SelectedIndex = 0;

				// On cancel SaveDataTo is skipped, so the created element is never placed in the
				// document.
				if ( ( this as Form ).ShowDialog().Succeeded() )
				{
					SaveDataTo( elemNovyOdkaz, eTypInsertu, true , arrImages );
				}
			}
		}

		public static void MenuSelectHypertext( WebEngine engine )
		{
			using ( engine.IUndo.NewBox() )
			{
				// Neumíme označit odkaz jako element, protože Select se nerozepisuje na OuterText
				// Nicméně lze použít metody IHTMLTxtRange.moveToElementText a selectNode.
				SelectPureAnchor( engine );
			}
		}

		public static void MenuCopyHypertext( WebEngine engine )
		{
			using ( engine.IUndo.NewBox() )
			{
				SelectPureAnchor( engine );
				engine.Browser.AxDoc.execCommand( "Copy", true, null );
				SelectPureAnchor( engine );
			}
		}

		public static void MenuRemoveHypertext( WebEngine engine )
		{
			engine.UndoSelection( () =>
			{
				// The anchor is found either as a selected A or as the nearest A ancestor of the
				// first selected element that has one.
				IHTMLElement anchorElem = engine.Selection.GetFirstSelectedElementOfType( "A" );

				// When the outer A-anchor in not selected but one inside is selected
				if ( anchorElem == null )
				{
					foreach ( IHTMLElement elem in engine.Selection.SelectedElements( false ) )
					{
						anchorElem = elem.AncestorOrSelfOfType( "A" );
						if ( anchorElem != null ) break;
					}
				}

				// The caller must make sure the selection lies inside an anchor; Debug.Assert
				// checks this only in debug builds.
				Debug.Assert( anchorElem != null );
				// Replaces the A with its own content, so the link goes and its content stays: <a
				// href="x">Hi <b>you</b></a> becomes Hi <b>you</b>.
				anchorElem.EnforceOuterHTML( anchorElem.innerHTML );
			} );
		}

		public static void MenuHypertextFormat( WebEngine engine )
		{
			using ( Anchor a = new Anchor( engine ) )
			{
				a.MenuHypertextFormatInternal();
			}
		}

		public void MenuHypertextFormatInternal()
		{
			Engine.UndoSelection( () =>
			{
				// Takes the first editable A around the selection and does nothing when there is
				// none.
				IHTMLAnchorElement elemAnchor = Engine.Selection.SelectedElements( false ).EditableSurroundingElementsOfType( "A" ).FirstOrDefault() as IHTMLAnchorElement;
				if ( elemAnchor == null )
					return;

				ArrAnchors.Clear();
				ArrAnchors.Add( elemAnchor );

				Debug.Assert( elemAnchor != null );

				LoadDataFrom( elemAnchor, false );
				if ( ( this as Form ).ShowDialog().Succeeded() )
				{
					// Normal mode with bIsNew false changes the existing anchor in place instead
					// of pasting a copy.
					SaveDataTo( elemAnchor, ETypInsertu.Normal , false, null );
				}
			} );
		}

		public static void MenuCreateAnchor()
		{
		}


		static public bool CanShowMenuHypertext( IEnumerable<IHTMLElement> arrElems )
		{
			// Exactly one surrounding anchor enables the edit menus; a selection that spans two
			// links gives 2, which enables neither edit nor insert.
			return arrElems.EditableSurroundingElementsOfType( "A" ).Count() == 1;
		}

		static public bool CanShowMenuInsertHypertext( IEnumerable<IHTMLElement> arrElems )
		{
			return arrElems.EditableSurroundingElementsOfType( "A" ).Count() == 0;
		}

		public static bool CanShowMenuCreateAnchor( IEnumerable<IHTMLElement> arrElems )
		{
			// Same as the insert check, but an empty selection is also refused.
			return arrElems.EditableSurroundingElementsOfType( "A" ).Count() == 0 && arrElems.Count() > 0;
		}
		#endregion

		#region Vstupní pomocné metody



		/// <summary>
		/// Uses the same anchor lookup as MenuRemoveHypertext.
		/// </summary>
		static private void SelectPureAnchor( WebEngine engine )
		{
			IHTMLElement anchorElem = engine.Selection.GetFirstSelectedElementOfType( "A" );
			if ( anchorElem == null )
			{
				foreach ( IHTMLElement elem in engine.Selection.SelectedElements( false ) )
				{
					anchorElem = elem.AncestorOrSelfOfType( "A" );
					if ( anchorElem != null ) break;
				}
			}
			anchorElem.Select();
		}

		private IEnumerable<IHTMLElement> GetSelectedImages()
		{
			return Engine.Selection.SelectedElements( false ).FilterByTagName( "IMG" );
		}

		private IEnumerable<IHTMLElement> GetSelectedTexts()
		{
			return Engine.Selection.SelectedElements( false ).TextNodeContainers();
		}

		/// <summary>
		/// Načtení dat podle parametrů.
		/// </summary>
		/// <param name="elemAnchor">Odkaz, ze kterého se načtou data</param>
		/// <param name="bBlockUserText">Pokud true, tak se neověří překrývání obsahu a ponechá se všechno
		/// hlídání na tom, kdo vyvolal.</param>
		private void LoadDataFrom( IHTMLAnchorElement elemAnchor, bool bBlockUserText )
		{
			LoadPageList();

			var elemAnchor2 = elemAnchor as IHTMLElement;

			// The href is read by parsing the anchor's outerHTML with Doc, taking the first parsed
			// element as the anchor itself, rather than by reading the element's href property.
			Doc doc = new Doc();
			doc.LoadFromString( elemAnchor2.outerHTML );
			var el = doc.AllElements;
			Debug.Assert( el.Length >= 1 );
			string actualHref = el[0].HREF;

			SetAnchorURL( actualHref );

			// Markup inside the anchor locks the text box. <b>Home</b> has innerHTML "<b>Home</b>"
			// but innerText "Home", so the box is disabled; plain Home keeps it enabled, and so
			// does a null innerHTML.
			if ( bBlockUserText || ( elemAnchor2.innerHTML != null && elemAnchor2.innerHTML != elemAnchor2.innerText ) )
			{
				// Pokud to není čístý text bez formátu.
				textBox_TextOdkazu.Enabled =
					label_TextOdkazu.Enabled = false;
			}
			else
			{
				textBox_TextOdkazu.Enabled =
					label_TextOdkazu.Enabled = true;
			}

			textBox_TextOdkazu.Text = elemAnchor2.innerText;
			// Only the target "_blank" ticks the box, compared with EqualNoCase.
			checkBox_OpenNewWindow.Checked = elemAnchor.target.EqualNoCase( "_blank" );

			List<IHTMLElement> arrElemAnchor = new List<IHTMLElement>() { elemAnchor2 };

			usrCtrlTitle.LoadDataFrom( arrElemAnchor );
		}


		/// <summary>
		/// Uložení celého spravovaného prvku.</summary>
		/// <param name="elemAnchor">Je to updatovaný prvek</param>
		/// <param name="arrImages">Obrázky, které se obalí odkazem</param>
		private void SaveDataTo( IHTMLAnchorElement elemAnchor, ETypInsertu eTypInsertu, bool bIsNew, List<IHTMLElement> arrImages )
		{
			switch ( eTypInsertu )
			{
				case ETypInsertu.Normal:
					SaveDataNormal( elemAnchor, bIsNew );
					break;
				case ETypInsertu.Text:
					SaveDataText( elemAnchor, bIsNew );
					break;
				case ETypInsertu.Image:
					SaveDataImage( elemAnchor, arrImages, bIsNew );
					break;
			}
		}

		/// <param name="bIsNew">True když je nový, false když modifikujeme existující</param>
		private void SaveDataNormal( IHTMLAnchorElement elemAnchor, bool bIsNew )
		{
			// Spravíme do uloženého prvku
			elemAnchor.href = GetAnchorURL();

			var elemAnchor2 = elemAnchor as IHTMLElement;
			// The else belongs to the inner if. Empty text makes the href the visible text, so an
			// empty box with href mailto:a@b shows mailto:a@b. A disabled box leaves the content
			// untouched.
			if ( textBox_TextOdkazu.Enabled )
				if ( textBox_TextOdkazu.Text.Length > 0 )
					elemAnchor2.innerText = textBox_TextOdkazu.Text;
				else
					elemAnchor2.innerText = elemAnchor.href;

			elemAnchor.target = GetTarget();
			usrCtrlTitle.SaveDataTo( elemAnchor as IHTMLElement );

			// A new anchor goes in as an outerHTML string at the caret, so the elemAnchor object
			// itself stays outside the document.
			if ( bIsNew )
			{
				var element = elemAnchor as IHTMLElement;
				Engine.Browser.AxDoc.PasteHTMLAtCaretPosition( element.outerHTML );
			}
		}

		/// <summary>
		/// The content is left alone here, so the anchor keeps the selected text assigned in
		/// MenuInsertHypertextInternal.
		/// </summary>
		private void SaveDataText( IHTMLAnchorElement elemAnchor, bool bIsNew )
		{
			elemAnchor.href = GetAnchorURL();

			elemAnchor.target = GetTarget();

			usrCtrlTitle.SaveDataTo( elemAnchor as IHTMLElement );

			if ( bIsNew )
			{
				// Vytvoříme document s označeným textem		
				List<IHTMLElement> elemDivDoc = Engine.Browser.AxDoc.PrepareForEdit().ToList();
				Debug.Assert( elemDivDoc.Count == 1 );

				// Vyměníme za originální text
				elemDivDoc[0].ReplaceBy( elemAnchor as IHTMLElement );
			}
		}

		/// <summary>
		/// Every image gets its own new anchor with the same href, target and title; elemAnchor is
		/// not used, so two images give two A elements. Each anchor holds the image's markup and
		/// then replaces the original image.
		/// </summary>
		private void SaveDataImage( IHTMLAnchorElement elemAnchor, List<IHTMLElement> arrImages, bool bIsNew )
		{
			Debug.Assert( bIsNew );
			foreach ( var image in arrImages )
			{
				IHTMLElement anchorElem = Engine.Browser.AxDoc.createElement( "A" );
				IHTMLAnchorElement anchor = anchorElem as IHTMLAnchorElement;
				anchorElem.innerHTML = image.outerHTML;

				anchor.href = GetAnchorURL();
				anchor.target = GetTarget();
				usrCtrlTitle.SaveDataTo( anchorElem );
				image.ReplaceBy( anchorElem );
			}
		}
		#endregion

		private string GetTarget()
		{
			if ( checkBox_OpenNewWindow.Checked ) return "_blank";
			else return "_self";
		}

		#region Gettery a Settery pro akce z jiných komonent
		private EAnchorFormatURL SelectedFormat
		{
			get
			{
				return format;
			}
			set
			{
				// The early return stops recursion. Setting comboBox_TypOdkazu.SelectedIndex
				// raises the handler, which assigns the same value back, and that assignment
				// returns here.
				if ( format == value )
					return;

				format = value;

				// Změním zvolený combobox
				switch ( value )
				{
					case EAnchorFormatURL.ObecnáURL:
						comboBox_TypOdkazu.SelectedIndex = 2;
						break;
					case EAnchorFormatURL.InternalPage:
						comboBox_TypOdkazu.SelectedIndex = 0;
						// Picking the first page raises ComboBox_Stranka_SelectedIndexChanged,
						// which may copy the page name into the visible text.
						if ( comboBox_Stranka.SelectedIndex < 0 &&
							comboBox_Stranka.Items.Count > 0 )
							comboBox_Stranka.SelectedIndex = 0;
						break;
					case EAnchorFormatURL.Mail:
						comboBox_TypOdkazu.SelectedIndex = 1;
						break;
					// Undefined shows index 2 but leaves format Undefined. If the index actually
					// changes, the handler then sets ObecnáURL.
					default:
						comboBox_TypOdkazu.SelectedIndex = 2; // ObecnáURL
						break;
				}

				RefreshLabels();
			}
		}

		/// <summary>
		/// OK rules: a general URL needs an address and either text or a disabled text box. An
		/// internal page needs only the text condition. Mail needs both address and text even when
		/// the box is disabled. Undefined changes nothing.
		/// </summary>
		private void RefreshLabels()
		{
			switch ( SelectedFormat )
			{
				case EAnchorFormatURL.ObecnáURL:
					label_Adresa.Text = "Kompletní URL (např. http://www.obchod.example )";
					comboBox_Stranka.Hide();
					textBox_Adresa.Show();
					button_OK.Enabled =
						textBox_Adresa.Text.Length > 0
						&& ( textBox_TextOdkazu.Text.Length > 0 || !textBox_TextOdkazu.Enabled );
					break;
				case EAnchorFormatURL.InternalPage:
					label_Adresa.Text = "Název stránky";
					comboBox_Stranka.Show();
					textBox_Adresa.Hide();
					button_OK.Enabled = textBox_TextOdkazu.Text.Length > 0 || ( !textBox_TextOdkazu.Enabled );
					break;
				case EAnchorFormatURL.Mail:
					label_Adresa.Text = "E-mail  (např. info@obchod.example )";
					comboBox_Stranka.Hide();
					textBox_Adresa.Show();
					button_OK.Enabled =
						textBox_Adresa.Text.Length > 0 && textBox_TextOdkazu.Text.Length > 0;
					break;
			}
		}

		/// <summary>
		/// The chosen file path is copied into textBox_Adresa only when Path.IsPathInDir accepts
		/// it.
		/// </summary>
		private void NajitSoubor()
		{
			openFileDialog_Najit.CheckFileExists = true;
			if ( openFileDialog_Najit.ShowDialog().Succeeded() )
			{
				// Cesta k adrese
				string strCestaKSouboru = openFileDialog_Najit.FileName;
				string strCestaKeKoreniAliasu = null;
				if ( Path.IsPathInDir( strCestaKSouboru, strCestaKeKoreniAliasu ) )
				{
					textBox_Adresa.Text = strCestaKSouboru;
				}
			}
		}
		#endregion


		#region Události formuláře
		/// <summary>
		/// Any index outside 0 to 2, such as -1, maps to Undefined.
		/// </summary>
		private void ComboBox_TypOdkazu_SelectedIndexChanged( object sender, EventArgs e )
		{
			switch ( comboBox_TypOdkazu.SelectedIndex )
			{
				case 0:
					SelectedFormat = EAnchorFormatURL.InternalPage;
					break;
				case 1:
					SelectedFormat = EAnchorFormatURL.Mail;
					break;
				case 2:
					SelectedFormat = EAnchorFormatURL.ObecnáURL;
					break;
				default:
					SelectedFormat = EAnchorFormatURL.Undefined;
					break;
			}
		}

		private void Button_OK_Click( object sender, EventArgs e )
		{
			// Sets the result in code as well as through the designer's button DialogResult, then
			// hides the form so ShowDialog returns.
			DialogResult = DialogResult.OK;
			Hide();
		}

		private void PropertiesHypertext_Load( object sender, EventArgs e )
		{
			RefreshLabels();
		}

		/// <summary>
		/// Re-checks the OK state on every edit of the address.
		/// </summary>
		private void TextBox_Adresa_TextChanged( object sender, EventArgs e )
		{
			RefreshLabels();
		}

		private void TextBox_TextOdkazu_TextChanged( object sender, EventArgs e )
		{
			RefreshLabels();
		}

		private void ComboBox_Stranka_SelectedIndexChanged( object sender, EventArgs e )
		{
			// Only in internal-page mode, and only while the text box is editable, does picking a
			// page overwrite the visible text with the page name.
			if ( comboBox_TypOdkazu.SelectedIndex == 0 && textBox_TextOdkazu.Enabled )
			{
				// Udělám zobrazovaný
				textBox_TextOdkazu.Text = comboBox_Stranka.Text;
			}
		}

		private void Button_Apply_Click( object sender, EventArgs e )
		{

		}

		private void Button_Najit_Click( object sender, EventArgs e )
		{
			// Errors from the file dialog are reported through Message.Error instead of leaving
			// the click handler.
			try
			{
				NajitSoubor();
			}
			catch ( Exception ex )
			{
				ME.Ut.Message.Error( ex );
			}
		}

		private void Button_Nahled_Click( object sender, EventArgs e )
		{

		}

		#endregion


		#region Kód vygenerovaný návrhářem Windows Form
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container is released only on explicit disposal; base.Dispose runs in
			// both cases.
			if ( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.textBox_Adresa = new System.Windows.Forms.TextBox();
			this.label_Adresa = new System.Windows.Forms.Label();
			this.textBox_TextOdkazu = new System.Windows.Forms.TextBox();
			this.label_TextOdkazu = new System.Windows.Forms.Label();
			this.comboBox_TypOdkazu = new System.Windows.Forms.ComboBox();
			this.label_OdkazNa = new System.Windows.Forms.Label();
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.comboBox_Stranka = new System.Windows.Forms.ComboBox();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage_Anchor = new System.Windows.Forms.TabPage();
			this.button_Nahled = new System.Windows.Forms.Button();
			this.button_Najit = new System.Windows.Forms.Button();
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
			this.openFileDialog_Najit = new System.Windows.Forms.OpenFileDialog();
			this.title1 = new ME.Editor.UserControl.Title();
			this.title2 = new ME.Editor.UserControl.Title();
			this.title3 = new ME.Editor.UserControl.Title();
			this.tabControl1.SuspendLayout();
			this.tabPage_Anchor.SuspendLayout();
			this.tabPage_Text.SuspendLayout();
			this.tabPage_Hover.SuspendLayout();
			this.tabPage_Visited.SuspendLayout();
			this.tabPage_Title.SuspendLayout();
			this.SuspendLayout();
			// 
			// textBox_Adresa
			// 
			this.textBox_Adresa.Location = new System.Drawing.Point( 16, 80 );
			this.textBox_Adresa.Name = "textBox_Adresa";
			this.textBox_Adresa.Size = new System.Drawing.Size( 272, 20 );
			this.textBox_Adresa.TabIndex = 0;
			this.textBox_Adresa.TextChanged += new System.EventHandler( this.TextBox_Adresa_TextChanged );
			// 
			// label_Adresa
			// 
			this.label_Adresa.Location = new System.Drawing.Point( 16, 64 );
			this.label_Adresa.Name = "label_Adresa";
			this.label_Adresa.Size = new System.Drawing.Size( 312, 16 );
			this.label_Adresa.TabIndex = 1;
			this.label_Adresa.Text = "Adresa  (např. www.obchod.example )";
			// 
			// textBox_TextOdkazu
			// 
			this.textBox_TextOdkazu.Location = new System.Drawing.Point( 16, 136 );
			this.textBox_TextOdkazu.Name = "textBox_TextOdkazu";
			this.textBox_TextOdkazu.Size = new System.Drawing.Size( 683, 20 );
			this.textBox_TextOdkazu.TabIndex = 2;
			this.textBox_TextOdkazu.TextChanged += new System.EventHandler( this.TextBox_TextOdkazu_TextChanged );
			// 
			// label_TextOdkazu
			// 
			this.label_TextOdkazu.Location = new System.Drawing.Point( 16, 120 );
			this.label_TextOdkazu.Name = "label_TextOdkazu";
			this.label_TextOdkazu.Size = new System.Drawing.Size( 80, 16 );
			this.label_TextOdkazu.TabIndex = 3;
			this.label_TextOdkazu.Text = "Viditelný text:";
			// 
			// comboBox_TypOdkazu
			// 
			this.comboBox_TypOdkazu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_TypOdkazu.Items.AddRange( new object[] {
            "Jiná stránku tohoto webu",
            "E-mail",
            "Obecná URL"} );
			this.comboBox_TypOdkazu.Location = new System.Drawing.Point( 84, 13 );
			this.comboBox_TypOdkazu.Name = "comboBox_TypOdkazu";
			this.comboBox_TypOdkazu.Size = new System.Drawing.Size( 192, 21 );
			this.comboBox_TypOdkazu.TabIndex = 4;
			this.comboBox_TypOdkazu.SelectedIndexChanged += new System.EventHandler( this.ComboBox_TypOdkazu_SelectedIndexChanged );
			// 
			// label_OdkazNa
			// 
			this.label_OdkazNa.Location = new System.Drawing.Point( 16, 16 );
			this.label_OdkazNa.Name = "label_OdkazNa";
			this.label_OdkazNa.Size = new System.Drawing.Size( 72, 16 );
			this.label_OdkazNa.TabIndex = 5;
			this.label_OdkazNa.Text = "Typ odkazu:";
			// 
			// button_OK
			// 
			this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button_OK.Location = new System.Drawing.Point( 502, 340 );
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size( 64, 23 );
			this.button_OK.TabIndex = 6;
			this.button_OK.Text = "OK";
			this.button_OK.Click += new System.EventHandler( this.Button_OK_Click );
			// 
			// button_Cancel
			// 
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Cancel.Location = new System.Drawing.Point( 654, 340 );
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size( 64, 23 );
			this.button_Cancel.TabIndex = 7;
			this.button_Cancel.Text = "Storno";
			// 
			// comboBox_Stranka
			// 
			this.comboBox_Stranka.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Stranka.Location = new System.Drawing.Point( 16, 80 );
			this.comboBox_Stranka.MaxDropDownItems = 25;
			this.comboBox_Stranka.Name = "comboBox_Stranka";
			this.comboBox_Stranka.Size = new System.Drawing.Size( 683, 21 );
			this.comboBox_Stranka.Sorted = true;
			this.comboBox_Stranka.TabIndex = 8;
			this.comboBox_Stranka.SelectedIndexChanged += new System.EventHandler( this.ComboBox_Stranka_SelectedIndexChanged );
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add( this.tabPage_Anchor );
			this.tabControl1.Controls.Add( this.tabPage_Text );
			this.tabControl1.Controls.Add( this.tabPage_Hover );
			this.tabControl1.Controls.Add( this.tabPage_Visited );
			this.tabControl1.Controls.Add( this.tabPage_Title );
			this.tabControl1.ItemSize = new System.Drawing.Size( 58, 18 );
			this.tabControl1.Location = new System.Drawing.Point( 8, 16 );
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size( 721, 312 );
			this.tabControl1.TabIndex = 10;
			// 
			// tabPage_Anchor
			// 
			this.tabPage_Anchor.Controls.Add( this.button_Nahled );
			this.tabPage_Anchor.Controls.Add( this.button_Najit );
			this.tabPage_Anchor.Controls.Add( this.checkBox_OpenNewWindow );
			this.tabPage_Anchor.Controls.Add( this.comboBox_Stranka );
			this.tabPage_Anchor.Controls.Add( this.comboBox_TypOdkazu );
			this.tabPage_Anchor.Controls.Add( this.label_TextOdkazu );
			this.tabPage_Anchor.Controls.Add( this.textBox_TextOdkazu );
			this.tabPage_Anchor.Controls.Add( this.label_Adresa );
			this.tabPage_Anchor.Controls.Add( this.textBox_Adresa );
			this.tabPage_Anchor.Controls.Add( this.label_OdkazNa );
			this.tabPage_Anchor.Location = new System.Drawing.Point( 4, 22 );
			this.tabPage_Anchor.Name = "tabPage_Anchor";
			this.tabPage_Anchor.Size = new System.Drawing.Size( 713, 286 );
			this.tabPage_Anchor.TabIndex = 5;
			this.tabPage_Anchor.Text = "Odkaz";
			// 
			// button_Nahled
			// 
			this.button_Nahled.Location = new System.Drawing.Point( 648, 107 );
			this.button_Nahled.Name = "button_Nahled";
			this.button_Nahled.Size = new System.Drawing.Size( 51, 23 );
			this.button_Nahled.TabIndex = 11;
			this.button_Nahled.Text = "Náhled";
			this.button_Nahled.Click += new System.EventHandler( this.Button_Nahled_Click );
			// 
			// button_Najit
			// 
			this.button_Najit.Location = new System.Drawing.Point( 570, 107 );
			this.button_Najit.Name = "button_Najit";
			this.button_Najit.Size = new System.Drawing.Size( 72, 23 );
			this.button_Najit.TabIndex = 10;
			this.button_Najit.Text = "Najít ...";
			this.button_Najit.Click += new System.EventHandler( this.Button_Najit_Click );
			// 
			// checkBox_OpenNewWindow
			// 
			this.checkBox_OpenNewWindow.Location = new System.Drawing.Point( 16, 184 );
			this.checkBox_OpenNewWindow.Name = "checkBox_OpenNewWindow";
			this.checkBox_OpenNewWindow.Size = new System.Drawing.Size( 144, 24 );
			this.checkBox_OpenNewWindow.TabIndex = 9;
			this.checkBox_OpenNewWindow.Text = "Otevřít v novém okně";
			// 
			// tabPage_Text
			// 
			this.tabPage_Text.Controls.Add( this.usrCtrlText );
			this.tabPage_Text.Location = new System.Drawing.Point( 4, 22 );
			this.tabPage_Text.Name = "tabPage_Text";
			this.tabPage_Text.Size = new System.Drawing.Size( 713, 286 );
			this.tabPage_Text.TabIndex = 6;
			this.tabPage_Text.Text = "Text";
			// 
			// usrCtrlText
			// 
			this.usrCtrlText.Location = new System.Drawing.Point( 0, 0 );
			this.usrCtrlText.Name = "usrCtrlText";
			this.usrCtrlText.Size = new System.Drawing.Size( 432, 245 );
			this.usrCtrlText.TabIndex = 0;
			// 
			// tabPage_Hover
			// 
			this.tabPage_Hover.Controls.Add( this.usrCtrlHover );
			this.tabPage_Hover.Location = new System.Drawing.Point( 4, 22 );
			this.tabPage_Hover.Name = "tabPage_Hover";
			this.tabPage_Hover.Size = new System.Drawing.Size( 713, 286 );
			this.tabPage_Hover.TabIndex = 7;
			this.tabPage_Hover.Text = "Hover";
			// 
			// usrCtrlHover
			// 
			this.usrCtrlHover.Location = new System.Drawing.Point( 0, 0 );
			this.usrCtrlHover.Name = "usrCtrlHover";
			this.usrCtrlHover.Size = new System.Drawing.Size( 432, 245 );
			this.usrCtrlHover.TabIndex = 0;
			// 
			// tabPage_Visited
			// 
			this.tabPage_Visited.Controls.Add( this.usrCtrlVisited );
			this.tabPage_Visited.Location = new System.Drawing.Point( 4, 22 );
			this.tabPage_Visited.Name = "tabPage_Visited";
			this.tabPage_Visited.Size = new System.Drawing.Size( 713, 286 );
			this.tabPage_Visited.TabIndex = 8;
			this.tabPage_Visited.Text = "Visited";
			// 
			// usrCtrlVisited
			// 
			this.usrCtrlVisited.Location = new System.Drawing.Point( 0, 0 );
			this.usrCtrlVisited.Name = "usrCtrlVisited";
			this.usrCtrlVisited.Size = new System.Drawing.Size( 432, 245 );
			this.usrCtrlVisited.TabIndex = 0;
			// 
			// tabPage_Title
			// 
			this.tabPage_Title.Controls.Add( this.title3 );
			this.tabPage_Title.Controls.Add( this.title2 );
			this.tabPage_Title.Controls.Add( this.title1 );
			this.tabPage_Title.Controls.Add( this.usrCtrlTitle );
			this.tabPage_Title.Location = new System.Drawing.Point( 4, 22 );
			this.tabPage_Title.Name = "tabPage_Title";
			this.tabPage_Title.Size = new System.Drawing.Size( 713, 286 );
			this.tabPage_Title.TabIndex = 4;
			this.tabPage_Title.Text = "Popiska";
			this.tabPage_Title.Visible = false;
			// 
			// usrCtrlTitle
			// 
			this.usrCtrlTitle.Location = new System.Drawing.Point( 0, 0 );
			this.usrCtrlTitle.Name = "usrCtrlTitle";
			this.usrCtrlTitle.Size = new System.Drawing.Size( 512, 320 );
			this.usrCtrlTitle.TabIndex = 0;
			// 
			// button_Apply
			// 
			this.button_Apply.Location = new System.Drawing.Point( 574, 340 );
			this.button_Apply.Name = "button_Apply";
			this.button_Apply.Size = new System.Drawing.Size( 72, 23 );
			this.button_Apply.TabIndex = 11;
			this.button_Apply.Text = "Použít";
			this.button_Apply.Click += new System.EventHandler( this.Button_Apply_Click );
			// 
			// title1
			// 
			this.title1.Location = new System.Drawing.Point( 8, 8 );
			this.title1.Name = "title1";
			this.title1.Size = new System.Drawing.Size( 432, 256 );
			this.title1.TabIndex = 1;
			// 
			// title2
			// 
			this.title2.Location = new System.Drawing.Point( 16, 16 );
			this.title2.Name = "title2";
			this.title2.Size = new System.Drawing.Size( 432, 256 );
			this.title2.TabIndex = 2;
			// 
			// title3
			// 
			this.title3.Location = new System.Drawing.Point( 24, 24 );
			this.title3.Name = "title3";
			this.title3.Size = new System.Drawing.Size( 432, 256 );
			this.title3.TabIndex = 3;
			// 
			// Anchor
			// 
			this.AcceptButton = this.button_OK;
			this.AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
			this.CancelButton = this.button_Cancel;
			this.ClientSize = new System.Drawing.Size( 753, 375 );
			this.Controls.Add( this.button_Apply );
			this.Controls.Add( this.tabControl1 );
			this.Controls.Add( this.button_Cancel );
			this.Controls.Add( this.button_OK );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Anchor";
			this.Text = "Odkaz na jinou stránku";
			this.Load += new System.EventHandler( this.PropertiesHypertext_Load );
			this.tabControl1.ResumeLayout( false );
			this.tabPage_Anchor.ResumeLayout( false );
			this.tabPage_Anchor.PerformLayout();
			this.tabPage_Text.ResumeLayout( false );
			this.tabPage_Hover.ResumeLayout( false );
			this.tabPage_Visited.ResumeLayout( false );
			this.tabPage_Title.ResumeLayout( false );
			this.ResumeLayout( false );

		}
		#endregion
		#endregion
	}
}
