/*
 * Font formatting for HTML elements: a dialog hosting a text user control, and static menu helpers
 * that change font size and colours directly. Every element list first goes through GetArrElems.
 * That step keeps the text node containers and drops table rows when table cells are also present.
 * The dialog keeps this narrowed list, loads it into the control, and on OK or Apply saves the
 * control's data inside a new undo box. Size helpers read the common font size as a point string,
 * step it by one point, and write it back without changing the element's children.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using mshtml;
using FentaNex.Collections.Generic;
using FentaNex.FileFormat.Html;
using ME.Dialog;

namespace ME.Editor.Dialog
{
public class Font : IntelliForm
{
  private Button button_OK;
  private Button button_Cancel;
  private Button button_Apply;
  private ME.Editor.UserControl.Text usrCtrlText;

  private WebEngine Engine { get; }
  
  /// <summary>
  /// Narrowed element list loaded into the dialog. It is filled only by MenuFontFormatInternal.
  /// </summary>
  private List<IHTMLElement> arrElemsStored = null;

  private readonly System.ComponentModel.Container components = null;
  
  public enum Tristate
  {
    False,
    True,
    Both
  }
  
  public Font(WebEngine engine)
  {
    this.Engine = engine;
    this.InitializeComponent();
    this.usrCtrlText.SetBase(engine);
  }
  
  public static void MenuFontFormat(IEnumerable<IHTMLElement> arrElemsIn, WebEngine engine)
  {
    using (Font thiss = new Font(engine))
      thiss.MenuFontFormatInternal(arrElemsIn);
  }

  private void MenuFontFormatInternal(IEnumerable<IHTMLElement> arrElemsIn)
  {
    try
    {
      this.arrElemsStored = GetArrElems(arrElemsIn).ToList<IHTMLElement>();
      this.LoadData(this.arrElemsStored);
      // Data is saved only when the dialog result counts as success. Cancel leaves the elements
      // untouched. Any exception, including one raised while loading, is reported through ErrorLow
      // and not rethrown.
      if (Ut.WinForm.Succeeded(this.ShowDialog()))
        this.SaveData();
    }
    catch (Exception ex)
    {
      Ut.Message.ErrorLow(ex);
    }
  }
  
  /// <summary>
  /// Each element whose size can be read grows by one point. For example "12" becomes 13 and is
  /// written as "13pt", formatted invariantly so the decimal separator is a dot. Elements with no
  /// readable size are skipped.
  /// </summary>
  public static void IncFontSize(IEnumerable<IHTMLElement> arrElemsIn) => GetArrElems(arrElemsIn).ForEach<IHTMLElement>(elem =>
  {
    string sizePointStr = GetFontSizePointStr(elem);
    if (sizePointStr == null)
      return;
    double sizePoints = Convert.ToDouble(sizePointStr);
    string newValue = (++sizePoints).ToString(CultureInfo.InvariantCulture) + "pt";
    elem.SetCssProperty_KeepChildrenUnchanged(ECssPropertyType.FontSize, newValue);
  }
  );

  /// <summary>
  /// Mirror of IncFontSize: "12" becomes "11pt". An empty narrowed list returns before any work is
  /// done.
  /// </summary>
  public static void DecFontSize(IEnumerable<IHTMLElement> arrElemsIn)
  {
    IEnumerable<IHTMLElement> arrElems = GetArrElems(arrElemsIn);
    if (arrElems.Count<IHTMLElement>() <= 0)
      return;
    arrElems.ForEach<IHTMLElement>(elem =>
    {
      string sizePointStr = GetFontSizePointStr(elem);
      if (sizePointStr == null)
        return;
      double sizePoints = Convert.ToDouble(sizePointStr);
      string newValue = (--sizePoints).ToString(CultureInfo.InvariantCulture) + "pt";
      elem.SetCssProperty_KeepChildrenUnchanged(ECssPropertyType.FontSize, newValue);
    }
    );
  }
  
  /// <summary>
  /// The ref colour is left unchanged when there are no elements or when the common colour cannot
  /// be converted. This lets the caller keep its previous colour.
  /// </summary>
  public static void MenuGetForeColor(ref Color color, IEnumerable<IHTMLElement> arrElemsIn)
  {
    IHTMLElement[] arrElems = arrElemsIn.ToArray<IHTMLElement>();
    if (arrElems.Length == 0)
      return;
    Color colorCommon = ME.Editor.Colors.ColorHTMLToNET(arrElems.GetCommonCurrentCssProperty(ECssPropertyType.Color), out bool bFailed);
    if (bFailed)
      return;
    color = colorCommon;
  }
  
  /// <summary>
  /// Works on the elements returned by PrepareForEdit, not on the dialog's stored list. The colour
  /// is also applied to child elements.
  /// </summary>
  public static void MenuSetForeColor(Color color, WebEngine engine) => engine.Browser.AxDoc.PrepareForEdit().ToArray<IHTMLElement>().SetCommonCssPropertyChildrenAlso(ECssPropertyType.Color, ME.Editor.Colors.ColorNETToHTML(new Color?(color)));

  public static void MenuSetBackgroundColor(Color color, WebEngine engine) => engine.Browser.AxDoc.PrepareForEdit().SetCommonCssPropertyChildrenAlso(ECssPropertyType.BackgroundColor, ME.Editor.Colors.ColorNETToHTML(new Color?(color)));

  public static Color MenuGetBackgroundColor(WebEngine engine)
  {
    IEnumerable<IHTMLElement> elems = engine.Selection.SelectedElements(true);
    return MenuGetBackgroundColor(elems);
  }

  /// <summary>
  /// Returns Transparent both for an empty list and for a background that fails to convert.
  /// </summary>
  public static Color MenuGetBackgroundColor(IEnumerable<IHTMLElement> arrElemsIn)
  {
    if (!arrElemsIn.Any<IHTMLElement>())
      return Color.Transparent;
    Color color = ME.Editor.Colors.ColorHTMLToNET(arrElemsIn.GetCommonCurrentCssProperty(ECssPropertyType.BackgroundColor), out bool bFailed);
    return !bFailed ? color : Color.Transparent;
  }

  protected override void Dispose(bool disposing)
  {
    if (disposing && this.components != null)
      this.components.Dispose();
    base.Dispose(disposing);
  }

  private void InitializeComponent()
  {
    this.button_OK = new Button();
    this.button_Cancel = new Button();
    this.button_Apply = new Button();
    this.usrCtrlText = new ME.Editor.UserControl.Text();
    this.SuspendLayout();
    this.button_OK.DialogResult = DialogResult.OK;
    this.button_OK.Location = new Point(200, 272);
    this.button_OK.Name = "button_OK";
    this.button_OK.Size = new Size(64, 23);
    this.button_OK.TabIndex = 30;
    this.button_OK.Text = "OK";
    this.button_Cancel.DialogResult = DialogResult.Cancel;
    this.button_Cancel.Location = new Point(344, 272);
    this.button_Cancel.Name = "button_Cancel";
    this.button_Cancel.Size = new Size(64, 23);
    this.button_Cancel.TabIndex = 31;
    this.button_Cancel.Text = "Storno";
    this.button_Apply.Location = new Point(272, 272);
    this.button_Apply.Name = "button_Apply";
    this.button_Apply.Size = new Size(64, 23);
    this.button_Apply.TabIndex = 32;
    this.button_Apply.Text = "Použít";
    this.button_Apply.Click += new EventHandler(this.Button_Apply_Click);
    this.usrCtrlText.Location = new Point(8, 8);
    this.usrCtrlText.Name = "usrCtrlText";
    this.usrCtrlText.Size = new Size(432, 245);
    this.usrCtrlText.TabIndex = 33;
    this.usrCtrlText.Load += new EventHandler(this.UsrCtrlText_Load);
    this.AcceptButton = this.button_OK;
    this.AutoScaleBaseSize = new Size(5, 13);
    this.CancelButton = this.button_Cancel;
    this.ClientSize = new Size(442, 311);
    this.Controls.Add(this.usrCtrlText);
    this.Controls.Add(this.button_Apply);
    this.Controls.Add(this.button_Cancel);
    this.Controls.Add(this.button_OK);
    this.FormBorderStyle = FormBorderStyle.FixedDialog;
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.Name = "Font";
    this.Text = "Písmo";
    this.Load += new EventHandler(this.Font_Load);
    this.ResumeLayout(false);
  }

  /// <summary>
  /// Returns the input as is unless it holds at least one TR and at least one TD. In that case
  /// every TR is removed. For example [TR, TD, TD] gives [TD, TD], but [TR, P] stays unchanged. Tag
  /// names are compared without regard to case.
  /// </summary>
  private static IEnumerable<IHTMLElement> RemoveUnnecessaryElements(
    IEnumerable<IHTMLElement> arrElems)
  {
    int nRows = 0;
    int nCells = 0;
    foreach (IHTMLElement arrElem in arrElems)
    {
      switch (arrElem.tagName.ToUpper())
      {
        case "TR":
          ++nRows;
          break;
        case "TD":
          ++nCells;
          break;
      }
    }
    if (nRows <= 0 || nCells <= 0)
      return arrElems;
    List<IHTMLElement> ihtmlElementList = new List<IHTMLElement>();
    foreach (IHTMLElement arrElem in arrElems)
    {
      if (!Ut.Text.EqualNoCase(arrElem.tagName, "TR"))
        ihtmlElementList.Add(arrElem);
    }
    return ihtmlElementList;
  }

  private static IEnumerable<IHTMLElement> GetArrElems(IEnumerable<IHTMLElement> arrElemsIn)
  {
    return RemoveUnnecessaryElements(arrElemsIn.TextNodeContainers());
  }

  private void LoadData(List<IHTMLElement> arrElems) => this.usrCtrlText.LoadData(arrElems);
  
  private void SaveData()
  {
    // The control's save runs inside an undo box, so everything it changes is grouped into one
    // undo step.
    using (this.Engine.IUndo.NewBox())
    {
      List<IHTMLElement> list5 = this.usrCtrlText.SaveData().ToList<IHTMLElement>();
    }
  }
  
  public Font.Tristate GetFontItalic(List<IHTMLElement> arrElems)
  {
    string commonCurrentCssProperty = arrElems.GetCommonCurrentCssProperty(ECssPropertyType.FontStyle);
    // A null result is reported as Both.
    if (commonCurrentCssProperty == null)
      return Tristate.Both;
    switch (commonCurrentCssProperty.ToLower())
    {
      // "all" and "normal" both count as not italic. Any other unexpected value fails the
      // assertion in debug builds and is treated as not italic.
      case "all":
      case "normal":
        return Tristate.False;
      case "italic":
      case "oblique":
        return Tristate.True;
      default:
        Debug.Assert(false);
        return Tristate.False;
    }
  }

  public static string GetFontSizePointStr(IHTMLElement elem)
  {
    List<IHTMLElement> arrElems = new List<IHTMLElement>()
    {
      elem
    };
    return GetFontSizePointStr(arrElems);
  }

  private static string GetFontSizePointStr(List<IHTMLElement> arrElems)
  {
    string commonCurrentCssProperty = arrElems.GetCommonCurrentCssProperty(ECssPropertyType.FontSize);
    string lower = Ut.Text.ToLower(commonCurrentCssProperty);
    if (lower == null)
      return null;
    // The CSS size keywords map to fixed point strings, for example "medium" gives "14". The
    // relative keywords "larger" and "smaller" fail the assertion in debug builds and fall back to
    // "12".
    switch (lower)
    {
      case "xx-small":
        return "7";
      case "x-small":
        return "10";
      case "small":
        return "12";
      case "medium":
        return "14";
      case "large":
        return "18";
      case "x-large":
        return "24";
      case "xx-large":
        return "36";
      case "larger":
      case "smaller":
        Debug.Assert(false);
        return "12";
      default:
        // Any other value is converted to points, with 12 passed as the second argument. Whole
        // numbers drop their fraction: 14.0 gives "14", but 12.5 gives "12.5".
        Decimal points = ME.Ut.DataConversion.ConvertToPoints(commonCurrentCssProperty, 12M);
        int wholePoints = (int) points;
        return wholePoints != points ? Convert.ToString(points) : Convert.ToString(wholePoints);
    }
  }
  
  private void Button_Apply_Click(object sender, EventArgs e) => this.SaveData();

  private void UsrCtrlColorProps_Load(object sender, EventArgs e)
  {
  }

  private void UsrCtrlText_Load(object sender, EventArgs e)
  {
  }

  private void Font_Load(object sender, EventArgs e)
  {
  }
}
}
