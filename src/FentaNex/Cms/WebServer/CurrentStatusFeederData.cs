/*
 * Holds the current user, user group, URL, language and currency. It hands them to a
 * CurrentStatusFeeder as getter and setter delegates that read and write these members.
 */
namespace FentaNex.Cms.WebServer
{
	using System;

	using ME.EShop.Common;
	using ME.EShop.DataEx;

	using FentaNex.Sys;

	public class CurrentStatusFeederData
	{
		public IDataManager DataSource;
		public User CurrentUser;

		public Url CurrentUrl;

		//Current status
		public UserGroup CurrentUserGroup;

		/// <summary>
		/// Language and currency come from CachedProperty. A read with no stored value falls back
		/// to the data source default, so DataSource must be set before the first read; a set
		/// stores the value directly.
		/// </summary>
		CachedProperty<Language> _CurrentLanguage;
		public Language CurrentLanguage
		{
			get => _CurrentLanguage.GetValue(() => Language.DefaultLanguage(this.DataSource));
			set => _CurrentLanguage.SetValueNow(value);
		}

		CachedProperty<Currency> _CurrentCurrency;
		public Currency CurrentCurrency
		{
			get => _CurrentCurrency.GetValue(() => Currency.DefaultMe(this.DataSource));
			set => _CurrentCurrency.SetValueNow(value);
		}

		public CurrentStatusFeederData()
		{ }

		/// <summary>
		/// The delegates close over this object, so changes made through the feeder land here. The
		/// customer getter comes from the caller, the URL has no setter, and CheckSelf runs after
		/// every delegate is assigned.
		/// </summary>
		public CurrentStatusFeeder CreateFeeder(Func<Customer> funGetCurrentCustomer)
		{
			var oFeeder = new CurrentStatusFeeder();
			oFeeder.FunGetCurrentCurrency = () => this.CurrentCurrency;
			oFeeder.FunSetCurrentCurrency = (Currency a) => this.CurrentCurrency = a;
			oFeeder.FunGetCurrentLanguage = () => this.CurrentLanguage;
			oFeeder.FunSetCurrentLanguage = (Language a) => this.CurrentLanguage = a;
			oFeeder.FunGetCurrentCustomer = funGetCurrentCustomer;
			oFeeder.FunGetCurrentUser = () => this.CurrentUser;
			oFeeder.FunSetCurrentUser = (User a) => this.CurrentUser = a;
			oFeeder.FunGetCurrentUserGroup = () => this.CurrentUserGroup;
			oFeeder.FunSetCurrentUserGroup = (UserGroup a) => this.CurrentUserGroup = a;
			oFeeder.FunGetCurrentUrl = () => this.CurrentUrl;

			oFeeder.CheckSelf();

			return oFeeder;
		}
	}
}
