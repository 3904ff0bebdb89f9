/*
 * Formats the TD elements in the selection on four tabs: border, size and position, background,
 * and description. MenuFormat creates the dialog, LoadAll collects the editable TD elements and
 * fills every tab, and after a successful ShowDialog SaveAll writes every tab back in one undo
 * step. Apply saves without closing the dialog, so OK after Apply saves once more as a separate
 * undo step.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ME.Editor.UserControl;
using ME.Dialog;
using FentaNex.FileFormat.Html;
using mshtml;

namespace ME.Editor.Dialog {
  /// <summary>
  ///  Menu pro práci s buňkami tabulky
  /// </summary>
  public class TableCell : IntelliForm {

    /// <summary>
    /// The TD elements being edited; LoadAll fills it and every tab saves to it.
    /// </summary>
    List<mshtml.IHTMLElement> arrElems;
    private TabControl tabControl1;
    private TabPage tabPage_Border;
    private Border usrCtrlBorder;
    private TabPage tabPage_Position;
    private SizeAndPosition usrCtrlElementSize;
    private TabPage tabPage_Background;
    private Background usrCtrlBackground;
    private TabPage tabPage_Title;
    private Title usrCtrlTitle;
    private Button button_Apply;
    private Button button_OK;
    private Button button_Cancel;

    WebEngine Engine { get; }

    public TableCell(WebEngine engine) {
      this.Engine = engine;
      arrElems = new List<IHTMLElement>();
      InitializeComponent();
      // The border and background tabs receive the engine before any data is loaded into them.
      usrCtrlBorder.SetBase(engine);
      usrCtrlElementSize.SetBase(true);
      usrCtrlBackground.SetBase(engine);
    }

    /// <summary>
    ///  Vyvolani menu a nahrani, ulozeni dat
    /// </summary>
    static public void MenuFormat(WebEngine engine) {
      using (TableCell dlg = new TableCell(engine)) {
        dlg.LoadAll();
        // OK closes through its DialogResult and then saves. Storno skips this save, but earlier
        // Apply saves remain.
        if (Ut.WinForm.Succeeded(dlg.ShowDialog()))
          dlg.SaveAll();
      }
    }

    /// <summary>
    ///  Tvorba textu pro menu
    /// </summary>
    public static string CreateMenuText(int nCount) {
      switch (nCount) {
        case 0:
          // With zero cells, a debug build asserts and a release build gets an empty title.
          // Example: nCount 5 gives "Formát 5 buněk".
          Debug.Assert(false);
          return "";
        case 1:
          return "Formát buňky";
        default:
          return "Formát " + nCount.ToString() + " buněk";
      }
    }

    private void LoadAll() {
      // Replaces the empty list from the constructor; the window title counts these elements.
      arrElems = Engine.Selection.SelectedEditable("TD").ToList();
      this.Text = CreateMenuText(arrElems.Count);
      usrCtrlBorder.LoadDataFrom(arrElems);
      usrCtrlElementSize.LoadDataFrom(arrElems);
      usrCtrlBackground.LoadDataFrom(arrElems);
      usrCtrlTitle.LoadDataFrom(arrElems);
    }

    /// <summary>
    /// All tabs save in one undo step.
    /// </summary>
    private void SaveAll() {
      // Disposing the box ends the undo step, so one undo reverts all four tabs.
      using (Engine.IUndo.NewBox()) {
        usrCtrlBorder.SaveDataTo(arrElems);
        usrCtrlElementSize.SaveDataTo(arrElems);
        usrCtrlBackground.SaveDataTo(arrElems);
        usrCtrlTitle.SaveDataTo(arrElems);
      }
    }

    /// <summary>
    /// Apply is also the AcceptButton, so Enter saves and the dialog stays open.
    /// </summary>
    private void Button_Apply_Click(object sender, EventArgs e) {
      SaveAll();
    }

    private void InitializeComponent() {
      this.tabControl1 = new TabControl();
      this.tabPage_Border = new TabPage();
      this.usrCtrlBorder = new ME.Editor.UserControl.Border();
      this.tabPage_Position = new TabPage();
      this.usrCtrlElementSize = new ME.Editor.UserControl.SizeAndPosition();
      this.tabPage_Background = new TabPage();
      this.usrCtrlBackground = new ME.Editor.UserControl.Background();
      this.tabPage_Title = new TabPage();
      this.usrCtrlTitle = new ME.Editor.UserControl.Title();
      this.button_Apply = new Button();
      this.button_OK = new Button();
      this.button_Cancel = new Button();
      this.tabControl1.SuspendLayout();
      this.SuspendLayout();
      // 
      // tabControl1
      // 
      this.tabControl1.Controls.Add(this.tabPage_Border);
      this.tabControl1.Controls.Add(this.tabPage_Position);
      this.tabControl1.Controls.Add(this.tabPage_Background);
      this.tabControl1.Controls.Add(this.tabPage_Title);
      this.tabControl1.Location = new Point(8, 16);
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.Size = new Size(448, 312);
      this.tabControl1.TabIndex = 0;
      // 
      // tabPage_Border
      // 
      this.tabPage_Border.Controls.Add(this.usrCtrlBorder);
      this.tabPage_Border.Name = "tabPage_Border";
      this.tabPage_Border.Size = new Size(440, 286);
      this.tabPage_Border.TabIndex = 0;
      this.tabPage_Border.Text = "Rámeček";
      this.usrCtrlBorder.Location = new Point(0, 8);
      this.usrCtrlBorder.Name = "usrCtrlBorder";
      // 
      // tabPage_Position
      // 
      this.tabPage_Position.Controls.Add(this.usrCtrlElementSize);
      this.tabPage_Position.Name = "tabPage_Position";
      this.tabPage_Position.Size = new Size(440, 286);
      this.tabPage_Position.TabIndex = 1;
      this.tabPage_Position.Text = "Velikost a pozice";
      this.usrCtrlElementSize.Location = new Point(0, 8);
      this.usrCtrlElementSize.Name = "usrCtrlElementSize";
      // 
      // tabPage_Background
      // 
      this.tabPage_Background.Controls.Add(this.usrCtrlBackground);
      this.tabPage_Background.Name = "tabPage_Background";
      this.tabPage_Background.Size = new Size(440, 286);
      this.tabPage_Background.TabIndex = 2;
      this.tabPage_Background.Text = "Pozadí";
      this.usrCtrlBackground.Location = new Point(0, 8);
      this.usrCtrlBackground.Name = "usrCtrlBackground";
      // 
      // tabPage_Title
      // 
      this.tabPage_Title.Controls.Add(this.usrCtrlTitle);
      this.tabPage_Title.Name = "tabPage_Title";
      this.tabPage_Title.Size = new Size(440, 286);
      this.tabPage_Title.TabIndex = 3;
      this.tabPage_Title.Text = "Popis";
      this.usrCtrlTitle.Location = new Point(0, 8);
      this.usrCtrlTitle.Name = "usrCtrlTitle";
      // 
      // button_Apply
      // 
      this.button_Apply.Location = new Point(240, 344);
      this.button_Apply.Name = "button_Apply";
      this.button_Apply.Size = new Size(64, 23);
      this.button_Apply.TabIndex = 1;
      this.button_Apply.Text = "Použít";
      this.button_Apply.Click += new EventHandler(this.Button_Apply_Click);
      // 
      // button_OK
      // 
      this.button_OK.DialogResult = DialogResult.OK;
      this.button_OK.Location = new Point(312, 344);
      this.button_OK.Name = "button_OK";
      this.button_OK.Size = new Size(64, 23);
      this.button_OK.TabIndex = 2;
      this.button_OK.Text = "OK";
      // 
      // button_Cancel
      // 
      this.button_Cancel.DialogResult = DialogResult.Cancel;
      this.button_Cancel.Location = new Point(384, 344);
      this.button_Cancel.Name = "button_Cancel";
      this.button_Cancel.Size = new Size(64, 23);
      this.button_Cancel.TabIndex = 3;
      this.button_Cancel.Text = "Storno";
      // 
      // TableCell
      // 
      this.AcceptButton = this.button_Apply;
      this.CancelButton = this.button_Cancel;
      this.ClientSize = new Size(466, 383);
      this.Controls.Add(this.button_Apply);
      this.Controls.Add(this.button_Cancel);
      this.Controls.Add(this.button_OK);
      this.Controls.Add(this.tabControl1);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "TableCell";
      this.Text = "Buňka tabulky";
      this.tabControl1.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
