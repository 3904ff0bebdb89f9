/*
 * Dialog that edits one menu. The menu name is bound through a FormProcesor, and the items are
 * shown in a grid through a Bridge. RunForm needs a fixed order: ProcesorInit first, because the
 * Bridge's load and create callbacks read Procesor.DataObject, then LoadAll, then ShowDialog. Grid
 * rows are saved or deleted item by item with UpdateSmart and DeleteSmart from the tool strip,
 * apart from the menu name. The Zobrazit button closes with OK and leaves the selected item's URL
 * in ResultUrl, which RunForm returns together with the menu.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ME.EShop;
using ME.EShop.Common;
using ME.EShop.DataEx;
using FentaNex.Windows.Forms;
using Menu = ME.EShop.DataEx.Menu;
using MenuItem = ME.EShop.DataEx.MenuItem;

namespace ME.Editor.Forms
{
    /// <summary>
    /// Editace jednoho menu webu (lišta Menu editoru): název menu a jeho položky (název, cílové URL,
    /// pořadí). Položky se přidávají, mění a mažou v tabulce a ukládají tlačítkem Uložit změny; název
    /// menu uloží OK. Tlačítko Zobrazit na webu zavře okno a vrátí URL vybrané položky.
    /// </summary>
    public class MenuForm : Form, IClosingForm
    {
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private TextBox textBox_Nazev;
        private DataGridView dataGrid;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton_Nova;
        private ToolStripButton toolStripButton_UlozitZmeny;
        private ToolStripButton toolStripButton_Smazat;
        private ToolStripButton toolStripButton_Zobrazit;
        private Button button_OK;
        private Button button_Cancel;

        private IDataManager DataSource { get; }

        /// <summary>
        /// Created in the constructor, but its callbacks only work once Procesor is set.
        /// </summary>
        private FentaNex.Windows.Forms.DataGrid.Bridge<MenuItem> Bridge { get; }

        private FormProcesor<Menu> Procesor { get; set; }

        public IClosingForm _caller { get; set; }

        /// <summary>URL vybrané položky po stisku Zobrazit na webu, jinak null.</summary>
        private string ResultUrl { get; set; }

        /// <summary>
        /// Zobrazí editaci menu. Vrátí menu a URL, na které má editor přejít (null = zůstat).
        /// </summary>
        public static Tuple<Menu, string> RunForm(DataManagerCached dataSource, IClosingForm formCaller, Menu menu)
        {
            using (var form = new MenuForm(dataSource, formCaller))
            {
                form.ProcesorInit(menu);
                form.Bridge.LoadAll();
                form.ShowDialog();
                // The menu object is returned whichever button closed the window; ResultUrl stays
                // null unless Zobrazit was used.
                return Tuple.Create(form.Procesor.DataObject, form.ResultUrl);
            }
        }

        public MenuForm(IDataManager dataSource, IClosingForm formCaller = null)
        {
            this.DataSource = dataSource;
            this._caller = formCaller;
            InitializeComponent();

            this.Bridge = new FentaNex.Windows.Forms.DataGrid.Bridge<MenuItem>(this.dataGrid);
            // The root item is left out of the grid because it serves as the parent of new items
            // (see NewItem), not as a row. The rest are sorted by Poradi.
            Bridge.SetLoad(() => Procesor.DataObject.Items.Where(a => a.ID != Procesor.DataObject.RootItemID).OrderBy(a => a.Poradi));
            Bridge.SetCreate(() => NewItem(), this.toolStripButton_Nova, true);
            Bridge.SetSave(a => a.UpdateSmart(), this.toolStripButton_UlozitZmeny);
            Bridge.SetDelete(a => a.DeleteSmart(), this.toolStripButton_Smazat);
            Bridge.AddStringColumn("Název", a => a.Nazev, (a, v) => a.Nazev = v, 200);
            // The column displays URLSure but writes URL, so the shown text and the stored field
            // are different properties.
            Bridge.AddStringColumn("URL", a => a.URLSure, (a, v) => a.URL = v, 250);
            Bridge.AddIntColumn("Pořadí", a => a.Poradi, (a, v) => a.Poradi = v, 60);
            Bridge.SetHookOnFormClosing();
            this.toolStripButton_Zobrazit.Click += (s, e) => this.TryFun(() =>
            {
                // When no item comes back, nothing happens and the window stays open.
                var a = Bridge.SelectedItem_NotDirty;
                if (a == null) return;
                ResultUrl = a.URLSure;
                // Closes the dialog as OK, the same result the OK button gives.
                this.DialogResult = DialogResult.OK;
                Close();
            });
        }

        private void ProcesorInit(Menu menu)
        {
            this.Procesor = new FormProcesor<Menu>(this, menu)
            {
                FceTitleText = () => "Menu " + this.textBox_Nazev.Text,
                FceUpdateSmart = (k) => k.UpdateSmart()
            };
            this.Procesor.AddItemNotNull(this.textBox_Nazev, "Název", (k) => k.Nazev, (k, v) => k.Nazev = v);
            this.Procesor.EndInit();
        }

        /// <summary>Nová položka patří do menu pod jeho kořen, za poslední položku.</summary>
        private MenuItem NewItem()
        {
            var menu = Procesor.DataObject;
            // Poradi is one more than the highest order among the grid's items. With orders 1, 2
            // and 5 the new item gets 6; with an empty grid DefaultIfEmpty gives 0, so the first
            // item gets 1.
            return new MenuItem(DataSource)
            {
                MenuID = menu.ID,
                ParentItemID = menu.RootItemID,
                Poradi = Bridge.AllDataObjects.Select(a => a.Poradi).DefaultIfEmpty(0).Max() + 1,
            };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            label1 = new Label();
            textBox_Nazev = new TextBox();
            dataGrid = new DataGridView();
            toolStrip1 = new ToolStrip();
            toolStripButton_Nova = new ToolStripButton();
            toolStripButton_UlozitZmeny = new ToolStripButton();
            toolStripButton_Smazat = new ToolStripButton();
            toolStripButton_Zobrazit = new ToolStripButton();
            button_OK = new Button();
            button_Cancel = new Button();
            ((System.ComponentModel.ISupportInitialize)dataGrid).BeginInit();
            toolStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point(12, 12);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(60, 16);
            label1.TabIndex = 0;
            label1.Text = "Název:";
            // 
            // textBox_Nazev
            // 
            textBox_Nazev.Location = new System.Drawing.Point(76, 10);
            textBox_Nazev.Name = "textBox_Nazev";
            textBox_Nazev.Size = new System.Drawing.Size(400, 20);
            textBox_Nazev.TabIndex = 1;
            // 
            // toolStrip1
            // 
            toolStrip1.Dock = DockStyle.None;
            toolStrip1.Items.AddRange(new ToolStripItem[] { toolStripButton_Nova, toolStripButton_UlozitZmeny, toolStripButton_Smazat, toolStripButton_Zobrazit });
            toolStrip1.Location = new System.Drawing.Point(12, 38);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new System.Drawing.Size(412, 25);
            toolStrip1.TabIndex = 2;
            // 
            // toolStripButton_Nova
            // 
            toolStripButton_Nova.Name = "toolStripButton_Nova";
            toolStripButton_Nova.Size = new System.Drawing.Size(55, 22);
            toolStripButton_Nova.Text = "Nová";
            // 
            // toolStripButton_UlozitZmeny
            // 
            toolStripButton_UlozitZmeny.Name = "toolStripButton_UlozitZmeny";
            toolStripButton_UlozitZmeny.Size = new System.Drawing.Size(95, 22);
            toolStripButton_UlozitZmeny.Text = "Uložit změny";
            // 
            // toolStripButton_Smazat
            // 
            toolStripButton_Smazat.Name = "toolStripButton_Smazat";
            toolStripButton_Smazat.Size = new System.Drawing.Size(65, 22);
            toolStripButton_Smazat.Text = "Smazat";
            // 
            // toolStripButton_Zobrazit
            // 
            toolStripButton_Zobrazit.Name = "toolStripButton_Zobrazit";
            toolStripButton_Zobrazit.Size = new System.Drawing.Size(110, 22);
            toolStripButton_Zobrazit.Text = "Zobrazit na webu";
            // 
            // dataGrid
            // 
            dataGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGrid.Location = new System.Drawing.Point(12, 66);
            dataGrid.Name = "dataGrid";
            dataGrid.Size = new System.Drawing.Size(560, 300);
            dataGrid.TabIndex = 3;
            // 
            // button_OK
            // 
            button_OK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            button_OK.DialogResult = DialogResult.OK;
            button_OK.Location = new System.Drawing.Point(422, 376);
            button_OK.Name = "button_OK";
            button_OK.Size = new System.Drawing.Size(72, 23);
            button_OK.TabIndex = 4;
            button_OK.Text = "OK";
            // 
            // button_Cancel
            // 
            button_Cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            button_Cancel.DialogResult = DialogResult.Cancel;
            button_Cancel.Location = new System.Drawing.Point(500, 376);
            button_Cancel.Name = "button_Cancel";
            button_Cancel.Size = new System.Drawing.Size(72, 23);
            button_Cancel.TabIndex = 5;
            button_Cancel.Text = "Storno";
            // 
            // MenuForm
            // 
            AcceptButton = button_OK;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = button_Cancel;
            ClientSize = new System.Drawing.Size(584, 411);
            Controls.Add(label1);
            Controls.Add(textBox_Nazev);
            Controls.Add(toolStrip1);
            Controls.Add(dataGrid);
            Controls.Add(button_OK);
            Controls.Add(button_Cancel);
            Name = "MenuForm";
            Text = "Menu";
            ((System.ComponentModel.ISupportInitialize)dataGrid).EndInit();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
