namespace ME.EShop.UserControl
{
    partial class UrlSeo
    {
        private System.Windows.Forms.TextBox textBox_MetaDescription;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBox_Title;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox_URL;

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
            this.textBox_MetaDescription = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox_URL = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox_Title = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // textBox_MetaDescription
            // 
            this.textBox_MetaDescription.Location = new System.Drawing.Point(0, 112);
            this.textBox_MetaDescription.Multiline = true;
            this.textBox_MetaDescription.Name = "textBox_MetaDescription";
            this.textBox_MetaDescription.Size = new System.Drawing.Size(432, 72);
            this.textBox_MetaDescription.TabIndex = 11;
            this.textBox_MetaDescription.Text = "";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(0, 96);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 16);
            this.label4.TabIndex = 10;
            this.label4.Text = "Meta description:";
            // 
            // textBox_URL
            // 
            this.textBox_URL.Location = new System.Drawing.Point(0, 64);
            this.textBox_URL.Name = "textBox_URL";
            this.textBox_URL.Size = new System.Drawing.Size(432, 20);
            this.textBox_URL.TabIndex = 9;
            this.textBox_URL.Text = "";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(0, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 16);
            this.label3.TabIndex = 8;
            this.label3.Text = "URL:";
            // 
            // textBox_Title
            // 
            this.textBox_Title.Location = new System.Drawing.Point(0, 16);
            this.textBox_Title.Name = "textBox_Title";
            this.textBox_Title.Size = new System.Drawing.Size(432, 20);
            this.textBox_Title.TabIndex = 7;
            this.textBox_Title.Text = "";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 16);
            this.label2.TabIndex = 6;
            this.label2.Text = "Title:";
            // 
            // UrlSeo
            // 
            this.Controls.Add(this.textBox_MetaDescription);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBox_URL);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBox_Title);
            this.Controls.Add(this.label2);
            this.Name = "Adresa";
            this.Size = new System.Drawing.Size(432, 184);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
