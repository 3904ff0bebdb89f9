/*
 * Edit form for an SMS circle: its name, a read-only grid of the customers in it, and a button
 * that adds a new customer through SmsNovyZakaznik. The base class drives the object through
 * CreateNew, LoadData, CheckData, SaveData and Insert or Update, and objCurrent holds the circle
 * being edited. A circle not yet stored is saved before a customer is added, and the grid is
 * reloaded after a successful add.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ME.Ut;
using ME.WinForm;
using ME.EShop.Common;
using ME.EShop.DataEx;

namespace ME.EShop.Forms
{
	public class SmsOkruh : FormEditBase
    {
	    #region Private Attributes

        private MasterInfo Master { get; }

		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Label label;
		private System.Windows.Forms.TextBox textBox_Nazev;
		private ME.DataGridEx.DataGridView dataGridView_Zakaznici;
        private System.Windows.Forms.Label label_Zakaznici;
        private System.Windows.Forms.Button button_NovyZakaznik;

        #endregion

        /// <summary>
        /// Povinné proměnné Designeru.
        /// </summary>
        private readonly System.ComponentModel.Container components = null;

		#region Konstruktor

        public SmsOkruh(MasterInfo master)
        {
            Master = master;
			InitializeComponent();
		}

        #endregion

        /// <summary>
        /// Returns an unsaved circle bound to the cached data manager; CheckData also uses it as a
        /// scratch object.
        /// </summary>
        public override IDataObjectBase CreateNew()
        {
            return new ME.EShop.DataEx.SmsOkruh(Master.DataManagerCached);
        }



        public override void LoadData(IDataObjectBase obj)
        {
            ME.EShop.DataEx.SmsOkruh okruh = obj as ME.EShop.DataEx.SmsOkruh;
            Set(textBox_Nazev, okruh.Nazev);

            LoadDataGrid();
        }


        /// <summary>
        /// Reads objCurrent, so the same method serves both the initial load and the refresh after
        /// a customer is added.
        /// </summary>
        private void LoadDataGrid()
        {
            ME.EShop.DataEx.SmsOkruh okruh = objCurrent as ME.EShop.DataEx.SmsOkruh;

            DataEx.SmsZakaznik.FillDataGrid(okruh.SmsZakaznici, this.dataGridView_Zakaznici);
        }


        public override void SaveData(IDataObjectBase obj, bool bJustChecking)
        {
            ME.EShop.DataEx.SmsOkruh okruh = obj as ME.EShop.DataEx.SmsOkruh;

            // The name goes through GetTrim; CheckData rejects it only when the result is null.
            okruh.Nazev = GetTrim(textBox_Nazev);
        }


        protected override void CheckData(bool bIsCanceling)
        {
            if (bIsCanceling) return;

            // A scratch circle is filled instead of the edited one, so validation never changes
            // objCurrent.
            ME.EShop.DataEx.SmsOkruh okruh = CreateNew() as ME.EShop.DataEx.SmsOkruh;

            this.SaveData(okruh, true/* just check */ );

            // Focus moves to the name box before the throw, so after the message the cursor sits
            // where the name is typed.
            if (okruh.Nazev == null)
            {
                this.textBox_Nazev.Focus();
                throw new FentaNex.Sys.ExceptionMessage("Nastavte název");
            }
        }

        protected override void Insert(IDataObjectBase objData)
        {
            objData.Insert();
        }

        protected override void Update(IDataObjectBase objData)
        {
            // The list's Nová adds an unsaved row and opens it here: that one is inserted.
            if (objData.ID <= 0) objData.Insert(); else objData.Update();
        }


	    protected override void DisposeMainMenu()
	    {
	        mainMenu1.Dispose();
	    }


        /// <summary>
        /// Uvolněte všechny používané prostředky.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Metoda vyžadovaná pro podporu Designeru - neupravovat
		/// obsah této metody v editoru kódu.
		/// </summary>
		private void InitializeComponent()
		{
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.label = new System.Windows.Forms.Label();
            this.textBox_Nazev = new System.Windows.Forms.TextBox();
            this.dataGridView_Zakaznici = new ME.DataGridEx.DataGridView();
            this.label_Zakaznici = new System.Windows.Forms.Label();
            this.button_NovyZakaznik = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Zakaznici)).BeginInit();
            this.SuspendLayout();
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(376, 416);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(72, 23);
            this.button_OK.TabIndex = 4;
            this.button_OK.Text = "OK";
            this.button_OK.Click += new System.EventHandler(this.Button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Location = new System.Drawing.Point(464, 416);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(72, 23);
            this.button_Cancel.TabIndex = 4;
            this.button_Cancel.Text = "Storno";
            this.button_Cancel.Click += new System.EventHandler(this.Button_Cancel_Click);
            // 
            // label
            // 
            this.label.Location = new System.Drawing.Point(24, 16);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(136, 16);
            this.label.TabIndex = 5;
            this.label.Text = "Název okruhu:";
            // 
            // textBox_Nazev
            // 
            this.textBox_Nazev.Location = new System.Drawing.Point(24, 32);
            this.textBox_Nazev.Name = "textBox_Nazev";
            this.textBox_Nazev.Size = new System.Drawing.Size(520, 20);
            this.textBox_Nazev.TabIndex = 6;
            this.textBox_Nazev.Text = "";
            // 
            // dataGridView_Zakaznici
            // 
            this.dataGridView_Zakaznici.CaptionVisible = false;
            this.dataGridView_Zakaznici.DataMember = "";
            this.dataGridView_Zakaznici.HasRowNames = false;
            this.dataGridView_Zakaznici.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGridView_Zakaznici.Location = new System.Drawing.Point(24, 88);
            this.dataGridView_Zakaznici.Name = "dataGridView_Zakaznici";
            this.dataGridView_Zakaznici.ReadOnly = true;
            this.dataGridView_Zakaznici.Size = new System.Drawing.Size(520, 304);
            this.dataGridView_Zakaznici.Sort = "";
            this.dataGridView_Zakaznici.TabIndex = 85;
            // 
            // label_Zakaznici
            // 
            this.label_Zakaznici.Location = new System.Drawing.Point(24, 72);
            this.label_Zakaznici.Name = "label_Zakaznici";
            this.label_Zakaznici.Size = new System.Drawing.Size(136, 16);
            this.label_Zakaznici.TabIndex = 86;
            this.label_Zakaznici.Text = "Přihlášení zákazníci:";
            // 
            // button_NovyZakaznik
            // 
            this.button_NovyZakaznik.Location = new System.Drawing.Point(32, 408);
            this.button_NovyZakaznik.Name = "button_NovyZakaznik";
            this.button_NovyZakaznik.Size = new System.Drawing.Size(96, 23);
            this.button_NovyZakaznik.TabIndex = 87;
            this.button_NovyZakaznik.Text = "Nový zákazník";
            this.button_NovyZakaznik.Click += new System.EventHandler(this.Button_NovyZakaznik_Click);
            // 
            // SmsOkruh
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(570, 456);
            this.Controls.Add(this.button_NovyZakaznik);
            this.Controls.Add(this.label_Zakaznici);
            this.Controls.Add(this.dataGridView_Zakaznici);
            this.Controls.Add(this.textBox_Nazev);
            this.Controls.Add(this.label);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.Menu = this.mainMenu1;
            this.Name = "SmsOkruh";
            this.Text = "Okruh pro rozesílání SMS";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Zakaznici)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

		protected override void UpdateControls()
		{
		    try
		    {
		        WarnIfEmpty(textBox_Nazev);
		    }
		    catch(Exception ex)
		    {
		        ME.Ut.Message.Error(ex);
		    }
		}

        #region Event Handlers

        private void Button_OK_Click(object sender, EventArgs e)
		{
            ManageOKClick();
		}

		private void Button_Cancel_Click(object sender, EventArgs e)
        {
            ManageCancelClick();
		}

        private void MenuItem_PoslatHromadnouSMS_Click(object sender, EventArgs e)
        {

        }

        private void Button_NovyZakaznik_Click(object sender, EventArgs e)
        {
            // The wait cursor covers the save, the modal dialog and the grid reload.
            using (new FentaNex.Windows.Forms.CursorWait(this))
            {
                using (SmsNovyZakaznik form = new SmsNovyZakaznik(Master))
                {
                    ME.EShop.DataEx.SmsOkruh okruh = this.objCurrent as ME.EShop.DataEx.SmsOkruh;
                    // A new circle is saved first: the customer joins it by its ID.
                    if (okruh.ID <= 0) { try { SaveDialog(); } catch (Exception ex) { ME.Ut.Message.Error(ex); return; } }

                    // Only a true result, meaning the customer was inserted and joined, reloads
                    // the grid.
                    if (form.ShowNewZakaznik(okruh))
                    {
                        LoadDataGrid();
                    }
                }
            }
        }


        #endregion Event Handlers

    }
}
