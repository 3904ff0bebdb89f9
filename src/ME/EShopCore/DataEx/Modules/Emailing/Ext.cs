/*
 * Sends a message through the SMTP account stored for the sender address. When no account matches,
 * or the account yields no settings, it sends through the predefined sender evmeMFServices
 * instead.
 */
using System;
using System.Data.SqlClient;
namespace ME.EShopCore.DataEx.Modules.Emailing
{
	using Alvivel.Interfaces.Net.Email.Types;
	using Alvivel.Net.Email.Types;
	using Alvivel.Net.Email.Services;
	using ME.EShop.Common;
	using DataEx = ME.EShop.DataEx;

	public class Ext
	{
		public static void SendMailSafe(string emailFrom, IEmailMessage emailMessage, IDataManager dataSource)
		{
			// All three arguments are required; ArgumentNullException is thrown before any lookup
			// or send.
			if (emailFrom == null)
				throw new ArgumentNullException("emailFrom");

			if (emailMessage == null)
				throw new ArgumentNullException("emailMessage");

			if (dataSource == null)
				throw new ArgumentNullException("dataSource");

			DataEx.SmtpAccount smtpAcc = DataEx
				.SmtpAccount
				.FindByAddress(emailFrom, dataSource);

			SmtpSettings smtpSettings = null;

			if (smtpAcc != null)
				smtpSettings = smtpAcc.GetSmtpSettings();

			if(smtpSettings == null)
				SmtpServices.SendEmail(Alvivel.Interfaces.Net.Email.Enums.EPredefinedSender.evmeMFServices, emailMessage);
			else
				SmtpServices.SendEmail(smtpSettings, emailMessage);
		}
	}
}
