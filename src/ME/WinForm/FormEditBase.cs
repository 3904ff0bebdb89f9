using System;
using System.Windows.Forms;
using FentaNex.Windows.Forms;

namespace ME.WinForm
{
	/// <summary>
	/// Základ editačních dialogů jednoho záznamu (IDataObjectBase). Potomek plní prvky v LoadData,
	/// čte je zpět v SaveData, kontroluje v CheckData (chyba = výjimka, zpravidla ExceptionMessage)
	/// a ukládá v Insert/Update. Tlačítka OK a Storno volají ManageOKClick a ManageCancelClick.
	/// </summary>
	public class FormEditBase : FormBase, IFormBasic
	{
		#region Stav editace
		/// <summary>Edituje se nový záznam (Insert), jinak existující (Update).</summary>
		protected bool bIsNew = false;
		/// <summary>Záznam se jen naplní z dialogu, neukládá se (uloží ho volající).</summary>
		protected bool bNoSave = false;
		/// <summary>Doplňující údaj volajícího, předaný do ShowNew/ShowEdit.</summary>
		protected object objInfo = null;
		/// <summary>Objekt volajícího, ke kterému editovaný záznam patří.</summary>
		protected object objExternal = null;
		/// <summary>Po uložení nového záznamu otevře ShowNew dialog znovu pro další nový záznam.</summary>
		protected bool bRepeatRequested = false;
		/// <summary>Právě editovaný záznam (jen po dobu dialogu).</summary>
		protected IDataObjectBase objCurrent = null;

		public IDataObjectBase CurrentObject => objCurrent;
		#endregion

		public FormEditBase()
		{
		}

		#region Metody pro potomky
		/// <summary>
		/// Vytvoří nový prázdný záznam pro ShowNew.
		/// </summary>
		public virtual IDataObjectBase CreateNew()
		{
			throw new Exception("Implement this");
		}

		public virtual void LoadData(IDataObjectBase obj)
		{
		}

		/// <summary>
		/// bJustChecking: objekt je jen pro kontrolu dat, neukládá se.
		/// </summary>
		public virtual void SaveData(IDataObjectBase obj, bool bJustChecking)
		{
		}

		/// <summary>
		/// Při chybě hodí výjimku; při bIsCanceling (Storno) se zpravidla nekontroluje nic.
		/// </summary>
		protected virtual void CheckData(bool bIsCanceling)
		{
		}

		protected virtual void Insert(IDataObjectBase objData)
		{
		}

		protected virtual void Update(IDataObjectBase objData)
		{
		}
		#endregion

		#region ShowNew, ShowEdit
		/// <summary>
		/// Vrací, zda byl nový záznam uložen.
		/// </summary>
		public override bool ShowNew(object objInfo)
		{
			bool bSucceeded = false;
			try
			{
				do
				{
					bIsNew = true;
					bNoSave = false;
					this.objInfo = objInfo;
					bRepeatRequested = false;

					objCurrent = CreateNew();
					LoadData(objCurrent);
					if (!ME.Ut.WinForm.Succeeded(ShowDialog()))
						break;
					bSucceeded = true;
				}
				while (bRepeatRequested);
			}
			finally
			{
				objCurrent = null;
			}
			return bSucceeded;
		}

		public override DialogResult ShowEdit(object obj, object objInfo)
		{
			return ShowEdit((IDataObjectBase)obj, objInfo);
		}

		public override DialogResult ShowEdit(IDataObjectBase obj, object objInfo)
		{
			try
			{
				bIsNew = false;
				bNoSave = false;
				this.objInfo = objInfo;
				bRepeatRequested = false;

				objCurrent = obj;
				LoadData(objCurrent);
				return ShowDialog();
			}
			finally
			{
				objCurrent = null;
			}
		}

		/// <summary>
		/// Edituje obj bez uložení (obj naplní z dialogu, uloží ho volající). Vrací, zda dialog skončil OK.
		/// </summary>
		public virtual bool ShowEditNoSave(IDataObjectBase obj)
		{
			try
			{
				bIsNew = false;
				bNoSave = true;
				objInfo = null;
				objExternal = null;
				bRepeatRequested = false;

				objCurrent = obj;
				LoadData(objCurrent);
				return ME.Ut.WinForm.Succeeded(ShowDialog());
			}
			finally
			{
				objCurrent = null;
			}
		}
		#endregion

