/*
 * Wraps one FormSendEmail record together with its MailZakaznikovi and MailMajiteli settings so
 * they load, change-check, save and delete as one unit. The constructor looks the record up by ID
 * and puts new objects in place of a missing record or missing settings, so none of the three
 * members is null afterwards. UpdateSmart saves both settings, attaches them to the record and
 * saves the record last.
 */
using FentaNex.Sys;
using ME.EShop.Common;
using System.Linq;

namespace ME.EShop.DataEx
{
	public class FormSendEmailShell : IHasChanged, IHasStoredValue<FormSendEmailShell>
	{
		 
		private IDataManager DataSource { get; }
 
		private FormEmailSettings MailZakaznikovi { get; }

		private FormEmailSettings MailMajiteli { get; }

		/// <summary>
		/// Uses no instance state; it reads every FormSendEmail from the given data source and
		/// wraps each one through CreateShell.
		/// </summary>
		public FormSendEmailShell[] GetAll(IDataManager dataSource)
		{
			return dataSource.SelectAll<FormSendEmail>().Select(a => a.CreateShell()).ToArray();
		}

		public FormSendEmailShell(IDataManager dataSource, FormSendEmail fse) : this(dataSource, (fse == null) ? 0 : fse.ID)
		{
		}

		private FormSendEmail FormSendEmail { get; } = null;

		public FormSendEmailShell(IDataManager dataSource, int nFseID)
        {
			DataSource = dataSource;
			FormSendEmail = dataSource.SelectByID<FormSendEmail>(nFseID);
			if (FormSendEmail == null)
				FormSendEmail = new FormSendEmail(dataSource);
			MailZakaznikovi = FormSendEmail.MailZakaznikovi;
			if (MailZakaznikovi == null)
			{
				MailZakaznikovi = new FormEmailSettings(dataSource);
			}
			MailMajiteli = FormSendEmail.MailMajiteli;
			if (MailMajiteli == null)
			{
				MailMajiteli = new FormEmailSettings(dataSource);
			}
		}

		/// <summary>
		/// Builds a new shell by looking the record up again by its ID.
		/// </summary>
		public FormSendEmailShell StoredValue()
		{
			return new FormSendEmailShell(DataSource, FormSendEmail);
		}
		public bool HasChanged()
        {
			if (FormSendEmail.HasChanged())
				return true;
			if (MailZakaznikovi.HasChanged())
				return true;
			if (MailMajiteli.HasChanged())
				return true;
			return false;
        }
		public void UpdateSmart()
		{
			MailZakaznikovi.UpdateSmart();
			MailMajiteli.UpdateSmart();
			FormSendEmail.MailMajiteli = MailMajiteli;
			FormSendEmail.MailZakaznikovi = MailZakaznikovi;
			FormSendEmail.UpdateSmart();
		}
        public void Delete()
        {
			FormSendEmail.DeleteSmart();
			MailZakaznikovi.DeleteSmart();
			MailMajiteli.DeleteSmart();
		}
	}
}
