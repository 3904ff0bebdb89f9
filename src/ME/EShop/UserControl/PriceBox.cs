/*
 * A WinForms user control for editing a product's net price, VAT rate and gross price in up to
 * three currencies. Each of the three rows of designer controls is bundled into a PriceItem held
 * in ArrPriceItem. LoadData fills and shows one row per used currency and hides the rest,
 * CheckData validates the visible rows before the dialog is confirmed, and SaveData writes them
 * back to the price records in memory. A change to a net price or VAT rate makes that row
 * recompute its gross price and refresh its warning colours. SetPriceByDefault, reached through
 * the Set buttons, converts the first row's net price into another row's currency and needs the
 * record LoadData attached to that row.
 */
using System;
using System.Linq;
using System.Diagnostics;

using FentaNex.Sys;

using ME.Ut;
using ME.WinForm;


namespace ME.EShop.UserControl
{


/// <summary>
/// Every handler addresses rows by index 0 to 2, so the designer controls and ArrPriceItem must
/// keep the same order.
/// </summary>
public class PriceBox : System.Windows.Forms.UserControl
{
  /// <summary>
  /// Static column headings shown above the three rows.
  /// </summary>
  private System.Windows.Forms.Label          label5;
  private System.Windows.Forms.Label          label6;
  private System.Windows.Forms.Label          label7;
  /// <summary>
  /// Each row has a currency label, net price spinner, VAT combo, read-only gross price box and
  /// percent label. The numeric suffix counts rows from 1, while ArrPriceItem counts them from 0.
  /// </summary>
  private ComboEx                             comboBox_DPH_1;
  private System.Windows.Forms.NumericUpDown  numericUpDown_CenaBezDPH_1;
  private System.Windows.Forms.TextBox        textBox_CenaSDPH_1;
  private ComboEx                             comboBox_DPH_2;
  private System.Windows.Forms.NumericUpDown  numericUpDown_CenaBezDPH_2;
  private System.Windows.Forms.TextBox        textBox_CenaSDPH_2;
  private ComboEx                             comboBox_DPH_3;
  private System.Windows.Forms.NumericUpDown  numericUpDown_CenaBezDPH_3;
  private System.Windows.Forms.TextBox        textBox_CenaSDPH_3;
  private System.Windows.Forms.Label          label_Mena_1;
  private System.Windows.Forms.Label          label_Mena_2;
  private System.Windows.Forms.Label          label_Mena_3;
  /// <summary>
  /// Only rows 2 and 3 have a Set button. Row 1 holds the price they convert from.
  /// </summary>
  private System.Windows.Forms.Button         button_Kurz_2;
  private System.Windows.Forms.Button         button_Kurz_3;
  private System.Windows.Forms.Label          label_Proc_1;
  private System.Windows.Forms.Label          label_Proc_2;
  private System.Windows.Forms.Label          label_Proc_3;

  /// <summary>
  /// Fixed array of three rows, assigned once in the constructor.
  /// </summary>
  PriceItem[] ArrPriceItem   { get; }
  DataEx.Currency ArrCurrencies { get; }

  /// <summary>
  /// Also read by CheckData to decide whether a non-positive net price is accepted.
  /// </summary>
  bool bAllowNull = false;
  public bool AllowNull
  	{
    get 
      {
      return bAllowNull;
      }
    // The flag is pushed to every row so each one refreshes its warning colours.
    set
      {
      bAllowNull = value;

      // set AllowNull for subitems
      foreach (PriceItem pi in ArrPriceItem)
        pi.AllowNull = value;
      }    
  	}


  private readonly System.ComponentModel.Container components = null;

  public DataEx.Currency Currencies => ArrCurrencies;

  #region  ---- construction ----

