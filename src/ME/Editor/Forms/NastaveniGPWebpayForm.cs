/*
 * Shows a modal dialog for editing the GP webpay test-mode settings, loaded through
 * NastaveniGPWebpay.GetMe from the master's cached data manager. RunForm creates the form, and
 * ShowEdit stores the settings object in shell. ProcesorInit then binds the check box and the text
 * box to TestMode and TestCustomerID through a FormProcesor, and ShowDialog blocks until the
 * dialog closes. After that the using block disposes the form. The order is fixed: shell must be
 * set before ProcesorInit builds the procesor around it, and EndInit must follow every AddItem
 * call.
 */
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using ME.BaseForms;
using ME.EShop;
using ME.EShop.Common;
using ME.EShop.DataEx;

namespace ME.Editor.Forms
{
    /// <summary>
    /// Nastavení platební brány GP webpay (testovací režim).
    /// </summary>
    public class NastaveniGPWebpayForm : Form, IClosingForm
    {
        private FormProcesor<NastaveniGPWebpay> procesor;
        private CheckBox checkBox_TestMode;
        private Label label_TestCustomerID;
        private TextBox textBox_TestCustomerID;
        private Button button_OK;
        private Button button_Cancel;
        private MasterInfo Master { get; }
        /// <summary>
        /// Reads Master on every access, so it works only after the constructor has assigned
        /// Master, which happens before RunForm calls GetMe.
        /// </summary>
        IDataManager DataSource { get { return Master.DataManagerCached; } }
        public IClosingForm _caller { get; set; }

        /// <summary>
        /// Otevře nastavení jako dialog; OK uloží změny (FormProcesor), Storno je zahodí.
        /// </summary>
        public static void RunForm(MasterInfo master, IClosingForm formCaller)
        {
            using (NastaveniGPWebpayForm frm = new NastaveniGPWebpayForm(master, formCaller))
            {
                frm.ShowEdit(NastaveniGPWebpay.GetMe(frm.DataSource));
            }
        }

        /// <summary>
        /// Settings object under edit, assigned by ShowEdit; a null here at ProcesorInit would give
        /// the procesor nothing to bind.
        /// </summary>
        NastaveniGPWebpay shell = null;
        private System.ComponentModel.IContainer components = null;

        public NastaveniGPWebpayForm(MasterInfo master, IClosingForm formCaller = null)
        {
            Master = master;
            _caller = formCaller;
            InitializeComponent();
        }

        private void ShowEdit(NastaveniGPWebpay nastaveni)
        {
            shell = nastaveni;
            ProcesorInit();
            // Returns only when OK or Storno closes the window, because both buttons carry a
            // DialogResult.
            ShowDialog();
        }

        void ProcesorInit()
        {
            procesor = new FormProcesor<NastaveniGPWebpay>(this, shell);

            procesor.AddItem(checkBox_TestMode, "Testovací režim", x => x.TestMode, (obj, val) => obj.TestMode = val);
            procesor.AddItem<int>(textBox_TestCustomerID, "ID testovacího zákazníka", x => x.TestCustomerID, (obj, val) => obj.TestCustomerID = val);

            //-this is the last called method to run procesor!
            procesor.EndInit();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            checkBox_TestMode = new CheckBox();
            label_TestCustomerID = new Label();
            textBox_TestCustomerID = new TextBox();
            button_OK = new Button();
            button_Cancel = new Button();
            SuspendLayout();
            // 
            // checkBox_TestMode
            // 
            checkBox_TestMode.Location = new Point(12, 12);
            checkBox_TestMode.Name = "checkBox_TestMode";
            checkBox_TestMode.Size = new Size(520, 20);
            checkBox_TestMode.TabIndex = 0;
            checkBox_TestMode.Text = "Testovací režim";
            // 
            // label_TestCustomerID
            // 
            label_TestCustomerID.Location = new Point(12, 41);
            label_TestCustomerID.Name = "label_TestCustomerID";
            label_TestCustomerID.Size = new Size(220, 16);
            label_TestCustomerID.TabIndex = 1;
            label_TestCustomerID.Text = "ID testovacího zákazníka:";
            // 
            // textBox_TestCustomerID
            // 
            textBox_TestCustomerID.Location = new Point(240, 38);
            textBox_TestCustomerID.Name = "textBox_TestCustomerID";
            textBox_TestCustomerID.Size = new Size(292, 20);
            textBox_TestCustomerID.TabIndex = 2;
            // 
            // button_OK
            // 
            button_OK.DialogResult = DialogResult.OK;
            button_OK.Location = new Point(382, 74);
            button_OK.Name = "button_OK";
            button_OK.Size = new Size(72, 23);
            button_OK.TabIndex = 3;
            button_OK.Text = "OK";
            // 
            // button_Cancel
            // 
            button_Cancel.DialogResult = DialogResult.Cancel;
            button_Cancel.Location = new Point(460, 74);
            button_Cancel.Name = "button_Cancel";
            button_Cancel.Size = new Size(72, 23);
            button_Cancel.TabIndex = 4;
            button_Cancel.Text = "Storno";
            // 
            // NastaveniGPWebpayForm
            // 
            AcceptButton = button_OK;
            AutoScaleBaseSize = new Size(5, 13);
            CancelButton = button_Cancel;
            ClientSize = new Size(544, 109);
            Controls.Add(checkBox_TestMode);
            Controls.Add(label_TestCustomerID);
            Controls.Add(textBox_TestCustomerID);
            Controls.Add(button_OK);
            Controls.Add(button_Cancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "NastaveniGPWebpayForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Nastavení GP webpay";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
