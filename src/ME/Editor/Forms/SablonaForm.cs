/*
 * Edits one template record in a modeless window. A name box, type and print-version combos and a
 * rich text box for the template body are bound to the record through a FormProcesor.
 * RunFormModeless registers the window with the master info, and its show action checks write
 * rights, stores the record in shell and only then builds the bindings. The body is syntax-colored
 * by one left-to-right scan over HTML tags, {{...}} inline calls and %%{...}%% / %%[...]%% blocks,
 * both on load and after HTML reformatting. Toolbar actions save (also on Ctrl+S), open a
 * referenced template or CSS file, and launch a PDF test page.
 */
using ME.EShop.DataEx;
using ME.Ut;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FentaNex.Sys;
using FentaNex.Windows.Forms;
using FentaNex.Collections.Generic;
using System.Diagnostics;
using FentaNex.Sys.Globalization;
using FentaNex.IO;

namespace ME.Editor.Forms
{
    public partial class SablonaForm : Form, IClosingForm
    {
        /// <summary>
        /// The record being edited. It is set in ShowEditModeless before ProcesorInit and passed by
        /// ref to RunWithSaveLoad, so it may be swapped for another instance.
        /// </summary>
        private EShop.DataEx.Sablona shell = null;
        private FormProcesor<EShop.DataEx.Sablona> procesor;

        private DataManagerCached DataManagerCached { get; }

        public ME.IClosingForm _caller { get; set; }

        /// <summary>
        /// A null record is replaced by a new Sablona for the same data source. The master info
        /// receives the record, a factory that builds the form without a caller, and an action that
        /// shows it for that record.
        /// </summary>
        public static void RunFormModeless(DataManagerCached dataSource, Sablona sablona)
        {
            if (sablona == null) sablona = new EShop.DataEx.Sablona(dataSource);

            (dataSource.Status.IMasterInfo as EShop.MasterInfo).RegisterModelessForm<SablonaForm>(sablona,
                new Func<SablonaForm>(() => new SablonaForm(dataSource, null)),
                new Action<SablonaForm>(a => a.ShowEditModeless(sablona)));
        }

        /// <summary>
        /// The rights check comes first, so a refused record never reaches shell or the bindings.
        /// shell must be set before ProcesorInit, which reads it.
        /// </summary>
        private void ShowEditModeless(Sablona sablona)
        {
            if (!sablona.CanWrite()) throw new ExceptionMessage("Nemáte právo provádět tuto operaci");
            shell = sablona;
            ProcesorInit();
            Show();
        }
        /// <summary>
        /// KeyPreview lets OnKeyPress see keys typed into the rich text box, so Ctrl+S works while
        /// editing.
        /// </summary>
        public SablonaForm(EShop.DataEx.DataManagerCached dataSource, IClosingForm formCaller = null)
        {
            DataManagerCached = dataSource;
            _caller = formCaller;
            InitializeComponent();
            KeyPreview = true;
            TextBox_Data.MouseDown += TextBox_Data_MouseDown;
        }


        /// <summary>
        /// e.Handled is not set, so after saving the key still goes on to base handling.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            char k = e.KeyChar;
            switch ((int)k)
            {
                case 19: // Ctrl+S
                    Save();
                    break;
            }
            base.OnKeyPress(e);
        }

