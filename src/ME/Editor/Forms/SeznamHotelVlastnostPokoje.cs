/*
 * Lists hotel room features in the order given by HotelVlastnostPokoje.GetAllByPoradi, with the
 * name and order edited directly in the grid. Nová adds a row, Uložit změny writes changed rows
 * with UpdateSmart, and Smazat deletes the selected row. The tool-strip language combo is passed
 * to SeznamProcesor, which ties the name column to the chosen language.
 */
using System.Linq;
using System.Windows.Forms;
using ME.EShop;
using ME.EShop.DataEx;

namespace ME.Editor.Forms
{
    /// <summary>
    /// Seznam vlastností hotelových pokojů (HotelVlastnostPokoje), podle pořadí. Název (v jazyce
    /// zvoleném v liště) a pořadí se upravují přímo v gridu.
    /// </summary>
    public class SeznamHotelVlastnostPokoje : Form, IClosingForm
    {
        private DataGridView dataGrid;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton_Nova;
        private ToolStripButton toolStripButton_UlozitZmeny;
        private ToolStripButton toolStripButton_Smazat;
        private ToolStripComboBox toolStripComboBox_Jazyk;
        private ToolStripContainer toolStripContainer1;

        private MasterInfo Master { get; }
        private DataManagerCached DataSource => Master.DataManagerCached;

        public IClosingForm _caller { get; set; }

        private FentaNex.Windows.Forms.DataGrid.Bridge<HotelVlastnostPokoje> Bridge { get; }
        private SeznamProcesor<HotelVlastnostPokoje> Procesor { get; }

        /// <summary>
        /// Zobrazí seznam jako dialog.
        /// </summary>
        public static void Run(MasterInfo master, IClosingForm caller = null)
        {
            using (var form = new SeznamHotelVlastnostPokoje(master, caller))
            {
                form.Procesor.ShowRun();
            }
        }

        public SeznamHotelVlastnostPokoje(MasterInfo master, IClosingForm caller)
        {
            Master = master;
            _caller = caller;
            InitializeComponent();

            Bridge = new FentaNex.Windows.Forms.DataGrid.Bridge<HotelVlastnostPokoje>(dataGrid);
            Bridge.SetLoad(() => HotelVlastnostPokoje.GetAllByPoradi(DataSource));
            Bridge.SetCreate(() => new HotelVlastnostPokoje(DataSource), toolStripButton_Nova, true);
            Bridge.SetSave(a => a.UpdateSmart(), toolStripButton_UlozitZmeny);
            Bridge.SetDelete(a => a.Delete(), toolStripButton_Smazat);
            // Unlike the room-type list, this name column has a setter, so names are edited in the
            // grid rather than in a dialog.
            Bridge.AddStringColumn("Vlastnost", a => a.NazevLang, (a, v) => a.NazevLang = v, 250);
            // A changed Pořadí moves the feature to a new position only when the list is loaded
            // again through GetAllByPoradi.
            Bridge.AddIntColumn("Pořadí", a => a.Poradi, (a, v) => a.Poradi = v, 60);
            Bridge.SetHookOnFormClosing();

            // The combo is attached in the initializer, once the processor exists and after the
            // Bridge is fully configured.
            Procesor = new SeznamProcesor<HotelVlastnostPokoje>(this, DataSource, Bridge, toolStrip1)
            {
                LanguageCombo = toolStripComboBox_Jazyk
            };
        }

        private void InitializeComponent()
        {
            dataGrid = new DataGridView();
            toolStrip1 = new ToolStrip();
            toolStripButton_Nova = new ToolStripButton();
            toolStripButton_UlozitZmeny = new ToolStripButton();
            toolStripButton_Smazat = new ToolStripButton();
            toolStripComboBox_Jazyk = new ToolStripComboBox();
            toolStripContainer1 = new ToolStripContainer();
            ((System.ComponentModel.ISupportInitialize)dataGrid).BeginInit();
            toolStrip1.SuspendLayout();
            toolStripContainer1.ContentPanel.SuspendLayout();
            toolStripContainer1.TopToolStripPanel.SuspendLayout();
            toolStripContainer1.SuspendLayout();
            SuspendLayout();
            // 
            // dataGrid
            // 
            dataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGrid.Dock = DockStyle.Fill;
            dataGrid.Name = "dataGrid";
            dataGrid.TabIndex = 0;
            // 
            // toolStrip1
            // 
            toolStrip1.Dock = DockStyle.None;
            toolStrip1.Items.AddRange(new ToolStripItem[] { toolStripButton_Nova, toolStripButton_UlozitZmeny, toolStripButton_Smazat, toolStripComboBox_Jazyk });
            toolStrip1.Location = new System.Drawing.Point(3, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.TabIndex = 1;
            // 
            // toolStripButton_Nova
            // 
            toolStripButton_Nova.Name = "toolStripButton_Nova";
            toolStripButton_Nova.Text = "Nová";
            // 
            // toolStripButton_UlozitZmeny
            // 
            toolStripButton_UlozitZmeny.Name = "toolStripButton_UlozitZmeny";
            toolStripButton_UlozitZmeny.Text = "Uložit změny";
            // 
            // toolStripButton_Smazat
            // 
            toolStripButton_Smazat.Name = "toolStripButton_Smazat";
            toolStripButton_Smazat.Text = "Smazat";
            // 
            // toolStripComboBox_Jazyk
            // 
            toolStripComboBox_Jazyk.Name = "toolStripComboBox_Jazyk";
            toolStripComboBox_Jazyk.DropDownStyle = ComboBoxStyle.DropDownList;
            toolStripComboBox_Jazyk.Items.AddRange(new object[] { "česky", "anglicky", "německy" });
            toolStripComboBox_Jazyk.Size = new System.Drawing.Size(120, 25);
            // 
            // toolStripContainer1
            // 
            toolStripContainer1.ContentPanel.Controls.Add(dataGrid);
            toolStripContainer1.Dock = DockStyle.Fill;
            toolStripContainer1.Name = "toolStripContainer1";
            toolStripContainer1.TabIndex = 2;
            toolStripContainer1.TopToolStripPanel.Controls.Add(toolStrip1);
            // 
            // SeznamHotelVlastnostPokoje
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(784, 564);
            Controls.Add(toolStripContainer1);
            Name = "SeznamHotelVlastnostPokoje";
            Text = "Vlastnosti pokojů";
            ((System.ComponentModel.ISupportInitialize)dataGrid).EndInit();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            toolStripContainer1.ContentPanel.ResumeLayout(false);
            toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            toolStripContainer1.TopToolStripPanel.PerformLayout();
            toolStripContainer1.ResumeLayout(false);
            toolStripContainer1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
