namespace FentaNex.Cms.WebServer
{
	using System;

	using ME.EShop.DataEx;

	/// <summary>
	/// Getters and setters through which Status reads and changes the visitor's current state
	/// (language, currency, user, user group, customer, address) wherever it is kept.
	/// </summary>
	public class CurrentStatusFeeder
	{
		public Func<Currency> FunGetCurrentCurrency;
		public Action<Currency> FunSetCurrentCurrency;
		public Func<Language> FunGetCurrentLanguage;
		public Action<Language> FunSetCurrentLanguage;
		public Func<Customer> FunGetCurrentCustomer;
		public Func<User> FunGetCurrentUser;
		public Action<User> FunSetCurrentUser;
		public Func<UserGroup> FunGetCurrentUserGroup;
		public Action<UserGroup> FunSetCurrentUserGroup;
		public Func<Url> FunGetCurrentUrl;

		/// <summary>
		/// Every getter and setter must be set; a missing one throws here rather than later in
		/// Status.
		/// </summary>
		public void CheckSelf()
		{
			if (FunGetCurrentCurrency == null) throw new ArgumentNullException(nameof(FunGetCurrentCurrency));
			if (FunSetCurrentCurrency == null) throw new ArgumentNullException(nameof(FunSetCurrentCurrency));
			if (FunGetCurrentLanguage == null) throw new ArgumentNullException(nameof(FunGetCurrentLanguage));
			if (FunSetCurrentLanguage == null) throw new ArgumentNullException(nameof(FunSetCurrentLanguage));
			if (FunGetCurrentCustomer == null) throw new ArgumentNullException(nameof(FunGetCurrentCustomer));
			if (FunGetCurrentUser == null) throw new ArgumentNullException(nameof(FunGetCurrentUser));
			if (FunSetCurrentUser == null) throw new ArgumentNullException(nameof(FunSetCurrentUser));
			if (FunGetCurrentUserGroup == null) throw new ArgumentNullException(nameof(FunGetCurrentUserGroup));
			if (FunSetCurrentUserGroup == null) throw new ArgumentNullException(nameof(FunSetCurrentUserGroup));
			if (FunGetCurrentUrl == null) throw new ArgumentNullException(nameof(FunGetCurrentUrl));
		}
	}
}
