using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using FentaNex.Windows.Forms.DataGrid;
using ME.EShop.DataEx;

namespace FentaNex.App.Klient.Forms {
    public partial class FakturaUniFakturacniRada_Form : Form {

        void ProcesorInit() {
            procesor = new ME.Editor.FormProcesor<ME.EShop.DataEx.FakturaUniFakturacniRada_Shell>(this, Shell) {
                FceTitleText = () => "Fakturační řada \"" + textBox_Nazev.Text.Trim() + "\"",

                FceUpdateSmart = (a) => a.UpdateSmart()

            };

            procesor.AddItemNotNull(textBox_Nazev, "Název", a => a.Rada.Nazev, (a, val) => a.Rada.Nazev = val);

            var typyDokladu = ME.EShop.DataEx.FakturaUniTypDokladu.GetOrCreateAll(DataSource);
            procesor.AddComboItem(combo40_TypFaktury, "Typ faktury", typyDokladu,
                a => a.Nazev,
                a => a.Rada.TypDokladu,
                (a, val) => a.Rada.TypDokladu = val
                );


            InitBridgeObdobi();

            procesor.EndInit();
        }

        void InitBridgeObdobi() {

            BridgeObdobi = new Bridge<FakturaUniFakturacniRadaObdobi>(dataGridView_Obdobi, "");
            BridgeObdobi.MessageText_1Stránky = "období fakturační řady";
            BridgeObdobi.MessageText_Stránek = "období fakturačních řad";

            BridgeObdobi.SetLoad(() => Shell.Obdobi.All);
            BridgeObdobi.SetSave(SaveObdobi);
            BridgeObdobi.SetCreateRows(() => new FakturaUniFakturacniRadaObdobi(DataSource), toolStripButton_ObdobiNove, false);
            BridgeObdobi.SetDelete(DeleteObdobi, toolStripButton_ObdobiSmazat, false);

            ME.GridSettings.SetGrid_FakturaUniFakturacniRadaObdobiX(BridgeObdobi);

            procesor.AddItemBridge(BridgeObdobi, "Období");
        }


        void DeleteObdobi(FakturaUniFakturacniRadaObdobi obdobi) {
            Shell.Obdobi.Remove(obdobi);
        }

        void SaveObdobi(FakturaUniFakturacniRadaObdobi obdobi) {
            Shell.Obdobi.AddSmart(obdobi);
        }

