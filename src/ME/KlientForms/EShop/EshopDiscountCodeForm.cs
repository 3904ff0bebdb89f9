/*
 * Edits one existing e-shop discount code in a modal Windows Forms dialog. Edit builds the form,
 * whose constructor lays out the controls and fills the type combo, then LoadData copies the
 * entity's fields into the controls before the dialog is shown. On OK, ValidateForm runs first,
 * and only when it reports no error does SaveFormData parse the controls with Czech number
 * formatting and write the values back onto the same entity before calling UpdateSmart. The type
 * combo and the usage-limit checkbox drive the unit label and the visibility of the usage fields,
 * both on load and on user changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using FentaNex.Windows.Forms;
using ME.BaseForms.Helpers;

namespace ME.KlientForms.EShop 
{
    /// <summary>
    /// Dialog that edits a discount code in place; open it through Edit, because SaveFormData
    /// writes to the entity that LoadData stores.
    /// </summary>
    public class EshopDiscountCodeForm : System.Windows.Forms.Form 
    {
        #region Private my code
        /// <summary>
        /// Sets the order of the type combo's entries; each pair holds the enum value and the Czech
        /// text shown for it. UpdateLabelDiscountMark and ValidateForm handle exactly these two
        /// values.
        /// </summary>
        private static readonly System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<ME.EShopCore.DataEx.TypSlevovehoKodu, string>> _listDiscountTypes = 
            (new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<ME.EShopCore.DataEx.TypSlevovehoKodu, string>>{
                new System.Collections.Generic.KeyValuePair<ME.EShopCore.DataEx.TypSlevovehoKodu, string>(ME.EShopCore.DataEx.TypSlevovehoKodu.Procento, "Procento"),
                new System.Collections.Generic.KeyValuePair<ME.EShopCore.DataEx.TypSlevovehoKodu, string>(ME.EShopCore.DataEx.TypSlevovehoKodu.SumaPeněz, "Finanční částka")
            });

        
        /// <summary>
        /// EshopDiscountCode, který jsme editovali
        /// </summary>
        private ME.EShop.DataEx.EshopDiscountCode _discountCode = null;
        #endregion

        private System.Windows.Forms.Label _labelCodeText;
        private System.Windows.Forms.TextBox _textBoxCodeText;
        private System.Windows.Forms.Label _labelDescription;
        private System.Windows.Forms.TextBox _textBoxDescription;
        private System.Windows.Forms.Label _labelDiscountType;
        private System.Windows.Forms.ComboBox _comboDiscountType;
        private System.Windows.Forms.TextBox _textBoxDiscountValue;
        private System.Windows.Forms.Label _labelDiscountValue;
        private System.Windows.Forms.Label _labelValidFrom;
        private System.Windows.Forms.DateTimePicker _dateTimeValidFrom;
        private System.Windows.Forms.DateTimePicker _dateTimeValidTo;
        private System.Windows.Forms.Label _labelValidTo;
        private System.Windows.Forms.CheckBox _checkBoxUseMaxUsages;
        private System.Windows.Forms.TextBox _textBoxMaxUsages;
        private System.Windows.Forms.Label _labelMaxUsages;
        private System.Windows.Forms.TextBox _textBoxCurrentUsages;
        private System.Windows.Forms.Label _labelCurrentUsages;
        private System.Windows.Forms.TextBox _textBoxMinimumOrderAmout;
        private System.Windows.Forms.Label _labelMinimumOrderAmout;
        private System.Windows.Forms.Label _labelDiscountMark;
        private System.Windows.Forms.Label _labelMinimumOrderAmoutMark;
        private System.Windows.Forms.Button _buttonOK;
        private System.Windows.Forms.Button _buttonCancel;
        private System.Windows.Forms.GroupBox groupBox1;

        /// <summary>
        /// Read fresh from the combo on every access; it is null while no item is selected, which
        /// makes ValidateForm throw NotImplementedException and SaveFormData throw.
        /// </summary>
        private EShopCore.DataEx.TypSlevovehoKodu? _typSlevovehoKodu { get => _comboDiscountType.GetSelected<EShopCore.DataEx.TypSlevovehoKodu>(); }

        #region Static methods
        /// <summary>
        /// Returns the very instance it was given, whether the user confirmed or cancelled; its
        /// fields were overwritten and UpdateSmart called only when OK passed validation. A null
        /// argument throws before any form is built.
        /// </summary>
        public static ME.EShop.DataEx.EshopDiscountCode Edit(ME.EShop.DataEx.EshopDiscountCode discountCode)
        {
            if (discountCode == null) throw new ArgumentNullException(nameof(discountCode));
            EshopDiscountCodeForm form = new EshopDiscountCodeForm();
            form.LoadData(discountCode);
            form.ShowDialog();
            return form._discountCode;
        }
        #endregion


        #region Private methods

        private void InitElements()
        {
            _checkBoxUseMaxUsages.CheckedChanged += _checkBoxUseMaxUsages_CheckedChanged;
            _comboDiscountType.SelectionChangeCommitted += _comboDiscountType_SelectionChangeCommitted;
            // With the checkbox shown, the end date can be left unticked, and SaveFormData then
            // stores a null end date.
            _dateTimeValidTo.ShowCheckBox = true;
            // Items are added in list order, so the percentage type is listed first.
            foreach (var i_item in _listDiscountTypes) _comboDiscountType.AddItem(i_item.Key, i_item.Value);    
        }

        void LoadData(ME.EShop.DataEx.EshopDiscountCode discountCode)
        {
            this._discountCode = discountCode;

            var discountType = discountCode.GetTypSlevovehoKodu();
            this._textBoxCodeText.Text = this._discountCode.CodeText;
            this._textBoxDescription.Text = this._discountCode.Description;
            // Selects the combo entry whose enum equals the entity's type; InitElements must
            // already have filled the combo.
            this._comboDiscountType.SetActiveItem<EShopCore.DataEx.TypSlevovehoKodu>(discountType, (a, b) => a == b);
            
            this._textBoxDiscountValue.SetDecimalCZ(this._discountCode.DiscountValue);
            // When the start date is null its picker keeps its initial value, and SaveFormData then
            // stores that value; a null end date leaves its picker unticked and stays null.
            if (this._discountCode.ValidFromDate.HasValue)            
                this._dateTimeValidFrom.Value = this._discountCode.ValidFromDate.Value.GetDateOrTodayIfDefault();
            if(discountCode.ValidToDate.HasValue)
                this._dateTimeValidTo.Value = this._discountCode.ValidToDate.Value.GetDateOrTodayIfDefault();
            this._dateTimeValidTo.Checked = this._discountCode.ValidToDate.HasValue;
            // Setting Checked raises CheckedChanged only when the value changes, so the
            // UpdateMaxUsagesVisibility call at the end still lays out the group when the box
            // stays unticked.
            this._checkBoxUseMaxUsages.Checked = this._discountCode.MaxUsages.HasValue;
            if (this._discountCode.MaxUsages.HasValue) this._textBoxMaxUsages.SetDecimalCZ(discountCode.MaxUsages.Value);
            // Shown in a disabled box and never read back by SaveFormData, so the usage count
            // cannot be edited here.
            this._textBoxCurrentUsages.SetDecimalCZ(this._discountCode.CurrentUsageCount);
            if (this._discountCode.MinimumOrderAmount.HasValue) 
                this._textBoxMinimumOrderAmout.SetDecimalCZ(this._discountCode.MinimumOrderAmount.Value);
            else this._textBoxMinimumOrderAmout.Text = null;

            // Must run after the combo is set; a percentage type shows %, an amount shows Kč.
            UpdateLabelDiscountMark();
            UpdateMaxUsagesVisibility();
        }

        void ButtonOK()
        {
            var validationResult = this.ValidateForm();
            if (!validationResult.IsValid)
            {
                var firstValidationError = validationResult.ErrorItems.FirstOrDefault();
                // Only the first failed check is reported, and focus moves to its control so the
                // user can correct it.
                MessageBox.Show(firstValidationError.ErrorMessage, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                firstValidationError.Control.Focus();
            }
            else
            {
                // Saving runs before DialogResult is set, so if a parse guard in SaveFormData
                // throws, the dialog does not close with OK.
                this.SaveFormData();
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        void ButtonClose()
        {
            // Leaves _discountCode untouched; Edit still returns it.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Runs only after ValidateForm passed; its throws guard inputs that validation should
        /// already have rejected. Every value is parsed into locals before the first assignment, so
        /// a failed parse leaves the entity unchanged.
        /// </summary>
        void SaveFormData()
        {
            string codeText = this._textBoxCodeText.Text.Trim();
            if (string.IsNullOrEmpty(codeText)) throw new Exception("Internal error");
            string description = this._textBoxDescription.Text.Trim();
            
            var typSlevovehoKodu = _typSlevovehoKodu ?? throw new Exception("Typ slevy není definován");
            // Czech formatting uses a comma as the decimal separator, so the text 12,5 parses to
            // 12.5.
            var cultureInfo = new CultureInfo("cs-CZ");

            if (!Decimal.TryParse(_textBoxDiscountValue.Text, NumberStyles.Number, cultureInfo, out decimal discountValue))
                throw new Exception("Internal error");

            // The start date is always stored; only the end date can become null, through its
            // unticked checkbox.
            var validFromDate = this._dateTimeValidFrom.Value;
            var validToDate = this._dateTimeValidTo.Checked ? this._dateTimeValidTo.Value : (DateTime?)null;

            int? maxUsages = null;
            // When the limit is off, maxUsages stays null and any text left in the hidden limit
            // box is ignored.
            if (this._checkBoxUseMaxUsages.Checked)
            {
                if (!Int32.TryParse(this._textBoxMaxUsages.Text.Trim(), NumberStyles.Number, cultureInfo, out int maxUsagesValue)) 
                    throw new Exception("Internal errror");
                maxUsages = maxUsagesValue;
            }

            decimal minOrderAmount;
            if (!Decimal.TryParse(this._textBoxMinimumOrderAmout.Text.Trim(), NumberStyles.Number, cultureInfo, out minOrderAmount))
                throw new Exception("Internal errror");


            _discountCode.CodeText = codeText;
            _discountCode.Description = description;
            // Stored as the enum's integer value.
            _discountCode.DiscountType = (int)typSlevovehoKodu;
            _discountCode.DiscountValue = discountValue;
            _discountCode.ValidFromDate = validFromDate;
            _discountCode.ValidToDate = validToDate;
            _discountCode.MaxUsages = maxUsages; 
            _discountCode.MinimumOrderAmount = minOrderAmount;
            _discountCode.UpdateSmart();
        }

        ME.BaseForms.Helpers.ValidationResult ValidateForm()
        {
            int cMaxDiscount = 100;
            var validationResult = new BaseForms.Helpers.ValidationResult();
            validationResult.CheckNonEmpty(_textBoxCodeText, _labelCodeText);
            // The allowed range depends on the selected type: a percentage must lie between 0 and
            // cMaxDiscount, while an amount only needs to be at least 0. With no type selected,
            // the default branch throws.
            switch (this._typSlevovehoKodu)
            {
                case EShopCore.DataEx.TypSlevovehoKodu.SumaPeněz: 
                    validationResult.CheckDecimalCZInterval(this._textBoxDiscountValue, this._labelDiscountType, min: 0); 
                    break;
                case EShopCore.DataEx.TypSlevovehoKodu.Procento: 
                    validationResult.CheckDecimalCZInterval(this._textBoxDiscountValue, this._labelDiscountType, min: 0, max: cMaxDiscount); 
                    break;
                default: throw new NotImplementedException();
            }
            // The minimum order amount is checked whatever the limit checkbox says, and it must be
            // at least 0.
            validationResult.CheckDecimalCZInterval(this._textBoxMinimumOrderAmout, this._labelMinimumOrderAmout, min: 0);
            if (this._checkBoxUseMaxUsages.Checked)
            {                                
                // The limit is checked as an integer of at least 1 only while the checkbox is
                // ticked, matching SaveFormData, which parses it only then.
                validationResult.CheckIntCZInterval(this._textBoxMaxUsages, this._labelMaxUsages, min: 1);
            }
            return validationResult;
        }

        void CheckMaxUsages(ME.BaseForms.Helpers.ValidationResult validationResult)
        {
            int min = 1;
            if (!_checkBoxUseMaxUsages.Checked) return;
            validationResult.CheckDecimalCZInterval(_textBoxMaxUsages, _labelMaxUsages, min: min); 
        }

        /// <summary>
        /// The current usage count is hidden together with the limit, so it is visible only while a
        /// limit is set.
        /// </summary>
        void UpdateMaxUsagesVisibility()
        {
            if (this._checkBoxUseMaxUsages.Checked)
            {
                this._labelMaxUsages.Show();
                this._textBoxMaxUsages.Show();
                this._labelCurrentUsages.Show();
                this._textBoxCurrentUsages.Show();
            }
            else
            {
                this._labelMaxUsages.Hide();
                this._textBoxMaxUsages.Hide();
                this._labelCurrentUsages.Hide();
                this._textBoxCurrentUsages.Hide();
            }
        }

        void UpdateLabelDiscountMark()
        {
            switch (this._typSlevovehoKodu)
            {
                case EShopCore.DataEx.TypSlevovehoKodu.Procento: this._labelDiscountMark.Text = "%"; break;
                case EShopCore.DataEx.TypSlevovehoKodu.SumaPeněz: this._labelDiscountMark.Text = "Kč"; break;
                // No selection clears the unit; any enum value other than the two listed ones
                // throws.
                case null: this._labelDiscountMark.Text = ""; break;
                default: throw new NotImplementedException();
            }
        }

        #endregion

        #region Generated code and components
        private System.ComponentModel.IContainer components = null;

        public EshopDiscountCodeForm() 
        {
            InitializeComponent();
            // Must follow InitializeComponent, since InitElements hooks events on, and fills,
            // controls that it creates.
            this.InitElements();
        }

        protected override void Dispose(bool disposing) 
        {
            if (disposing && (this.components != null)) 
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this._labelCodeText = new System.Windows.Forms.Label();
            this._textBoxCodeText = new System.Windows.Forms.TextBox();
            this._labelDescription = new System.Windows.Forms.Label();
            this._textBoxDescription = new System.Windows.Forms.TextBox();
            this._labelDiscountType = new System.Windows.Forms.Label();
            this._comboDiscountType = new System.Windows.Forms.ComboBox();
            this._textBoxDiscountValue = new System.Windows.Forms.TextBox();
            this._labelDiscountValue = new System.Windows.Forms.Label();
            this._labelValidFrom = new System.Windows.Forms.Label();
            this._dateTimeValidFrom = new System.Windows.Forms.DateTimePicker();
            this._dateTimeValidTo = new System.Windows.Forms.DateTimePicker();
            this._labelValidTo = new System.Windows.Forms.Label();
            this._checkBoxUseMaxUsages = new System.Windows.Forms.CheckBox();
            this._textBoxMaxUsages = new System.Windows.Forms.TextBox();
            this._labelMaxUsages = new System.Windows.Forms.Label();
            this._textBoxCurrentUsages = new System.Windows.Forms.TextBox();
            this._labelCurrentUsages = new System.Windows.Forms.Label();
            this._textBoxMinimumOrderAmout = new System.Windows.Forms.TextBox();
            this._labelMinimumOrderAmout = new System.Windows.Forms.Label();
            this._labelDiscountMark = new System.Windows.Forms.Label();
            this._labelMinimumOrderAmoutMark = new System.Windows.Forms.Label();
            this._buttonOK = new System.Windows.Forms.Button();
            this._buttonCancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _labelCodeText
            // 
            this._labelCodeText.AutoSize = true;
            this._labelCodeText.Location = new System.Drawing.Point(33, 25);
            this._labelCodeText.Name = "_labelCodeText";
            this._labelCodeText.Size = new System.Drawing.Size(85, 16);
            this._labelCodeText.TabIndex = 0;
            this._labelCodeText.Text = "Slevový kód:";
            // 
            // _textBoxCodeText
            // 
            this._textBoxCodeText.Location = new System.Drawing.Point(36, 44);
            this._textBoxCodeText.Name = "_textBoxCodeText";
            this._textBoxCodeText.Size = new System.Drawing.Size(170, 22);
            this._textBoxCodeText.TabIndex = 1;
            // 
            // _labelDescription
            // 
            this._labelDescription.AutoSize = true;
            this._labelDescription.Location = new System.Drawing.Point(33, 309);
            this._labelDescription.Name = "_labelDescription";
            this._labelDescription.Size = new System.Drawing.Size(45, 16);
            this._labelDescription.TabIndex = 2;
            this._labelDescription.Text = "Popis:";
            // 
            // _textBoxDescription
            // 
            this._textBoxDescription.Location = new System.Drawing.Point(36, 328);
            this._textBoxDescription.Multiline = true;
            this._textBoxDescription.Name = "_textBoxDescription";
            this._textBoxDescription.Size = new System.Drawing.Size(629, 155);
            this._textBoxDescription.TabIndex = 3;
            // 
            // _labelDiscountType
            // 
            this._labelDiscountType.AutoSize = true;
            this._labelDiscountType.Location = new System.Drawing.Point(261, 25);
            this._labelDiscountType.Name = "_labelDiscountType";
            this._labelDiscountType.Size = new System.Drawing.Size(34, 16);
            this._labelDiscountType.TabIndex = 4;
            this._labelDiscountType.Text = "Typ:";
            // 
            // _comboDiscountType
            // 
            this._comboDiscountType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._comboDiscountType.FormattingEnabled = true;
            this._comboDiscountType.Location = new System.Drawing.Point(264, 44);
            this._comboDiscountType.Name = "_comboDiscountType";
            this._comboDiscountType.Size = new System.Drawing.Size(144, 24);
            this._comboDiscountType.TabIndex = 5;
            // 
            // _textBoxDiscountValue
            // 
            this._textBoxDiscountValue.Location = new System.Drawing.Point(556, 44);
            this._textBoxDiscountValue.Name = "_textBoxDiscountValue";
            this._textBoxDiscountValue.Size = new System.Drawing.Size(81, 22);
            this._textBoxDiscountValue.TabIndex = 7;
            // 
            // _labelDiscountValue
            // 
            this._labelDiscountValue.AutoSize = true;
            this._labelDiscountValue.Location = new System.Drawing.Point(553, 25);
            this._labelDiscountValue.Name = "_labelDiscountValue";
            this._labelDiscountValue.Size = new System.Drawing.Size(45, 16);
            this._labelDiscountValue.TabIndex = 6;
            this._labelDiscountValue.Text = "Sleva:";
            // 
            // _labelValidFrom
            // 
            this._labelValidFrom.AutoSize = true;
            this._labelValidFrom.Location = new System.Drawing.Point(33, 84);
            this._labelValidFrom.Name = "_labelValidFrom";
            this._labelValidFrom.Size = new System.Drawing.Size(55, 16);
            this._labelValidFrom.TabIndex = 8;
            this._labelValidFrom.Text = "Platí od:";
            // 
            // _dateTimeValidFrom
            // 
            this._dateTimeValidFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this._dateTimeValidFrom.Location = new System.Drawing.Point(36, 103);
            this._dateTimeValidFrom.Name = "_dateTimeValidFrom";
            this._dateTimeValidFrom.Size = new System.Drawing.Size(144, 22);
            this._dateTimeValidFrom.TabIndex = 9;
            // 
            // _dateTimeValidTo
            // 
            this._dateTimeValidTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this._dateTimeValidTo.Location = new System.Drawing.Point(264, 103);
            this._dateTimeValidTo.Name = "_dateTimeValidTo";
            this._dateTimeValidTo.Size = new System.Drawing.Size(144, 22);
            this._dateTimeValidTo.TabIndex = 11;
            // 
            // _labelValidTo
            // 
            this._labelValidTo.AutoSize = true;
            this._labelValidTo.Location = new System.Drawing.Point(261, 84);
            this._labelValidTo.Name = "_labelValidTo";
            this._labelValidTo.Size = new System.Drawing.Size(55, 16);
            this._labelValidTo.TabIndex = 10;
            this._labelValidTo.Text = "Platí do:";
            // 
            // _checkBoxUseMaxUsages
            // 
            this._checkBoxUseMaxUsages.AutoSize = true;
            this._checkBoxUseMaxUsages.Location = new System.Drawing.Point(22, 0);
            this._checkBoxUseMaxUsages.Name = "_checkBoxUseMaxUsages";
            this._checkBoxUseMaxUsages.Size = new System.Drawing.Size(247, 20);
            this._checkBoxUseMaxUsages.TabIndex = 13;
            this._checkBoxUseMaxUsages.Text = "Omezit počet použití slevového kódu";
            this._checkBoxUseMaxUsages.UseVisualStyleBackColor = true;
            this._checkBoxUseMaxUsages.CheckedChanged += new System.EventHandler(this._checkBoxUseMaxUsages_CheckedChanged);
            // 
            // _textBoxMaxUsages
            // 
            this._textBoxMaxUsages.Location = new System.Drawing.Point(25, 62);
            this._textBoxMaxUsages.Name = "_textBoxMaxUsages";
            this._textBoxMaxUsages.Size = new System.Drawing.Size(87, 22);
            this._textBoxMaxUsages.TabIndex = 15;
            // 
            // _labelMaxUsages
            // 
            this._labelMaxUsages.AutoSize = true;
            this._labelMaxUsages.Location = new System.Drawing.Point(22, 43);
            this._labelMaxUsages.Name = "_labelMaxUsages";
            this._labelMaxUsages.Size = new System.Drawing.Size(148, 16);
            this._labelMaxUsages.TabIndex = 14;
            this._labelMaxUsages.Text = "Maximální počet použití:";
            // 
            // _textBoxCurrentUsages
            // 
            this._textBoxCurrentUsages.Enabled = false;
            this._textBoxCurrentUsages.Location = new System.Drawing.Point(289, 62);
            this._textBoxCurrentUsages.Name = "_textBoxCurrentUsages";
            this._textBoxCurrentUsages.Size = new System.Drawing.Size(83, 22);
            this._textBoxCurrentUsages.TabIndex = 17;
            // 
            // _labelCurrentUsages
            // 
            this._labelCurrentUsages.AutoSize = true;
            this._labelCurrentUsages.Location = new System.Drawing.Point(286, 43);
            this._labelCurrentUsages.Name = "_labelCurrentUsages";
            this._labelCurrentUsages.Size = new System.Drawing.Size(154, 16);
            this._labelCurrentUsages.TabIndex = 16;
            this._labelCurrentUsages.Text = "Dosavadní počet použití:";
            // 
            // _textBoxMinimumOrderAmout
            // 
            this._textBoxMinimumOrderAmout.Location = new System.Drawing.Point(553, 103);
            this._textBoxMinimumOrderAmout.Name = "_textBoxMinimumOrderAmout";
            this._textBoxMinimumOrderAmout.Size = new System.Drawing.Size(84, 22);
            this._textBoxMinimumOrderAmout.TabIndex = 19;
            // 
            // _labelMinimumOrderAmout
            // 
            this._labelMinimumOrderAmout.AutoSize = true;
            this._labelMinimumOrderAmout.Location = new System.Drawing.Point(439, 84);
            this._labelMinimumOrderAmout.Name = "_labelMinimumOrderAmout";
            this._labelMinimumOrderAmout.Size = new System.Drawing.Size(226, 16);
            this._labelMinimumOrderAmout.TabIndex = 18;
            this._labelMinimumOrderAmout.Text = "Uplatnit kód při objednávce alespoň:";
            // 
            // _labelDiscountMark
            // 
            this._labelDiscountMark.AutoSize = true;
            this._labelDiscountMark.Location = new System.Drawing.Point(643, 47);
            this._labelDiscountMark.Name = "_labelDiscountMark";
            this._labelDiscountMark.Size = new System.Drawing.Size(22, 16);
            this._labelDiscountMark.TabIndex = 20;
            this._labelDiscountMark.Text = "Kč";
            // 
            // _labelMinimumOrderAmoutMark
            // 
            this._labelMinimumOrderAmoutMark.AutoSize = true;
            this._labelMinimumOrderAmoutMark.Location = new System.Drawing.Point(643, 106);
            this._labelMinimumOrderAmoutMark.Name = "_labelMinimumOrderAmoutMark";
            this._labelMinimumOrderAmoutMark.Size = new System.Drawing.Size(22, 16);
            this._labelMinimumOrderAmoutMark.TabIndex = 21;
            this._labelMinimumOrderAmoutMark.Text = "Kč";
            // 
            // _buttonOK
            // 
            this._buttonOK.Location = new System.Drawing.Point(411, 502);
            this._buttonOK.Name = "_buttonOK";
            this._buttonOK.Size = new System.Drawing.Size(111, 36);
            this._buttonOK.TabIndex = 22;
            this._buttonOK.Text = "OK";
            this._buttonOK.UseVisualStyleBackColor = true;
            this._buttonOK.Click += new System.EventHandler(this._buttonOK_Click);
            // 
            // _buttonCancel
            // 
            this._buttonCancel.Location = new System.Drawing.Point(537, 502);
            this._buttonCancel.Name = "_buttonCancel";
            this._buttonCancel.Size = new System.Drawing.Size(100, 36);
            this._buttonCancel.TabIndex = 24;
            this._buttonCancel.Text = "Storno";
            this._buttonCancel.UseVisualStyleBackColor = true;
            this._buttonCancel.Click += new System.EventHandler(this._buttonCancel_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this._textBoxCurrentUsages);
            this.groupBox1.Controls.Add(this._labelMaxUsages);
            this.groupBox1.Controls.Add(this._textBoxMaxUsages);
            this.groupBox1.Controls.Add(this._labelCurrentUsages);
            this.groupBox1.Controls.Add(this._checkBoxUseMaxUsages);
            this.groupBox1.Location = new System.Drawing.Point(36, 157);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(629, 123);
            this.groupBox1.TabIndex = 25;
            this.groupBox1.TabStop = false;
            // 
            // EshopDiscountCodeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(688, 555);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this._buttonCancel);
            this.Controls.Add(this._buttonOK);
            this.Controls.Add(this._labelMinimumOrderAmoutMark);
            this.Controls.Add(this._labelDiscountMark);
            this.Controls.Add(this._textBoxMinimumOrderAmout);
            this.Controls.Add(this._labelMinimumOrderAmout);
            this.Controls.Add(this._dateTimeValidTo);
            this.Controls.Add(this._labelValidTo);
            this.Controls.Add(this._dateTimeValidFrom);
            this.Controls.Add(this._labelValidFrom);
            this.Controls.Add(this._textBoxDiscountValue);
            this.Controls.Add(this._labelDiscountValue);
            this.Controls.Add(this._comboDiscountType);
            this.Controls.Add(this._labelDiscountType);
            this.Controls.Add(this._textBoxDescription);
            this.Controls.Add(this._labelDescription);
            this.Controls.Add(this._textBoxCodeText);
            this.Controls.Add(this._labelCodeText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EshopDiscountCodeForm";
            this.Text = "Slevový kód";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void _buttonOK_Click(object sender, EventArgs e)
        {
            this.TryFunWait(this.ButtonOK);
        }

        private void _buttonCancel_Click(object sender, EventArgs e)
        {
            this.TryFunWait(this.ButtonClose);
        }

        private void _checkBoxUseMaxUsages_CheckedChanged(object sender, EventArgs e)
        {
            this.TryFunWait(this.UpdateMaxUsagesVisibility);
        }

        private void _comboDiscountType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // SelectionChangeCommitted fires only on a user's choice, not when LoadData selects an
            // item in code, which is why LoadData updates the label itself.
            this.TryFunWait(this.UpdateLabelDiscountMark);
        }
        #endregion        
        #endregion    
    }
}
