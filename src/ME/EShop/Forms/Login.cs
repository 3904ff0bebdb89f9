using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using ME.Kernel40;
using ME.EShop.Common;
using ME.EShop.DataEx;
using FentaNex.Sys;
using System.Linq;

namespace ME.EShop.Forms
{
  /// <summary>
  /// Metoda RunLogin() vrac true a metoda bAuthenticated == true, kdy se napojen korektn na requiredWeb
  /// </summary>
  public class Login
    : Form
  {
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.ComboBox comboBox_Web;
    private System.Windows.Forms.TextBox textBox_Jmeno;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Button button_Prihlasit;
    private System.Windows.Forms.TextBox textBox_Password;
    private System.Windows.Forms.CheckBox checkBox_Zapamatovat;    
    private System.Windows.Forms.Button button_Cancel;

    /// <summary>
    /// Zstane null, pokud nen login proveden.
    /// </summary>
    public string Web
    {
      get { return this.comboBox_Web.Text; }
    }
    /// <summary>
    /// Uivatelska skupina.
    /// </summary>
    public UserGroup UserGroup
    {
      get { return this.userGroup; }
    }

    /// <summary>
    /// ztahuje dana v metod RunLogin().
    /// Pokud ztahujeme dana v SilentMode, pak je tedy pro vtah metoda RunLogin() vracela 
    /// vlastn nactena data, protoe metoda RunLogin()  je v silent mode poslala bez moudlu pro zadavani.
    /// </summary>
    public string AuthenticatedName
    {
      get { return this.strAuthenticatedName; }
    }
    private string strAuthenticatedName = null;
    private string strAuthenticatedPassword = null;
    private string strAuthenticatedWeb = null;
    private bool bAuthenticated = false;
    private UserGroup userGroup = null;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private readonly System.ComponentModel.Container components = null;

    public Login()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
    }

    /// <summary>
    /// Provede login na dan web. Metoda okamit returnuje, pokud je silentMode a strWeb.IsEmpty() (nen co edit, mus se loginnout ihned)
    /// </summary>
    /// <param name="strWeb">jmeno Webu, na kter chceme logovat</param>
    /// <param name="strAccountName">jmenov</param>
    /// <param name="strPassword">heslo</param>
    /// <param name="bSilentMode">
    ///   true - bez ptn dialogu, vychz z pedpipravench dat, pokud to nen proveditelno, pak se zeptej (ukae se dialog LoginForm)
    ///   false - ukae se dialog
    /// </param>
    /// <returns>
    ///   false - nepodailo se loginnout 
    ///   true - web,jmeno a heslo jsou korektn nastaveno pro daln prci v metod a v podtch metod
    /// </returns>
    public bool RunLogin(out string strWeb, out string strAccountName, out string strPassword, bool bSilentMode, string strWebRequired = null)
    {
      // LoadData resets the combo items and text fields from Persistence on every call, so
      // anything typed into a previous showing of this form is overwritten.
      this.LoadData();

      string strWebPrepared = this.comboBox_Web.SelectedItem as string;
      // A required web replaces the whole list with a single item, so the user cannot sign in to
      // any other web from this dialog; the stored name and password are still loaded as they are.
      if (strWebRequired.IsNotEmpty())
      { //Url web se vepsal pi requestu na strnku, provedl by se login na jinou web ne na tu z url a uivatel pak nemohl pistupovat na pedvolenou web z URL a mus se relogovat.
        strWebPrepared = strWebRequired;// password pro toho uivatele se mu ale nepedvyplni loginform.

        this.comboBox_Web.Items.Clear();
        this.comboBox_Web.Items.Add(strWebRequired);
        this.comboBox_Web.SelectedIndex = 0;
      }
      // Silent mode falls back to the dialog when no web is prepared or when DoLogin throws; the
      // exception itself is discarded and never shown to the user.
      if (bSilentMode && strWebPrepared.IsNotEmpty())
      { // zkusme tiein login (mme-li dat pro login pedpipraveny)
        bool bChybaSilentLogin = false;
        try
        {
          this.DoLogin(); // Silent Login
        }
        catch (Exception) { bChybaSilentLogin = true; }
        if (bChybaSilentLogin) this.ShowDialog(); // Silent Login se nepodail, pst se uivatele.
      }
      else
      {// Login bez Sislent Login
        this.ShowDialog();
      }

      // The out values stay null unless StorePersistent ran, either after a successful check or
      // just before a client update; the result stays false unless the check succeeded.
      strWeb = this.strAuthenticatedWeb;
      strAccountName = this.strAuthenticatedName;
      strPassword = this.strAuthenticatedPassword;
      return this.bAuthenticated;
    }

