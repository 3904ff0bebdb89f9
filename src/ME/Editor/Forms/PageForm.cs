/*
 * Edits a page's name, title, meta description, template and protected-section flag in a modeless
 * window. RunFormModeless makes and initialises a new page when given null, then hands the page to
 * the MasterInfo registry together with a factory for the form and an action that shows it.
 * ShowEditModeless checks write rights, binds the page to the controls through a FormProcesor and
 * shows the form without blocking. The OK and Storno buttons share one click handler that closes
 * the window.
 */
namespace ME.Editor.Forms
{
    using System;
    using System.Linq;
    using ME;
    using ME.EShop.Common;
    using ME.EShop.DataEx;
    using FentaNex.Sys;
    using System.Windows.Forms;

    /// <summary>
    /// Editace stránky (nemodální okno)
    /// </summary>
    public class PageForm : Form, IClosingForm
    {
        private System.ComponentModel.IContainer components = null;
        private Button button_OK;
        private Button button_Cancel;
        private Label label1;
        private TextBox textBox_Nazev;
        private Label label2;
        private TextBox textBox_Title;
        private Label label3;
        private TextBox textBox_MetaDescription;
        private Label label4;
        private ME.WinForm.ComboEx comboEx_Sablona;
        private CheckBox checkBox_JeChranenaSekce;

        /// <summary>
        /// Opens the page in a modeless window, or brings its already open window to the front.
        /// A null page opens the window on a new one.
        /// </summary>
        public static void RunFormModeless(DataManagerCached dataSource, Page page)
        {
            if (page == null)
            {
                page = new Page(dataSource);
                // A new page is initialised before registration, so the form never binds to a page
                // that has not been set up.
                page.InitNew();
            }

            (dataSource.Status.IMasterInfo as EShop.MasterInfo).RegisterModelessForm<PageForm>(page,
                new Func<PageForm>(() => new PageForm(dataSource, null)),
                new Action<PageForm>(a => a.ShowEditModeless(page)));
        }

        private void ShowEditModeless(Page page)
        {
            // Throws before anything is bound or shown, so a user without write rights gets no
            // visible window.
            if (!page.CanWrite()) throw new ExceptionMessage("Nemáte právo provádět tuto operaci");
            this.ProcesorInit(page);
            base.Show();
        }

        public PageForm(IDataManager dataSource, IClosingForm formCaller = null)
        {
            this.DataSource = dataSource;
            this._caller = formCaller;
            this.InitializeComponent();
        }

        private void ProcesorInit(Page page)
        {
            // The title follows the name text box.
            this.Procesor = new FormProcesor<Page>(this, page)
            {
                FceTitleText = () => "Stránka " + this.textBox_Nazev.Text,
                FceUpdateSmart = (k) => k.UpdateSmart()
            };
            this.Procesor.AddItemNotNull(this.textBox_Nazev, "Název", (k) => k.Nazev, (k, v) => k.Nazev = v);
            this.Procesor.AddItem(this.textBox_Title, "Title", (k) => k.Title, (k, v) => k.Title = v);
            this.Procesor.AddItem(this.textBox_MetaDescription, "Meta description", (k) => k.MetaDescription, (k, v) => k.MetaDescription = v);
            // The template list is read once here, at setup.
            this.Procesor.AddComboItem(this.comboEx_Sablona, "Šablona", this.DataSource.SelectAll<Sablona>().ToArray(), (k) => k.Sablona, (k, v) => k.Sablona = v, "(výchozí)");
            // Unlike the other items, this overload takes no caption; the check box shows its own
            // text.
            this.Procesor.AddItem(this.checkBox_JeChranenaSekce, (k) => k.JeChranenaSekce, (k, v) => k.JeChranenaSekce = v);
            this.Procesor.EndInit();
        }

