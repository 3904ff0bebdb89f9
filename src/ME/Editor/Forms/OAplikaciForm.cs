/*
 * Shows a fixed-size modal About box with the program name and client version. InitializeComponent
 * must run before the constructor fills label_Verze, because it creates that label.
 */
using System.Drawing;
using System.Windows.Forms;
using ME.EShop.DataEx;

namespace ME.Editor.Forms
{
    /// <summary>
    /// O aplikaci: název programu a verze klienta, kterou hlásí serveru (Shopconnect.KlientVersion40).
    /// </summary>
    public class OAplikaciForm : Form
    {
        private Label label_Nazev;
        private Label label_Verze;
        private Button button_OK;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Ukáže okno jako dialog.
        /// </summary>
        public static void Run()
        {
            using (var frm = new OAplikaciForm())
            {
                frm.ShowDialog();
            }
        }

        public OAplikaciForm()
        {
            InitializeComponent();
            // Invariant culture keeps the version text independent of the user's regional
            // settings.
            label_Verze.Text = "Verze " + Shopconnect.KlientVersion40.ToString(System.Globalization.CultureInfo.InvariantCulture);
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
        /// AcceptButton and CancelButton both point to button_OK, so Enter and Escape each close
        /// the box with DialogResult.OK.
        /// </summary>
        void InitializeComponent()
        {
            label_Nazev = new Label();
            label_Verze = new Label();
            button_OK = new Button();
            SuspendLayout();
            // 
            // label_Nazev
            // 
            label_Nazev.Font = new Font("Microsoft Sans Serif", 16F, FontStyle.Bold);
            label_Nazev.Location = new Point(12, 20);
            label_Nazev.Name = "label_Nazev";
            label_Nazev.Size = new Size(336, 32);
            label_Nazev.TabIndex = 0;
            label_Nazev.Text = "Market Klient";
            label_Nazev.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label_Verze
            // 
            label_Verze.Location = new Point(12, 60);
            label_Verze.Name = "label_Verze";
            label_Verze.Size = new Size(336, 20);
            label_Verze.TabIndex = 1;
            label_Verze.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // button_OK
            // 
            button_OK.DialogResult = DialogResult.OK;
            button_OK.Location = new Point(144, 96);
            button_OK.Name = "button_OK";
            button_OK.Size = new Size(72, 23);
            button_OK.TabIndex = 2;
            button_OK.Text = "OK";
            // 
            // OAplikaciForm
            // 
            AcceptButton = button_OK;
            AutoScaleBaseSize = new Size(5, 13);
            CancelButton = button_OK;
            ClientSize = new Size(360, 132);
            Controls.Add(label_Nazev);
            Controls.Add(label_Verze);
            Controls.Add(button_OK);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "OAplikaciForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "O aplikaci";
            ResumeLayout(false);
        }
    }
}
