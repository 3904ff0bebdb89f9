/*
 * Sends a prepared email through the SMTP account stored for one fixed sender address in the given
 * data source.
 */
using System;

namespace ME.KlientForms.Older.Moduly.CK.Rezervace
{
    public class CKRezervaceServices
    {
        public static void SendEmailFromCK(Alvivel.Net.Email.Types.EmailMessage email, ME.EShop.Common.IDataManager dataSource)
        {
            string strFromAddressStatic = "rezervace@cestovni-kancelar.example";
            ME.EShop.DataEx.SmtpAccount accFromStatic = ME.EShop.DataEx.SmtpAccount.FindByAddress(strFromAddressStatic, dataSource);
            Alvivel.Net.Email.Types.SmtpSettings settings = null;
            if (accFromStatic != null) settings = accFromStatic.GetSmtpSettings();
            // A missing account or missing settings both end here, so nothing is sent and the
            // caller gets a plain Exception naming that address.
            if (settings == null) throw new System.Exception("Není nastaven SMTP pro " + strFromAddressStatic);

            Alvivel.Net.Email.Services.SmtpServices.SendEmail(settings, email);
        }
    }
}