		#region OK, Storno
		/// <summary>
		/// Zkontroluje a přenese data do objCurrent a uloží ho (pokud není bNoSave). Vrací true,
		/// když se dialog může zavřít; chyba je výjimka.
		/// </summary>
		protected virtual bool SaveDialog()
		{
			TakeTypedNumbers(this);
			CheckData(false);
			SaveData(objCurrent, false);
			if (!bNoSave)
			{
				if (bIsNew)
					Insert(objCurrent);
				else
					Update(objCurrent);
			}
			return true;
		}

		/// <summary>
		/// Číslo napsané do NumericUpDown vezme za jeho hodnotu, než ji dialog čte: Mono po přepsání
		/// textu týmž textem nebere další úpravu za uživatelovu a Value pak vrací předchozí číslo.
		/// Volá ho i FormExShell.
		/// </summary>
		internal static void TakeTypedNumbers(Control parent)
		{
			foreach (Control control in parent.Controls)
			{
				NumericUpDown num = control as NumericUpDown;
				decimal decValue;
				if (num == null)
					TakeTypedNumbers(control);
				else if (decimal.TryParse(num.Text, out decValue))
					num.Value = Math.Min(Math.Max(decValue, num.Minimum), num.Maximum);
			}
		}

		/// <summary>
		/// Vrací true, když se dialog může zavřít bez uložení.
		/// </summary>
		protected virtual bool CancelDialog()
		{
			CheckData(true);
			return true;
		}

		/// <summary>
		/// Chybu uložení ukáže uživateli a nechá dialog otevřený.
		/// </summary>
		protected virtual void ManageOKClick()
		{
			try
			{
				using (new CursorWait(this))
				{
					if (!SaveDialog())
						return;
				}
				CloseThisForm(DialogResult.OK);
			}
			catch (Exception ex)
			{
				ME.Ut.Message.Error(ex);
			}
		}

		protected virtual void ManageCancelClick()
		{
			try
			{
				if (CancelDialog())
					CloseThisForm(DialogResult.Cancel);
			}
			catch (Exception ex)
			{
				ME.Ut.Message.Error(ex);
			}
		}

		protected void CloseThisForm(DialogResult result)
		{
			DialogResult = result;
			Close();
		}
		#endregion

		#region Prvky formuláře (přes ME.WinForm.Util)
		protected void Set(TextBox textBox, string strData) => Util.Set(textBox, strData);
		protected void Set(NumericUpDown num, decimal decValue) => Util.Set(num, decValue);
		protected void Set(CheckBox checkBox, bool bValue) => Util.Set(checkBox, bValue);
		protected void Set(DateTimePicker picker, DateTime dtDate) => Util.Set(picker, dtDate);
		protected void Set(ComboEx combo, object obj) => Util.Set(combo, obj);

		protected string GetTrim(TextBox textBox) => Util.GetTrim(textBox);
		protected int GetInt(NumericUpDown num) => Util.GetInt(num);
		protected DateTime Get(DateTimePicker picker) => Util.Get(picker);

		protected void WarnIfEmpty(TextBox textBox) => Util.WarnIfEmpty(textBox);
		protected void WarnIfEmpty(ComboBox combo) => Util.WarnIfEmpty(combo);
		protected void WarnIfEmpty(NumericUpDown num) => Util.WarnIfEmpty(num);

		protected void SetCombo(ComboEx combo, IDataObjectBase[] arrObjects) => Util.SetCombo(combo, arrObjects, null);
		protected void SetCombo(ComboEx combo, IDataObjectBase[] arrObjects, IDataObjectBase objSelected) => Util.SetCombo(combo, arrObjects, objSelected);
		protected void SetCombo(ComboEx combo, IDataObjectBase[] arrObjects, IDataObjectBase objSelected, string strNullMember) => Util.SetCombo(combo, arrObjects, objSelected, strNullMember);
		#endregion
	}
}