    /// <summary>
    /// ulo zabezpeen informace o webu ve vech modulech programu, na kter se provd pot datov operace. 
    /// Pokud se provedl login na web pouitm metody RunLogin(), pak se informace o webu uloily automaticky objektem,
    /// kter napojen na web vytvoil.
    /// Pokud se zde vytvoil pomoct WebBrowser_Behavior a provdla se navigace na URL napojen, pak musme volat tuto statick metodu.
    /// </summary>
    /// <param name="strWeb">
    ///   Internetov web pro data, null - link tedy nen nastaven (cesta k datm)
    /// </param>
    public static void StoreWebInfo(string strWeb)
    {
      Persistence.WebSelected = strWeb;
    }

    /// <summary>
    /// Naten dat ze souboru
    /// </summary>
    private void LoadData()
    {
      // Nastaven selection v comboboxu
      if (this.comboBox_Web.Items.Count > 0)
        this.comboBox_Web.SelectedIndex = 0;
      // Naten arra vech web
      string strWebsAll = Persistence.WebsAll;
      // Naten itemu pro combo s weby
      this.comboBox_Web.Items.Clear();
      if (strWebsAll != null)
      {
        string[] arrWeb = ME.Ut.Text.SplitToSectionsStr(strWebsAll, ';');
        foreach (string strWeb in arrWeb)
        {
          if (strWeb.StartsWith("localhost:"))
            this.comboBox_Web.Items.Add("http://" + strWeb);
          else
            this.comboBox_Web.Items.Add(strWeb);
        }
      }

      // Nastaven nactench web
      this.comboBox_Web.Text = Persistence.WebSelected;
      // Nastaven nactenho jmna
      this.textBox_Jmeno.Text = Persistence.AccountName;
      // Nastaven nacteneho hesla
      this.textBox_Password.Text = Persistence.Password;
      // Nastaven zaskrtnut
      this.checkBox_Zapamatovat.Checked = Persistence.RememberLogin;
    }

    /// <summary>
    /// Provede login na text v textboxu, pokud puvod, pak vyhodi vjimku
    /// </summary>
    private void DoLogin()
    {
      string strWeb = this.comboBox_Web.Text.Trim();
      string strAccountName = this.textBox_Jmeno.Text.Trim();
      string strPassword = this.textBox_Password.Text;

      // Localhost entries keep their scheme and port as typed; only other names are normalised to
      // a scheme plus host.
      if (strWeb.IndexOf("localhost:") < 0)
      {// Not localhost

        // redukce jmna webu
        strWeb = FentaNex.IO.Path.RemoveURLPrefix(strWeb);

        // Kontrola na uren monosti pipojen na socket 80 nebo na socket 443
        bool isHttps;
        string domain = FentaNex.IO.Path.GetDomain(strWeb);
        if (domain != null && FentaNex.IO.Path.GetDomainRad(domain) == 2)
        { // domena trovaka
          string webWWW = "www." + domain;
          strWeb = strWeb.Replace(domain, webWWW);
        }
        // Any DNS failure is swallowed and the HTTPS decision from AjaxNeedHttps stands; only a
        // resolved address equal to the literal below forces plain HTTP.
        isHttps = Shopconnect.AjaxNeedHttps(strWeb); // prov testy - jestli je k dispozici cil na 443
        try
        {
          System.Net.IPHostEntry ipHostEntry = System.Net.Dns.GetHostEntry(strWeb);      ///SmsManager
          if (ipHostEntry.AddressList.Any(a => a.ToString() == "203.0.113.51")) // pro SmsManager nikam "https://" nepilepujeme - nepodporuje
            isHttps = false;
        }
        catch (Exception) { }
        if (isHttps)
          strWeb = "https://" + strWeb;
        else
          strWeb = "http://" + strWeb;
      }

      // Aktualizace klienta, pokud se to mus udlat (1) PED LoginMessage
      if (Shopconnect.NeedsKlientVersionUpdate40(strWeb))
      {
        // This also sets bAuthenticated to true before the password is checked, so it is reset
        // until the check below succeeds.
        this.StorePersistent(strWeb); // Pokud je update, uloit web do which dale pracuje, jinak selhou dal metody
        this.bAuthenticated = false;
        Shopconnect.ProcessKlientVersionUpdate40(strWeb);
      }

      IDataManager IDM = DataManagerCached_ForWebBrowser.Create(strWeb, strAccountName, strPassword, null);
      // Password failure is expected to surface as an exception, which Button_Prihlasit_Click
      // turns into a message; the returned group is kept as UserGroup.
      this.userGroup = Shopconnect.ProcessCheckPassword(strWeb, strAccountName, strPassword, IDM);

      // Uloen web do persistn pamti
      this.StorePersistent(strWeb);
    }

