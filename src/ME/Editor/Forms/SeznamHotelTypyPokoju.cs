/*
 * Lists hotel room types and edits them in a separate dialog rather than in the grid. The only
 * column shows the name in the language picked in the tool-strip combo. Nová creates an unsaved
 * type. Both new and selected rows go through EditTyp, which wraps the type in a
 * HotelTypPokojeShell and shows the ME.EShop.Forms.HotelTypPokoje editor. Smazat deletes the
 * selected row.
 */
using System.Windows.Forms;
using ME.EShop;
using ME.EShop.DataEx;

namespace ME.Editor.Forms
{
    /// <summary>
    /// Seznam typů hotelových pokojů (HotelTypPokoje). Nový i vybraný typ otevírá editor
    /// ME.EShop.Forms.HotelTypPokoje; název se ukazuje v jazyce zvoleném v liště.
    /// </summary>
    public class SeznamHotelTypyPokoju : Form, IClosingForm
    {
        private DataGridView dataGrid;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton_Nova;
        private ToolStripButton toolStripButton_Otevrit;
        private ToolStripButton toolStripButton_Smazat;
        private ToolStripComboBox toolStripComboBox_Jazyk;
        private ToolStripContainer toolStripContainer1;

        private MasterInfo Master { get; }
        private DataManagerCached DataSource => Master.DataManagerCached;

        public IClosingForm _caller { get; set; }

        /// <summary>
        /// The entity type is written with its full namespace because ME.EShop.Forms also contains
        /// a class named HotelTypPokoje.
        /// </summary>
        private FentaNex.Windows.Forms.DataGrid.Bridge<ME.EShop.DataEx.HotelTypPokoje> Bridge { get; }
        private SeznamProcesor<ME.EShop.DataEx.HotelTypPokoje> Procesor { get; }

        /// <summary>
        /// Zobrazí seznam jako dialog.
        /// </summary>
        public static void Run(MasterInfo master, IClosingForm caller = null)
        {
            using (var form = new SeznamHotelTypyPokoju(master, caller))
            {
                form.Procesor.ShowRun();
            }
        }

        public SeznamHotelTypyPokoju(MasterInfo master, IClosingForm caller)
        {
            Master = master;
            _caller = caller;
            InitializeComponent();

            Bridge = new FentaNex.Windows.Forms.DataGrid.Bridge<ME.EShop.DataEx.HotelTypPokoje>(dataGrid);
            // No ordering is applied, so rows appear in the order SelectAll returns them.
            Bridge.SetLoad(() => DataSource.SelectAll<ME.EShop.DataEx.HotelTypPokoje>());
            Bridge.SetCreate(() => new ME.EShop.DataEx.HotelTypPokoje(DataSource), toolStripButton_Nova);
            Bridge.SetEdit(EditTyp, toolStripButton_Otevrit);
            Bridge.SetDelete(a => a.Delete(), toolStripButton_Smazat);
            Bridge.AddStringColumn("Typ pokoje", a => a.NazevLang, 300);
            Bridge.SetHookOnFormClosing();

            // The tool-strip language combo is handed over in the initializer, right after the
            // processor is constructed.
            Procesor = new SeznamProcesor<ME.EShop.DataEx.HotelTypPokoje>(this, DataSource, Bridge, toolStrip1)
            {
                LanguageCombo = toolStripComboBox_Jazyk
            };
        }

        /// <summary>
        /// Otevře typ ve starém editoru; vrátí uložený typ ze shellu (s jeho ID), Storno vrátí null
        /// (nic se nepřidá ani nezmění).
        /// </summary>
        private ME.EShop.DataEx.HotelTypPokoje EditTyp(ME.EShop.DataEx.HotelTypPokoje typ)
        {
            // The editor is created with the master and is disposed when EditTyp returns, whether
            // the dialog ended with OK or not.
            using (var form = new ME.EShop.Forms.HotelTypPokoje(Master))
            {
                // typ may be the unsaved object created by Nová as well as an existing row.
                var shell = new HotelTypPokojeShell(DataSource, typ);
                return form.ShowEdit(shell, false) == DialogResult.OK ? shell.HotelTypPokoje : null;
            }
        }

        private void InitializeComponent()
        {
            dataGrid = new DataGridView();
            toolStrip1 = new ToolStrip();
            toolStripButton_Nova = new ToolStripButton();
            toolStripButton_Otevrit = new ToolStripButton();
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
            toolStrip1.Items.AddRange(new ToolStripItem[] { toolStripButton_Nova, toolStripButton_Otevrit, toolStripButton_Smazat, toolStripComboBox_Jazyk });
            toolStrip1.Location = new System.Drawing.Point(3, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.TabIndex = 1;
            // 
            // toolStripButton_Nova
            // 
            toolStripButton_Nova.Name = "toolStripButton_Nova";
            toolStripButton_Nova.Text = "Nová";
            // 
            // toolStripButton_Otevrit
            // 
            toolStripButton_Otevrit.Name = "toolStripButton_Otevrit";
            toolStripButton_Otevrit.Text = "Otevřít";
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
            // SeznamHotelTypyPokoju
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(784, 564);
            Controls.Add(toolStripContainer1);
            Name = "SeznamHotelTypyPokoju";
            Text = "Typy pokojů";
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
