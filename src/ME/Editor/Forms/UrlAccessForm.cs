/*
 * A dialog for choosing which customer groups may access an address. Run loads all customer groups
 * and lists their names, checking those the UrlCombo already grants. After OK, it compares each
 * check with the address's current access groups and adds or removes only the groups that differ.
 */
namespace ME.Editor.Forms
{
    using System.Linq;
    using System.Windows.Forms;
    using ME.EShop.DataEx;

    /// <summary>
    /// Omezení přístupu k adrese (chráněná sekce): zaškrtnuté zákaznické skupiny smějí adresu
    /// zobrazit. Mění jen UrlCombo; uloží se s objektem, kterému adresa patří.
    /// </summary>
    public class UrlAccessForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Button button_OK;
        private Button button_Cancel;
        private Label label_Popis;
        private CheckedListBox checkedListBox_Skupiny;

        /// <summary>
        /// Shows the customer groups with those that may see the address checked; after OK the
        /// address's access groups are set to the checked ones.
        /// </summary>
        public static void Run(UrlCombo url, string strPopis)
        {
            // A null address opens no dialog.
            if (url == null)
                return;
            // The groups are taken into an array once, so list item i and arrSkupiny[i] stay the
            // same group when the checks are read back.
            var arrSkupiny = url.DataSource.SelectAll<CustomerGroup>().ToArray();
            using (UrlAccessForm form = new UrlAccessForm())
            {
                form.label_Popis.Text = strPopis;
                foreach (var skupina in arrSkupiny)
                    form.checkedListBox_Skupiny.Items.Add(skupina.Nazev, url.ContainsAccessGroup(skupina));
                // Storno, or closing the window, returns without touching the access groups.
                if (form.ShowDialog() != DialogResult.OK)
                    return;
                for (int i = 0; i < arrSkupiny.Length; i++)
                {
                    bool bChecked = form.checkedListBox_Skupiny.GetItemChecked(i);
                    // Only changes are applied. A group that was already granted and is still
                    // checked is not added again, and an unchecked group that was never granted is
                    // not removed.
                    if (bChecked && !url.ContainsAccessGroup(arrSkupiny[i]))
                        url.AddAccessGroup(arrSkupiny[i]);
                    else if (!bChecked && url.ContainsAccessGroup(arrSkupiny[i]))
                        url.RemoveAccessGroup(arrSkupiny[i]);
                }
            }
        }

        public UrlAccessForm()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.button_OK = new Button();
            this.button_Cancel = new Button();
            this.label_Popis = new Label();
            this.checkedListBox_Skupiny = new CheckedListBox();
            base.SuspendLayout();
            this.label_Popis.Location = new System.Drawing.Point(18, 12);
            this.label_Popis.Name = "label_Popis";
            this.label_Popis.Size = new System.Drawing.Size(300, 32);
            this.label_Popis.TabIndex = 0;
            this.checkedListBox_Skupiny.CheckOnClick = true;
            this.checkedListBox_Skupiny.Location = new System.Drawing.Point(18, 48);
            this.checkedListBox_Skupiny.Name = "checkedListBox_Skupiny";
            this.checkedListBox_Skupiny.Size = new System.Drawing.Size(300, 184);
            this.checkedListBox_Skupiny.TabIndex = 1;
            this.button_OK.DialogResult = DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(168, 244);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(72, 23);
            this.button_OK.TabIndex = 2;
            this.button_OK.Text = "OK";
            this.button_Cancel.DialogResult = DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(246, 244);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(72, 23);
            this.button_Cancel.TabIndex = 3;
            this.button_Cancel.Text = "Storno";
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.button_Cancel;
            base.ClientSize = new System.Drawing.Size(336, 280);
            base.Controls.Add(this.label_Popis);
            base.Controls.Add(this.checkedListBox_Skupiny);
            base.Controls.Add(this.button_OK);
            base.Controls.Add(this.button_Cancel);
            base.MaximizeBox = false;
            base.Name = "UrlAccessForm";
            this.Text = "Chráněná sekce";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
