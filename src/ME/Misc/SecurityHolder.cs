using ME.Settings;


namespace ME.Misc
{
    /// <summary>Nastroj pro uchovani uctu a hesla</summary>
    public class SecurityHolder : ISecurity
    {
        /// <summary>
        /// Set only in the constructor.
        /// </summary>
        public string UserName { get; }
        public string Password { get; }

        public SecurityHolder(string strUserName, string strPassword)
        {
            this.UserName = strUserName;
            this.Password = strPassword;
        }

        /// <summary>Vrati SecurityHolder s prihlasovacimi udaji na Market
        /// server z nastaveni.</summary>
        public static SecurityHolder MarketServer
        {
            // Reads the registry on every access. Missing values come back as null after a
            // Ut.Message.Error message, not as an exception.
            get { return new SecurityHolder(Manager.ServerUcet, Manager.ServerHeslo); }
        }

        /// <summary>Das natvrdo false; je potreba udelat login manualne</summary>
        public bool IsLoggedIn { get { return false; } }

        /// <summary>zatim nefunguje</summary>
        public bool LoginIfNecessary()
        {
            return false;
        }
    }
}
