/*
 * Edits the order-system settings in a modal dialog. RunForm takes the settings object from the
 * data source status, or builds a new one over the data source when that is null, and passes it to
 * ShowEdit. ShowEdit stores it in shell, binds a template combo and a page combo to its properties
 * through a FormProcesor, and shows the dialog. OK and Storno close the dialog with DialogResult
 * OK or Cancel.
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
    /// Nastavení objednávkového systému: vnější šablona a stránka s obchodními podmínkami.
    /// </summary>
    public class NastaveniEShopOrderForm : Form, IClosingForm
    {
        private FormProcesor<NastaveniEShopOrder> procesor;
        private Label label_Sablona;
        private Combo40 comboEx_Sablona;
        private Label label_ObchodniPodminkyPage;
        private Combo40 comboEx_ObchodniPodminkyPage;
        private Button button_OK;
        private Button button_Cancel;
        private MasterInfo Master { get; }
        IDataManager DataSource { get { return Master.DataManagerCached; } }
        public IClosingForm _caller { get; set; }

        /// <summary>
        /// Otevře nastavení jako dialog; OK uloží změny (FormProcesor), Storno je zahodí.
        /// </summary>
        public static void RunForm(MasterInfo master, IClosingForm formCaller)
        {
            using (NastaveniEShopOrderForm frm = new NastaveniEShopOrderForm(master, formCaller))
            {
                // When Status.NastaveniEshopOrder is null, the dialog still opens and edits a
                // freshly constructed NastaveniEShopOrder.
                frm.ShowEdit(frm.DataSource.Status.NastaveniEshopOrder ?? new NastaveniEShopOrder(frm.DataSource));
            }
        }

        NastaveniEShopOrder shell = null;
        private System.ComponentModel.IContainer components = null;

        public NastaveniEShopOrderForm(MasterInfo master, IClosingForm formCaller = null)
        {
            Master = master;
            _caller = formCaller;
            InitializeComponent();
        }

        private void ShowEdit(NastaveniEShopOrder nastaveni)
        {
            shell = nastaveni;
            // Binding must finish before ShowDialog, which blocks until OK or Storno closes the
            // form.
            ProcesorInit();
            ShowDialog();
        }

        void ProcesorInit()
        {
            procesor = new FormProcesor<NastaveniEShopOrder>(this, shell);

            // Both lists are read once per opening, so a page or template created while the dialog
            // is open is not offered until the dialog is reopened.
            Sablona[] sablony = DataSource.SelectAll<Sablona>().ToArray();
            Page[] pages = DataSource.SelectAll<Page>().ToArray();
            // Both templates and pages are listed by their Nazev. The getter and setter read and
            // assign the matching shell property.
            procesor.AddComboItem(comboEx_Sablona, "Vnější šablona objednávky", sablony, a => a.Nazev, x => x.ModerniObjednavkovySystemVnejsiSablona, (obj, val) => obj.ModerniObjednavkovySystemVnejsiSablona = val, "(žádná)");
            procesor.AddComboItem(comboEx_ObchodniPodminkyPage, "Stránka s obchodními podmínkami", pages, a => a.Nazev, x => x.ObchodniPodminkyPage, (obj, val) => obj.ObchodniPodminkyPage = val, "(žádná)");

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

        /// <summary>
        /// The two rows are 26 px apart (labels at y 15 and 41), and each combo sits 3 px above its
        /// label. Inputs run from x 240 to 240 + 292 = 532, which matches the Cancel button's right
        /// edge (460 + 72) and leaves 12 px to the 544 px client width.
        /// </summary>
        void InitializeComponent()
        {
            label_Sablona = new Label();
            comboEx_Sablona = new Combo40();
            label_ObchodniPodminkyPage = new Label();
            comboEx_ObchodniPodminkyPage = new Combo40();
            button_OK = new Button();
            button_Cancel = new Button();
            SuspendLayout();
            // 
            // label_Sablona
            // 
            label_Sablona.Location = new Point(12, 15);
            label_Sablona.Name = "label_Sablona";
            label_Sablona.Size = new Size(220, 16);
            label_Sablona.TabIndex = 0;
            label_Sablona.Text = "Vnější šablona objednávky:";
            // 
            // comboEx_Sablona
            // 
            comboEx_Sablona.DropDownStyle = ComboBoxStyle.DropDownList;
            comboEx_Sablona.Location = new Point(240, 12);
            comboEx_Sablona.Name = "comboEx_Sablona";
            comboEx_Sablona.Size = new Size(292, 21);
            comboEx_Sablona.TabIndex = 1;
            // 
            // label_ObchodniPodminkyPage
            // 
            label_ObchodniPodminkyPage.Location = new Point(12, 41);
            label_ObchodniPodminkyPage.Name = "label_ObchodniPodminkyPage";
            label_ObchodniPodminkyPage.Size = new Size(220, 16);
            label_ObchodniPodminkyPage.TabIndex = 2;
            label_ObchodniPodminkyPage.Text = "Stránka s obchodními podmínkami:";
            // 
            // comboEx_ObchodniPodminkyPage
            // 
            comboEx_ObchodniPodminkyPage.DropDownStyle = ComboBoxStyle.DropDownList;
            comboEx_ObchodniPodminkyPage.Location = new Point(240, 38);
            comboEx_ObchodniPodminkyPage.Name = "comboEx_ObchodniPodminkyPage";
            comboEx_ObchodniPodminkyPage.Size = new Size(292, 21);
            comboEx_ObchodniPodminkyPage.TabIndex = 3;
            // 
            // button_OK
            // 
            button_OK.DialogResult = DialogResult.OK;
            button_OK.Location = new Point(382, 74);
            button_OK.Name = "button_OK";
            button_OK.Size = new Size(72, 23);
            button_OK.TabIndex = 4;
            button_OK.Text = "OK";
            // 
            // button_Cancel
            // 
            button_Cancel.DialogResult = DialogResult.Cancel;
            button_Cancel.Location = new Point(460, 74);
            button_Cancel.Name = "button_Cancel";
            button_Cancel.Size = new Size(72, 23);
            button_Cancel.TabIndex = 5;
            button_Cancel.Text = "Storno";
            // 
            // NastaveniEShopOrderForm
            // 
            AcceptButton = button_OK;
            AutoScaleBaseSize = new Size(5, 13);
            CancelButton = button_Cancel;
            ClientSize = new Size(544, 109);
            Controls.Add(label_Sablona);
            Controls.Add(comboEx_Sablona);
            Controls.Add(label_ObchodniPodminkyPage);
            Controls.Add(comboEx_ObchodniPodminkyPage);
            Controls.Add(button_OK);
            Controls.Add(button_Cancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "NastaveniEShopOrderForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Nastavení objednávek";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
