namespace ME.EShop.UsrCtrl
{
    partial class Odkaz
    {
        private System.Windows.Forms.TextBox textBox_Nazev;
        private System.Windows.Forms.Button button_OtevriStranku;
        private System.Windows.Forms.Label label_Odkaz;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox checkBox_OpenNewWindow;
        private ME.WinForm.ComboEx comboEx_TypOdkazu;
        private ME.WinForm.ComboEx ComboEx_Odkaz;
        private System.Windows.Forms.Label Label_Nazev;
        private System.Windows.Forms.Button Button_Vynulovat;

        private readonly System.ComponentModel.Container components = null;

        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                if ( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.checkBox_OpenNewWindow = new System.Windows.Forms.CheckBox();
            this.textBox_Nazev = new System.Windows.Forms.TextBox();
            this.Label_Nazev = new System.Windows.Forms.Label();
            this.button_OtevriStranku = new System.Windows.Forms.Button();
            this.comboEx_TypOdkazu = new ME.WinForm.ComboEx();
            this.label_Odkaz = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.ComboEx_Odkaz = new ME.WinForm.ComboEx();
            this.Button_Vynulovat = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // checkBox_OpenNewWindow
            // 
            this.checkBox_OpenNewWindow.Location = new System.Drawing.Point(0, 168);
            this.checkBox_OpenNewWindow.Name = "checkBox_OpenNewWindow";
            this.checkBox_OpenNewWindow.Size = new System.Drawing.Size(352, 24);
            this.checkBox_OpenNewWindow.TabIndex = 26;
            this.checkBox_OpenNewWindow.Text = "Otevřít v novém okně";
            // 
            // textBox_Nazev
            // 
            this.textBox_Nazev.Location = new System.Drawing.Point(0, 128);
            this.textBox_Nazev.Name = "textBox_Nazev";
            this.textBox_Nazev.Size = new System.Drawing.Size(520, 20);
            this.textBox_Nazev.TabIndex = 18;
            this.textBox_Nazev.Text = "";
            // 
            // Label_Nazev
            // 
            this.Label_Nazev.Location = new System.Drawing.Point(0, 112);
            this.Label_Nazev.Name = "label_Nazev";
            this.Label_Nazev.Size = new System.Drawing.Size(264, 16);
            this.Label_Nazev.TabIndex = 19;
            this.Label_Nazev.Text = "Název:";
            // 
            // button_OtevriStranku
            // 
            this.button_OtevriStranku.Location = new System.Drawing.Point(472, 72);
            this.button_OtevriStranku.Name = "button_OtevriStranku";
            this.button_OtevriStranku.Size = new System.Drawing.Size(56, 23);
            this.button_OtevriStranku.TabIndex = 20;
            this.button_OtevriStranku.Text = "Otevři";
            this.button_OtevriStranku.Click += new System.EventHandler(this.Button_OtevriStranku_Click);
            // 
            // comboEx_TypOdkazu
            // 
            this.comboEx_TypOdkazu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboEx_TypOdkazu.Location = new System.Drawing.Point(0, 16);
            this.comboEx_TypOdkazu.MaxDropDownItems = 40;
            this.comboEx_TypOdkazu.Name = "comboEx_TypOdkazu";
            this.comboEx_TypOdkazu.ReadOnly = false;
            this.comboEx_TypOdkazu.Size = new System.Drawing.Size(280, 21);
            this.comboEx_TypOdkazu.TabIndex = 22;
            this.comboEx_TypOdkazu.Value = null;
            this.comboEx_TypOdkazu.SelectedIndexChanged += new System.EventHandler(this.ComboEx_TypOdkazu_SelectedIndexChanged);
            // 
            // label_Odkaz
            // 
            this.label_Odkaz.Location = new System.Drawing.Point(0, 56);
            this.label_Odkaz.Name = "label_Odkaz";
            this.label_Odkaz.Size = new System.Drawing.Size(88, 16);
            this.label_Odkaz.TabIndex = 25;
            this.label_Odkaz.Text = "Cíl:";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(0, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(104, 16);
            this.label3.TabIndex = 23;
            this.label3.Text = "Odkazovaný objekt:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // ComboEx_Odkaz
            // 
            this.ComboEx_Odkaz.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboEx_Odkaz.Location = new System.Drawing.Point(0, 72);
            this.ComboEx_Odkaz.MaxDropDownItems = 40;
            this.ComboEx_Odkaz.Name = "comboEx_Odkaz";
            this.ComboEx_Odkaz.ReadOnly = false;
            this.ComboEx_Odkaz.Size = new System.Drawing.Size(464, 21);
            this.ComboEx_Odkaz.Sorted = true;
            this.ComboEx_Odkaz.TabIndex = 22;
            this.ComboEx_Odkaz.Value = null;
            this.ComboEx_Odkaz.SelectedIndexChanged += new System.EventHandler(this.ComboEx_Odkaz_SelectedIndexChanged);
            // 
            // Button_Vynulovat
            // 
            this.Button_Vynulovat.Location = new System.Drawing.Point(304, 16);
            this.Button_Vynulovat.Name = "button_Vynulovat";
            this.Button_Vynulovat.Size = new System.Drawing.Size(80, 23);
            this.Button_Vynulovat.TabIndex = 27;
            this.Button_Vynulovat.Text = "Vynulovat";
            this.Button_Vynulovat.Click += new System.EventHandler(this.Button_Vynulovat_Click);
            // 
            // Odkaz
            // 
            this.Controls.Add(this.Button_Vynulovat);
            this.Controls.Add(this.checkBox_OpenNewWindow);
            this.Controls.Add(this.textBox_Nazev);
            this.Controls.Add(this.Label_Nazev);
            this.Controls.Add(this.button_OtevriStranku);
            this.Controls.Add(this.comboEx_TypOdkazu);
            this.Controls.Add(this.label_Odkaz);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.ComboEx_Odkaz);
            this.Name = "Odkaz";
            this.Size = new System.Drawing.Size(528, 192);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