  /// <summary>
  /// InitializeComponent must run first, because the rows are wired to the controls it creates.
  /// </summary>
  public PriceBox()
    {
    InitializeComponent();

    // The three rows are fixed and map one-to-one to the designer controls. Row 0 has no button,
    // so its button stays null.
    ArrPriceItem = new PriceItem[3] { new PriceItem(null), new PriceItem(null), new PriceItem(null) };

    // The rows are built with a null currency, so their Currency property stays null. The code
    // reads the currency from pi.cjm instead.
    PriceItem pi = ArrPriceItem[0];
    pi.label                   = label_Mena_1;
    pi.numericUpDown_CenaBezDPH = numericUpDown_CenaBezDPH_1;
    pi.comboBox_DPH                = comboBox_DPH_1;
    pi.textBox_CenaSDPH            = textBox_CenaSDPH_1;
    pi.labelProc                   = label_Proc_1;

    pi = ArrPriceItem[1];
    pi.label                   = label_Mena_2;
    pi.numericUpDown_CenaBezDPH = numericUpDown_CenaBezDPH_2;
    pi.comboBox_DPH                = comboBox_DPH_2;
    pi.textBox_CenaSDPH            = textBox_CenaSDPH_2;
    pi.labelProc                   = label_Proc_2;
    pi.button                      = button_Kurz_2;

    pi = ArrPriceItem[2];
    pi.label                   = label_Mena_3;
    pi.numericUpDown_CenaBezDPH = numericUpDown_CenaBezDPH_3;
    pi.comboBox_DPH                = comboBox_DPH_3;
    pi.textBox_CenaSDPH            = textBox_CenaSDPH_3;
    pi.labelProc                   = label_Proc_3;
    pi.button                      = button_Kurz_3;
    }
  #endregion


  /// <summary>
  /// sets other prices by first currency using exchange rate
  /// </summary>
  public void SetPriceByDefault(int nPos)
    {
    // Only rows 1 and 2 have a Set button. Row 0 is the source of the conversion.
    Debug.Assert(nPos > 0);

    PriceItem pi0 = ArrPriceItem[0];
    PriceItem piPos = ArrPriceItem[nPos];

    // The value is read from the control as currently shown, so an unsaved edit in row 0 is
    // converted as well.
    decimal nVal = pi0.numericUpDown_CenaBezDPH.Value;

    // Converts the base-currency net price into this row's currency. It needs pi.cjm, which only
    // LoadData sets, so call it after loading. Row 0 is the base currency, so nPos must be 1 or 2.
    piPos.numericUpDown_CenaBezDPH.Value = piPos.cjm.Currency.ConvertDefaultCurrencyToThis(nVal,false);
    }


  // Check current data in dialog before OK
  public void CheckData()
    {
    // The first failing row throws, so only one problem is reported per call and later rows go
    // unchecked.
    foreach (PriceItem pi in ArrPriceItem)
      {
      // Hidden rows belong to unused currencies and are never validated.
      if (pi.Visible == true)
        {
        // A zero or negative net price is rejected unless AllowNull is set. Focus moves to the
        // field before the throw so the user lands on the value to fix.
        if (pi.numericUpDown_CenaBezDPH.Value <= 0m && bAllowNull == false) 
          { pi.numericUpDown_CenaBezDPH.Focus()        ; throw new FentaNex.Sys.ExceptionMessage("Nastavte cenu produktu v " + pi.label.Text); }

        // A VAT rate is required only when there is a positive price. A zero price may leave the
        // rate empty.
        if (pi.comboBox_DPH.SelectedIndex < 0 && pi.numericUpDown_CenaBezDPH.Value > 0m) 
          { pi.comboBox_DPH.Focus()                      ; throw new FentaNex.Sys.ExceptionMessage("Nastavte DPH pro " + pi.label.Text); }
        }
      }
    }




  /// <summary>
  /// Same as the two-argument overload with no VAT rate for newly created records.
  /// </summary>
  public void LoadData (DataEx.CenaShell cena)
    {
    LoadData(cena,null);
    }



