using System;
using System.Drawing;
using System.Windows.Forms;

namespace ME.EShop
{
    /// <summary>
    /// Klasa, nad kterou lze jednoduše dialog s ProgressBarem pro běžící v jediném vlákně.
    /// Hlavní komunikace probíhá přes message MSG_TYPE s parametrem wParam = (IntPtr)MSG_WPARAM_SET_PERCENT, kde lParam bude nastavení cislo procent.
    /// Cancel stačí implementovat vlastní metodu(viz action)
    /// </summary>
    public class ProgressBarForm : Form
    {
        /// <summary>
        /// Typ pro zprávu
        /// </summary>
        public const int MSG_TYPE = 0x0106;
        public const int MSG_WPARAM_SET_PERCENT = 0xFF00;

        private ProgressBar progressBar;
        private Button button_Cancel;

        /// <summary>
        /// Akce, která se spustí
        /// </summary>
        private Action ActionCancelRequest { get; set; }

        private System.ComponentModel.IContainer components = null;

        /// <param name="actionCancelRequest">Akce, která se spustí, když dojde ke stisku cancel tlačítka</param>
        public ProgressBarForm(Action actionCancelRequest)
        {
            InitializeComponent();
            this.ActionCancelRequest = actionCancelRequest ?? throw new ArgumentNullException();
        }

        public override bool PreProcessMessage(ref Message msg)
        {
            const int C_MSG_TYPE = ProgressBarForm.MSG_TYPE;
            if (msg.Msg == C_MSG_TYPE)
            {
                if (msg.WParam == (IntPtr)ProgressBarForm.MSG_WPARAM_SET_PERCENT)
                {
                    // The value must lie within the bar's Minimum and Maximum, 0 to 100 by
                    // default, or the setter throws; for example lParam 100 fills the bar.
                    progressBar.Value = (int)msg.LParam;
                    // Returning true marks the message as handled, so it is not dispatched
                    // further.
                    return true; // vstup blokujeme, uz se o nej nemusi nikdo zajimat
                }
            }
            // Messages of this type with any other wParam fall through to normal handling.
            return base.PreProcessMessage(ref msg);
        }

        private void Button_Cancel_Click(object sender, EventArgs e)
        {
            // This runs on the UI thread, so a slow action freezes the dialog.
            this.ActionCancelRequest.Invoke();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.progressBar = new ProgressBar();
            this.button_Cancel = new Button();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Location = new Point(33, 34);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(568, 31);
            this.progressBar.TabIndex = 0;
            // 
            // button_Cancel
            // 
            this.button_Cancel.BackgroundImageLayout = ImageLayout.None;
            this.button_Cancel.ImageAlign = ContentAlignment.MiddleLeft;
            this.button_Cancel.Location = new Point(498, 95);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new Size(89, 23);
            this.button_Cancel.TabIndex = 1;
            this.button_Cancel.Text = "Zrušit akci";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new EventHandler(this.Button_Cancel_Click);
            // 
            // ProgressBarForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(622, 140);
            this.ControlBox = false;
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.progressBar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "ProgressBarForm";
            this.Text = "ProgressBarForm";
            this.ResumeLayout(false);
        }
    }
}
