/*
 * Shows a borderless white window, centred on the screen and kept on top, with a large title and a
 * loading line; it has no logic beyond laying out these two labels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ME.EShop.Forms
{
    /// <summary>
    /// Úvodní okno, které MainEntry ukáže před sestavením hlavního okna AppForm a schová při
    /// prvním Idle smyčky zpráv.
    /// </summary>
    public class SplashScreen : Form
    {
        private Label label_Nazev;
        private Label label_Nacitani;

        public SplashScreen()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.label_Nazev = new Label();
            this.label_Nacitani = new Label();
            this.SuspendLayout();
            // 
            // label_Nazev
            // 
            this.label_Nazev.Dock = DockStyle.Fill;
            this.label_Nazev.Font = new Font("Microsoft Sans Serif", 20F, FontStyle.Bold);
            this.label_Nazev.Name = "label_Nazev";
            this.label_Nazev.Text = "Market Klient";
            this.label_Nazev.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label_Nacitani
            // 
            this.label_Nacitani.Dock = DockStyle.Bottom;
            this.label_Nacitani.Name = "label_Nacitani";
            this.label_Nacitani.Size = new Size(400, 30);
            this.label_Nacitani.Text = "Načítání...";
            this.label_Nacitani.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // SplashScreen
            // 
            this.BackColor = Color.White;
            this.ClientSize = new Size(400, 200);
            this.Controls.Add(this.label_Nazev);
            this.Controls.Add(this.label_Nacitani);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "SplashScreen";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Market Klient";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