        private void TextBox_Data_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Clicks == 1 && e.Button == MouseButtons.Right)
            {
            }
        }

        /// <summary>
        /// The type combo lists template type user names sorted ascending, and the print-version
        /// combo lists the names of all stored templates. Coloring runs after EndInit, so it works
        /// on whatever text the box holds at that point.
        /// </summary>
        private void ProcesorInit()
        {
            procesor = new FormProcesor<EShop.DataEx.Sablona>(this, shell);

            procesor.FceTitleText = new Func<string>(() => "Šablona \"" + toolStripTextBoxNazev.Text.Trim() + "\"  [" + FentaNex.IO.Path.GetDomain(DataManagerCached.Status.WebURL_WithProtocol) + "]");

            string[] combo = TypSablony.GetAllTypes(DataManagerCached).Select(a => a.UserName).GetSortAsc().ToArray();
            string[] combo_to = DataManagerCached.SelectAll<Sablona>().Select(a => a.Nazev).ToArray();

            procesor.AddItemNotNull(toolStripTextBoxNazev, "Název", obj => obj.Nazev, (obj, val) => obj.Nazev = val);

            procesor.AddItemRichTextBox(TextBox_Data, "Data", obj => obj.Data, (obj, val) => obj.Data = val);

            procesor.AddComboItem(toolStripTextBoxTyp, "Typ šablony", combo, obj => obj.TypSablonyUserName, (obj, val) => obj.TypSablonyUserName = val, null);

            // Unlike the type combo, the print-version combo gets a placeholder entry, passed as
            // the last argument.
            procesor.AddComboItem(toolStripComboBoxTiskovaVerze, "Tisková verze", combo_to, obj => obj.TiskovaVerzeNazev, (obj, val) => obj.TiskovaVerzeNazev = val, "-- nenastaveno --");

            // "g" gives the short date and short time in Czech format. This read-only box is set
            // once here and is not bound through the processor.
            toolStripTextBox_LastWriteTime.Text = shell.LastFileWriteTime.ToString("g", Culture.csCZ);

            procesor.JoinWidthHeight(TextBox_Data);

            procesor.OnValueChanged = new Action(() => OnValueChanged());

            procesor.EndInit();

            ColorData(TextBox_Data); 

            // fuze trick: implicitní šířka panelů
            Application.Idle += Application_Idle;
        }

        /// <summary>
        /// Shrinking the width by one pixel and restoring it, each step followed by DoEvents,
        /// forces a relayout. The handler removes itself, so it runs only on the first idle after
        /// init.
        /// </summary>
        private void Application_Idle(object sender, EventArgs e)
        {
            Width--;
            Application.DoEvents();
            Width++;
            Application.DoEvents();
            Application.Idle -= Application_Idle;
        }

        /// <summary>
        /// Test stays disabled unless the chosen type resolves to a value and that value is a PDF
        /// type.
        /// </summary>
        private void OnValueChanged()
        {
            ETypSablony? typ = GetTypSablony();
            if (typ.HasValue && typ.IsPdfType()) toolStripButton_Test.Enabled = true;
            else toolStripButton_Test.Enabled = false;
        }

        /// <summary>
        /// With nothing selected, SelectedItem is null, and that null is what goes to
        /// GetETypByUserName.
        /// </summary>
        private ETypSablony? GetTypSablony()
        {
            return TypSablony.GetETypByUserName(toolStripTextBoxTyp.SelectedItem as string);
        }

        #region ColorData
        /// <summary>
        /// All text is reset to black first. Then each '%', '&lt;', '&gt;' or '{' hands its
        /// position to ProcessProc, which always returns an index past the current one, so the loop
        /// keeps advancing and ends.
        /// </summary>
        private void ColorData(RichTextBox rtb)
        {
            if (rtb.Text.IsNotEmpty()) ColorText(rtb, 0, rtb.Text.Length, Color.Black);

            int nIdx = 0;
            string strText = rtb.Text;
            int nSize = strText.Length;
            while (nIdx < nSize)
            {
                char ch = strText[nIdx];

                switch (ch)
                {
                    case '%':
                    case '<':
                    case '>':
                    case '{':
                        nIdx = ProcessProc(rtb, nIdx);
                        break;
                    default:
                        nIdx++;
                        break;
                }
            }

            rtb.Refresh();
        }

        /// <summary>
        /// At least three characters must remain from nIdx, which also guards the nIdx+1 and nIdx+2
        /// reads. Example: in "&lt;b&gt;" (length 3), index 0 passes, but the '&gt;' at index 2
        /// fails (2+3 &gt; 3) and stays black. A lone '{', or a '%' not followed by "%{" or "%[",
        /// just steps by one.
        /// </summary>
        private int ProcessProc(RichTextBox rtb, int nIdx)
        {
            string strText = rtb.Text;
            int nSize = strText.Length;

            if (nIdx + 3 > nSize) return nIdx + 1;

            if (strText[nIdx] == '<') return ObarviBeginTag(rtb, nIdx, strText);
            if (strText[nIdx] == '>') return ObarviEndTag(rtb, nIdx, strText);

            if (strText[nIdx] == '%' && strText[nIdx + 1] == '%' && strText[nIdx + 2] == '{') return ObarviOldBeginProc(rtb, nIdx, strText);
            if (strText[nIdx] == '%' && strText[nIdx + 1] == '%' && strText[nIdx + 2] == '[') return ObarviOldBeginCall(rtb, nIdx, strText);
            if (strText[nIdx] == '{' && strText[nIdx + 1] == '{') return ObarviInlineCall(rtb, nIdx, strText);

            return nIdx + 1;
        }


        /// <summary>
        /// Returns the first index holding anything other than a letter, digit, ':', '/', '-' or
        /// '_', or the text length if there is none. Example: in "&lt;/div&gt;" starting at 1 it
        /// stops at 5.
        /// </summary>
        private int GetTagNameEnd(string strText, int nIdx)
        {
            while (nIdx < strText.Length)
            {
                char ch = strText[nIdx];
                if (!ch.IsLetter() && !ch.IsDigit() && ch!=':' && ch!='/' && ch != '-' && ch !='_') return nIdx;
                nIdx++;
            }
            return nIdx;
        }
        /// <summary>
        /// Colors '&lt;' blue and the following name brown, then returns where the name ends. For
        /// "&lt;/div&gt;" that is blue at 0, brown at 1–4, and next index 5.
        /// </summary>
        private int ObarviBeginTag(RichTextBox rtb, int nIdx, string strText)
        {
            if (strText[nIdx] == '<')
            {
                ColorText(rtb, nIdx, nIdx + 1, Color.Blue);
                nIdx++;
            }

            int nEnd = GetTagNameEnd(strText, nIdx);
            ColorText(rtb, nIdx, nEnd, Color.Brown);
            return nEnd;
        }

        /// <summary>
        /// Only the '&gt;' itself is colored, so attributes between a tag name and '&gt;' stay
        /// black.
        /// </summary>
        private int ObarviEndTag(RichTextBox rtb, int nIdx, string strText)
        {
            if (strText[nIdx] == '>') ColorText(rtb, nIdx, nIdx + 1, Color.Blue);
            nIdx++;
            return nIdx;
        }

        /// <summary>
        /// Colors "{{" through the next "}}" blue. For "{{x}}" at 0, "}}" is found at 3 and 5 is
        /// returned. Without a closing pair it steps by one.
        /// </summary>
        private int ObarviInlineCall(RichTextBox rtb, int nIdx, string strText)
        {
            int nEnd = strText.IndexOf("}}", nIdx);
            if (nEnd < 0) return nIdx + 1;
            nEnd += 2;
            ColorText(rtb, nIdx, nEnd, Color.Blue);
            return nEnd;
        }

        /// <summary>
        /// Colors a "%%[" block blue up to and including the next "]%%". An unclosed block steps by
        /// one.
        /// </summary>
        private int ObarviOldBeginCall(RichTextBox rtb, int nIdx, string strText)
        {
            int nEnd = strText.IndexOf("]%%", nIdx);
            if (nEnd < 0) return nIdx + 1;
            nEnd += 3;
            ColorText(rtb, nIdx, nEnd, Color.Blue);
            return nEnd;
        }

        /// <summary>
        /// Works like the call form, but ends at "}%%" and colors red.
        /// </summary>
        private int ObarviOldBeginProc(RichTextBox rtb, int nIdx, string strText)
        {
            int nEnd = strText.IndexOf("}%%", nIdx);
            if (nEnd < 0) return nIdx + 1;
            nEnd += 3;
            ColorText(rtb, nIdx, nEnd, Color.Red);
            return nEnd;
        }

        /// <summary>
        /// Coloring selects the range from nIdx up to nEnd and sets the selection color, so it
        /// moves the box's current selection.
        /// </summary>
        private void ColorText(RichTextBox rtb, int nIdx, int nEnd, Color color)
        {
            int h = nEnd - nIdx;
            rtb.Select(nIdx, h);
            rtb.SelectionColor = color;
        }
        #endregion ColorData

        private void Button_Ulozit_Click(object sender, EventArgs e)
        {
            this.TryFun(() => { procesor.CheckAndSave(); });
        }

        /// <summary>
        /// shell goes by ref so the processor can replace it. RunFormModeless creates a new
        /// template when no print version is set.
        /// </summary>
        private void ToolStripButtonEditTiskovaVerze_Click(object sender, EventArgs e)
        {
            procesor.RunWithSaveLoad(ref shell, () => RunFormModeless(DataManagerCached, shell.TiskovaVerze));
        }

        private void ToolStripButtonSave_Click(object sender, EventArgs e)
        {
            Save();
        }

        /// <summary>
        /// Shared by the Save button and Ctrl+S. The page reload runs only when its delegate is set
        /// and CheckAndSave did not throw, since both sit inside one TryFun.
        /// </summary>
        private void Save()
        {
            this.TryFun(() => 
            {
                procesor.CheckAndSave();
                (DataManagerCached.Status.IMasterInfo as EShop.MasterInfo).ReloadPageIfPossible?.Invoke();
            });
        }

        private void ToolStripButtonKonec_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Opens the template named by the {{...}} at the caret. With no reference there, or no
        /// template of that name, it does nothing.
        /// </summary>
        private void ToolStripButtonOpen_Click(object sender, EventArgs e)
        {
            this.TryFun(() => 
            {
                int n = TextBox_Data.SelectionStart;
                string strText = TextBox_Data.Text;

                VnitrniSablona sablona = GetVnitrniSablonaAt(n);
                if (sablona == null) return;

                EShop.DataEx.Sablona objSablona = EShop.DataEx.Sablona.FindByNazev(sablona.Nazev, DataManagerCached);
                if (objSablona == null) return;
                RunFormModeless(DataManagerCached, objSablona);
            });
        }
        /// <summary>
        /// Matches a caret from two before the "{{" index to two past the name length after it. For
        /// "ab{{foo}}" (FirstPosition 2, name length 3) that range is 0 through 7.
        /// </summary>
        private VnitrniSablona GetVnitrniSablonaAt(int nIdx)
        {
            return GetVnitrniSablony().FirstOrDefault(a => a.FirstPosition - 2 <= nIdx && nIdx <= a.FirstPosition + a.Nazev.Length + 2);
        }
        /// <summary>
        /// Collects every "{{name}}" pair in order, taking the raw, untrimmed text between the
        /// braces. The search resumes at the closing "}}" and stops at the first "{{" with no later
        /// "}}". Example: "{{a}}x{{b}}" gives (0,"a") and (6,"b").
        /// </summary>
        private VnitrniSablona[] GetVnitrniSablony()
        {
            List<VnitrniSablona> list = new List<VnitrniSablona>();
            string strText = TextBox_Data.Text;

            int nIdx = 0;
            while (nIdx >= 0)
            {
                nIdx = strText.IndexOf("{{", nIdx);
                if (nIdx < 0) break;

                int nEndIdx = strText.IndexOf("}}", nIdx);
                if (nEndIdx < 0) break;

                string strSablonaName = strText.Substring(nIdx + 2, nEndIdx - nIdx - 2);

                list.Add(new VnitrniSablona() { FirstPosition = nIdx, Nazev = strSablonaName });

                nIdx = nEndIdx;
            }

            return list.ToArray();
        }
        /// <summary>
        /// Nazev is the text between the braces, and FirstPosition is the index of the opening
        /// "{{".
        /// </summary>
        private class VnitrniSablona
        {
            public string Nazev;
            public int FirstPosition;
        }

        /// <summary>
        /// The file name is the trimmed template name plus ".css", so an empty name looks for
        /// ".css". A missing file is created, with a one-line comment as content, only after the
        /// user agrees; declining returns without opening anything.
        /// </summary>
        private void ToolStripButtonCSS_Click(object sender, EventArgs e)
        {
            string strName = toolStripTextBoxNazev.Text.Trim();
            if (strName == null) return;
            strName += ".css";

            string strFound = DataManagerCached.Shopconnect.ProcessCssList().FirstOrDefault(a => a == strName);
            if (strFound == null)
            {
                if (ME.Ut.Message.WarningYNC_B("Soubor " + strName + " neexistuje. Chcete ho vytvořit?"))
                {
                    // vytvoř prázdný soubor
                    DataManagerCached.Shopconnect.ProcessCssSave(strName, "/****** " + strName + " ******/");
                }
                else return;
            }
            CssForm.RunFormModeless(DataManagerCached, strName);
        }

        /// <summary>
        /// Parses the body as HTML and writes back the document's OuterHTML. Coloring is reapplied
        /// because the new text replaces the old colored content.
        /// </summary>
        private void ToolStripButton_Upravit_Click(object sender, EventArgs e) => this.TryFun(UpravitHtml);
        private void UpravitHtml()
        {
            ME.Html.Doc doc = new ME.Html.Doc();
            doc.LoadFromString(TextBox_Data.Text);
            TextBox_Data.Text = doc.OuterHTML;
            ColorData(TextBox_Data);
        }

        private void ToolStripButton_Test_Click(object sender, EventArgs e) => this.TryFun(RunTest);

        /// <summary>
        /// Runs only for a template with a nonzero ID whose selected type is a PDF type. The URL is
        /// the web root joined with /test-pdf.aspx, plus a sablona-id parameter holding the ID, and
        /// it is handed to Process.Start.
        /// </summary>
        private void RunTest()
        {
            if (shell.ID != 0 && GetTypSablony().IsPdfType())
            {
                string strUrl = FentaNex.IO.Path.JoinPaths(shell.DataSource.Status.WebURL_WithProtocol, "/test-pdf.aspx");
                FentaNex.IO.UrlBuilder uurl = new FentaNex.IO.UrlBuilder(strUrl);
                
                uurl.AddParam("sablona-id", shell.ID.ToString());
                string surl = uurl.ToString();

                Process.Start(surl);
            }
        }

    }
}
