using FentaNex.FileFormat.JavaScript;

namespace FentaNex.Security.Cryptography
{
    /// <summary>
    /// Sdružuje PublicKeyInfo a PrivateKeyInfo
    /// </summary>
    public class PrivateAndPublicKeyInfo
    {
        /// <summary>
        /// Klíč pro do JSON formátoru dat tady na privátní informace
        /// </summary>
        private const string PRIVATE_KEY_INFO = "PrivateKey";

        /// <summary>
        /// Klíč pro do JSON formátoru dat tady na veřejné informace
        /// </summary>
        private const string PUBLIC_KEY_INFO = "PublicKey";

        /// <summary>
        /// Vytvoří <see cref="PrivateAndPublicKeyInfo"/> z JSON souboru 
        /// </summary>
        /// <param name="strFilePath">Název souboru</param>
        /// <param name="bUseProtection">Jestli se má/má být použito šifrování DPAPI (Data Protection API)</param>
        /// <returns>Instanci <see cref="PrivateAndPublicKeyInfo"/> podle obsahu souboru</returns>
        public static PrivateAndPublicKeyInfo CreateFromFile(string strFilePath, bool bUseProtection)
        {
            var dict = JSDict.CreateFromJSONFile(strFilePath);

            // The protection flag must match the one used when the data was saved. Otherwise
            // protected fields are read as plain text, or plain fields are read as protected.
            return CreateFromJSDict(dict, bUseProtection);
        }

        /// <summary>
        /// Vytvoří <see cref="PrivateAndPublicKeyInfo"/> z JSON textu - ze stringu
        /// </summary>
        /// <param name="strJSON">Obsah JSON stringu</param>
        /// <param name="bUseProtection">Jestli se má/má být použito šifrování DPAPI (Data Protection API)</param>
        /// <returns>Instanci <see cref="PrivateAndPublicKeyInfo"/> podle obsahu textu</returns>
        public static PrivateAndPublicKeyInfo CreateFromJSON(string strJSON, bool bUseProtection)
        {
            var dict = JSDict.CreateFromJSONString(strJSON);

            return CreateFromJSDict(dict, bUseProtection);
        }

        /// <summary>
        /// Vytvoří <see cref="PrivateAndPublicKeyInfo"/> z <see cref="JSDict"/>
        /// </summary>
        /// <param name="dict">JSON dictionary - <see cref="JSDict"/> - soubor nebo text je v JSON formátu</param>
        /// <param name="bUseProtection">Jestli se má/má být použito šifrování DPAPI (Data Protection API)</param>
        /// <returns>Instanci <see cref="PrivateAndPublicKeyInfo"/> podle obsahu dict</returns>
        public static PrivateAndPublicKeyInfo CreateFromJSDict(JSDict dict, bool bUseProtection)
        {
            // JSDict k získání pro private key
            var privdict = dict.GetDictChecked(PRIVATE_KEY_INFO);

            // JSDict k získání pro public key
            var publicdict = dict.GetDictChecked(PUBLIC_KEY_INFO);

            // The same protection flag is passed to both halves. A file therefore uses one mode
            // for the private part and the public part alike.
            return new PrivateAndPublicKeyInfo()
            {
                PrivateKeyInfo = PrivateKeyInfo.CreateFromJSDict(privdict, bUseProtection), //Privátní kód
                PublicKeyInfo = PublicKeyInfo.CreateFromJSDict(publicdict, bUseProtection), //Veřejný kód
            };
        }

        /// <summary>
        /// Privátní klíč a informace o něm
        /// </summary>
        public PrivateKeyInfo PrivateKeyInfo { get; set; }

        /// <summary>
        /// Veřejný klíč a informace o něm
        /// </summary>
        public PublicKeyInfo PublicKeyInfo { get; set; }

        /// <summary>
        /// Do JSDict uloží informace o sobě
        /// </summary>
        /// <param name="bUseProtection">Jestli se má/má být použito šifrování DPAPI (Data Protection API)</param>
        /// <returns>Dict se informacemi o sibě</returns>
        public JSDict SaveToJSDict(bool bUseProtection)
        {
            // These keys are the same ones CreateFromJSDict reads, so a saved dict loads back
            // unchanged. Renaming either constant makes previously saved files unreadable.
            JSDict dict = new JSDict();
            // Both properties must be set before saving. A null PrivateKeyInfo or PublicKeyInfo
            // throws NullReferenceException here.
            dict[PRIVATE_KEY_INFO] = this.PrivateKeyInfo.SaveToJSDict(bUseProtection);
            dict[PUBLIC_KEY_INFO] = this.PublicKeyInfo.SaveToJSDict(bUseProtection);

            return dict;
        }
    }
}