  public void LoadData (DataEx.CenaShell cena, DataEx.CiselnikDPH dph)
    {
    // Prices are kept per customer price group, and the group currently selected in the data
    // source status decides which records are edited.
    DataEx.CenovaSkupinaZakazniku csz = cena.DataSource.Status.CurrentCenovaSkupinaZakazniku;
  
    DataEx.UsedCurrency[] usedCurrencies = cena.DataSource.Status.UsedCurrencies;

    // Only as many rows as there are used currencies are filled. For example, with 2 used
    // currencies rows 0 and 1 are shown and row 2 is hidden. Currencies beyond the third get no
    // row.
    int nMin = Math.Min(usedCurrencies.Length,ArrPriceItem.Length);

    // enables
    int nPos = 0;
    // nPos is declared outside the loop so the second loop continues from the first row this loop
    // did not fill.
    for (;nPos < nMin; nPos++)
      {
      PriceItem pi = ArrPriceItem[nPos];
      DataEx.UsedCurrency used = usedCurrencies[nPos];

      // Makes sure a price record exists for this currency and the current customer price group.
      // The given VAT rate is passed on for a newly created record.
      DataEx.CenaJedneMeny cjm = cena.FindOrCreate(used.Currency, csz,dph);

      // Replaces the designer text of the label with the record's currency code.
      pi.label.Text = cjm.Currency.Code + ":";
      pi.numericUpDown_CenaBezDPH.Value   = cjm.CenaBezDPHEx;
      pi.comboBox_DPH.Value               = cjm.Dph;
      // The stored gross price is written after the net price and rate, so it replaces whatever
      // the change handlers fired by those two assignments computed.
      pi.textBox_CenaSDPH.Text            = cjm.CenaSDPHEx.ToString();     
      // SaveData and SetPriceByDefault later read the currency from this record.
      pi.cjm = cjm;

      // Refills the VAT list from the data source and keeps the record's current rate selected.
      Util.SetCombo(pi.comboBox_DPH, cena.DataSource.SelectAll<DataEx.CiselnikDPH>().ToArray(),cjm?.Dph);

      pi.Show();
      }

    // disables
    for (;nPos < ArrPriceItem.Length; nPos++)
      {
      // A hidden row keeps its old values and record. Only its visibility changes.
      PriceItem pi = ArrPriceItem[nPos];
      pi.button.Show();
      pi.Hide();
      }
    }



  /// <summary>
  /// Call LoadData first. Every visible row reads pi.cjm.Currency here, and rows count as visible
  /// until LoadData hides them.
  /// </summary>
  public void SaveData (DataEx.CenaShell cena)
    {
    DataEx.CenovaSkupinaZakazniku csz = cena.DataSource.Status.CurrentCenovaSkupinaZakazniku;

    // save matches
    foreach (PriceItem pi in ArrPriceItem)
      {
      // Hidden rows are skipped so unused currencies get no price written.
      if (pi.Visible == false) continue;

      // The record is looked up again on the given shell for the current price group rather than
      // taken from pi.cjm directly.
      DataEx.CenaJedneMeny cjm = cena.FindOrCreate(pi.cjm.Currency, csz, null);

      if (cjm == null) throw new Exception("Internal error");

      // Only changes the record in memory. Persisting it is left to the caller.
      cjm.SetCenaBezDPHWithoutSave(Util.Get(pi.numericUpDown_CenaBezDPH));
      // A null rate is stored as is. CheckData allows it only when the price is not positive.
      cjm.Dph = pi.comboBox_DPH.Value as DataEx.CiselnikDPH; // can be null
      }
    }


  /// <summary>
  /// The designer container is disposed only on explicit disposal, not during finalization.
  /// </summary>
  protected override void Dispose (bool disposing)
    {
    if (disposing)
      {
      if (components != null)
        components.Dispose();
      }
    base.Dispose(disposing);
    }


  #region Component Designer generated code

