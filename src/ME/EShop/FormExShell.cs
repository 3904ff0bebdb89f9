using System;
using System.Windows.Forms;
using ME.EShop.DataEx;
using ME.WinForm;

namespace ME.EShop
{
	/// <summary>
	/// Základ starších editačních dialogů nad shellem (IShell). Menu Jazyk přepíná aktuální jazyk
	/// webu; hodnoty jazyka se před přepnutím uloží do shellu (SaveDataLangSpec) a načtou pro nový
	/// jazyk (LoadDataLangSpec). OK shell zkontroluje, přenese a uloží (UpdateSmart), Storno nic
	/// neukládá.
	/// </summary>
	public class FormExShell : FormBase, IFormBasic
	{
		protected MasterInfo master;
		protected IShell shellCurrent;
		private bool bNoSave;
		private System.Windows.Forms.MenuItem menuItemJazyk;

		/// <summary>
		/// Naplní menu Jazyk jazyky webu (seřazenými); volá se po InitializeComponent.
		/// </summary>
		protected void Intitalize(MasterInfo master, MainMenu mainMenu, System.Windows.Forms.MenuItem menuItemJazyk)
		{
			this.master = master;
			this.menuItemJazyk = menuItemJazyk;

			UsedLanguage[] aLangs = UsedLanguage.UsedLanguagesSorted(master.DataManagerCached);
			if (aLangs.Length == 0) return;
			menuItemJazyk.MenuItems.Clear();
			foreach (UsedLanguage ul in aLangs)
			{
				Language lang = ul.Language;
				var item = new System.Windows.Forms.MenuItem(lang.CeskyNazev, (sender, e) => ZmenJazyk(lang));
				item.RadioCheck = true;
				item.Tag = lang;
				menuItemJazyk.MenuItems.Add(item);
			}
		}

		private Language CurrentLanguage => master.DataManagerCached.Status.CurrentLanguage;

		/// <summary>
		/// Edituje shell; s bNoSave se po OK jen přenesou data do shellu, uloží ho volající.
		/// </summary>
		public DialogResult ShowEdit(IShell shell, bool bNoSave)
		{
			try
			{
				this.bNoSave = bNoSave;
				shellCurrent = shell;
				LoadData();
				LoadDataLangSpec(CurrentLanguage);
				OznacJazyk();
				return ShowDialog();
			}
			finally
			{
				shellCurrent = null;
			}
		}

		public virtual void LoadData()
		{
		}

		public virtual void SaveData()
		{
		}

		protected virtual void LoadDataLangSpec(Language lang)
		{
		}

		protected virtual void SaveDataLangSpec(Language lang)
		{
		}

		/// <summary>
		/// Chybu hlásí výjimkou; dialog pak zůstane otevřený.
		/// </summary>
		protected virtual void CheckData()
		{
		}

		private void ZmenJazyk(Language lang)
		{
			try
			{
				SaveDataLangSpec(CurrentLanguage);
				master.DataManagerCached.Status.CurrentLanguage = lang;
				LoadDataLangSpec(lang);
				OznacJazyk();
			}
			catch (Exception ex)
			{
				ME.Ut.Message.Error(ex);
			}
		}

		private void OznacJazyk()
		{
			if (menuItemJazyk == null) return;
			foreach (System.Windows.Forms.MenuItem item in menuItemJazyk.MenuItems)
				item.Checked = (item.Tag as Language)?.ID == CurrentLanguage?.ID;
		}

		#region OK, Storno
		protected void ManageOKClick()
		{
			try
			{
				using (new FentaNex.Windows.Forms.CursorWait(this))
				{
					ME.WinForm.FormEditBase.TakeTypedNumbers(this);
					CheckData();
					SaveData();
					SaveDataLangSpec(CurrentLanguage);
					if (!bNoSave)
						shellCurrent.UpdateSmart();
				}
				CloseThisForm(DialogResult.OK);
			}
			catch (Exception ex)
			{
				ME.Ut.Message.Error(ex);
			}
		}

		protected void ManageCancelClick()
		{
			CloseThisForm(DialogResult.Cancel);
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

		/// <summary>
		/// Nastaví hodnotu i mimo dosavadní rozsah prvku (rozsah se rozšíří).
		/// </summary>
		protected void SetSure(NumericUpDown num, decimal decValue)
		{
			if (decValue > num.Maximum) num.Maximum = decValue;
			if (decValue < num.Minimum) num.Minimum = decValue;
			Util.Set(num, decValue);
		}
		protected void Set(CheckBox checkBox, bool bValue) => Util.Set(checkBox, bValue);
		protected void Set(DateTimePicker picker, DateTime dtDate) => Util.Set(picker, dtDate);

		protected string GetTrim(TextBox textBox) => Util.GetTrim(textBox);
		protected int GetInt(NumericUpDown num) => Util.GetInt(num);
		protected DateTime Get(DateTimePicker picker) => Util.Get(picker);

		protected void WarnIfEmpty(TextBox textBox) => Util.WarnIfEmpty(textBox);
		protected void WarnIfEmpty(ComboBox combo) => Util.WarnIfEmpty(combo);
		protected void WarnIfEmpty(NumericUpDown num) => Util.WarnIfEmpty(num);

		protected void SetCombo(ComboEx combo, IDataObjectBase[] arrObjects, IDataObjectBase objSelected, string strNullMember) => Util.SetCombo(combo, arrObjects, objSelected, strNullMember);
		#endregion
	}
}
