/*
 * Dialog that adds one SMS customer, identified by a phone number, to a given circle.
 * ShowNewZakaznik stores the circle, shows its name read-only and opens the form modally. When the
 * base class runs SaveDialog, it reruns CheckData, inserts the customer, joins it to the circle
 * and sets bSaved, which ShowNewZakaznik then returns. The phone is trimmed and stripped of spaces
 * the same way when it is checked for duplicates and when it is stored.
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
	public class SmsNovyZakaznik : FormEditBase
    {
	    #region Private Attributes

        private MasterInfo Master { get; }
        /// <summary>
        /// obsahuje okruh, pro ktery se tohle vytvari
        /// </summary>
        private ME.EShop.DataEx.SmsOkruh okruh;

		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox_Telefon;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox_Okruh;
        /// <summary>
        /// Při Cancel se nweví, jestli se má uložit nebo ne
        /// </summary>
        bool bSaved = false;
        #endregion

        /// <summary>
        /// Povinné proměnné Designeru.
        /// </summary>
        private readonly System.ComponentModel.Container components = null;

		#region Konstruktor

        public SmsNovyZakaznik(MasterInfo master)
        {
            Master = master;
			InitializeComponent();
		}

		#endregion


		#region PUBLIC

        /// <summary>
        /// Methoda, ktera povede k zadani noveho zakaznika
        /// </summary>
        public bool ShowNewZakaznik(ME.EShop.DataEx.SmsOkruh okruh)
        {
            // The circle is kept for SaveDialog, which joins the new customer to it.
            this.okruh = okruh;
            textBox_Okruh.Text = okruh.Nazev;
            bSaved = false;
            base.ShowDialog();
            // True only if SaveDialog got through the insert and the join; cancelling, or a check
            // that throws, leaves it false.
            return bSaved;
        }
        #endregion

        #region FormEditBase

        protected override void CheckData(bool bIsCanceling)
        {
            if (bIsCanceling) return;

            string telefon = textBox_Telefon.Text.Trim();
            // The format check runs on the trimmed text while its inner spaces are still present;
            // for example ' 603 123 456 ' is checked as '603 123 456' and then looked up as
            // '603123456'.
            DataCheck.CheckTelefon9SMS(telefon);
            telefon = telefon.Replace(" ", "");

            // The lookup uses the same normalized form that SaveDialog stores, so a number typed
            // with spaces still matches an existing one.
            DataEx.SmsZakaznik zakaznik = DataEx.SmsZakaznik.FindByTelefon(telefon, Master.DataManagerCached);

            if (zakaznik != null)
                throw new FentaNex.Sys.ExceptionMessage("Telefonní číslo " + telefon + " už je v databázi");
        }

        protected override bool CancelDialog()
        {
            return true;
        }

        protected override bool SaveDialog()
        {
            // bNoSave comes from the base class; when it is set, nothing is inserted and bSaved
            // stays false, yet true is still returned.
            if (!bNoSave)
            {
                // The checks are rerun on this path as well; a throw here stops the save before
                // anything is written.
                CheckData(false);

                DataEx.SmsZakaznik newZakaznik = new DataEx.SmsZakaznik(Master.DataManagerCached);

                newZakaznik.Telefon = textBox_Telefon.Text.Trim().Replace(" ", "");

                // Insert runs before JoinOkruh, so the customer is stored before it is linked to
                // the circle.
                newZakaznik.Insert();

                newZakaznik.JoinOkruh(okruh);

                bSaved = true;
            }

            return true;
        }


        /// <summary>
        /// Left empty: the customer is built and stored in SaveDialog, not through the base class's
        /// object hooks.
        /// </summary>
        public override void SaveData(IDataObjectBase obj, bool bJustChecking)
        {
        }

        protected override void Insert(IDataObjectBase objData)
        {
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
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_Telefon = new System.Windows.Forms.TextBox();
            this.textBox_Okruh = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(280, 96);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(72, 23);
            this.button_OK.TabIndex = 4;
            this.button_OK.Text = "OK";
            this.button_OK.Click += new System.EventHandler(this.Button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Location = new System.Drawing.Point(368, 96);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(72, 23);
            this.button_Cancel.TabIndex = 4;
            this.button_Cancel.Text = "Storno";
            this.button_Cancel.Click += new System.EventHandler(this.Button_Cancel_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(32, 64);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 16);
            this.label1.TabIndex = 5;
            this.label1.Text = "Telefon:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // textBox_Telefon
            // 
            this.textBox_Telefon.BackColor = System.Drawing.Color.White;
            this.textBox_Telefon.Location = new System.Drawing.Point(80, 64);
            this.textBox_Telefon.Name = "textBox_Telefon";
            this.textBox_Telefon.Size = new System.Drawing.Size(144, 20);
            this.textBox_Telefon.TabIndex = 6;
            this.textBox_Telefon.Text = "";
            // 
            // textBox_Okruh
            // 
            this.textBox_Okruh.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.textBox_Okruh.Location = new System.Drawing.Point(80, 24);
            this.textBox_Okruh.Name = "textBox_Okruh";
            this.textBox_Okruh.ReadOnly = true;
            this.textBox_Okruh.Size = new System.Drawing.Size(368, 20);
            this.textBox_Okruh.TabIndex = 8;
            this.textBox_Okruh.Text = "";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(32, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 16);
            this.label2.TabIndex = 7;
            this.label2.Text = "Okruh:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // SmsNovyZakaznik
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(482, 136);
            this.Controls.Add(this.textBox_Okruh);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox_Telefon);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.Menu = this.mainMenu1;
            this.Name = "SmsNovyZakaznik";
            this.Text = "Nový SMS zákazník";
            this.ResumeLayout(false);

        }
		#endregion

		protected override void UpdateControls()
		{
		    try
		    {
		    }
		    catch(Exception ex)
		    {
		        ME.Ut.Message.Error(ex);
		    }
		}

        #endregion PUBLIC

        #region Event Handlers

        private void Button_OK_Click(object sender, EventArgs e)
		{
            ManageOKClick();
		}

		private void Button_Cancel_Click(object sender, EventArgs e)
        {
            ManageCancelClick();
		}
        #endregion Event Handlers

    }
}