  /// <summary>
  /// Lays out three rows at y 24, 48 and 72, each net spinner with two decimals and a step of 0.01.
  /// It also wires the value-change and focus-loss events to the handlers below. In row 3 the VAT
  /// combo also has a focus-loss handler.
  /// </summary>
  private void InitializeComponent()
    {
    this.label_Proc_1 = new System.Windows.Forms.Label();
    this.label5 = new System.Windows.Forms.Label();
    this.label6 = new System.Windows.Forms.Label();
    this.label7 = new System.Windows.Forms.Label();
    this.comboBox_DPH_1 = new ME.WinForm.ComboEx();
    this.numericUpDown_CenaBezDPH_1 = new System.Windows.Forms.NumericUpDown();
    this.textBox_CenaSDPH_1 = new System.Windows.Forms.TextBox();
    this.label_Mena_1 = new System.Windows.Forms.Label();
    this.label_Proc_2 = new System.Windows.Forms.Label();
    this.comboBox_DPH_2 = new ME.WinForm.ComboEx();
    this.numericUpDown_CenaBezDPH_2 = new System.Windows.Forms.NumericUpDown();
    this.textBox_CenaSDPH_2 = new System.Windows.Forms.TextBox();
    this.label_Mena_2 = new System.Windows.Forms.Label();
    this.label_Proc_3 = new System.Windows.Forms.Label();
    this.comboBox_DPH_3 = new ME.WinForm.ComboEx();
    this.numericUpDown_CenaBezDPH_3 = new System.Windows.Forms.NumericUpDown();
    this.textBox_CenaSDPH_3 = new System.Windows.Forms.TextBox();
    this.label_Mena_3 = new System.Windows.Forms.Label();
    this.button_Kurz_2 = new System.Windows.Forms.Button();
    this.button_Kurz_3 = new System.Windows.Forms.Button();
    ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CenaBezDPH_1)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CenaBezDPH_2)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CenaBezDPH_3)).BeginInit();
    this.SuspendLayout();
    // 
    // label_Proc_1
    // 
    this.label_Proc_1.Location = new System.Drawing.Point(184, 24);
    this.label_Proc_1.Name = "label_Proc_1";
    this.label_Proc_1.Size = new System.Drawing.Size(16, 16);
    this.label_Proc_1.TabIndex = 37;
    this.label_Proc_1.Text = "%";
    this.label_Proc_1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
    // 
    // label5
    // 
    this.label5.Location = new System.Drawing.Point(40, 8);
    this.label5.Name = "label5";
    this.label5.Size = new System.Drawing.Size(88, 16);
    this.label5.TabIndex = 33;
    this.label5.Text = "Cena bez DPH:";
    this.label5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
    // 
    // label6
    // 
    this.label6.Location = new System.Drawing.Point(136, 8);
    this.label6.Name = "label6";
    this.label6.Size = new System.Drawing.Size(48, 16);
    this.label6.TabIndex = 31;
    this.label6.Text = "DPH:";
    this.label6.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
    // 
    // label7
    // 
    this.label7.Location = new System.Drawing.Point(208, 8);
    this.label7.Name = "label7";
    this.label7.Size = new System.Drawing.Size(72, 16);
    this.label7.TabIndex = 32;
    this.label7.Text = "Cena s DPH:";
    this.label7.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
    // 
    // comboBox_DPH_1
    // 
    this.comboBox_DPH_1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    this.comboBox_DPH_1.Location = new System.Drawing.Point(136, 24);
    this.comboBox_DPH_1.Name = "comboBox_DPH_1";
    this.comboBox_DPH_1.ReadOnly = false;
    this.comboBox_DPH_1.Size = new System.Drawing.Size(48, 21);
    this.comboBox_DPH_1.TabIndex = 35;
    this.comboBox_DPH_1.Value = null;
    this.comboBox_DPH_1.ValueName = "";
    this.comboBox_DPH_1.SelectedIndexChanged += new System.EventHandler(this.ComboBox_DPH_1_SelectedIndexChanged);
    // 
    // numericUpDown_CenaBezDPH_1
    // 
    this.numericUpDown_CenaBezDPH_1.DecimalPlaces = 2;
    this.numericUpDown_CenaBezDPH_1.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
    this.numericUpDown_CenaBezDPH_1.Location = new System.Drawing.Point(40, 24);
    this.numericUpDown_CenaBezDPH_1.Maximum = new decimal(new int[] { 100000000, 0, 0, 0 });
    this.numericUpDown_CenaBezDPH_1.Minimum = new decimal(new int[] { 100000000, 0, 0, -2147483648 });
    this.numericUpDown_CenaBezDPH_1.Name = "numericUpDown_CenaBezDPH_1";
    this.numericUpDown_CenaBezDPH_1.Size = new System.Drawing.Size(88, 20);
    this.numericUpDown_CenaBezDPH_1.TabIndex = 34;
    this.numericUpDown_CenaBezDPH_1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
    this.numericUpDown_CenaBezDPH_1.LostFocus += new System.EventHandler(this.NumericUpDown_CenaBezDPH_1_LostFocus);
    this.numericUpDown_CenaBezDPH_1.ValueChanged += new System.EventHandler(this.NumericUpDown_CenaBezDPH_1_ValueChanged);
    // 
    // textBox_CenaSDPH_1
    // 
    this.textBox_CenaSDPH_1.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
    this.textBox_CenaSDPH_1.Location = new System.Drawing.Point(208, 24);
    this.textBox_CenaSDPH_1.Name = "textBox_CenaSDPH_1";
    this.textBox_CenaSDPH_1.ReadOnly = true;
    this.textBox_CenaSDPH_1.Size = new System.Drawing.Size(96, 20);
    this.textBox_CenaSDPH_1.TabIndex = 36;
    this.textBox_CenaSDPH_1.TabStop = false;
    this.textBox_CenaSDPH_1.Text = "";
    // 
    // label_Mena_1
    // 
    this.label_Mena_1.Location = new System.Drawing.Point(0, 24);
    this.label_Mena_1.Name = "label_Mena_1";
    this.label_Mena_1.Size = new System.Drawing.Size(40, 16);
    this.label_Mena_1.TabIndex = 38;
    this.label_Mena_1.Text = "CZK:";
    this.label_Mena_1.TextAlign = System.Drawing.ContentAlignment.BottomRight;
    // 
    // label_Proc_2
    // 
    this.label_Proc_2.Location = new System.Drawing.Point(184, 48);
    this.label_Proc_2.Name = "label_Proc_2";
    this.label_Proc_2.Size = new System.Drawing.Size(16, 16);
    this.label_Proc_2.TabIndex = 42;
    this.label_Proc_2.Text = "%";
    this.label_Proc_2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
    // 
    // comboBox_DPH_2
    // 
    this.comboBox_DPH_2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    this.comboBox_DPH_2.Location = new System.Drawing.Point(136, 48);
    this.comboBox_DPH_2.Name = "comboBox_DPH_2";
    this.comboBox_DPH_2.ReadOnly = false;
    this.comboBox_DPH_2.Size = new System.Drawing.Size(48, 21);
    this.comboBox_DPH_2.TabIndex = 40;
    this.comboBox_DPH_2.Value = null;
    this.comboBox_DPH_2.ValueName = "";
    this.comboBox_DPH_2.SelectedIndexChanged += new System.EventHandler(this.ComboBox_DPH_2_SelectedIndexChanged);
    // 
    // numericUpDown_CenaBezDPH_2
    // 
    this.numericUpDown_CenaBezDPH_2.DecimalPlaces = 2;
    this.numericUpDown_CenaBezDPH_2.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
    this.numericUpDown_CenaBezDPH_2.Location = new System.Drawing.Point(40, 48);
    this.numericUpDown_CenaBezDPH_2.Maximum = new decimal(new int[] { 100000000, 0, 0, 0 });
    this.numericUpDown_CenaBezDPH_2.Minimum = new decimal(new int[] { 100000000, 0, 0, -2147483648 });
    this.numericUpDown_CenaBezDPH_2.Name = "numericUpDown_CenaBezDPH_2";
    this.numericUpDown_CenaBezDPH_2.Size = new System.Drawing.Size(88, 20);
    this.numericUpDown_CenaBezDPH_2.TabIndex = 39;
    this.numericUpDown_CenaBezDPH_2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
    this.numericUpDown_CenaBezDPH_2.LostFocus += new System.EventHandler(this.NumericUpDown_CenaBezDPH_2_LostFocus);
    this.numericUpDown_CenaBezDPH_2.ValueChanged += new System.EventHandler(this.NumericUpDown_CenaBezDPH_2_ValueChanged);
    // 
    // textBox_CenaSDPH_2
    // 
    this.textBox_CenaSDPH_2.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
    this.textBox_CenaSDPH_2.Location = new System.Drawing.Point(208, 48);
    this.textBox_CenaSDPH_2.Name = "textBox_CenaSDPH_2";
    this.textBox_CenaSDPH_2.ReadOnly = true;
    this.textBox_CenaSDPH_2.Size = new System.Drawing.Size(96, 20);
    this.textBox_CenaSDPH_2.TabIndex = 41;
    this.textBox_CenaSDPH_2.TabStop = false;
    this.textBox_CenaSDPH_2.Text = "";
    // 
    // label_Mena_2
    // 
    this.label_Mena_2.Location = new System.Drawing.Point(8, 48);
    this.label_Mena_2.Name = "label_Mena_2";
    this.label_Mena_2.Size = new System.Drawing.Size(32, 16);
    this.label_Mena_2.TabIndex = 43;
    this.label_Mena_2.Text = "CZK:";
    this.label_Mena_2.TextAlign = System.Drawing.ContentAlignment.BottomRight;
    // 
    // label_Proc_3
    // 
    this.label_Proc_3.Location = new System.Drawing.Point(184, 72);
    this.label_Proc_3.Name = "label_Proc_3";
    this.label_Proc_3.Size = new System.Drawing.Size(16, 16);
    this.label_Proc_3.TabIndex = 47;
    this.label_Proc_3.Text = "%";
    this.label_Proc_3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
    // 
    // comboBox_DPH_3
    // 
    this.comboBox_DPH_3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    this.comboBox_DPH_3.Location = new System.Drawing.Point(136, 72);
    this.comboBox_DPH_3.Name = "comboBox_DPH_3";
    this.comboBox_DPH_3.ReadOnly = false;
    this.comboBox_DPH_3.Size = new System.Drawing.Size(48, 21);
    this.comboBox_DPH_3.TabIndex = 45;
    this.comboBox_DPH_3.Value = null;
    this.comboBox_DPH_3.ValueName = "";
    this.comboBox_DPH_3.LostFocus += new System.EventHandler(this.ComboBox_DPH_3_LostFocus);
    this.comboBox_DPH_3.SelectedIndexChanged += new System.EventHandler(this.ComboBox_DPH_3_SelectedIndexChanged);
    // 
    // numericUpDown_CenaBezDPH_3
    // 
    this.numericUpDown_CenaBezDPH_3.DecimalPlaces = 2;
    this.numericUpDown_CenaBezDPH_3.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
    this.numericUpDown_CenaBezDPH_3.Location = new System.Drawing.Point(40, 72);
    this.numericUpDown_CenaBezDPH_3.Maximum = new decimal(new int[] { 100000000, 0, 0, 0 });
    this.numericUpDown_CenaBezDPH_3.Minimum = new decimal(new int[] { 100000000, 0, 0, -2147483648 });
    this.numericUpDown_CenaBezDPH_3.Name = "numericUpDown_CenaBezDPH_3";
    this.numericUpDown_CenaBezDPH_3.Size = new System.Drawing.Size(88, 20);
    this.numericUpDown_CenaBezDPH_3.TabIndex = 44;
    this.numericUpDown_CenaBezDPH_3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
    this.numericUpDown_CenaBezDPH_3.LostFocus += new System.EventHandler(this.NumericUpDown_CenaBezDPH_3_LostFocus);
    this.numericUpDown_CenaBezDPH_3.ValueChanged += new System.EventHandler(this.NumericUpDown_CenaBezDPH_3_ValueChanged);
    // 
    // textBox_CenaSDPH_3
    // 
    this.textBox_CenaSDPH_3.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
    this.textBox_CenaSDPH_3.Location = new System.Drawing.Point(208, 72);
    this.textBox_CenaSDPH_3.Name = "textBox_CenaSDPH_3";
    this.textBox_CenaSDPH_3.ReadOnly = true;
    this.textBox_CenaSDPH_3.Size = new System.Drawing.Size(96, 20);
    this.textBox_CenaSDPH_3.TabIndex = 46;
    this.textBox_CenaSDPH_3.TabStop = false;
    this.textBox_CenaSDPH_3.Text = "";
    // 
    // label_Mena_3
    // 
    this.label_Mena_3.Location = new System.Drawing.Point(8, 72);
    this.label_Mena_3.Name = "label_Mena_3";
    this.label_Mena_3.Size = new System.Drawing.Size(32, 16);
    this.label_Mena_3.TabIndex = 48;
    this.label_Mena_3.Text = "CZK:";
    this.label_Mena_3.TextAlign = System.Drawing.ContentAlignment.BottomRight;
    // 
    // button_Kurz_2
    // 
    this.button_Kurz_2.Location = new System.Drawing.Point(312, 48);
    this.button_Kurz_2.Name = "button_Kurz_2";
    this.button_Kurz_2.Size = new System.Drawing.Size(40, 20);
    this.button_Kurz_2.TabIndex = 49;
    this.button_Kurz_2.Text = "Set";
    this.button_Kurz_2.Click += new System.EventHandler(this.Button_Kurz_2_Click);
    // 
    // button_Kurz_3
    // 
    this.button_Kurz_3.Location = new System.Drawing.Point(312, 72);
    this.button_Kurz_3.Name = "button_Kurz_3";
    this.button_Kurz_3.Size = new System.Drawing.Size(40, 20);
    this.button_Kurz_3.TabIndex = 50;
    this.button_Kurz_3.Text = "Set";
    this.button_Kurz_3.Click += new System.EventHandler(this.Button_Kurz_3_Click);
    // 
    // PriceBox
    // 
    this.Controls.Add(this.button_Kurz_3);
    this.Controls.Add(this.button_Kurz_2);
    this.Controls.Add(this.label_Proc_3);
    this.Controls.Add(this.comboBox_DPH_3);
    this.Controls.Add(this.numericUpDown_CenaBezDPH_3);
    this.Controls.Add(this.textBox_CenaSDPH_3);
    this.Controls.Add(this.label_Mena_3);
    this.Controls.Add(this.label_Proc_2);
    this.Controls.Add(this.comboBox_DPH_2);
    this.Controls.Add(this.numericUpDown_CenaBezDPH_2);
    this.Controls.Add(this.textBox_CenaSDPH_2);
    this.Controls.Add(this.label_Mena_2);
    this.Controls.Add(this.label_Proc_1);
    this.Controls.Add(this.label5);
    this.Controls.Add(this.label6);
    this.Controls.Add(this.label7);
    this.Controls.Add(this.comboBox_DPH_1);
    this.Controls.Add(this.numericUpDown_CenaBezDPH_1);
    this.Controls.Add(this.textBox_CenaSDPH_1);
    this.Controls.Add(this.label_Mena_1);
    this.Name = "PriceBox";
    this.Size = new System.Drawing.Size(352, 96);
    ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CenaBezDPH_1)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CenaBezDPH_2)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CenaBezDPH_3)).EndInit();
    this.ResumeLayout(false);
    }

  #endregion
    

  // event handlers

  private void Button_Kurz_2_Click(object sender, System.EventArgs e)
    {
    // The error is reported to the user so a failed conversion does not leave the click handler.
    try
      {
      SetPriceByDefault(1);
      }
    catch (System.Exception exc)
      {
      Message.Error(exc);
      }
    }

  /// <summary>
  /// Same as the row 2 button, for the row at index 2.
  /// </summary>
  private void Button_Kurz_3_Click(object sender, System.EventArgs e)
    {
    try
      {
      SetPriceByDefault(2);
      }
    catch (System.Exception exc)
      {
      Message.Error(exc);
      }
    }

  /// <summary>
  /// Each value, rate and focus-loss handler maps its control's row number to the PriceItem index
  /// (row 1 is index 0) and recomputes that row's gross price.
  /// </summary>
  private void NumericUpDown_CenaBezDPH_1_ValueChanged(object sender, System.EventArgs e)
    {
    ArrPriceItem[0].CenaBezDPHChanged();
    }

  private void NumericUpDown_CenaBezDPH_2_ValueChanged(object sender, System.EventArgs e)
    {
    ArrPriceItem[1].CenaBezDPHChanged();
    }

  private void NumericUpDown_CenaBezDPH_3_ValueChanged(object sender, System.EventArgs e)
    {
    ArrPriceItem[2].CenaBezDPHChanged();
    }

  private void ComboBox_DPH_1_SelectedIndexChanged(object sender, System.EventArgs e)
    {
    ArrPriceItem[0].CenaBezDPHChanged();
    }

  private void ComboBox_DPH_2_SelectedIndexChanged(object sender, System.EventArgs e)
    {
    ArrPriceItem[1].CenaBezDPHChanged();
    }

  private void ComboBox_DPH_3_SelectedIndexChanged(object sender, System.EventArgs e)
    {
    ArrPriceItem[2].CenaBezDPHChanged();
    }

  private void NumericUpDown_CenaBezDPH_1_LostFocus(object sender, System.EventArgs e)
    {
    ArrPriceItem[0].CenaBezDPHChanged();
    }

  private void NumericUpDown_CenaBezDPH_2_LostFocus(object sender, System.EventArgs e)
    {
    ArrPriceItem[1].CenaBezDPHChanged();
    }

  private void ComboBox_DPH_3_LostFocus(object sender, System.EventArgs e)
    {
    ArrPriceItem[2].CenaBezDPHChanged();
    }

  private void NumericUpDown_CenaBezDPH_3_LostFocus(object sender, System.EventArgs e)
    {
    ArrPriceItem[2].CenaBezDPHChanged();
    }

  } // end of class



  /// <summary>
  /// Bundles one row's controls so PriceBox can show, hide, validate and recompute them as a unit.
  /// The PriceBox constructor fills in the control fields.
  /// </summary>
  class PriceItem
    {
    public System.Windows.Forms.Label          label                ;
    public System.Windows.Forms.NumericUpDown  numericUpDown_CenaBezDPH ;
    public System.Windows.Forms.Label          labelProc            ;
    public ComboEx             comboBox_DPH            ;
    public System.Windows.Forms.TextBox        textBox_CenaSDPH     ;
    public System.Windows.Forms.Button         button               ;

    /// <summary>
    /// Holds the constructor argument. PriceBox passes null for every row.
    /// </summary>
    public DataEx.Currency      Currency { get; }
    /// <summary>
    /// The row's price record, set by LoadData and null until then.
    /// </summary>
    public DataEx.CenaJedneMeny cjm = null;

    /// <summary>
    /// Starts true, so before LoadData all three rows count as in use.
    /// </summary>
    public bool Visible = true;

    public PriceItem(DataEx.Currency currency)
      {
      Currency = currency;
      }
    
    /// <summary>
    /// Writing this field directly skips the control refresh that the AllowNull setter performs.
    /// </summary>
    public bool bAllowNull = false;
    public bool AllowNull
      {
      get 
        { 
        return bAllowNull;
        }

      set
        {
        // Refreshes the controls only on an actual change, so setting the same value again costs
        // nothing.
        if (bAllowNull != value)
          {
          bAllowNull = value;

          UpdateControls();
          }
        }
      }


    /// <summary>
    /// When a value is required, empty fields get the warning look. When it is optional, both
    /// fields are reset to the white background.
    /// </summary>
    public void UpdateControls()
      {
      if (bAllowNull == false)
        {
        Util.WarnIfEmpty(numericUpDown_CenaBezDPH);
        Util.WarnIfEmpty(comboBox_DPH);
        }
      else
        {
        comboBox_DPH.BackColor = Util.GetWhiteColor();
        numericUpDown_CenaBezDPH.BackColor = Util.GetWhiteColor();
        }
      }


    public void CenaBezDPHChanged()
      {
      try
        {
        // Gives null when nothing is selected or the selected value is not a CiselnikDPH.
        DataEx.CiselnikDPH dph = comboBox_DPH.Value as DataEx.CiselnikDPH;

        // Without a selected rate no gross price can be computed. The gross text keeps its
        // previous value and only the highlighting is refreshed.
        if (dph == null) { UpdateControls(); return; }

        decimal nCenaBezDPH = numericUpDown_CenaBezDPH.Value;

        // The gross price is recomputed from the current net value on every value, rate or focus
        // change.
        textBox_CenaSDPH.Text = dph.ComputeCenaSDPH_Presna(nCenaBezDPH).ToString();

        UpdateControls();
        }
      catch (System.Exception exc)
        {
        // The handler runs from control events, so errors are shown to the user instead of being
        // thrown.
        Message.Error(exc);
        }
      }


    public void Show()
      {
      label                .Show();
      numericUpDown_CenaBezDPH .Show();
      comboBox_DPH            .Show();
      textBox_CenaSDPH     .Show();
      labelProc            .Show();
      // The null-conditional call is needed because row 0 has no button.
      button               ?.Show();

      // Visible is tracked here rather than read from the controls. CheckData and SaveData depend
      // on it to tell used rows from unused ones.
      Visible = true;

      // Refreshes the warning colours of the row that just became visible.
      UpdateControls();
      }


    public void Hide()
      {
      label                .Hide();
      numericUpDown_CenaBezDPH .Hide();
      comboBox_DPH            .Hide();
      textBox_CenaSDPH     .Hide();
      labelProc            .Hide();
      button               ?.Hide();

      // Hidden rows are skipped by CheckData and SaveData.
      Visible = false;
      }        
    }


}