        void ToolStripButton_JitNaStranku_Click(object sender, EventArgs e) {
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        System.ComponentModel.IContainer components = null;

        private void InitializeComponent() {
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPage_ZakladniUdaje = new System.Windows.Forms.TabPage();
            this.combo40_TypFaktury = new global::ME.BaseForms.Combo40();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_Nazev = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage_Obdobi = new System.Windows.Forms.TabPage();
            this.toolStripContainer_Obdobi = new System.Windows.Forms.ToolStripContainer();
            this.dataGridView_Obdobi = new System.Windows.Forms.DataGridView();
            this.tabPage_Faktury = new System.Windows.Forms.TabPage();
            this.toolStripContainer_Faktury = new System.Windows.Forms.ToolStripContainer();
            this.dataGridView_Faktury = new System.Windows.Forms.DataGridView();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_ObdobiNove = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_ObdobiOtevrit = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_ObdobiSmazat = new System.Windows.Forms.ToolStripButton();
            this.tabControl.SuspendLayout();
            this.tabPage_ZakladniUdaje.SuspendLayout();
            this.tabPage_Obdobi.SuspendLayout();
            this.toolStripContainer_Obdobi.ContentPanel.SuspendLayout();
            this.toolStripContainer_Obdobi.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer_Obdobi.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Obdobi)).BeginInit();
            this.tabPage_Faktury.SuspendLayout();
            this.toolStripContainer_Faktury.ContentPanel.SuspendLayout();
            this.toolStripContainer_Faktury.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Faktury)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPage_ZakladniUdaje);
            this.tabControl.Controls.Add(this.tabPage_Obdobi);
            this.tabControl.Controls.Add(this.tabPage_Faktury);
            this.tabControl.Location = new System.Drawing.Point(12, 12);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(710, 391);
            this.tabControl.TabIndex = 0;
            // 
            // tabPage_ZakladniUdaje
            // 
            this.tabPage_ZakladniUdaje.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage_ZakladniUdaje.Controls.Add(this.combo40_TypFaktury);
            this.tabPage_ZakladniUdaje.Controls.Add(this.label2);
            this.tabPage_ZakladniUdaje.Controls.Add(this.textBox_Nazev);
            this.tabPage_ZakladniUdaje.Controls.Add(this.label1);
            this.tabPage_ZakladniUdaje.Location = new System.Drawing.Point(4, 22);
            this.tabPage_ZakladniUdaje.Name = "tabPage_ZakladniUdaje";
            this.tabPage_ZakladniUdaje.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_ZakladniUdaje.Size = new System.Drawing.Size(702, 365);
            this.tabPage_ZakladniUdaje.TabIndex = 0;
            this.tabPage_ZakladniUdaje.Text = "Základní údaje";
            // 
            // combo40_TypFaktury
            // 
            this.combo40_TypFaktury.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo40_TypFaktury.FceEquals = null;
            this.combo40_TypFaktury.FormattingEnabled = true;
            this.combo40_TypFaktury.Location = new System.Drawing.Point(33, 95);
            this.combo40_TypFaktury.Name = "combo40_TypFaktury";
            this.combo40_TypFaktury.ReadOnly = false;
            this.combo40_TypFaktury.Size = new System.Drawing.Size(324, 21);
            this.combo40_TypFaktury.TabIndex = 3;
            this.combo40_TypFaktury.Value = null;
            this.combo40_TypFaktury.ValueName = "";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(30, 78);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Typ faktury:";
            // 
            // textBox_Nazev
            // 
            this.textBox_Nazev.Location = new System.Drawing.Point(33, 38);
            this.textBox_Nazev.Name = "textBox_Nazev";
            this.textBox_Nazev.Size = new System.Drawing.Size(324, 20);
            this.textBox_Nazev.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(30, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Název:";
            // 
            // tabPage_Obdobi
            // 
            this.tabPage_Obdobi.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage_Obdobi.Controls.Add(this.toolStripContainer_Obdobi);
            this.tabPage_Obdobi.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Obdobi.Name = "tabPage_Obdobi";
            this.tabPage_Obdobi.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Obdobi.Size = new System.Drawing.Size(702, 365);
            this.tabPage_Obdobi.TabIndex = 2;
            this.tabPage_Obdobi.Text = "Období pro číselné řady";
            // 
            // toolStripContainer_Obdobi
            // 
            // 
            // toolStripContainer_Obdobi.ContentPanel
            // 
            this.toolStripContainer_Obdobi.ContentPanel.Controls.Add(this.dataGridView_Obdobi);
            this.toolStripContainer_Obdobi.ContentPanel.Size = new System.Drawing.Size(696, 334);
            this.toolStripContainer_Obdobi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer_Obdobi.Location = new System.Drawing.Point(3, 3);
            this.toolStripContainer_Obdobi.Name = "toolStripContainer_Obdobi";
            this.toolStripContainer_Obdobi.Size = new System.Drawing.Size(696, 359);
            this.toolStripContainer_Obdobi.TabIndex = 1;
            this.toolStripContainer_Obdobi.Text = "toolStripContainer1";
            // 
            // toolStripContainer_Obdobi.TopToolStripPanel
            // 
            this.toolStripContainer_Obdobi.TopToolStripPanel.Controls.Add(this.toolStrip1);
            // 
            // dataGridView_Obdobi
            // 
            this.dataGridView_Obdobi.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_Obdobi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_Obdobi.Location = new System.Drawing.Point(0, 0);
            this.dataGridView_Obdobi.Name = "dataGridView_Obdobi";
            this.dataGridView_Obdobi.Size = new System.Drawing.Size(696, 334);
            this.dataGridView_Obdobi.TabIndex = 0;
            // 
            // tabPage_Faktury
            // 
            this.tabPage_Faktury.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage_Faktury.Controls.Add(this.toolStripContainer_Faktury);
            this.tabPage_Faktury.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Faktury.Name = "tabPage_Faktury";
            this.tabPage_Faktury.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Faktury.Size = new System.Drawing.Size(702, 365);
            this.tabPage_Faktury.TabIndex = 1;
            this.tabPage_Faktury.Text = "Faktury";
            // 
            // toolStripContainer_Faktury
            // 
            // 
            // toolStripContainer_Faktury.ContentPanel
            // 
            this.toolStripContainer_Faktury.ContentPanel.Controls.Add(this.dataGridView_Faktury);
            this.toolStripContainer_Faktury.ContentPanel.Size = new System.Drawing.Size(696, 334);
            this.toolStripContainer_Faktury.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer_Faktury.Location = new System.Drawing.Point(3, 3);
            this.toolStripContainer_Faktury.Name = "toolStripContainer_Faktury";
            this.toolStripContainer_Faktury.Size = new System.Drawing.Size(696, 359);
            this.toolStripContainer_Faktury.TabIndex = 0;
            this.toolStripContainer_Faktury.Text = "toolStripContainer1";
            // 
            // dataGridView_Faktury
            // 
            this.dataGridView_Faktury.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_Faktury.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_Faktury.Location = new System.Drawing.Point(0, 0);
            this.dataGridView_Faktury.Name = "dataGridView_Faktury";
            this.dataGridView_Faktury.Size = new System.Drawing.Size(696, 334);
            this.dataGridView_Faktury.TabIndex = 0;
            // 
            // button_OK
            // 
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(559, 440);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 1;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(640, 440);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 1;
            this.button_Cancel.Text = "Storno";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_ObdobiNove,
            this.toolStripButton_ObdobiOtevrit,
            this.toolStripButton_ObdobiSmazat});
            this.toolStrip1.Location = new System.Drawing.Point(3, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(195, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // toolStripButton_ObdobiNove
            // 
            this.toolStripButton_ObdobiNove.Image = global::ME.KlientForms.Properties.Resources._new;
            this.toolStripButton_ObdobiNove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_ObdobiNove.Name = "toolStripButton_ObdobiNove";
            this.toolStripButton_ObdobiNove.Size = new System.Drawing.Size(55, 22);
            this.toolStripButton_ObdobiNove.Text = "Nová";
            // 
            // toolStripButton_ObdobiOtevrit
            // 
            this.toolStripButton_ObdobiOtevrit.Image = global::ME.KlientForms.Properties.Resources.mail_new;
            this.toolStripButton_ObdobiOtevrit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_ObdobiOtevrit.Name = "toolStripButton_ObdobiOtevrit";
            this.toolStripButton_ObdobiOtevrit.Size = new System.Drawing.Size(63, 22);
            this.toolStripButton_ObdobiOtevrit.Text = "Otevřít";
            // 
            // toolStripButton_ObdobiSmazat
            // 
            this.toolStripButton_ObdobiSmazat.Image = global::ME.KlientForms.Properties.Resources.mail_delete1;
            this.toolStripButton_ObdobiSmazat.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_ObdobiSmazat.Name = "toolStripButton_ObdobiSmazat";
            this.toolStripButton_ObdobiSmazat.Size = new System.Drawing.Size(65, 22);
            this.toolStripButton_ObdobiSmazat.Text = "Smazat";
            // 
            // FakturaUniFakturacniRada_Form
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(729, 471);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.tabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FakturaUniFakturacniRada_Form";
            this.Text = "Fakturační řada";
            this.tabControl.ResumeLayout(false);
            this.tabPage_ZakladniUdaje.ResumeLayout(false);
            this.tabPage_ZakladniUdaje.PerformLayout();
            this.tabPage_Obdobi.ResumeLayout(false);
            this.toolStripContainer_Obdobi.ContentPanel.ResumeLayout(false);
            this.toolStripContainer_Obdobi.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer_Obdobi.TopToolStripPanel.PerformLayout();
            this.toolStripContainer_Obdobi.ResumeLayout(false);
            this.toolStripContainer_Obdobi.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Obdobi)).EndInit();
            this.tabPage_Faktury.ResumeLayout(false);
            this.toolStripContainer_Faktury.ContentPanel.ResumeLayout(false);
            this.toolStripContainer_Faktury.ResumeLayout(false);
            this.toolStripContainer_Faktury.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Faktury)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        ME.Editor.FormProcesor<ME.EShop.DataEx.FakturaUniFakturacniRada_Shell> procesor;

        System.Windows.Forms.TabControl tabControl;
        System.Windows.Forms.TabPage tabPage_ZakladniUdaje;
        System.Windows.Forms.TabPage tabPage_Faktury;
        System.Windows.Forms.ToolStripContainer toolStripContainer_Faktury;
        System.Windows.Forms.DataGridView dataGridView_Faktury;
        System.Windows.Forms.Label label2;
        System.Windows.Forms.TextBox textBox_Nazev;
        System.Windows.Forms.Label label1;
        ME.BaseForms.Combo40 combo40_TypFaktury;
        System.Windows.Forms.Button button_OK;
        System.Windows.Forms.Button button_Cancel;
        System.Windows.Forms.TabPage tabPage_Obdobi;
        System.Windows.Forms.ToolStripContainer toolStripContainer_Obdobi;
        System.Windows.Forms.DataGridView dataGridView_Obdobi;
        System.Windows.Forms.ToolStrip toolStrip1;
        System.Windows.Forms.ToolStripButton toolStripButton_ObdobiNove;
        System.Windows.Forms.ToolStripButton toolStripButton_ObdobiOtevrit;
        System.Windows.Forms.ToolStripButton toolStripButton_ObdobiSmazat;
    }
}
