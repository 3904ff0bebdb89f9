/*
 * Composes one SMS text and sends it through the SMS gateway to every customer of a chosen circle,
 * then records the sending. ShowOdeslat loads the circles and the per-SMS prices. Each text edit
 * or selection change calls UpdateControls, which builds a Statistika from the text length, the
 * recipient count in nPocetCisel and the price, then shows the remaining characters and the total
 * cost. ManageOKClick validates the input and the gateway credentials, asks for confirmation and
 * sends the text. It then stores the remaining credit and writes one SmsMessageSent plus one
 * SmsMessageUserSent per customer.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ME.Ut;
using ME.WinForm;
using ME.EShop.Common;
using ME.EShop.DataEx;
using ME.ThirdParty.SMSBrana;
using FentaNex.Sys;

namespace ME.EShop.Forms
{
	public class SmsOdeslat : FormEditBase
    {
        /// <summary>
        /// Derives message counts and prices from three inputs filled by GetStatistika; every
        /// property is recomputed on each read and nothing is cached.
        /// </summary>
        class Statistika
        {
            public int PocetZnaku = 0; // vstupni veliciny
            public int PocetCisel = 0;
            public decimal CenaJedneSMS;

            public int PocetSMSJedneZpravy
            {
                // Integer division over 160-character parts: 0 or 159 characters give 1 SMS, and
                // 200 characters give (200+160)/160 = 2.
                get { return ((PocetZnaku + 160) / 160); } // jedna SMS uhradi 160 znaku
            }
            public int ZbyvaZnaku
            {
                get
                {
                    // Capacity of the counted parts minus the text length; for 200 characters, 2 ×
                    // 160 − 200 = 120 remain.
                    int iMax = PocetSMSJedneZpravy * 160;
                    return (iMax - PocetZnaku);
                }
            }
            public decimal CenaZaCislo // pocet SMS na zpravu * cena jedne SMS
            {
                get
                {
                    // For example, 2 SMS per message at 1.50 each gives 3.00 per recipient.
                    return (PocetSMSJedneZpravy * CenaJedneSMS);
                }
            }
            public decimal CenaCelkem // cena za všechna čísla
            {
                get
                {
                    // Continuing the example, 3.00 for each of 10 recipients gives 30.00, which is
                    // the amount logged as CelkovaCenaBezDPH.
                    return CenaZaCislo * PocetCisel;
                }
            }
        }
	    #region Private Attributes

        /// <summary>
        /// Set by ShowOdeslat; every later lookup and save in this form goes through it.
        /// </summary>
        IDataManager dataSource; 
        /// <summary>
        /// Per-SMS prices without VAT, read once when the form is shown; GetStatistika picks one of
        /// them according to GetTypSMS.
        /// </summary>
        decimal decCenaLow;
        decimal decCenaHigh;

		private System.Windows.Forms.Label label1;
		private ComboEx comboEx_Okruh;
		private System.Windows.Forms.TextBox textBox_TextSMS;
		private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox_Status;
        private System.Windows.Forms.Label label5;
        private ComboEx comboEx_TypSMS;
        private Label label_Odesilatel;
        private TextBox textBox_Odesilatel;
        /// <summary>
        /// Number of recipients in the selected circle, kept current by
        /// ComboEx_Okruh_SelectedIndexChanged; it is 0 when no circle is selected.
        /// </summary>
        private int nPocetCisel = 0;
        private TextBox textBox_Shrnuti;
        private Button button_Odeslat;
        private Button button_cancel;
        private Label label_TypSMS;
        #endregion Private Attributes

        /// <summary>
        /// Povinné proměnné Designeru.
        /// </summary>
        private readonly System.ComponentModel.Container components = null;

		#region Konstruktor

        public SmsOdeslat()
        {
            InitializeComponent();
		}

        #endregion Konstruktor


        #region PUBLIC
        /// <summary>
        /// The form is disposed when the modal dialog returns.
        /// </summary>
        public static void RunForm(MasterInfo master)
        {
            using (var form = new SmsOdeslat())
            {
                form.ShowOdeslat(master.DataManagerCached);
            }
        }

        public void ShowOdeslat(IDataManager dataSource)
        {
            this.dataSource = dataSource;

            // The caches are cleared before the circles and prices below are read.
            this.dataSource.Status.ClearAllCaches();

            comboEx_TypSMS.SelectedIndex = (int)SmsTyp.ETyp.lowcost;

            SetCombo(comboEx_Okruh, dataSource.SelectAll<ME.EShop.DataEx.SmsOkruh>().ToArray());

            SmsTyp.GetAll(dataSource);
            decCenaLow = SmsTyp.GetByEnum(SmsTyp.ETyp.lowcost, dataSource).CenaBezDPH;
            decCenaHigh = SmsTyp.GetByEnum(SmsTyp.ETyp.high, dataSource).CenaBezDPH;

            // Modal; the call returns after the form is closed, either by a successful send or by
            // Storno.
            ShowDialog();
        }

        #endregion PUBLIC

        #region FormEditBase

        protected override bool CancelDialog()
        {
            return true;
        }

        #endregion FormEditBase

        private Statistika GetStatistika()
        {
            Statistika oS = new Statistika();

            // TrimEnd is used, so trailing spaces and line breaks are not counted while leading
            // ones are.
            oS.PocetZnaku = textBox_TextSMS.Text.TrimEnd().Length;

            oS.PocetCisel = nPocetCisel;

            decimal decCena = decCenaHigh;
            // The price follows GetTypSMS, not the type combo.
            if (GetTypSMS() == SmsTyp.ETyp.lowcost)
                decCena = decCenaLow;
            oS.CenaJedneSMS = decCena;
            return oS;
        }

        protected override void UpdateControls()
	    {
            Statistika oS = GetStatistika();

            // For example, 200 characters show 'Zbývá 120 znaků / 2 SMS'.
            textBox_Status.Text = "Zbývá " + oS.ZbyvaZnaku + " znaků / "
                + oS.PocetSMSJedneZpravy + " SMS";

            textBox_Shrnuti.Text = "Zpráva bude odeslána " + oS.PocetCisel + " příjemcům.\r\n"
                + "Celková cena za odeslání je " + oS.PocetCisel + " SMS × "
                + oS.CenaZaCislo + " Kč = " + oS.CenaCelkem + " Kč bez DPH."; 

            // The sender box and the type combo are hidden on every refresh, so they stay hidden
            // whatever else makes them visible.
            textBox_Odesilatel.Hide();
            label_Odesilatel.Hide();

            comboEx_TypSMS.Hide();
            label_TypSMS.Hide();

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
        /// Returns ETyp.high in every case; the type combo's selection is not read.
        /// </summary>
        private SmsTyp.ETyp GetTypSMS()
        {
            return SmsTyp.ETyp.high;
        }
        /// <summary>
        /// Metoda vyžadovaná pro podporu Designeru - neupravovat
        /// obsah této metody v editoru kódu.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.comboEx_Okruh = new ME.WinForm.ComboEx();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_TextSMS = new System.Windows.Forms.TextBox();
            this.label_TypSMS = new System.Windows.Forms.Label();
            this.comboEx_TypSMS = new ME.WinForm.ComboEx();
            this.label_Odesilatel = new System.Windows.Forms.Label();
            this.textBox_Odesilatel = new System.Windows.Forms.TextBox();
            this.textBox_Status = new System.Windows.Forms.TextBox();
            this.textBox_Shrnuti = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.button_Odeslat = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(24, 72);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Text zprávy:";
            // 
            // comboEx_Okruh
            // 
            this.comboEx_Okruh.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboEx_Okruh.Location = new System.Drawing.Point(24, 40);
            this.comboEx_Okruh.MaxDropDownItems = 40;
            this.comboEx_Okruh.Name = "comboEx_Okruh";
            this.comboEx_Okruh.ReadOnly = false;
            this.comboEx_Okruh.Size = new System.Drawing.Size(472, 21);
            this.comboEx_Okruh.Sorted = true;
            this.comboEx_Okruh.TabIndex = 3;
            this.comboEx_Okruh.Value = null;
            this.comboEx_Okruh.SelectedIndexChanged += new System.EventHandler(this.ComboEx_Okruh_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(24, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(208, 16);
            this.label2.TabIndex = 4;
            this.label2.Text = "Okruh telefonních čísel k odeslání:";
            // 
            // textBox_TextSMS
            // 
            this.textBox_TextSMS.Location = new System.Drawing.Point(24, 88);
            this.textBox_TextSMS.MaxLength = 799;
            this.textBox_TextSMS.Multiline = true;
            this.textBox_TextSMS.Name = "textBox_TextSMS";
            this.textBox_TextSMS.Size = new System.Drawing.Size(472, 112);
            this.textBox_TextSMS.TabIndex = 5;
            this.textBox_TextSMS.Text = "";
            this.textBox_TextSMS.TextChanged += new System.EventHandler(this.TextBox_TextSMS_TextChanged);
            // 
            // label_TypSMS
            // 
            this.label_TypSMS.Location = new System.Drawing.Point(24, 240);
            this.label_TypSMS.Name = "label_TypSMS";
            this.label_TypSMS.Size = new System.Drawing.Size(100, 16);
            this.label_TypSMS.TabIndex = 6;
            this.label_TypSMS.Text = "Typ SMS:";
            // 
            // comboEx_TypSMS
            // 
            this.comboEx_TypSMS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboEx_TypSMS.ItemHeight = 13;
            this.comboEx_TypSMS.Items.AddRange(new object[] {
            "Nízkonákladová",
            "Vysoká kvalita"});
            this.comboEx_TypSMS.Location = new System.Drawing.Point(24, 256);
            this.comboEx_TypSMS.MaxDropDownItems = 40;
            this.comboEx_TypSMS.Name = "comboEx_TypSMS";
            this.comboEx_TypSMS.ReadOnly = false;
            this.comboEx_TypSMS.Size = new System.Drawing.Size(168, 21);
            this.comboEx_TypSMS.Sorted = true;
            this.comboEx_TypSMS.TabIndex = 7;
            this.comboEx_TypSMS.Value = null;
            this.comboEx_TypSMS.SelectedIndexChanged += new System.EventHandler(this.ComboEx_TypSMS_SelectedIndexChanged);
            // 
            // label_Odesilatel
            // 
            this.label_Odesilatel.Location = new System.Drawing.Point(208, 240);
            this.label_Odesilatel.Name = "label_Odesilatel";
            this.label_Odesilatel.Size = new System.Drawing.Size(100, 16);
            this.label_Odesilatel.TabIndex = 8;
            this.label_Odesilatel.Text = "Odesílatel:";
            // 
            // textBox_Odesilatel
            // 
            this.textBox_Odesilatel.Location = new System.Drawing.Point(208, 256);
            this.textBox_Odesilatel.Name = "textBox_Odesilatel";
            this.textBox_Odesilatel.Size = new System.Drawing.Size(288, 20);
            this.textBox_Odesilatel.TabIndex = 9;
            this.textBox_Odesilatel.Text = "";
            this.textBox_Odesilatel.TextChanged += new System.EventHandler(this.TextBox_Odesilatel_TextChanged);
            // 
            // textBox_Status
            // 
            this.textBox_Status.Location = new System.Drawing.Point(24, 208);
            this.textBox_Status.Name = "textBox_Status";
            this.textBox_Status.ReadOnly = true;
            this.textBox_Status.Size = new System.Drawing.Size(272, 20);
            this.textBox_Status.TabIndex = 10;
            this.textBox_Status.Text = "";
            // 
            // textBox_Shrnuti
            // 
            this.textBox_Shrnuti.Location = new System.Drawing.Point(24, 304);
            this.textBox_Shrnuti.Multiline = true;
            this.textBox_Shrnuti.Name = "textBox_Shrnuti";
            this.textBox_Shrnuti.ReadOnly = true;
            this.textBox_Shrnuti.Size = new System.Drawing.Size(472, 40);
            this.textBox_Shrnuti.TabIndex = 12;
            this.textBox_Shrnuti.Text = "";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(24, 288);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 16);
            this.label5.TabIndex = 11;
            this.label5.Text = "Shrnutí:";
            // 
            // button_Odeslat
            // 
            this.button_Odeslat.Location = new System.Drawing.Point(320, 360);
            this.button_Odeslat.Name = "button_Odeslat";
            this.button_Odeslat.TabIndex = 13;
            this.button_Odeslat.Text = "Odeslat";
            this.button_Odeslat.Click += new System.EventHandler(this.Button_Odeslat_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_cancel.Location = new System.Drawing.Point(408, 360);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.TabIndex = 14;
            this.button_cancel.Text = "Storno";
            // 
            // SmsOdeslat
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(520, 400);
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.button_Odeslat);
            this.Controls.Add(this.textBox_Shrnuti);
            this.Controls.Add(this.textBox_Status);
            this.Controls.Add(this.textBox_Odesilatel);
            this.Controls.Add(this.textBox_TextSMS);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label_Odesilatel);
            this.Controls.Add(this.comboEx_TypSMS);
            this.Controls.Add(this.label_TypSMS);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboEx_Okruh);
            this.Controls.Add(this.label1);
            this.Name = "SmsOdeslat";
            this.Text = "Odesílání SMS";
            this.ResumeLayout(false);

        }
        #endregion

        #region Event Handlers

        private void TextBox_TextSMS_TextChanged(object sender, EventArgs e)
        {
            // Errors from the refresh are shown to the user instead of escaping the event handler.
            try
            {
                this.UpdateControls();
            }
            catch(Exception ex)
            {
                ME.Ut.Message.Error(ex);
            }
        }

        private void TextBox_Odesilatel_TextChanged(object sender, EventArgs e)
        {
            try
            {
                this.UpdateControls();
            }
            catch(Exception ex)
            {
                ME.Ut.Message.Error(ex);
            }
        }

		private void ComboEx_Okruh_SelectedIndexChanged(object sender, EventArgs e)
		{
		    try
		    {
		        // The pattern match covers both no selection and a value that is not a circle;
		        // either case resets the count to 0 before the display is refreshed.
		        if (comboEx_Okruh.Value is ME.EShop.DataEx.SmsOkruh okruh)
		            nPocetCisel = okruh.Kids_SmsZakazniciOkruhy.Length;
		        else
		            nPocetCisel = 0;
		        UpdateControls();
		    }
		    catch(Exception ex)
		    {
		        ME.Ut.Message.Error(ex);
		    }
		}

		private void ComboEx_TypSMS_SelectedIndexChanged(object sender, EventArgs e)
		{
		    try
		    {
		        UpdateControls();
		    }
		    catch(Exception ex)
		    {
		        ME.Ut.Message.Error(ex);
		    }
		}

        /// <summary>
        /// Odeslani SMS pres Smsbranu
        /// </summary>
		private void Button_Odeslat_Click(object sender, System.EventArgs e)
		{
		    ManageOKClick();
		}

	    /// <summary>
	    /// Replaces the base OK handling. Any exception thrown below, including the validation
	    /// messages, is caught and shown, and the form stays open.
	    /// </summary>
	    protected override void ManageOKClick()
		{
            using (new FentaNex.Windows.Forms.CursorWait(this))
            {
                try
                {
                    string strText = textBox_TextSMS.Text.Trim();
                    // The length is counted after Trim, so a text with fewer than five visible
                    // characters is refused.
                    if (strText.Length < 5) // trosku delsi zpravu, da se doufat ze to neni testovaci zprava
                        throw new ExceptionMessage("Odesílaná zpráva je příliš krátká");

                    // Diacritics are stripped before sending, and the stripped text is also what
                    // gets logged.
                    strText = strText.RemoveDiacritics();

                    ME.EShop.DataEx.SmsOkruh okruh = comboEx_Okruh.Value as ME.EShop.DataEx.SmsOkruh;

                    if (okruh == null)
                        throw new ExceptionMessage("Není nastaven okruh telefonních čísel");

                    // Recipients are read from the circle at send time, not taken from the count
                    // shown in the summary.
                    DataEx.SmsZakaznik[] telefonniCisla = okruh.SmsZakaznici;

                    if (telefonniCisla.Length == 0)
                        throw new ExceptionMessage("Pro odeslání SMS není k dispozici žádné telefonní číslo");

                    DataEx.SmsNastaveni nastaveni = DataEx.SmsNastaveni.GetNastaveni(dataSource);
                    // Both stored credentials must be non-empty before the user is asked to
                    // confirm.
                    if (ME.Ut.Text.IsEmpty(nastaveni.UserName) || ME.Ut.Text.IsEmpty(nastaveni.Password))
                        throw new ExceptionMessage("Není nastaveno jméno nebo heslo pro SMS bránu");
                    // When this returns false, nothing is sent or saved and the form stays open.
                    if (!ME.Ut.Message.WarningYNC_B("Opravdu chcete odeslat tuto placenou SMS " + telefonniCisla.Length
                            + " zákazníkům? "))
                        return;

                    // Only the phone strings are passed to the gateway, in the circle's order.
                    string[] telefony = new string[telefonniCisla.Length];
                    for (int i = 0; i < telefony.Length; i++)
                        telefony[i] = telefonniCisla[i].Telefon;

                    SmsTyp.ETyp typ = GetTypSMS();
                    // The statistics are taken before sending; their CenaCelkem becomes the logged
                    // price.
                    var statistika = GetStatistika();
                    string odesilatel = textBox_Odesilatel.Text.Trim();
                    strText = strText.RemoveDiacritics();
                    var brana = new Manager();

                    // The messages are sent before anything is logged. If logging fails after
                    // this, the SMS is already sent, the error is shown and the form stays open.
                    // SendSMSRaw throws the gateway's error (shown below, nothing stored); its reply carries the credit left.
                    nastaveni.Kredit = brana.SendSMSRaw(strText, telefony, nastaveni.UserName, nastaveni.Password).Credit;
                    // Saves the credit that the gateway has just returned.
                    nastaveni.UpdateSmart();

                    var smsMessage = new SmsMessageSent(dataSource)
                    {
                        CelkovaCenaBezDPH = statistika.CenaCelkem,
                        DatumOdeslani = DateTime.Now,
                        MessageText = strText,
                        Okruh_Ref = okruh,
                        OkruhNazev = okruh.Nazev,
                        SmsTyp = SmsTyp.GetByEnum(typ, dataSource),
                        PocetSMS = telefony.Length
                    };
                    // The message row is saved before the per-recipient rows, which refer to it.
                    smsMessage.UpdateSmart();

                    // One SmsMessageUserSent is written per customer, storing the phone string
                    // alongside the customer reference.
                    foreach (DataEx.SmsZakaznik zakaznik in okruh.SmsZakaznici)
                    {
                        var smsUserMessage = new SmsMessageUserSent(dataSource)
                        {
                            SmsMessage = smsMessage,
                            SmsZakaznik = zakaznik,
                            Telefon = zakaznik.Telefon
                        };
                        smsUserMessage.UpdateSmart();
                    }

                    ME.Ut.Message.Info("SMS byla úspěšně odeslána");

                    // The form closes with OK only after every log row is stored; a failure before
                    // this point leaves it open.
                    CloseThisForm(DialogResult.OK);
                }
                catch (Exception ex)
                {
                    ME.Ut.Message.Error(ex);
                }
            }
        }

        #endregion Event Handlers
    }
}
