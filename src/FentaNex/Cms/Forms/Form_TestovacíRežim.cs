/*
 * Shows a modal dialog with a single checkbox that starts at the given boolean. Clicking OK passes
 * the checkbox state to a caller-supplied callback and then closes the dialog, while Storno or
 * closing the window calls nothing, so the caller's setting stays unchanged. Run creates, shows
 * and disposes the dialog in one call.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FentaNex.Cms.Forms {
    public class Form_TestovacíRežim: Form {
        private readonly Action<bool> FunSetTestovacíRežim;
        private CheckBox CheckBox_ZapnoutTestovacíRežim;
        private Button Button_OK;
        private Button Button_Storno;
        public static void Run(bool bTestovacíRežim, Action<bool> FunSetTestovacíRežim) {
            // A form shown with ShowDialog is not disposed when it closes, so the using block
            // releases it after the dialog returns.
            using (Form_TestovacíRežim form = new Form_TestovacíRežim(bTestovacíRežim, FunSetTestovacíRežim))
                {
                form.ShowDialog();
            }
        }
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public Form_TestovacíRežim(bool bTestovacíRežim, Action<bool> funSetTestovacíRežim) {
            // This must run first, because it creates the checkbox that the next lines set.
            InitializeComponent();
            this.FunSetTestovacíRežim = funSetTestovacíRežim;
            this.CheckBox_ZapnoutTestovacíRežim.Checked = bTestovacíRežim;
        }

        private void Button_OK_Click(object sender, EventArgs e) {
            // This is the only place the callback is invoked, and it runs before the dialog
            // closes.
            this.FunSetTestovacíRežim(this.CheckBox_ZapnoutTestovacíRežim.Checked);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void Button_Storno_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
			this.CheckBox_ZapnoutTestovacíRežim = new System.Windows.Forms.CheckBox();
			this.Button_OK = new System.Windows.Forms.Button();
			this.Button_Storno = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// CheckBox_ZapnoutTestovacíRežim
			// 
			this.CheckBox_ZapnoutTestovacíRežim.AutoSize = true;
			this.CheckBox_ZapnoutTestovacíRežim.Location = new System.Drawing.Point(32, 37);
			this.CheckBox_ZapnoutTestovacíRežim.Name = "CheckBox_ZapnoutTestovacíRežim";
			this.CheckBox_ZapnoutTestovacíRežim.Size = new System.Drawing.Size(209, 17);
			this.CheckBox_ZapnoutTestovacíRežim.TabIndex = 0;
			this.CheckBox_ZapnoutTestovacíRežim.Text = "Zapnout testovací režim pro tento web";
			this.CheckBox_ZapnoutTestovacíRežim.UseVisualStyleBackColor = true;
			// 
			// Button_OK
			// 
			this.Button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Button_OK.Location = new System.Drawing.Point(114, 73);
			this.Button_OK.Name = "Button_OK";
			this.Button_OK.Size = new System.Drawing.Size(75, 23);
			this.Button_OK.TabIndex = 1;
			this.Button_OK.Text = "OK";
			this.Button_OK.UseVisualStyleBackColor = true;
			this.Button_OK.Click += new System.EventHandler(this.Button_OK_Click);
			// 
			// Button_Storno
			// 
			this.Button_Storno.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Button_Storno.Location = new System.Drawing.Point(195, 73);
			this.Button_Storno.Name = "Button_Storno";
			this.Button_Storno.Size = new System.Drawing.Size(75, 23);
			this.Button_Storno.TabIndex = 2;
			this.Button_Storno.Text = "Storno";
			this.Button_Storno.UseVisualStyleBackColor = true;
			this.Button_Storno.Click += new System.EventHandler(this.Button_Storno_Click);
			// 
			// Form_TestovacíRežim
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(294, 114);
			this.Controls.Add(this.Button_Storno);
			this.Controls.Add(this.Button_OK);
			this.Controls.Add(this.CheckBox_ZapnoutTestovacíRežim);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form_TestovacíRežim";
			this.Text = "Testovací režim";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

        #endregion
    }
}
