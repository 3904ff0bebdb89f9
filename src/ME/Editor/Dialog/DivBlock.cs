/*
 * Modal dialog that edits the format of the editable DIV elements selected in a WebEngine.
 * MenuFormat creates it, LoadAll reads the selection into five user controls (border, background,
 * size and position, title, mouse events), and after a successful ShowDialog, SaveAll writes them
 * back. The element list gathered at load is shared by load, Apply and OK. Static helpers also
 * paste a new DIV or a fixed video object at the caret and build the menu caption for a given
 * block count.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ME.Editor.UserControl;
using ME.Dialog;
using ME.WebBrowser;
using FentaNex.FileFormat.Html;
using ME.Html;
using mshtml;

namespace ME.Editor.Dialog {
  /// <summary>
  ///  Menu pro práci s textovým blokem
  /// </summary>
  public class DivBlock : IntelliForm {
    
    #region Attributes

    /// <summary>
    /// Filled by LoadAll. Every SaveAll, whether from Apply or OK, writes to these same elements.
    /// </summary>
    List<mshtml.IHTMLElement> arrElems;
    private TabControl tabControl1;
    private TabPage tabPage_Border;
    private TabPage tabPage_Background;
    private TabPage tabPage_Position;
    private TabPage tabPage_Title;

    private Border usrCtrlBorder;
    private Background usrCtrlBackground;
    private Title usrCtrlTitle;
    private SizeAndPosition usrCtrlElementSize;
    private Button button_Apply;
    private Button button_OK;
    private Button button_Cancel;
    private TabPage tabPage_Events;
    private MouseEvents usrCtrlEvents;

    #region Properties

    /// <summary>
    ///  Rodiě
    /// </summary>
    WebEngine Engine { get; }

    #endregion

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private readonly System.ComponentModel.Container components = null;

    #endregion

    #region Initialization

    /// <summary>
    /// Constructor
    /// </summary>
    public DivBlock(WebEngine engine) {
      this.Engine = engine;
      arrElems = new List<IHTMLElement>();
      InitializeComponent();
      // The border and background controls receive the engine before any data is loaded into them.
      usrCtrlBorder.SetBase(engine);
      usrCtrlBackground.SetBase(engine);
      usrCtrlElementSize.SetBase(true);
    }
   

    /// <summary>
    ///  Vynolani menu a nahrani, ulozeni dat
    /// </summary>
    static public void MenuFormat(WebEngine engine) {
        // The dialog is disposed when the using block ends, after it has been closed.
        using (DivBlock dlg = new DivBlock(engine)) {
            dlg.MenuFormatIternal();
        }
    }

    private void MenuFormatIternal() {
      LoadAll();
      // Data is saved only when Ut.WinForm.Succeeded accepts the dialog result; otherwise changes
      // not already applied are dropped.
      if (Ut.WinForm.Succeeded(ShowDialog())) {
        SaveAll();
      }
    }
    #endregion
   

    #region Functions with text element DIV

    /// <summary>
    ///  Vytvoreni inline prvku VIDEO na pozici kurzoru
    /// </summary>
    public void MenuInsertVideo() {
      // The caret check and the paste both run inside the undo box scope that NewBox returns.
      using (Engine.IUndo.NewBox()) {
        Engine.Selection.EnsureEditability();
        string strHTML = "<object classid=\"clsid:02BF25D5-8C17-4B23-BC80-D3488ABDDC6B\"codebase=\"http://www.apple.com/qtactivex/qtplugin.cab\"width=\"320\" height=\"260\" ID=\"/object1\" VIEWASTEXT><param name=\"src\" value=\"video.mov\" /> <param name=\"controller\" value=\"true\" /><object type=\"video/quicktime\" data=\"video.mov\" width=\"320\" height=\"260\" class=\"mov\" ID=\"Object1\"><param name=\"controller\" value=\"true\" />Error text.</object></object>";
        // Pastes a fixed object markup fragment that refers to video.mov, then shows the caret
        // again through display services.
        Engine.Browser.AxDoc.PasteHTMLAtCaretPosition(strHTML);
        Engine.Browser.AxDoc.AsDisplayServices().GetCaret().Show(1);
      }
    }

    /// <summary>
    ///  Vytvoreni textoveho bloku na pozici kurzoru
    /// </summary>
    public static void MenuInsertDivBlock(WebEngine engine) {
      engine.Selection.EnsureEditability();
      InsertHtmlElementAtCaret(engine);
    }

    /// <summary>
    /// Works only with a bare caret. It returns silently when there is no DOM document, no
    /// selection, a selection type other than "None", or no text range.
    /// </summary>
    public static void InsertHtmlElementAtCaret(WebEngine engine) {
            WebBrowserEx webBrowser = engine.Browser;
            mshtml.IHTMLDocument2 doc_X = webBrowser.Document.DomDocument as mshtml.IHTMLDocument2;
            if (doc_X == null)
                return;
            mshtml.IHTMLSelectionObject sel = doc_X.selection;
            if (sel == null || sel.type != "None")
                return;
            mshtml.IHTMLTxtRange range = sel.createRange() as mshtml.IHTMLTxtRange;
            if (range == null)
                return;

      // The element is built only to produce markup: its outerHTML is pasted, so the node in the
      // document is a copy. The result is 200×100 px with a transparent background and a thin
      // solid black border.
      mshtml.IHTMLElement divElement = doc_X.createElement("div");
      divElement.style.width = "200px";
      divElement.style.height = "100px";
      divElement.style.backgroundColor = "transparent";
      divElement.style.borderColor = "black";
      divElement.style.borderWidth = "thin";
      divElement.style.borderStyle = "solid";
      range.pasteHTML(divElement.outerHTML);
    }

    #endregion

    /// <summary>
    ///  Tvorba textu pro menu
    /// </summary>
    public static string CreateMenuText(int nCount) {
      // 1 gives the singular caption, and for example 3 gives "Formát 3 textových bloků". 0 fails
      // the debug assert and returns an empty string.
      switch (nCount) {
        case 0:
          Debug.Assert(false);
          return "";
        case 1:
          return "Formát textového bloku";
        default:
          return "Formát " + nCount.ToString() + " textových bloků";
      }
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing) {
        if (components != null) {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.button_Cancel = new System.Windows.Forms.Button();
      this.tabControl1 = new System.Windows.Forms.TabControl();
      this.tabPage_Border = new System.Windows.Forms.TabPage();
      this.usrCtrlBorder = new ME.Editor.UserControl.Border();
      this.tabPage_Position = new System.Windows.Forms.TabPage();
      this.usrCtrlElementSize = new ME.Editor.UserControl.SizeAndPosition();
      this.tabPage_Background = new System.Windows.Forms.TabPage();
      this.usrCtrlBackground = new ME.Editor.UserControl.Background();
      this.tabPage_Title = new System.Windows.Forms.TabPage();
      this.usrCtrlTitle = new ME.Editor.UserControl.Title();
      this.button_Apply = new System.Windows.Forms.Button();
      this.button_OK = new System.Windows.Forms.Button();
      this.tabPage_Events = new System.Windows.Forms.TabPage();
      this.usrCtrlEvents = new ME.Editor.UserControl.MouseEvents();
      this.tabControl1.SuspendLayout();
      this.tabPage_Border.SuspendLayout();
      this.tabPage_Position.SuspendLayout();
      this.tabPage_Background.SuspendLayout();
      this.tabPage_Title.SuspendLayout();
      this.tabPage_Events.SuspendLayout();
      this.SuspendLayout();
      // 
      // button_Cancel
      // 
      this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.button_Cancel.Location = new System.Drawing.Point(384, 344);
      this.button_Cancel.Name = "button_Cancel";
      this.button_Cancel.Size = new System.Drawing.Size(64, 23);
      this.button_Cancel.TabIndex = 6;
      this.button_Cancel.Text = "Storno";
      // 
      // tabControl1
      // 
      this.tabControl1.Controls.Add(this.tabPage_Border);
      this.tabControl1.Controls.Add(this.tabPage_Position);
      this.tabControl1.Controls.Add(this.tabPage_Background);
      this.tabControl1.Controls.Add(this.tabPage_Title);
      this.tabControl1.Controls.Add(this.tabPage_Events);
      this.tabControl1.ItemSize = new System.Drawing.Size(58, 18);
      this.tabControl1.Location = new System.Drawing.Point(8, 16);
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.SelectedIndex = 0;
      this.tabControl1.Size = new System.Drawing.Size(448, 312);
      this.tabControl1.TabIndex = 4;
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
      // button_Apply
      // 
      this.button_Apply.Location = new System.Drawing.Point(312, 344);
      this.button_Apply.Name = "button_Apply";
      this.button_Apply.Size = new System.Drawing.Size(64, 23);
      this.button_Apply.TabIndex = 7;
      this.button_Apply.Text = "Použít";
      this.button_Apply.Click += new System.EventHandler(this.Button_Apply_Click);
      // 
      // button_OK
      // 
      this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.button_OK.Location = new System.Drawing.Point(240, 344);
      this.button_OK.Name = "button_OK";
      this.button_OK.Size = new System.Drawing.Size(64, 23);
      this.button_OK.TabIndex = 5;
      this.button_OK.Text = "OK";
      // 
      // tabPage_Events
      // 
      this.tabPage_Events.Controls.Add(this.usrCtrlEvents);
      this.tabPage_Events.Location = new System.Drawing.Point(4, 22);
      this.tabPage_Events.Name = "tabPage_Events";
      this.tabPage_Events.Size = new System.Drawing.Size(440, 286);
      this.tabPage_Events.TabIndex = 5;
      this.tabPage_Events.Text = "Events";
      // 
      // usrCtrlEvents
      // 
      this.usrCtrlEvents.Location = new System.Drawing.Point(0, 0);
      this.usrCtrlEvents.Name = "usrCtrlEvents";
      this.usrCtrlEvents.Size = new System.Drawing.Size(440, 264);
      this.usrCtrlEvents.TabIndex = 0;
      // 
      // DivBlock
      // 
      this.AcceptButton = this.button_Apply;
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.CancelButton = this.button_Cancel;
      this.ClientSize = new System.Drawing.Size(466, 383);
      this.Controls.Add(this.button_Apply);
      this.Controls.Add(this.button_Cancel);
      this.Controls.Add(this.button_OK);
      this.Controls.Add(this.tabControl1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "DivBlock";
      this.Text = "Textový blok";
      this.Load += new System.EventHandler(this.DivBlock_Load);
      this.tabControl1.ResumeLayout(false);
      this.tabPage_Border.ResumeLayout(false);
      this.tabPage_Position.ResumeLayout(false);
      this.tabPage_Background.ResumeLayout(false);
      this.tabPage_Title.ResumeLayout(false);
      this.tabPage_Events.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    #region Save, load, apply

    /// <summary>
    ///  Nacte data ze seznamu elementu
    /// </summary>
    private void LoadAll() {
      // The caption is set from the count of selected editable DIVs, and each control loads from
      // the same list.
      arrElems = Engine.Selection.SelectedEditable("DIV").ToList();
      this.Text = CreateMenuText(arrElems.Count);
      usrCtrlBorder.LoadDataFrom(arrElems);
      usrCtrlBackground.LoadDataFrom(arrElems);
      usrCtrlElementSize.LoadDataFrom(arrElems);
      usrCtrlTitle.LoadDataFrom(arrElems);
      usrCtrlEvents.LoadDataFrom(arrElems);

    }

    /// <summary>
    ///  Ulozi data ze seznamu elementu
    /// </summary>
    private void SaveAll() {
      ME.WinForm.FormEditBase.TakeTypedNumbers(this);   // Mono: a margin typed over the first 0 was read as 0
      // All five controls write inside one undo box scope.
      using (Engine.IUndo.NewBox()) {
        usrCtrlBorder.SaveDataTo(arrElems);
       usrCtrlBackground.SaveDataTo(arrElems);
       usrCtrlElementSize.SaveDataTo(arrElems);
        usrCtrlTitle.SaveDataTo(arrElems);
        usrCtrlEvents.SaveDataTo(arrElems);
      }
    }
    #endregion
      #region Events
    /// <summary>
    /// Saves without closing. Because Apply is the form's AcceptButton, Enter also does this. OK
    /// saves again through MenuFormatIternal.
    /// </summary>
    private void Button_Apply_Click(object sender, EventArgs e) {
      SaveAll();
    }

    private void DivBlock_Load(object sender, EventArgs e)
    {
      
    }
    #endregion
  }
}
