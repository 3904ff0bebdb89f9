/*
 * Edits one stylesheet from the web server in a modeless window. The constructor pulls the text
 * into a monospaced, non-wrapping box. The toolbar button and Ctrl+S both push the whole current
 * text back under the same name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ME.EShop.DataEx;

namespace ME.Editor.Forms
{
    /// <summary>
    /// Úprava souboru CSS webu: text načte ze serveru (Shopconnect.ProcessCssLoad) a uloží ho zpět (ProcessCssSave).
    /// </summary>
    public class CssForm : Form
    {
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton_Ulozit;
        private TextBox TextBox_Data;
        private System.ComponentModel.IContainer components = null;

        private DataManagerCached DataManagerCached { get; }

        private string CssName { get; }

        /// <summary>
        /// Otevře soubor CSS daného jména v nemodálním okně.
        /// </summary>
        public static void RunFormModeless(DataManagerCached dataSource, string strCssName)
        {
            new CssForm(dataSource, strCssName).Show();
        }

        public CssForm(DataManagerCached dataSource, string strCssName)
        {
            DataManagerCached = dataSource;
            CssName = strCssName;
            InitializeComponent();
            // Lets the form see key presses before the focused text box, so Ctrl+S works while
            // typing.
            KeyPreview = true;
            // The title shows the stylesheet name plus the domain of the current web, e.g. CSS
            // "main"  [example.org].
            Text = "CSS \"" + CssName + "\"  [" + FentaNex.IO.Path.GetDomain(DataManagerCached.Status.WebURL_WithProtocol) + "]";
            // Loading happens inside the constructor, so a failing load is thrown from
            // RunFormModeless before the window is shown.
            TextBox_Data.Text = DataManagerCached.Shopconnect.ProcessCssLoad(CssName);
        }

        private void Save()
        {
            DataManagerCached.Shopconnect.ProcessCssSave(CssName, TextBox_Data.Text);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Ctrl+S reaches KeyPress as control character 19; setting Handled stops it from being
            // typed into the text box.
            if (e.KeyChar == (char)19) // Ctrl+S
            {
                Save();
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }

        private void ToolStripButton_Ulozit_Click(object sender, EventArgs e) => Save();

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The text box fills the area under the toolbar, accepts Tab characters and scrolls both
        /// ways.
        /// </summary>
        void InitializeComponent()
        {
            toolStrip1 = new ToolStrip();
            toolStripButton_Ulozit = new ToolStripButton();
            TextBox_Data = new TextBox();
            toolStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // toolStrip1
            // 
            toolStrip1.Items.AddRange(new ToolStripItem[] { toolStripButton_Ulozit });
            toolStrip1.Location = new Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new Size(784, 25);
            toolStrip1.TabIndex = 0;
            // 
            // toolStripButton_Ulozit
            // 
            toolStripButton_Ulozit.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolStripButton_Ulozit.Name = "toolStripButton_Ulozit";
            toolStripButton_Ulozit.Size = new Size(46, 22);
            toolStripButton_Ulozit.Text = "Uložit";
            toolStripButton_Ulozit.Click += ToolStripButton_Ulozit_Click;
            // 
            // TextBox_Data
            // 
            TextBox_Data.AcceptsTab = true;
            TextBox_Data.Dock = DockStyle.Fill;
            TextBox_Data.Font = new Font("Courier New", 10F);
            TextBox_Data.Location = new Point(0, 25);
            TextBox_Data.MaxLength = 0;
            TextBox_Data.Multiline = true;
            TextBox_Data.Name = "TextBox_Data";
            TextBox_Data.ScrollBars = ScrollBars.Both;
            TextBox_Data.Size = new Size(784, 536);
            TextBox_Data.TabIndex = 1;
            TextBox_Data.WordWrap = false;
            // 
            // CssForm
            // 
            ClientSize = new Size(784, 561);
            Controls.Add(TextBox_Data);
            Controls.Add(toolStrip1);
            Name = "CssForm";
            StartPosition = FormStartPosition.CenterScreen;
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
