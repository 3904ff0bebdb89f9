/*
 * Edits one hotel room through a HotelPokojShell wrapper over the cached data manager. ShowEdit
 * and ShowNew build the shell, LoadData fills the spinners, room-type combo, image, description
 * and the price and feature grids, and SaveData copies them back. The base and seasonal price
 * grids are laid out for the current bed and extra-bed counts, so each count change first reads
 * the typed prices back with the old counts and then rebuilds the grids with the new ones.
 * nLuzekLast and nPristylekLast hold the counts the grids were built for, and bNoSuck stops that
 * read-back while LoadData sets the controls.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using ME.WinForm;
using ME.DataGridEx;
using ME.EShop.Data;
using ME.EShop.Common;
using ME.EShop.DataEx;
using ME.EShop.UserControl;
using ME.EShopCore;

namespace ME.EShop.FormsOld
{
    public class HotelPokoj : FormExShell
    {
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private WinForm.ComboEx comboEx_TypPokoje;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage_Zakladni;
        private System.Windows.Forms.TabPage tabPage_Ceny;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        /// <summary>
        /// The seasonal grid shows one row per seasonal price shell; its selected row is what the
        /// Smazat button removes.
        /// </summary>
        private ME.DataGridEx.DataGridView dataGridView_SezonniCeny;
        private System.Windows.Forms.NumericUpDown numericUpDown_CisloPokoje;
        private System.Windows.Forms.NumericUpDown numericUpDown_PocetLuzek;
        private System.Windows.Forms.NumericUpDown numericUpDown_PocetPristylek;
        private ME.EShop.UserControl.ImagePanel imagePanel;
        private System.Windows.Forms.TextBox textBox_Popis;
        /// <summary>
        /// The base price grid is filled from a one-element array holding the shell's
        /// ZakladniCenaShell.
        /// </summary>
        private ME.DataGridEx.DataGridView dataGridView_ZakladniCena;
        private System.Windows.Forms.TabPage tabPage_Vlastnosti;
        private System.Windows.Forms.Label label9;
        private ME.DataGridEx.DataGridView dataGridView_Vlastnosti;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem menuItem_Jazyk;
        private System.Windows.Forms.Button button_SezonniCena_Nova;
        private System.Windows.Forms.Button button_SezonniCena_Smazat;
		
        /// <summary>
        /// The shell being edited. It is null if shellCurrent is some other type.
        /// </summary>
        private HotelPokojShell Shell { get { return shellCurrent as HotelPokojShell; } }

        /// <summary>
        /// Bed and extra-bed counts the price grid columns were last built for. They stay 0 until
        /// the first LoadDataGrids.
        /// </summary>
        private int nLuzekLast = 0;
        private int nPristylekLast = 0;
        /// <summary>
        /// True only inside LoadData, while the controls are being set from the shell.
        /// </summary>
        private bool bNoSuck = false;

        private readonly System.ComponentModel.Container components = null;
		
		
        /// <summary>
        /// master is stored before InitializeComponent so it is set before any control event
        /// handler that uses it can run.
        /// </summary>
        public HotelPokoj(MasterInfo master) : base()
        {
            this.master = master;

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Runs after InitializeComponent because mainMenu1 and menuItem_Jazyk are only created
            // there.
            Intitalize(master, mainMenu1, menuItem_Jazyk);
        }

        /// <summary>
        /// An obj that is not a DataEx.HotelPokoj becomes null through the cast, so the form then
        /// opens like ShowNew. objInfo is not used.
        /// </summary>
        public override DialogResult ShowEdit(object obj, object objInfo)
        {
            return ShowEdit(obj as ME.EShop.DataEx.HotelPokoj);
        }

        /// <summary>
        /// Nový pokoj: prázdný shell (ID 0), OK ho vloží.
        /// </summary>
        public override bool ShowNew(object objInfo)
        {
            // Returns true only when the dialog closes with OK.
            return ShowEdit(null) == DialogResult.OK;
        }


        /// <summary>
        /// Wraps the room in a new shell over the cached data manager, so the form edits the shell
        /// and not the room directly.
        /// </summary>
        public DialogResult ShowEdit(EShop.DataEx.HotelPokoj pokoj)
        {
            // A new shell is made on every call, so edits stay in the shell until the base form
            // saves it.
            HotelPokojShell shell = new HotelPokojShell(master.DataManagerCached, pokoj);
            return ShowEdit(shell, false);
        }




        #region Funkce *ABSTRACT*

        public override void LoadData()
        {
            // While this flag is set, SuckDataGrids does nothing. Setting the spinners below
            // raises ValueChanged, which would otherwise read the price grids back into the shell
            // before they have been filled for this room.
            bNoSuck = true;
            // The combo offers every cached room type plus a "-- nenastaveno --" entry for a room
            // with no type; CheckData later refuses an empty choice.
            HotelTypPokoje[] typyPokoje = master.DataManagerCached.SelectAll<HotelTypPokoje>().ToArray();
            SetCombo(comboEx_TypPokoje, typyPokoje, Shell.TypPokoje, "-- nenastaveno --");
            SetSure(numericUpDown_CisloPokoje, Shell.CisloPokoje);
            SetSure(numericUpDown_PocetLuzek, Shell.PocetLuzek);
            SetSure(numericUpDown_PocetPristylek, Shell.PocetPristylek);

            // The panel is bound to master and this form before its image is assigned.
            imagePanel.Set(master, this);
            imagePanel.Image = Shell.Fotografie;
            // Cleared before LoadDataGrids so later spinner changes read the grids back again.
            bNoSuck = false;

            LoadDataGrids();
            LoadVlastnosti();
        }


        protected override void LoadDataLangSpec(Language lang)
        {
            // The description is the only language-specific field. SaveDataLangSpec writes it back
            // through GetTrim.
            Set(textBox_Popis, Shell.PopisLang);
        }


        /// <summary>
        /// Rebuilds the base price grid and the seasonal price grid for the current counts, which
        /// range from 1 to 4 beds and 0 to 2 extra beds.
        /// </summary>
        private void LoadDataGrids()
        {
            // The spinners hold whole numbers, so the decimal-to-int cast loses nothing.
            int nLuzek = (int)numericUpDown_PocetLuzek.Value;
            int nPristylek = (int)numericUpDown_PocetPristylek.Value;

            // zakladni cena
            HotelCenaPokojeShell.FillDataGrid(new HotelCenaPokojeShell[] { Shell.ZakladniCenaShell }, 
                nLuzek, nPristylek, false,
                dataGridView_ZakladniCena);
		
            // The seasonal grid uses the same counts; the bool passed is true here and false for
            // the base grid.
            LoadDataGridSezonniCeny();

            // The grid columns were built for these counts, so SuckDataGrids must read them back
            // with the same counts; updating this after the fill keeps the two in step.
            nLuzekLast = nLuzek;
            nPristylekLast = nPristylek;
        }



        /// <summary>
        /// Redraws only the seasonal grid, for example after a season is added or removed;
        /// nLuzekLast and nPristylekLast are left alone because the column layout does not change.
        /// </summary>
        private void LoadDataGridSezonniCeny()
        {
            int nLuzek = (int)numericUpDown_PocetLuzek.Value;
            int nPristylek = (int)numericUpDown_PocetPristylek.Value;

            HotelCenaPokojeShell.FillDataGrid(Shell.SezonniCenyShell, 
                nLuzek, nPristylek, true,
                dataGridView_SezonniCeny);
        }
    

        private void LoadVlastnosti()
        {
            // One selection row per feature, as built by the shell, shown in the features grid.
            HotelVlastnostSelection[] sel = Shell.GetVlastnostiSel();
            HotelVlastnostSelection.FillDataGridView(dataGridView_Vlastnosti, sel);
        }


        private void SaveVlastnosti()
        {
            // Every row of the features grid is read back and handed to the shell in one call.
            HotelVlastnostSelection[] sel = dataGridView_Vlastnosti.GetAllObjects() as HotelVlastnostSelection[];
            Shell.UpdateVlastnostiSel(sel);
        }


        /// <summary>
        /// Copies prices typed into both grids back into the price shells and marks them dirty. It
        /// does nothing while LoadData is setting up the controls.
        /// </summary>
        private void SuckDataGrids()
        {
            if (bNoSuck)
                return ;

            // Reads with the previous bed and extra-bed counts, not the current ones, because the
            // grids still hold the columns laid out for those counts when a spinner has just
            // changed.
            HotelCenaPokojeShell.SuckDataGrid(new HotelCenaPokojeShell[] { Shell.ZakladniCenaShell }, 
                nLuzekLast, nPristylekLast, false,
                dataGridView_ZakladniCena);

            // The seasonal shells are read with the same stale counts as the base price, so both
            // grids stay consistent.
            HotelCenaPokojeShell.SuckDataGrid(Shell.SezonniCenyShell, 
                nLuzekLast, nPristylekLast, true,
                dataGridView_SezonniCeny);
        }



        /// <summary>
        /// Copies the controls into the shell. The price grids are read after the counts are
        /// stored, and the features are saved last.
        /// </summary>
        public override void SaveData()
        {
            // Counts are stored before SuckDataGrids, but the grids are read with nLuzekLast and
            // nPristylekLast, which match the last layout drawn.
            Shell.TypPokoje = comboEx_TypPokoje.Value as HotelTypPokoje;
            Shell.CisloPokoje = GetInt(numericUpDown_CisloPokoje);
            Shell.PocetLuzek = GetInt(numericUpDown_PocetLuzek);
            Shell.PocetPristylek = GetInt(numericUpDown_PocetPristylek);
            Shell.Fotografie = imagePanel.Image;

            // cena pokoje - posbirame data, ktera uz jsou v datagridu a namarkujeme jako dirty
            SuckDataGrids();

            // vlastnosti
            SaveVlastnosti();
        }



        protected override void SaveDataLangSpec(Language lang)
        {
            Shell.PopisLang = GetTrim(textBox_Popis);
        }


        /// <summary>
        /// Focuses the offending control before throwing, so the message points the user at the
        /// field to fix.
        /// </summary>
        protected override void CheckData()
        {
            try
            {
                // The spinner minimum is 0 and the maximum is 10000, so zero is the only value
                // refused here.
                if (numericUpDown_CisloPokoje.Value <= 0)
                {
                    numericUpDown_CisloPokoje.Focus();
                    throw new FentaNex.Sys.ExceptionMessage("Nastavte číslo pokoje");
                }
			
                // The uniqueness check runs for every room; finding the edited room itself is not
                // a clash. A room whose number another room in the database already has is refused.
                {
                    // Example: editing room ID 5 whose number is 12, the lookup finds room 5
                    // itself and passes. A new room (ID 0) with number 12 fails because room 5
                    // already has it.
                    int nCisloPokoje = (int)numericUpDown_CisloPokoje.Value;
                    ME.EShop.DataEx.HotelPokoj hotelPokoj = ME.EShop.DataEx.HotelPokoj.FindByCisloPokoje(nCisloPokoje, master.DataManagerCached);

                    if (hotelPokoj != null && (Shell.ID == 0 || hotelPokoj.ID != Shell.ID))
                        throw new FentaNex.Sys.ExceptionMessage("Pokoj čísla " + nCisloPokoje.ToString() + " už v databázi existuje");
                }

                // Unlike the uniqueness check, this and the room-number check focus the control
                // before throwing.
                if (comboEx_TypPokoje.Value == null)
                {
                    comboEx_TypPokoje.Focus();
                    throw new FentaNex.Sys.ExceptionMessage("Nastavte typ pokoje");
                }
			
            }
            catch (Exception)
            {
                throw;
            }
        }


        protected override void DisposeMainMenu()
        {
            mainMenu1.Dispose();
        }

        #endregion




        #region Windows Form Designer code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem_Jazyk = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.textBox_Popis = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.comboEx_TypPokoje = new ME.WinForm.ComboEx();
            this.label3 = new System.Windows.Forms.Label();
            this.numericUpDown_CisloPokoje = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_PocetLuzek = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.numericUpDown_PocetPristylek = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.imagePanel = new ME.EShop.UserControl.ImagePanel();
            this.label6 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage_Zakladni = new System.Windows.Forms.TabPage();
            this.tabPage_Ceny = new System.Windows.Forms.TabPage();
            this.button_SezonniCena_Smazat = new System.Windows.Forms.Button();
            this.button_SezonniCena_Nova = new System.Windows.Forms.Button();
            this.dataGridView_SezonniCeny = new ME.DataGridEx.DataGridView();
            this.label8 = new System.Windows.Forms.Label();
            this.dataGridView_ZakladniCena = new ME.DataGridEx.DataGridView();
            this.label7 = new System.Windows.Forms.Label();
            this.tabPage_Vlastnosti = new System.Windows.Forms.TabPage();
            this.label9 = new System.Windows.Forms.Label();
            this.dataGridView_Vlastnosti = new ME.DataGridEx.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CisloPokoje)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_PocetLuzek)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_PocetPristylek)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage_Zakladni.SuspendLayout();
            this.tabPage_Ceny.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_SezonniCeny)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_ZakladniCena)).BeginInit();
            this.tabPage_Vlastnosti.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Vlastnosti)).BeginInit();
            this.SuspendLayout();
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(328, 448);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(72, 23);
            this.button_OK.TabIndex = 9;
            this.button_OK.Text = "OK";
            this.button_OK.Click += new System.EventHandler(this.Button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Location = new System.Drawing.Point(416, 448);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(72, 23);
            this.button_Cancel.TabIndex = 10;
            this.button_Cancel.Text = "Storno";
            this.button_Cancel.Click += new System.EventHandler(this.Button_Cancel_Click);
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
															this.menuItem_Jazyk});
            // 
            // menuItem_Jazyk
            // 
            this.menuItem_Jazyk.Index = 0;
            this.menuItem_Jazyk.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																this.menuItem2});
            this.menuItem_Jazyk.Text = "Jazyk";
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 0;
            this.menuItem2.Text = "česky";
            // 
            // textBox_Popis
            // 
            this.textBox_Popis.Location = new System.Drawing.Point(240, 104);
            this.textBox_Popis.Multiline = true;
            this.textBox_Popis.Name = "textBox_Popis";
            this.textBox_Popis.Size = new System.Drawing.Size(320, 264);
            this.textBox_Popis.TabIndex = 6;
            this.textBox_Popis.Text = "";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(240, 88);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 16);
            this.label1.TabIndex = 10;
            this.label1.Text = "Popis:";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(104, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 16);
            this.label2.TabIndex = 11;
            this.label2.Text = "Typ pokoje:";
            // 
            // comboEx_TypPokoje
            // 
            this.comboEx_TypPokoje.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboEx_TypPokoje.Location = new System.Drawing.Point(104, 32);
            this.comboEx_TypPokoje.MaxDropDownItems = 40;
            this.comboEx_TypPokoje.Name = "comboEx_TypPokoje";
            this.comboEx_TypPokoje.ReadOnly = false;
            this.comboEx_TypPokoje.Size = new System.Drawing.Size(200, 21);
            this.comboEx_TypPokoje.TabIndex = 2;
            this.comboEx_TypPokoje.Value = null;
            this.comboEx_TypPokoje.ValueName = "";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(24, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 16);
            this.label3.TabIndex = 15;
            this.label3.Text = "Číslo pokoje:";
            // 
            // numericUpDown_CisloPokoje
            // 
            this.numericUpDown_CisloPokoje.Location = new System.Drawing.Point(24, 32);
            this.numericUpDown_CisloPokoje.Maximum = new System.Decimal(new int[] {
																			10000,
																			0,
																			0,
																			0});
            this.numericUpDown_CisloPokoje.Name = "numericUpDown_CisloPokoje";
            this.numericUpDown_CisloPokoje.Size = new System.Drawing.Size(64, 20);
            this.numericUpDown_CisloPokoje.TabIndex = 1;
            this.numericUpDown_CisloPokoje.ValueChanged += new System.EventHandler(this.NumericUpDown_CisloPokoje_ValueChanged);
            // 
            // numericUpDown_PocetLuzek
            // 
            this.numericUpDown_PocetLuzek.Location = new System.Drawing.Point(328, 32);
            this.numericUpDown_PocetLuzek.Maximum = new System.Decimal(new int[] {
																			4,
																			0,
																			0,
																			0});
            this.numericUpDown_PocetLuzek.Minimum = new System.Decimal(new int[] {
																			1,
																			0,
																			0,
																			0});
            this.numericUpDown_PocetLuzek.Name = "numericUpDown_PocetLuzek";
            this.numericUpDown_PocetLuzek.Size = new System.Drawing.Size(64, 20);
            this.numericUpDown_PocetLuzek.TabIndex = 3;
            this.numericUpDown_PocetLuzek.Value = new System.Decimal(new int[] {
																	  1,
																	  0,
																	  0,
																	  0});
            this.numericUpDown_PocetLuzek.ValueChanged += new System.EventHandler(this.NumericUpDown_PocetLuzek_ValueChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(328, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 16);
            this.label4.TabIndex = 17;
            this.label4.Text = "Počet lůžek:";
            // 
            // numericUpDown_PocetPristylek
            // 
            this.numericUpDown_PocetPristylek.Location = new System.Drawing.Point(416, 32);
            this.numericUpDown_PocetPristylek.Maximum = new System.Decimal(new int[] {
																			 2,
																			 0,
																			 0,
																			 0});
            this.numericUpDown_PocetPristylek.Name = "numericUpDown_PocetPristylek";
            this.numericUpDown_PocetPristylek.Size = new System.Drawing.Size(64, 20);
            this.numericUpDown_PocetPristylek.TabIndex = 4;
            this.numericUpDown_PocetPristylek.Value = new System.Decimal(new int[] {
																	   2,
																	   0,
																	   0,
																	   0});
            this.numericUpDown_PocetPristylek.ValueChanged += new System.EventHandler(this.NumericUpDown_PocetPristylek_ValueChanged);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(416, 16);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 16);
            this.label5.TabIndex = 19;
            this.label5.Text = "Počet přistýlek:";
            // 
            // imagePanel
            // 
            this.imagePanel.Image = null;
            this.imagePanel.Location = new System.Drawing.Point(24, 104);
            this.imagePanel.Name = "imagePanel";
            this.imagePanel.Size = new System.Drawing.Size(192, 184);
            this.imagePanel.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(24, 88);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(100, 16);
            this.label6.TabIndex = 22;
            this.label6.Text = "Obrázek:";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage_Zakladni);
            this.tabControl1.Controls.Add(this.tabPage_Ceny);
            this.tabControl1.Controls.Add(this.tabPage_Vlastnosti);
            this.tabControl1.Location = new System.Drawing.Point(8, 8);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(592, 416);
            this.tabControl1.TabIndex = 23;
            // 
            // tabPage_Zakladni
            // 
            this.tabPage_Zakladni.Controls.Add(this.label2);
            this.tabPage_Zakladni.Controls.Add(this.imagePanel);
            this.tabPage_Zakladni.Controls.Add(this.label1);
            this.tabPage_Zakladni.Controls.Add(this.numericUpDown_PocetLuzek);
            this.tabPage_Zakladni.Controls.Add(this.numericUpDown_CisloPokoje);
            this.tabPage_Zakladni.Controls.Add(this.numericUpDown_PocetPristylek);
            this.tabPage_Zakladni.Controls.Add(this.label6);
            this.tabPage_Zakladni.Controls.Add(this.textBox_Popis);
            this.tabPage_Zakladni.Controls.Add(this.comboEx_TypPokoje);
            this.tabPage_Zakladni.Controls.Add(this.label5);
            this.tabPage_Zakladni.Controls.Add(this.label3);
            this.tabPage_Zakladni.Controls.Add(this.label4);
            this.tabPage_Zakladni.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Zakladni.Name = "tabPage_Zakladni";
            this.tabPage_Zakladni.Size = new System.Drawing.Size(584, 390);
            this.tabPage_Zakladni.TabIndex = 0;
            this.tabPage_Zakladni.Text = "Základní";
            // 
            // tabPage_Ceny
            // 
            this.tabPage_Ceny.Controls.Add(this.button_SezonniCena_Smazat);
            this.tabPage_Ceny.Controls.Add(this.button_SezonniCena_Nova);
            this.tabPage_Ceny.Controls.Add(this.dataGridView_SezonniCeny);
            this.tabPage_Ceny.Controls.Add(this.label8);
            this.tabPage_Ceny.Controls.Add(this.dataGridView_ZakladniCena);
            this.tabPage_Ceny.Controls.Add(this.label7);
            this.tabPage_Ceny.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Ceny.Name = "tabPage_Ceny";
            this.tabPage_Ceny.Size = new System.Drawing.Size(584, 390);
            this.tabPage_Ceny.TabIndex = 1;
            this.tabPage_Ceny.Text = "Ceny";
            // 
            // button_SezonniCena_Smazat
            // 
            this.button_SezonniCena_Smazat.Location = new System.Drawing.Point(144, 344);
            this.button_SezonniCena_Smazat.Name = "button_SezonniCena_Smazat";
            this.button_SezonniCena_Smazat.Size = new System.Drawing.Size(73, 23);
            this.button_SezonniCena_Smazat.TabIndex = 23;
            this.button_SezonniCena_Smazat.Text = "Smazat";
            this.button_SezonniCena_Smazat.Click += new System.EventHandler(this.Button_SezonniCena_Smazat_Click);
            // 
            // button_SezonniCena_Nova
            // 
            this.button_SezonniCena_Nova.Location = new System.Drawing.Point(40, 344);
            this.button_SezonniCena_Nova.Name = "button_SezonniCena_Nova";
            this.button_SezonniCena_Nova.Size = new System.Drawing.Size(72, 23);
            this.button_SezonniCena_Nova.TabIndex = 22;
            this.button_SezonniCena_Nova.Text = "Nová";
            this.button_SezonniCena_Nova.Click += new System.EventHandler(this.Button_SezonniCena_Nova_Click);
            // 
            // dataGridView_SezonniCeny
            // 
            this.dataGridView_SezonniCeny.CaptionVisible = false;
            this.dataGridView_SezonniCeny.DataMember = "";
            this.dataGridView_SezonniCeny.HasRowNames = false;
            this.dataGridView_SezonniCeny.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGridView_SezonniCeny.Location = new System.Drawing.Point(24, 144);
            this.dataGridView_SezonniCeny.Name = "dataGridView_SezonniCeny";
            this.dataGridView_SezonniCeny.ReadOnly = true;
            this.dataGridView_SezonniCeny.Size = new System.Drawing.Size(536, 184);
            this.dataGridView_SezonniCeny.Sort = "";
            this.dataGridView_SezonniCeny.TabIndex = 8;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(24, 128);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(100, 16);
            this.label8.TabIndex = 21;
            this.label8.Text = "Sezonní ceny:";
            // 
            // dataGridView_ZakladniCena
            // 
            this.dataGridView_ZakladniCena.CaptionVisible = false;
            this.dataGridView_ZakladniCena.DataMember = "";
            this.dataGridView_ZakladniCena.HasRowNames = false;
            this.dataGridView_ZakladniCena.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGridView_ZakladniCena.Location = new System.Drawing.Point(24, 40);
            this.dataGridView_ZakladniCena.Name = "dataGridView_ZakladniCena";
            this.dataGridView_ZakladniCena.ReadOnly = true;
            this.dataGridView_ZakladniCena.Size = new System.Drawing.Size(536, 56);
            this.dataGridView_ZakladniCena.Sort = "";
            this.dataGridView_ZakladniCena.TabIndex = 7;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(24, 24);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(100, 16);
            this.label7.TabIndex = 0;
            this.label7.Text = "Základní cena:";
            // 
            // tabPage_Vlastnosti
            // 
            this.tabPage_Vlastnosti.Controls.Add(this.label9);
            this.tabPage_Vlastnosti.Controls.Add(this.dataGridView_Vlastnosti);
            this.tabPage_Vlastnosti.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Vlastnosti.Name = "tabPage_Vlastnosti";
            this.tabPage_Vlastnosti.Size = new System.Drawing.Size(584, 390);
            this.tabPage_Vlastnosti.TabIndex = 2;
            this.tabPage_Vlastnosti.Text = "Vlastnosti";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(24, 24);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(100, 16);
            this.label9.TabIndex = 9;
            this.label9.Text = "Vlastnosti pokoje:";
            // 
            // dataGridView_Vlastnosti
            // 
            this.dataGridView_Vlastnosti.CaptionVisible = false;
            this.dataGridView_Vlastnosti.DataMember = "";
            this.dataGridView_Vlastnosti.HasRowNames = false;
            this.dataGridView_Vlastnosti.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGridView_Vlastnosti.Location = new System.Drawing.Point(24, 40);
            this.dataGridView_Vlastnosti.Name = "dataGridView_Vlastnosti";
            this.dataGridView_Vlastnosti.ReadOnly = true;
            this.dataGridView_Vlastnosti.Size = new System.Drawing.Size(536, 328);
            this.dataGridView_Vlastnosti.Sort = "";
            this.dataGridView_Vlastnosti.TabIndex = 8;
            // 
            // HotelPokoj
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(626, 488);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.Menu = this.mainMenu1;
            this.Name = "HotelPokoj";
            this.Text = "HotelPokoj";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CisloPokoje)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_PocetLuzek)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_PocetPristylek)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage_Zakladni.ResumeLayout(false);
            this.tabPage_Ceny.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_SezonniCeny)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_ZakladniCena)).EndInit();
            this.tabPage_Vlastnosti.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Vlastnosti)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion


        protected override void UpdateControls()
        {
            try
            {
                // The window title follows the room number, so it is refreshed each time the
                // number changes.
                this.Text = "Pokoj č. " + GetInt(numericUpDown_CisloPokoje).ToString();

                // The room type and room number get an empty-field warning whenever the controls
                // are refreshed.
                WarnIfEmpty(comboEx_TypPokoje);
                WarnIfEmpty(numericUpDown_CisloPokoje);
            }
            catch (System.Exception ex)
            {
                ME.Ut.Message.Error(ex);
            }
        }

        private void UpdateCeny()
        {
            try
            {
                // posbirame data, ktera uz jsou v datagridu a namarkujeme jako dirty
                SuckDataGrids();
                // LoadDataGrids runs even while bNoSuck is set. A spinner change during LoadData
                // therefore still rebuilds both grids from the shell, only without reading them
                // back first. Example: beds go from 2 to 3, the grids are read with 2, rebuilt
                // with 3, and nLuzekLast becomes 3.
                LoadDataGrids();
            }
            catch (System.Exception ex)
            {
                ME.Ut.Message.Error(ex);
            }
        }


        private void Button_OK_Click(object sender, System.EventArgs e)
        {
            ManageOKClick();
        }

        private void Button_Cancel_Click(object sender, System.EventArgs e)
        {
            ManageCancelClick();
        }


        /// <summary>
        /// Both count spinners share UpdateCeny, so a change to either one relays out both price
        /// grids.
        /// </summary>
        private void NumericUpDown_PocetLuzek_ValueChanged(object sender, System.EventArgs e)
        {
            UpdateCeny();
        }

        private void NumericUpDown_PocetPristylek_ValueChanged(object sender, System.EventArgs e)
        {
            UpdateCeny();
        }

        private void NumericUpDown_CisloPokoje_ValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                // UpdateControls has its own catch; this outer one only covers errors raised
                // outside it.
                UpdateControls();
            }
            catch (System.Exception ex)
            {
                ME.Ut.Message.Error(ex);
            }
        }




		
        private void Button_SezonniCena_Nova_Click(object sender, System.EventArgs e)
        {
            // The CursorWait object is disposed when the block ends, whether or not an error was
            // caught.
            using (new FentaNex.Windows.Forms.CursorWait(this))
            {
                try
                {
                    // A season is added to the shell first, then only the seasonal grid is
                    // redrawn; the base grid and the stored counts are not touched.
                    Shell.AddSezonniCena();
                    LoadDataGridSezonniCeny();
                }
                catch (Exception ex)
                {
                    ME.Ut.Message.Error(ex);
                }
            }			
        }

        private void Button_SezonniCena_Smazat_Click(object sender, System.EventArgs e)
        {
            using (new FentaNex.Windows.Forms.CursorWait(this))
            {
                try
                {
                    // Nothing happens when no row is selected, and the user must confirm the
                    // delete before the price is removed.
                    HotelCenaPokojeShell selected = dataGridView_SezonniCeny.SelectedItem as HotelCenaPokojeShell;
                    if (selected != null)
                    {
                        // Answering anything other than yes leaves the shell and the grid as they
                        // are.
                        if (!ME.Ut.Message.WarningYNC_B("Opravdu chcete smazat sezonní cenu?"))
                            return ;
                        // The shell drops the selected seasonal price, and the grid is rebuilt
                        // from the shell so the removed row disappears.
                        Shell.RemoveSezonniCena(selected);
                        LoadDataGridSezonniCeny();
                    }
                }
                catch (Exception ex)
                {
                    ME.Ut.Message.Error(ex);
                }
            }			
        }
    }
}
