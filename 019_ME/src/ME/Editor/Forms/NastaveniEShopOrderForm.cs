using System;
using System.Linq;
using System.Windows.Forms;
using ME.EShop;
using ME.EShop.DataEx;

namespace ME.Editor.Forms
{
    /// <summary>
    /// Nastavení objednávek e-shopu (NastaveniEShopOrder): stránka s obchodními podmínkami a vnější
    /// šablona moderního objednávkového systému. Upravuje první záznam tabulky (ten, který čte
    /// Status.NastaveniEshopOrder); když žádný není, OK ho založí.
    /// </summary>
    public class NastaveniEShopOrderForm : Form, IClosingForm
    {
        private const string ZADNA = "(žádná)";

        private Label label1;
        private Label label2;
        private ComboBox comboBox_ObchodniPodminkyPage;
        private ComboBox comboBox_VnejsiSablona;
        private Button button_OK;
        private Button button_Cancel;

        private MasterInfo Master { get; }
        public IClosingForm _caller { get; set; }

        /// <summary>
        /// Ukáže nastavení jako dialog; OK ho uloží.
        /// </summary>
        public static void RunForm(MasterInfo master, IClosingForm caller = null)
        {
            using (var form = new NastaveniEShopOrderForm(master, caller))
            {
                form.ShowEdit();
            }
        }

        public NastaveniEShopOrderForm(MasterInfo master, IClosingForm caller)
        {
            Master = master;
            _caller = caller;
            InitializeComponent();
        }

        private void ShowEdit()
        {
            var ds = Master.DataManagerCached;
            NastaveniEShopOrder nastaveni = ds.SelectAll<NastaveniEShopOrder>().FirstOrDefault() ?? new NastaveniEShopOrder(ds);

            Fill(comboBox_ObchodniPodminkyPage, ds.SelectAll<Page>().OrderBy(a => a.Nazev).ToArray(), nastaveni.ObchodniPodminkyPageID);
            Fill(comboBox_VnejsiSablona, ds.SelectAll<Sablona>().OrderBy(a => a.Nazev).ToArray(), nastaveni.ModerniObjednavkovySystemVnejsiSablonaID);

            if (ShowDialog() != DialogResult.OK)
                return;

            nastaveni.ObchodniPodminkyPageID = (comboBox_ObchodniPodminkyPage.SelectedItem as Page)?.ID ?? 0;
            nastaveni.ModerniObjednavkovySystemVnejsiSablonaID = (comboBox_VnejsiSablona.SelectedItem as Sablona)?.ID ?? 0;
            nastaveni.UpdateSmart();
        }

        /// <summary>
        /// První položka "(žádná)" znamená nevybráno (ID 0).
        /// </summary>
        private static void Fill<T>(ComboBox combo, T[] arrItems, int nSelectedID) where T : FentaNex.Sys.IHasID
        {
            combo.Items.Clear();
            combo.Items.Add(ZADNA);
            foreach (T item in arrItems)
                combo.Items.Add(item);
            combo.SelectedIndex = Math.Max(0, Array.FindIndex(arrItems, a => a.ID == nSelectedID) + 1);
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            label2 = new Label();
            comboBox_ObchodniPodminkyPage = new ComboBox();
            comboBox_VnejsiSablona = new ComboBox();
            button_OK = new Button();
            button_Cancel = new Button();
            SuspendLayout();
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point(12, 15);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(200, 16);
            label1.Text = "Stránka s obchodními podmínkami:";
            // 
            // comboBox_ObchodniPodminkyPage
            // 
            comboBox_ObchodniPodminkyPage.DisplayMember = "Nazev";
            comboBox_ObchodniPodminkyPage.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_ObchodniPodminkyPage.Location = new System.Drawing.Point(12, 34);
            comboBox_ObchodniPodminkyPage.Name = "comboBox_ObchodniPodminkyPage";
            comboBox_ObchodniPodminkyPage.Size = new System.Drawing.Size(360, 21);
            comboBox_ObchodniPodminkyPage.TabIndex = 0;
            // 
            // label2
            // 
            label2.Location = new System.Drawing.Point(12, 67);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(300, 16);
            label2.Text = "Vnější šablona moderního objednávkového systému:";
            // 
            // comboBox_VnejsiSablona
            // 
            comboBox_VnejsiSablona.DisplayMember = "Nazev";
            comboBox_VnejsiSablona.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_VnejsiSablona.Location = new System.Drawing.Point(12, 86);
            comboBox_VnejsiSablona.Name = "comboBox_VnejsiSablona";
            comboBox_VnejsiSablona.Size = new System.Drawing.Size(360, 21);
            comboBox_VnejsiSablona.TabIndex = 1;
            // 
            // button_OK
            // 
            button_OK.DialogResult = DialogResult.OK;
            button_OK.Location = new System.Drawing.Point(216, 124);
            button_OK.Name = "button_OK";
            button_OK.Size = new System.Drawing.Size(75, 23);
            button_OK.TabIndex = 2;
            button_OK.Text = "OK";
            // 
            // button_Cancel
            // 
            button_Cancel.DialogResult = DialogResult.Cancel;
            button_Cancel.Location = new System.Drawing.Point(297, 124);
            button_Cancel.Name = "button_Cancel";
            button_Cancel.Size = new System.Drawing.Size(75, 23);
            button_Cancel.TabIndex = 3;
            button_Cancel.Text = "Storno";
            // 
            // NastaveniEShopOrderForm
            // 
            AcceptButton = button_OK;
            CancelButton = button_Cancel;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(384, 160);
            Controls.Add(label1);
            Controls.Add(comboBox_ObchodniPodminkyPage);
            Controls.Add(label2);
            Controls.Add(comboBox_VnejsiSablona);
            Controls.Add(button_OK);
            Controls.Add(button_Cancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "NastaveniEShopOrderForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Nastavení objednávek";
            ResumeLayout(false);
        }
    }
}
