/*
 * Paragraph format dialog for the paragraph-type elements in the current selection, plus static
 * helpers for alignment and for checking whether the menu applies. The dialog collects the
 * selected elements once in LoadAll and passes the same list to the text-align, border,
 * background, size/position and title controls. SaveAll writes each control back to that list. OK
 * and Apply both lead to SaveAll, and the whole show-and-save sequence runs inside the engine's
 * UndoSelection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using mshtml;
using FentaNex.FileFormat.Html;
using ME.Dialog;

namespace ME.Editor.Dialog
{
public class Paragraph : IntelliForm
{
  /// <summary>
  /// Elements loaded by LoadAll and shared by all the tab controls when saving. It starts as an
  /// empty list, so Apply before loading writes to nothing.
  /// </summary>
  private List<IHTMLElement> arrElems;
  private TabControl tabControl1;
  private TabPage tabPage_Border;
  private TabPage tabPage_Background;
  private TabPage tabPage_Position;
  private TabPage tabPage_Title;
  private ME.Editor.UserControl.Border usrCtrlBorder;
  private ME.Editor.UserControl.Background usrCtrlBackground;
  private ME.Editor.UserControl.Title usrCtrlTitle;
  private ME.Editor.UserControl.TextAlign usrCtrlTextAlign;
  private Button button_OK;
  private Button button_Apply;
  private Button Cancel;
  private TabPage tabPage_Space;
  private ME.Editor.UserControl.SizeAndPosition elementSize1;
  private WebEngine Engine { get; }

  private readonly System.ComponentModel.Container components = null;
  
  public Paragraph(WebEngine Enginex)
  {
    this.Engine = Enginex;
    this.InitializeComponent();
    this.usrCtrlBorder.SetBase(this.Engine);
    this.usrCtrlBackground.SetBase(this.Engine);
    this.elementSize1.SetBase(true);
    this.arrElems = new List<IHTMLElement>();
  }

  public static void MenuFormat(WebEngine engine)
  {
    using (Paragraph ioMenu = new Paragraph(engine))
      ioMenu.MenuFormatInternal();
  }

  private void MenuFormatInternal() => this.Engine.UndoSelection(() =>
  {
    this.LoadAll();
    // Any result other than success returns before SaveAll, leaving the elements as they were.
    if (!Ut.WinForm.Succeeded(this.ShowDialog()))
      return;
    this.SaveAll();
  }
  );

  /// <summary>
  /// True when the selection contains at least one paragraph-type element.
  /// </summary>
  public static bool CanShowMenuParagraph(WebEngine engine) => engine.Selection.GetSelectedParagraphTypeElems().Count() > 0;

  public static void SetAlignment(WebEngine engine, string strAlignment) => engine.UndoSelection(() =>
  {
    IEnumerable<IHTMLElement> paragraphTypeElems = engine.Selection.GetSelectedParagraphTypeElems();
    // Every selected paragraph-type element gets text-align. TABLE elements also get the align and
    // text-align attributes, and the selection is then checked again.
    paragraphTypeElems.SetCommonCssProperty(ECssPropertyType.TextAlign, strAlignment);
    foreach (IHTMLElement ihtmlElement in paragraphTypeElems.Where<IHTMLElement>(elem => elem.IsTagName("TABLE")))
    {
      ihtmlElement.setAttribute("align", strAlignment, 0);
      ihtmlElement.setAttribute("text-align", strAlignment, 0);
    }
    engine.Selection.CheckNewSelection();
  }
  );

  protected override void Dispose(bool disposing)
  {
    if (disposing && this.components != null)
      this.components.Dispose();
    base.Dispose(disposing);
  }

  private void InitializeComponent()
  {
    this.tabControl1 = new TabControl();
    this.tabPage_Space = new TabPage();
    this.usrCtrlTextAlign = new ME.Editor.UserControl.TextAlign();
    this.tabPage_Border = new TabPage();
    this.usrCtrlBorder = new ME.Editor.UserControl.Border();
    this.tabPage_Position = new TabPage();
    this.elementSize1 = new ME.Editor.UserControl.SizeAndPosition();
    this.tabPage_Background = new TabPage();
    this.usrCtrlBackground = new ME.Editor.UserControl.Background();
    this.tabPage_Title = new TabPage();
    this.usrCtrlTitle = new ME.Editor.UserControl.Title();
    this.button_OK = new Button();
    this.button_Apply = new Button();
    this.Cancel = new Button();
    this.tabControl1.SuspendLayout();
    this.tabPage_Space.SuspendLayout();
    this.tabPage_Border.SuspendLayout();
    this.tabPage_Position.SuspendLayout();
    this.tabPage_Background.SuspendLayout();
    this.tabPage_Title.SuspendLayout();
    this.SuspendLayout();
    this.tabControl1.Controls.Add(this.tabPage_Space);
    this.tabControl1.Controls.Add(this.tabPage_Border);
    this.tabControl1.Controls.Add(this.tabPage_Position);
    this.tabControl1.Controls.Add(this.tabPage_Background);
    this.tabControl1.Controls.Add(this.tabPage_Title);
    this.tabControl1.ItemSize = new Size(58, 18);
    this.tabControl1.Location = new Point(8, 16);
    this.tabControl1.Name = "tabControl1";
    this.tabControl1.SelectedIndex = 0;
    this.tabControl1.Size = new Size(448, 312);
    this.tabControl1.TabIndex = 9;
    this.tabPage_Space.Controls.Add(this.usrCtrlTextAlign);
    this.tabPage_Space.Location = new Point(4, 22);
    this.tabPage_Space.Name = "tabPage_Space";
    this.tabPage_Space.Size = new Size(440, 286);
    this.tabPage_Space.TabIndex = 5;
    this.tabPage_Space.Text = "Text";
    this.usrCtrlTextAlign.Location = new Point(0, 0);
    this.usrCtrlTextAlign.Name = "usrCtrlTextAlign";
    this.usrCtrlTextAlign.Size = new Size(432, 288);
    this.usrCtrlTextAlign.TabIndex = 0;
    this.tabPage_Border.Controls.Add(this.usrCtrlBorder);
    this.tabPage_Border.Location = new Point(4, 22);
    this.tabPage_Border.Name = "tabPage_Border";
    this.tabPage_Border.Size = new Size(440, 286);
    this.tabPage_Border.TabIndex = 1;
    this.tabPage_Border.Text = "Rámeček";
    this.tabPage_Border.Visible = false;
    this.usrCtrlBorder.BorderEnabled = true;
    this.usrCtrlBorder.Location = new Point(0, 8);
    this.usrCtrlBorder.Name = "usrCtrlBorder";
    this.usrCtrlBorder.Size = new Size(488, 272);
    this.usrCtrlBorder.TabIndex = 0;
    this.tabPage_Position.Controls.Add(this.elementSize1);
    this.tabPage_Position.Location = new Point(4, 22);
    this.tabPage_Position.Name = "tabPage_Position";
    this.tabPage_Position.Size = new Size(440, 286);
    this.tabPage_Position.TabIndex = 3;
    this.tabPage_Position.Text = "Rozměr a umístění";
    this.tabPage_Position.Visible = false;
    this.elementSize1.Location = new Point(0, 8);
    this.elementSize1.Name = "elementSize1";
    this.elementSize1.Size = new Size(440, 256);
    this.elementSize1.TabIndex = 0;
    this.tabPage_Background.Controls.Add(this.usrCtrlBackground);
    this.tabPage_Background.Location = new Point(4, 22);
    this.tabPage_Background.Name = "tabPage_Background";
    this.tabPage_Background.Size = new Size(440, 286);
    this.tabPage_Background.TabIndex = 2;
    this.tabPage_Background.Text = "Pozadí";
    this.tabPage_Background.Visible = false;
    this.usrCtrlBackground.Location = new Point(0, 8);
    this.usrCtrlBackground.Name = "usrCtrlBackground";
    this.usrCtrlBackground.Size = new Size(528, 360);
    this.usrCtrlBackground.TabIndex = 0;
    this.tabPage_Title.Controls.Add(this.usrCtrlTitle);
    this.tabPage_Title.Location = new Point(4, 22);
    this.tabPage_Title.Name = "tabPage_Title";
    this.tabPage_Title.Size = new Size(440, 286);
    this.tabPage_Title.TabIndex = 4;
    this.tabPage_Title.Text = "Popiska";
    this.tabPage_Title.Visible = false;
    this.usrCtrlTitle.Location = new Point(0, 0);
    this.usrCtrlTitle.Name = "usrCtrlTitle";
    this.usrCtrlTitle.Size = new Size(424, 272);
    this.usrCtrlTitle.TabIndex = 0;
    this.button_OK.DialogResult = DialogResult.OK;
    this.button_OK.Location = new Point(240, 344);
    this.button_OK.Name = "button_OK";
    this.button_OK.Size = new Size(64, 23);
    this.button_OK.TabIndex = 10;
    this.button_OK.Text = "OK";
    this.button_Apply.Location = new Point(312, 344);
    this.button_Apply.Name = "button_Apply";
    this.button_Apply.Size = new Size(64, 23);
    this.button_Apply.TabIndex = 11;
    this.button_Apply.Text = "Použít";
    this.button_Apply.Click += new EventHandler(this.Button_Apply_Click);
    this.Cancel.DialogResult = DialogResult.Cancel;
    this.Cancel.Location = new Point(384, 344);
    this.Cancel.Name = "Cancel";
    this.Cancel.Size = new Size(64, 23);
    this.Cancel.TabIndex = 12;
    this.Cancel.Text = "Storno";
    this.AcceptButton = this.button_OK;
    this.AutoScaleBaseSize = new Size(5, 13);
    this.CancelButton = this.Cancel;
    this.ClientSize = new Size(466, 383);
    this.Controls.Add(this.Cancel);
    this.Controls.Add(this.button_Apply);
    this.Controls.Add(this.button_OK);
    this.Controls.Add(this.tabControl1);
    this.FormBorderStyle = FormBorderStyle.FixedDialog;
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.Name = "Paragraph";
    this.Text = "Formát odstavce";
    this.tabControl1.ResumeLayout(false);
    this.tabPage_Space.ResumeLayout(false);
    this.tabPage_Border.ResumeLayout(false);
    this.tabPage_Position.ResumeLayout(false);
    this.tabPage_Background.ResumeLayout(false);
    this.tabPage_Title.ResumeLayout(false);
    this.ResumeLayout(false);
  }

  private void LoadAll()
  {
    // The list is captured here once. Apply and OK both save to this same list, even if the
    // selection changes while the dialog is open.
    this.arrElems = this.Engine.Selection.GetSelectedParagraphTypeElems().ToList<IHTMLElement>();
    this.usrCtrlTextAlign.LoadDataFrom(this.arrElems);
    this.usrCtrlBorder.LoadDataFrom(this.arrElems);
    this.usrCtrlBackground.LoadDataFrom(this.arrElems);
    this.elementSize1.LoadDataFrom(this.arrElems);
    this.usrCtrlTitle.LoadDataFrom(this.arrElems);
  }

  private void SaveAll()
  {
    ME.WinForm.FormEditBase.TakeTypedNumbers(this);   // Mono: a first-line indent typed over the first 0 was read as 0
    // Text alignment loads first but saves last, after border, background, size and title.
    this.usrCtrlBorder.SaveDataTo(this.arrElems);
    this.usrCtrlBackground.SaveDataTo(this.arrElems);
    this.elementSize1.SaveDataTo(this.arrElems);
    this.usrCtrlTitle.SaveDataTo(this.arrElems);
    this.usrCtrlTextAlign.SaveDataTo(this.arrElems);
  }
  
  private void Button_Apply_Click(object sender, EventArgs e) => this.SaveAll();
}
}
