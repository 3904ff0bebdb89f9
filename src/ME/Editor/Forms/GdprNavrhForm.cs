/*
 * A modal dialog edits the text of one GDPR proposal, and a list view is built over all stored
 * proposals. RunSeznam opens that list, with columns set up by SetGrid, and sends each row edit to
 * RunForm. RunForm supplies a new proposal when it gets none, then ShowEdit binds it to the text
 * box through a FormProcesor. After the dialog closes, ShowEdit returns the proposal's
 * StoredValue.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.Runtime;
using FentaNex.Net;
using FentaNex.IO;
using FentaNex;
using FentaNex.Windows.Forms;
using FentaNex.Cms.Forms;

using ME.EShop.Common;
using ME.EShop.DataEx;
using ME.Settings;

namespace ME.Editor.Forms
{
    public class GdprNavrhForm : Form, IClosingForm
    {
        private TextBox textBox_Navrh;
        private Label label1;
        private Button button_OK;
        private Button button_Cancel;
        private ToolTip toolTipPriorita;
        private ToolTip toolTipWeb;

        private IContainer components = null;

        /// <summary>
        /// Holds the proposal being edited: ShowEdit sets it before binding and reads it back once
        /// the dialog has closed.
        /// </summary>
        private GdprNavrh Shell
        {
            get;
            set;
        }

        private FormProcesor<GdprNavrh> Procesor
        {
            get;
            set;
        }

        public IClosingForm _caller
        {
            get;
            set;
        }

        public GdprNavrhForm()
        {
            InitializeComponent();
        }

        public static void RunSeznam(IDataManager dataSource) 
        {
	        // The list is filled from all stored proposals, and editing a row reuses the
	        // single-entry dialog.
	        var form = new UniversalSeznamFormData<GdprNavrh>(dataSource, "Seznam GDPR návrhů", ()=>
		        dataSource.SelectAll<GdprNavrh>()
				)
	        {
		        ActionGridSettings = (bridge, ds) => SetGrid(bridge),
		        FceEditObject = i => RunForm(dataSource, i)
	        };
		
	        form.Run();
        }

        private static void SetGrid(FentaNex.Windows.Forms.DataGrid.Bridge<GdprNavrh> bridge)
        {
	        // Singular and plural forms of the noun that the grid uses in its messages.
	        bridge.MessageText_1Stránky = "GDPR návrhu";
	        bridge.MessageText_Stránek = "GDPR návrhů";
	        // Saving from the grid goes through UpdateSmart on the proposal.
	        bridge.SetSave(o => o.UpdateSmart(), null);

	        // The rest of the grid layout comes from the shared GridSettings.
	        GridSettings.SetGridGdprNavrhX(bridge);
        }

        public static GdprNavrh RunForm(IDataManager dataSource, GdprNavrh GdprNavrh)
        {
            // A null entry means a new proposal created on dataSource.
            if(GdprNavrh==null)
                GdprNavrh = new GdprNavrh(dataSource);
            // The form is disposed only after ShowEdit has returned its value.
            using (var f = new GdprNavrhForm())
			{
                return f.ShowEdit(GdprNavrh);
			}
        }

        /// <summary>
        /// Shell must be set before ProcesorInit, which binds the processor to it. ShowDialog
        /// blocks until the dialog closes, and the value is then read from Shell whichever button
        /// closed it.
        /// </summary>
        public GdprNavrh ShowEdit(GdprNavrh GdprNavrh)
        {
            Shell = GdprNavrh;
            ProcesorInit();
            Init();
            ShowDialog();
            return Shell.StoredValue();
        }

        private void ProcesorInit()
        {
            // The window title is built from the trimmed text, so "  Souhlas " gives the title
            // GDPR návrh "Souhlas".
            Procesor = new FormProcesor<GdprNavrh>(this, Shell)
                           {
                               FceTitleText = () => "GDPR návrh \"" + textBox_Navrh.Text.Trim() + "\""
                           };
            
            // Links the text box to the processor under the label "GDPR návrh", reading and
            // writing the control's Text.
            Procesor.AddItem(textBox_Navrh, "GDPR návrh", a => a.Text, (a, val) => a.Text = val);
                             
            // EndInit comes only after every AddItem call, so the processor starts with its full
            // list of items.
            Procesor.EndInit();
        }

        public void Init()
        {
            // Focus starts in the text box, so the user can type without clicking.
            ActiveControl = textBox_Navrh;
        }

        protected override void Dispose(bool disposing)
        {
            // components owns both tooltips, so disposing it releases them.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both buttons set a DialogResult, so either one closes the modal dialog. AcceptButton and
        /// CancelButton map Enter and Esc to them.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            textBox_Navrh = new TextBox();
            label1 = new Label();
            button_OK = new Button();
            button_Cancel = new Button();
            toolTipPriorita = new ToolTip(components);
            toolTipWeb = new ToolTip(components);
            SuspendLayout();

            textBox_Navrh.BackColor = Color.White;
            textBox_Navrh.Location = new Point(12, 32);
            textBox_Navrh.Name = "textBox_Navrh";
            textBox_Navrh.Size = new Size(685, 20);
            textBox_Navrh.TabIndex = 33;

            label1.Location = new Point(12, 13);
            label1.Name = "label1";
            label1.Size = new Size(124, 16);
            label1.TabIndex = 37;
            label1.Text = "Text návrhu:";

            button_OK.DialogResult = DialogResult.OK;
            button_OK.Location = new Point(512, 74);
            button_OK.Name = "button_OK";
            button_OK.Size = new Size(72, 23);
            button_OK.TabIndex = 36;
            button_OK.Text = "OK";

            button_Cancel.DialogResult = DialogResult.Cancel;
            button_Cancel.Location = new Point(600, 74);
            button_Cancel.Name = "button_Cancel";
            button_Cancel.Size = new Size(72, 23);
            button_Cancel.TabIndex = 38;
            button_Cancel.Text = "Storno";

            toolTipPriorita.ToolTipTitle = "Priorita [libovolné celé číslo]";

            toolTipWeb.ToolTipTitle = "Web";

            AcceptButton = button_OK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = button_Cancel;
            ClientSize = new Size(710, 120);
            Controls.Add(textBox_Navrh);
            Controls.Add(label1);
            Controls.Add(button_OK);
            Controls.Add(button_Cancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            Name = "GdprNavrhForm";
            Text = "GDPR návrh";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