        /// <summary>
        /// A modeless window is not closed by its buttons' DialogResult, so they close it here;
        /// the processor saves on the OK close.
        /// </summary>
        private void button_Click(object sender, EventArgs e)
        {
            // In a modal dialog the buttons' DialogResult already closes the form, so only the
            // modeless case needs an explicit Close.
            if (!base.Modal) base.Close();
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer container only on an explicit dispose, not when called from a
            // finalizer.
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
            this.label1 = new Label();
            this.textBox_Nazev = new TextBox();
            this.label2 = new Label();
            this.textBox_Title = new TextBox();
            this.label3 = new Label();
            this.textBox_MetaDescription = new TextBox();
            this.label4 = new Label();
            this.comboEx_Sablona = new ME.WinForm.ComboEx();
            this.checkBox_JeChranenaSekce = new CheckBox();
            base.SuspendLayout();
            this.label1.Location = new System.Drawing.Point(18, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Název:";
            this.textBox_Nazev.Location = new System.Drawing.Point(18, 32);
            this.textBox_Nazev.Name = "textBox_Nazev";
            this.textBox_Nazev.Size = new System.Drawing.Size(432, 20);
            this.textBox_Nazev.TabIndex = 1;
            this.label2.Location = new System.Drawing.Point(18, 64);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 16);
            this.label2.TabIndex = 2;
            this.label2.Text = "Title:";
            this.textBox_Title.Location = new System.Drawing.Point(18, 80);
            this.textBox_Title.Name = "textBox_Title";
            this.textBox_Title.Size = new System.Drawing.Size(432, 20);
            this.textBox_Title.TabIndex = 3;
            this.label3.Location = new System.Drawing.Point(18, 112);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(120, 16);
            this.label3.TabIndex = 4;
            this.label3.Text = "Meta description:";
            this.textBox_MetaDescription.Location = new System.Drawing.Point(18, 128);
            this.textBox_MetaDescription.Multiline = true;
            this.textBox_MetaDescription.Name = "textBox_MetaDescription";
            this.textBox_MetaDescription.Size = new System.Drawing.Size(432, 48);
            this.textBox_MetaDescription.TabIndex = 5;
            this.label4.Location = new System.Drawing.Point(18, 188);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 16);
            this.label4.TabIndex = 6;
            this.label4.Text = "Šablona:";
            this.comboEx_Sablona.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboEx_Sablona.Location = new System.Drawing.Point(18, 204);
            this.comboEx_Sablona.MaxDropDownItems = 40;
            this.comboEx_Sablona.Name = "comboEx_Sablona";
            this.comboEx_Sablona.ReadOnly = false;
            this.comboEx_Sablona.Size = new System.Drawing.Size(432, 21);
            this.comboEx_Sablona.Sorted = true;
            this.comboEx_Sablona.TabIndex = 7;
            this.comboEx_Sablona.Value = null;
            this.comboEx_Sablona.ValueName = "";
            this.checkBox_JeChranenaSekce.Location = new System.Drawing.Point(18, 236);
            this.checkBox_JeChranenaSekce.Name = "checkBox_JeChranenaSekce";
            this.checkBox_JeChranenaSekce.Size = new System.Drawing.Size(200, 20);
            this.checkBox_JeChranenaSekce.TabIndex = 8;
            this.checkBox_JeChranenaSekce.Text = "Chráněná sekce";
            this.button_OK.DialogResult = DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(272, 272);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(72, 23);
            this.button_OK.TabIndex = 9;
            this.button_OK.Text = "OK";
            this.button_OK.Click += new EventHandler(this.button_Click);
            this.button_Cancel.DialogResult = DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(350, 272);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(72, 23);
            this.button_Cancel.TabIndex = 10;
            this.button_Cancel.Text = "Storno";
            this.button_Cancel.Click += new EventHandler(this.button_Click);
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.button_Cancel;
            base.ClientSize = new System.Drawing.Size(468, 310);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.textBox_Nazev);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.textBox_Title);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.textBox_MetaDescription);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.comboEx_Sablona);
            base.Controls.Add(this.checkBox_JeChranenaSekce);
            base.Controls.Add(this.button_OK);
            base.Controls.Add(this.button_Cancel);
            base.MaximizeBox = false;
            base.Name = "PageForm";
            this.Text = "Stránka";
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private FormProcesor<Page> Procesor { get; set; }

        private IDataManager DataSource { get; }

        public IClosingForm _caller { get; set; }
    }
}