    /// <summary>
    /// Store web into persistent
    /// </summary>
    private void StorePersistent(string strWeb)
    {
      // Nejprve nastav informace, pak se precte dal akce - aby nebyla zpoalojcka na pozad
      string strJmeno = this.textBox_Jmeno.Text.Trim();
      // The password is not trimmed, unlike the name, so leading or trailing spaces stay part of
      // it.
      string strPassword = this.textBox_Password.Text;
      this.strAuthenticatedName = strJmeno;
      this.strAuthenticatedPassword = strPassword;
      this.strAuthenticatedWeb = strWeb;
      // These fields are what RunLogin hands out, so they must be set before anything below can
      // throw.
      this.bAuthenticated = true;

      if (strWeb.IndexOf("localhost:") < 0)
        strWeb = FentaNex.IO.Path.RemoveURLPrefix(strWeb);

      string strWebs = Persistence.WebsAll;
      string[] arrWebsOld = ME.Ut.Text.SplitToSectionsStr(strWebs, ';');

      SortedList sortedWebs = new SortedList();
      ArrayList arrWebsNew = new ArrayList();

      // The current web is added first, so the saved list is ordered most recent first with later
      // duplicates dropped.
      AddWeb(strWeb, arrWebsNew, sortedWebs);
      foreach (string strWebThis in arrWebsOld)
        AddWeb(strWebThis, arrWebsNew, sortedWebs); // Jednotliv web neseadme, pokud se opakuje, pak ne

      // Konvertovat na text webs na zapsat
      string strWebAll = "";
      // Every entry ends with ";", e.g. "a;b;" for two webs; the split on load is expected to
      // ignore the trailing empty section.
      foreach (string strWebThis in arrWebsNew)
        strWebAll = strWebAll + strWebThis + ";";


      // Nastaven nactench web
      bool bRemember = this.checkBox_Zapamatovat.Checked;
      // Zapsat na soubor web do souvisjcho seznamu (vdy, na ne authorizace nezvisl)
      Persistence.WebSelected = strWeb;
      // The web list and the selected web are saved even when "remember" is off; only name and
      // password depend on the check box.
      Persistence.WebsAll = strWebAll;

      Persistence.RememberLogin = bRemember;
      if (bRemember)
      {
        // Zapsat jmno a heslo
        Persistence.AccountName = strJmeno;
        Persistence.Password = strPassword;
      }
      else
      {
        // Clearing with empty strings rather than null keeps the text boxes filled with an empty
        // value on the next load.
        Persistence.AccountName = "";
        Persistence.Password = "";
      }
    }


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

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.comboBox_Web = new System.Windows.Forms.ComboBox();
      this.label1 = new System.Windows.Forms.Label();
      this.button_Prihlasit = new System.Windows.Forms.Button();
      this.button_Cancel = new System.Windows.Forms.Button();
      this.textBox_Jmeno = new System.Windows.Forms.TextBox();
      this.label2 = new System.Windows.Forms.Label();
      this.textBox_Password = new System.Windows.Forms.TextBox();
      this.label3 = new System.Windows.Forms.Label();
      this.checkBox_Zapamatovat = new System.Windows.Forms.CheckBox();
      this.SuspendLayout();
      //
      // comboBox_Web
      //
      this.comboBox_Web.Items.AddRange(new object[] {
            "http://www.shop-alpha.example",
            "http://www.shop-bravo.example",
            "http://www.shop-charlie.example",
            "http://www.shop-delta.example",
            "http://www.shop-echo.example",
            "http://www.shop-foxtrot.example",
            "http://www.shop-golf.example"});
      this.comboBox_Web.Location = new System.Drawing.Point(24, 40);
      this.comboBox_Web.MaxDropDownItems = 20;
      this.comboBox_Web.Name = "comboBox_Web";
      this.comboBox_Web.Size = new System.Drawing.Size(408, 21);
      this.comboBox_Web.Sorted = true;
      this.comboBox_Web.TabIndex = 1;
      //
      // label1
      //
      this.label1.Location = new System.Drawing.Point(24, 24);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(56, 16);
      this.label1.TabIndex = 1;
      this.label1.Text = "Web:";
      //
      // button_Prihlasit
      //
      this.button_Prihlasit.Location = new System.Drawing.Point(240, 232);
      this.button_Prihlasit.Name = "button_Prihlasit";
      this.button_Prihlasit.Size = new System.Drawing.Size(80, 23);
      this.button_Prihlasit.TabIndex = 5;
      this.button_Prihlasit.Text = "Přihlásit";
      this.button_Prihlasit.Click += new System.EventHandler(this.Button_Prihlasit_Click);
      //
      // button_Cancel
      //
      this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.button_Cancel.Location = new System.Drawing.Point(336, 232);
      this.button_Cancel.Name = "button_Cancel";
      this.button_Cancel.Size = new System.Drawing.Size(72, 23);
      this.button_Cancel.TabIndex = 6;
      this.button_Cancel.Text = "Storno";
      //
      // textBox_Jmeno
      //
      this.textBox_Jmeno.Location = new System.Drawing.Point(24, 88);
      this.textBox_Jmeno.Name = "textBox_Jmeno";
      this.textBox_Jmeno.Size = new System.Drawing.Size(408, 20);
      this.textBox_Jmeno.TabIndex = 2;
      //
      // label2
      //
      this.label2.Location = new System.Drawing.Point(24, 72);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(120, 16);
      this.label2.TabIndex = 1;
      this.label2.Text = "Přihlašovací jméno:";
      //
      // textBox_Password
      //
      this.textBox_Password.Location = new System.Drawing.Point(24, 136);
      this.textBox_Password.Name = "textBox_Password";
      this.textBox_Password.PasswordChar = '*';
      this.textBox_Password.Size = new System.Drawing.Size(408, 20);
      this.textBox_Password.TabIndex = 3;
      //
      // label3
      //
      this.label3.Location = new System.Drawing.Point(24, 120);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(56, 16);
      this.label3.TabIndex = 4;
      this.label3.Text = "Heslo:";
      //
      // checkBox_Zapamatovat
      //
      this.checkBox_Zapamatovat.Location = new System.Drawing.Point(48, 176);
      this.checkBox_Zapamatovat.Name = "checkBox_Zapamatovat";
      this.checkBox_Zapamatovat.Size = new System.Drawing.Size(264, 24);
      this.checkBox_Zapamatovat.TabIndex = 4;
      this.checkBox_Zapamatovat.Text = "Zapamatovat si jméno a heslo na tomto počítači";
      //
      // Login
      //
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.CancelButton = this.button_Cancel;
      this.ClientSize = new System.Drawing.Size(466, 272);
      this.Controls.Add(this.checkBox_Zapamatovat);
      this.Controls.Add(this.textBox_Password);
      this.Controls.Add(this.textBox_Jmeno);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.button_Prihlasit);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.comboBox_Web);
      this.Controls.Add(this.button_Cancel);
      this.Controls.Add(this.label2);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.KeyPreview = true;
      this.MaximizeBox = false;
      this.Name = "Login";
      this.Text = "Přihlášení k webu";
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion

    #region Eventy

    protected override void OnKeyPress(KeyPressEventArgs e)
    {
      // Enter anywhere on the form, with KeyPreview on, triggers sign-in; the sender and arguments
      // passed are null.
      if (e.KeyChar == '\r')
      {
        this.Button_Prihlasit_Click(null, null);
      }
      else
      {
        base.OnKeyPress(e);
      }
    }

    /// <summary>
    /// Login click will store passed arguments (valid to pass out), and DialogResult.OK is returned, 
    /// else exception is thrown
    /// </summary>
    private void Button_Prihlasit_Click(object sender, EventArgs e)
    {
      using (FentaNex.Windows.Forms.CursorWait wc = new FentaNex.Windows.Forms.CursorWait(this))
      {
        try
        {
          // Login 
          // V pat exception nen continue
          this.DoLogin();
          // Pud event ven
          this.DialogResult = DialogResult.OK;
          this.Close();

        }
        catch (System.Net.WebException wex)
        {
          // Name resolution and HTTP protocol errors are both reported as an unknown or
          // unreachable web; other network errors show the exception itself.
          switch (wex.Status)
          {
            case (WebExceptionStatus.NameResolutionFailure):
            case (WebExceptionStatus.ProtocolError):
              ME.Ut.Message.Error("Web daného názvu neexistuje nebo se k němu nelze připojit:\n" + this.comboBox_Web.Text);
              break;
            default:
              ME.Ut.Message.Error(wex);
              break;
          }
        }
        catch (UnauthorizedAccessException)
        {
          // Wrong name or password is reported through UnauthorizedAccessException; the dialog
          // stays open for another try.
          ME.Ut.Message.Error("Jméno nebo heslo je nesprávné");
        }
        catch (Exception ex_)
        {
          ME.Ut.Message.Error(ex_);
        }
      }
    }


    #endregion

    /// <summary>
    /// Add web to collection when not in that collection
    /// </summary>
    /// <param name="strWebThis">web to add</param>
    /// <param name="arrAll">List as ArrayList</param>
    /// <param name="arrWebs">List as SortedList list to compare when point to the site</param>
    private void AddWeb(string strWebThis, ArrayList arrAll, SortedList arrWebs)
    {
      // Duplicates are matched by exact string, so the same host with different case counts as a
      // separate web.
      if (arrWebs.ContainsValue(strWebThis))
        return;

      arrAll.Add(strWebThis);
      arrWebs[strWebThis] = strWebThis;
    }
  }
}
