/*
 * Maps data-object types in the ME.EShop.DataEx namespace to database table names and builds new
 * instances of those types. Both methods switch on the full type name of the generic argument.
 * GetTableName<T> returns the table string for a type. CreateDataExObject<T> constructs an object
 * of that type around the supplied IDataManager. The methods keep no state and need no call order;
 * they share only the set of type names they recognise, which appears in both switches in the same
 * order, and any other type ends in NotImplementedException.
 */
namespace ME.EShop.DataEx
{
    /// <summary>
    /// Automaticky generovaný kód. Nemodifikovat ručně!
    /// </summary>
    public class ClassFactoryAutogen
    {
        #region pomocne metody
        /// <summary>
        /// Finds the table name for T by comparing T's full name, exactly and case-sensitively,
        /// with each case label. T has no constraint, so any type can be passed:
        /// GetTableName&lt;string&gt;() compiles, compares "System.String", finds no case and
        /// throws. Table names often differ from type names. Adresa gives "Adresy" while Activity
        /// gives "Activity" unchanged, so no single rule derives one from the other and each
        /// mapping has to be listed.
        /// </summary>
        public static string GetTableName<T>()
        {
            // FullName includes the namespace, so only types declared directly in ME.EShop.DataEx
            // can match. A type with the same simple name in another namespace falls through to
            // the default, and so does a nested type, whose full name contains a plus sign.
            string tableName = typeof(T).FullName;
            // C# rejects duplicate case labels, so each full type name maps to exactly one table.
            // The cases mostly follow the alphabetical order of the returned table names, not of
            // the type names, which is why Cena comes after CenovaPolozka. The order has no effect
            // on which case matches.
            switch (tableName)
            {

                // Here the table name equals the simple type name, but the shape of the next
                // entries shows this cannot be assumed for a new type; its table string must be
                // written out in its own case.
                case "ME.EShop.DataEx.Activity":
                    return "Activity";
                // The type name already ends in Table, and the returned string keeps it, so
                // "ActivityTable" is both the simple type name and the table name.
                case "ME.EShop.DataEx.ActivityTable":
                    return "ActivityTable";
                // Worked example: GetTableName<Adresa>() reads FullName "ME.EShop.DataEx.Adresa",
                // matches this label and returns "Adresy". That string differs from the type name
                // in its last letter, so code that built table names from type names would address
                // the wrong table here.
                case "ME.EShop.DataEx.Adresa":
                    return "Adresy";
                case "ME.EShop.DataEx.Akce":
                    return "Akce";
                // The underscore is part of the type name and stays unchanged in the table name.
                // The label must reproduce it exactly, because the comparison ignores neither
                // punctuation nor letter case.
                case "ME.EShop.DataEx.Akce_AkceStitek":
                	return "Akce_AkceStitek";
                case "ME.EShop.DataEx.AkceImage":
                    return "AkceImage";
                case "ME.EShop.DataEx.AkceMisto":
                    return "AkceMisto";
                case "ME.EShop.DataEx.AkcePoradatel":
                    return "AkcePoradatel";
                case "ME.EShop.DataEx.AkceStitek":
                    return "AkceStitek";
                case "ME.EShop.DataEx.Anketa":
                    return "Ankety";
                // Both parts of the compound name change in the table name: "AnketaHlas" becomes
                // "AnketyHlasy". Changing only the leading word would not reproduce this mapping.
                case "ME.EShop.DataEx.AnketaHlas":
                    return "AnketyHlasy";
                case "ME.EShop.DataEx.AnketaOdpoved":
                    return "AnketyOdpovedi";
                case "ME.EShop.DataEx.AutomaticPage":
                    return "AutomaticPage";
                case "ME.EShop.DataEx.AutomaticPageHodnota":
                    return "AutomaticPageHodnota";
                case "ME.EShop.DataEx.AutomaticPageMaster":
                    return "AutomaticPageMaster";
                case "ME.EShop.DataEx.AutomaticPageVlastnost":
                    return "AutomaticPageVlastnost";
                // Six of the seven AutoSender types gain a trailing s in their table names, so
                // AutoSenderAttachment maps to "AutoSenderAttachments". AutoSenderUser is the
                // exception.
                case "ME.EShop.DataEx.AutoSenderAttachment":
                    return "AutoSenderAttachments";
                case "ME.EShop.DataEx.AutoSenderFile":
                    return "AutoSenderFiles";
                case "ME.EShop.DataEx.AutoSenderGroup":
                    return "AutoSenderGroups";
                case "ME.EShop.DataEx.AutoSenderGroupToUser":
                    return "AutoSenderGroupToUsers";
                case "ME.EShop.DataEx.AutoSenderMessage":
                    return "AutoSenderMessages";
                case "ME.EShop.DataEx.AutoSenderQueueEmail":
                    return "AutoSenderQueueEmails";
                // Unlike its AutoSender neighbours, this type maps to a table with no trailing s.
                // Making it match the others would return a different table string.
                case "ME.EShop.DataEx.AutoSenderUser":
                    return "AutoSenderUser";
                case "ME.EShop.DataEx.BankovniSpojeni":
                    return "BankovniSpojeni";
                // The upper-case BR prefix must appear in the label exactly as in the type's full
                // name, since a string switch compares with ordinal, case-sensitive equality.
                case "ME.EShop.DataEx.BRCtenar":
                    return "BRCtenar";
                case "ME.EShop.DataEx.BRPrecteno":
                    return "BRPrecteno";
                case "ME.EShop.DataEx.BRSupervizor":
                    return "BRSupervizor";
                case "ME.EShop.DataEx.BRVers":
                    return "BRVers";
                // This entry comes before CenovaPolozka because the list is ordered by table name,
                // and "CenovaSkupinaZakazniku" sorts before "CenovePolozky".
                case "ME.EShop.DataEx.CenovaSkupinaZakazniku":
                    return "CenovaSkupinaZakazniku";
                case "ME.EShop.DataEx.CenovaPolozka":
                    return "CenovePolozky";
                // Cena maps to "Ceny". CenaJedneMeny and CenaZaokrouhleni below also return names
                // starting with "Ceny", so the table prefix is Ceny even though the type prefix is
                // Cena.
                case "ME.EShop.DataEx.Cena":
                    return "Ceny";
                case "ME.EShop.DataEx.CenaJedneMeny":
                    return "CenyJedneMeny";
                case "ME.EShop.DataEx.CenaZaokrouhleni":
                    return "CenyZaokrouhleni";
                case "ME.EShop.DataEx.CiselnikDPH":
                    return "CiselnikDPH";
                // In the CK group the endings are fixed per entry. CKApartman gives "CKApartmany"
                // and CKDealer gives "CKDealeri", while CKNastaveni and CKRezervace stay as they
                // are.
                case "ME.EShop.DataEx.CKApartman":
                    return "CKApartmany";
                case "ME.EShop.DataEx.CKDealer":
                    return "CKDealeri";
                // Here the final y is replaced by ies, so "CKDestinaceCountry" becomes
                // "CKDestinaceCountries", in the same way that Country becomes "Countries" further
                // down.
                case "ME.EShop.DataEx.CKDestinaceCountry":
                    return "CKDestinaceCountries";
                case "ME.EShop.DataEx.CKDestinaceOblast":
                    return "CKDestinaceOblasti";
                case "ME.EShop.DataEx.CKDestinaceStredisko":
                    return "CKDestinaceStrediska";
                case "ME.EShop.DataEx.CKDopravce":
                    return "CKDopravci";
                case "ME.EShop.DataEx.CKHotel":
                    return "CKHotely";
                case "ME.EShop.DataEx.CKKategorieHotelu":
                    return "CKKategorieHotelu";
                case "ME.EShop.DataEx.CKNastaveni":
                    return "CKNastaveni";
                case "ME.EShop.DataEx.CKPartner":
                    return "CKPartneri";
                case "ME.EShop.DataEx.CKRezervace":
                    return "CKRezervace";
                case "ME.EShop.DataEx.CKRezervaceCestujici":
                    return "CKRezervaceCestujici";
                case "ME.EShop.DataEx.CKRezervaceDokument":
                    return "CKRezervaceDokumenty";
                case "ME.EShop.DataEx.CKRezervaceDokumentTyp":
                    return "CKRezervaceDokumentyTypy";
                case "ME.EShop.DataEx.CKRezervaceOznameni":
                    return "CKRezervaceOznameni";
                case "ME.EShop.DataEx.CKRezervaceOznameniTyp":
                    return "CKRezervaceOznameniTypy";
                case "ME.EShop.DataEx.CKSezona":
                    return "CKSezony";
                // Both words after the prefix change form, giving "CKSezonyCenovePolozky". This
                // matches neither the CKSezona table name nor the CenovaPolozka table name taken
                // alone.
                case "ME.EShop.DataEx.CKSezonaCenovaPolozka":
                    return "CKSezonyCenovePolozky";
                case "ME.EShop.DataEx.CKTerminVSezone":
                    return "CKTerminyVSezone";
                // CKTypPojisteni keeps Typ in its table name, while the next two types,
                // CKTypApartmanu and CKTypStravy, become "CKTypyApartmanu" and "CKTypyStravy".
                // Neighbouring types do not share one rule.
                case "ME.EShop.DataEx.CKTypPojisteni":
                    return "CKTypPojisteni";
                case "ME.EShop.DataEx.CKTypApartmanu":
                    return "CKTypyApartmanu";
                case "ME.EShop.DataEx.CKTypStravy":
                    return "CKTypyStravy";
                case "ME.EShop.DataEx.CKZakaznik":
                    return "CKZakaznici";
                // ClanekImage and ClanekRubrika keep their names. Clanek itself becomes "Clanky",
                // and the Clanek types after it use the "Clanky" prefix, which is why Clanek is
                // listed after these two.
                case "ME.EShop.DataEx.ClanekImage":
                    return "ClanekImage";
                case "ME.EShop.DataEx.ClanekRubrika":
                    return "ClanekRubrika";
                case "ME.EShop.DataEx.Clanek":
                    return "Clanky";
                case "ME.EShop.DataEx.ClanekLangSpec":
                    return "ClankyLangSpecs";
                case "ME.EShop.DataEx.ClanekSkupina":
                    return "ClankySkupiny";
                case "ME.EShop.DataEx.ClanekTypSkupiny":
                    return "ClankyTypySkupin";
                // Country and Currency both replace the final y with ies, giving "Countries" and
                // "Currencies"; UsedCountry and UsedCurrency near the end follow the same pattern.
                case "ME.EShop.DataEx.Country":
                    return "Countries";
                case "ME.EShop.DataEx.Currency":
                    return "Currencies";
                case "ME.EShop.DataEx.CustomerAutorizacniPozadavek":
                    return "CustomerAutorizacniPozadavek";
                case "ME.EShop.DataEx.CustomerGroup":
                    return "CustomerGroups";
                case "ME.EShop.DataEx.CustomerPasswordRecovery":
                    return "CustomerPasswordRecovery";
                // Customer is listed after the longer Customer names because its table,
                // "Customers", sorts after "CustomerPasswordRecovery". Its position in the switch
                // does not change matching.
                case "ME.EShop.DataEx.Customer":
                    return "Customers";
                case "ME.EShop.DataEx.DarkovyPoukaz":
                    return "DarkovyPoukaz";
                case "ME.EShop.DataEx.DarkovyPoukazKampan":
                    return "DarkovyPoukazKampan";
                case "ME.EShop.DataEx.DarkovyPoukazKampanPolozka":
                    return "DarkovyPoukazKampanPolozka";
                case "ME.EShop.DataEx.DarkovyPoukazKampanTypDopravy":
                    return "DarkovyPoukazKampanTypDopravy";
                case "ME.EShop.DataEx.DarkovyPoukazPolozka":
                    return "DarkovyPoukazPolozka";
                // The table name changes the ending of both words, so "DatovySoubor" becomes
                // "DatoveSoubory" and not the type name with a suffix added.
                case "ME.EShop.DataEx.DatovySoubor":
                    return "DatoveSoubory";
                case "ME.EShop.DataEx.Diskuse":
                    return "Diskuse";
                case "ME.EShop.DataEx.DiskusniPrispevekImage":
                    return "DiskusniPrispevekImage";
                case "ME.EShop.DataEx.DiskusniPrispevek":
                    return "DiskusniPrispevky";
                case "ME.EShop.DataEx.Doplnek":
                    return "Doplnek";
                case "ME.EShop.DataEx.DoplnkovaSluzba":
                    return "DoplnkovaSluzba";
                case "ME.EShop.DataEx.EditableContent":
                    return "EditableContent";
                case "ME.EShop.DataEx.EditableContentToImageVersion":
                    return "EditableContentToImageVersion";
                case "ME.EShop.DataEx.EditableContentToURLRedirect":
                    return "EditableContentToURLRedirect";
                // This URL ending takes a lower-case s, "EditableContentToURLs". The entry follows
                // EditableContentToURLRedirect because table names, not type names, set the order.
                case "ME.EShop.DataEx.EditableContentToURL":
                    return "EditableContentToURLs";
                case "ME.EShop.DataEx.EditableSection":
                    return "EditableSection";
                case "ME.EShop.DataEx.EditableSectionMulti":
                    return "EditableSectionMulti";
                case "ME.EShop.DataEx.EditableSectionMultiLang":
                    return "EditableSectionMultiLang";
                case "ME.EShop.DataEx.EmailAttachment":
                    return "EmailAttachment";
                case "ME.EShop.DataEx.EmailingAdresa":
                    return "EmailingAdresa";
                case "ME.EShop.DataEx.EmailingOkruh":
                    return "EmailingOkruh";
                case "ME.EShop.DataEx.EmailingOkruhAdresa":
                    return "EmailingOkruhAdresa";
                case "ME.EShop.DataEx.EmailingOutputQueue":
                    return "EmailingOutputQueue";
                case "ME.EShop.DataEx.EmailingSentError":
                    return "EmailingSentError";
                case "ME.EShop.DataEx.EmailingSentOK":
                    return "EmailingSentOK";
                case "ME.EShop.DataEx.EmailingZprava":
                    return "EmailingZprava";
                case "ME.EShop.DataEx.EmailPrototype":
                    return "EmailPrototype";
                case "ME.EShop.DataEx.EshopDiscountCode":
                    return "EshopDiscountCodes";
                case "ME.EShop.DataEx.ExternalSource":
                    return "ExternalSource";
                // FakturaUni and its related types keep their names. Faktura and the types from
                // FakturaOdeslana to FakturaZpusobPlatby switch to the Faktury prefix, so mixing
                // up the two families would select another table.
                case "ME.EShop.DataEx.FakturaUni":
                    return "FakturaUni";
                case "ME.EShop.DataEx.FakturaUniDanovaPolozka":
                    return "FakturaUniDanovaPolozka";
                case "ME.EShop.DataEx.FakturaUniFakturacniRada":
                    return "FakturaUniFakturacniRada";
                case "ME.EShop.DataEx.FakturaUniFakturacniRadaObdobi":
                    return "FakturaUniFakturacniRadaObdobi";
                case "ME.EShop.DataEx.FakturaUniPolozka":
                    return "FakturaUniPolozka";
                case "ME.EShop.DataEx.FakturaUniTypDokladu":
                    return "FakturaUniTypDokladu";
                // Faktura returns "Faktury", and all seven Faktura types from here to
                // FakturaZpusobPlatby return names starting with "Faktury". FakturaOdeslana, for
                // example, gives "FakturyOdeslany".
                case "ME.EShop.DataEx.Faktura":
                    return "Faktury";
                case "ME.EShop.DataEx.FakturaOdeslana":
                    return "FakturyOdeslany";
                case "ME.EShop.DataEx.FakturaPolozka":
                    return "FakturyPolozky";
                case "ME.EShop.DataEx.FakturaRada":
                    return "FakturyRady";
                case "ME.EShop.DataEx.FakturaSubjekt":
                    return "FakturySubjekty";
                case "ME.EShop.DataEx.FakturaTypPlatby":
                    return "FakturyTypyPlatby";
                case "ME.EShop.DataEx.FakturaZpusobPlatby":
                    return "FakturyZpusobyPlatby";
                case "ME.EShop.DataEx.Firma":
                    return "Firmy";
                case "ME.EShop.DataEx.FirmaKontaktniOsoba":
                    return "FirmyKontaktniOsoby";
                case "ME.EShop.DataEx.FormEmailSettings":
                    return "FormEmailSettings";
                case "ME.EShop.DataEx.FormSendEmail":
                    return "FormSendEmail";
                // FormularMessage and FormularMessageData both put an s after Message, giving
                // "FormularMessages" and "FormularMessagesData". FormEmailSettings and
                // FormSendEmail above keep their names.
                case "ME.EShop.DataEx.FormularMessage":
                    return "FormularMessages";
                case "ME.EShop.DataEx.FormularMessageData":
                    return "FormularMessagesData";
                // Fotogalerie keeps its name, and so do both of its LangSpec types.
                // FotogalerieObrazek becomes "FotogalerieObrazky", which puts it last among them.
                case "ME.EShop.DataEx.Fotogalerie":
                    return "Fotogalerie";
                case "ME.EShop.DataEx.FotogalerieLangSpec":
                    return "FotogalerieLangSpec";
                case "ME.EShop.DataEx.FotogalerieObrazekLangSpec":
                    return "FotogalerieObrazekLangSpec";
                case "ME.EShop.DataEx.FotogalerieObrazek":
                    return "FotogalerieObrazky";
                case "ME.EShop.DataEx.FulltextWord":
                    return "FulltextWord";
                case "ME.EShop.DataEx.FulltextWordLocation":
                    return "FulltextWordLocation";
                case "ME.EShop.DataEx.FulltextWordLocationTyp":
                    return "FulltextWordLocationTyp";
                case "ME.EShop.DataEx.GdprEmail":
                    return "GdprEmail";
                case "ME.EShop.DataEx.GdprNavrh":
                    return "GdprNavrh";
                case "ME.EShop.DataEx.GdprSouhlas":
                    return "GdprSouhlas";
                case "ME.EShop.DataEx.Hodnota":
                    return "Hodnoty";
                // Many LangSpec types gain an s after LangSpec, as "HodnotyLangSpecs" does here,
                // while some keep it singular, such as HotelPokojLangSpec and FotogalerieLangSpec.
                // The right form must be read from each case.
                case "ME.EShop.DataEx.HodnotaLangSpec":
                    return "HodnotyLangSpecs";
                case "ME.EShop.DataEx.HodnotaVyctova":
                    return "HodnotyVyctove";
                case "ME.EShop.DataEx.HodnotaVyctovaLangSpec":
                    return "HodnotyVyctoveLangSpecs";
                // Each Hotel type from here to HotelZpusobPlatby returns its own simple name
                // unchanged, including the LangSpec and Priloha types among them.
                case "ME.EShop.DataEx.HotelCenaPokoje":
                    return "HotelCenaPokoje";
                case "ME.EShop.DataEx.HotelNastaveni":
                    return "HotelNastaveni";
                case "ME.EShop.DataEx.HotelPokoj":
                    return "HotelPokoj";
                case "ME.EShop.DataEx.HotelPokojLangSpec":
                    return "HotelPokojLangSpec";
                case "ME.EShop.DataEx.HotelPokojVlastnost":
                    return "HotelPokojVlastnost";
                case "ME.EShop.DataEx.HotelRezervace":
                    return "HotelRezervace";
                case "ME.EShop.DataEx.HotelRezervaceDen":
                    return "HotelRezervaceDen";
                case "ME.EShop.DataEx.HotelSluzba":
                    return "HotelSluzba";
                case "ME.EShop.DataEx.HotelSluzbaLangSpec":
                    return "HotelSluzbaLangSpec";
                case "ME.EShop.DataEx.HotelTypPokoje":
                    return "HotelTypPokoje";
                case "ME.EShop.DataEx.HotelTypPokojeLangSpec":
                    return "HotelTypPokojeLangSpec";
                case "ME.EShop.DataEx.HotelTypPokojeLangSpecPriloha":
                    return "HotelTypPokojeLangSpecPriloha";
                case "ME.EShop.DataEx.HotelTypPokojeSluzba":
                    return "HotelTypPokojeSluzba";
                case "ME.EShop.DataEx.HotelTypPokojeVariantaObsazeni":
                    return "HotelTypPokojeVariantaObsazeni";
                case "ME.EShop.DataEx.HotelVariantaObsazeniPokoje":
                    return "HotelVariantaObsazeniPokoje";
                case "ME.EShop.DataEx.HotelVlastnostPokoje":
                    return "HotelVlastnostPokoje";
                case "ME.EShop.DataEx.HotelVlastnostPokojeLangSpec":
                    return "HotelVlastnostPokojeLangSpec";
                case "ME.EShop.DataEx.HotelZpusobPlatby":
                    return "HotelZpusobPlatby";
                // The two ChranenaSekce types sit after the Hotel entries rather than among the
                // other C names, so a search at their alphabetical position will not find them.
                // Position does not affect matching.
                case "ME.EShop.DataEx.ChranenaSekcePageUserGroup":
                    return "ChranenaSekcePageUserGroup";
                // The table name changes inside the first word as well as at the end:
                // ChranenaSekcePageCustomerGroup maps to "ChraneneSekcePageCustomerGroups". The
                // UserGroup type just above keeps its name entirely.
                case "ME.EShop.DataEx.ChranenaSekcePageCustomerGroup":
                    return "ChraneneSekcePageCustomerGroups";
                case "ME.EShop.DataEx.ImageOriginal":
                    return "ImageOriginals";
                case "ME.EShop.DataEx.ImageVersion":
                    return "ImageVersions";
                case "ME.EShop.DataEx.ImportSource":
                    return "ImportSource";
                case "ME.EShop.DataEx.ImportSourceHistory":
                    return "ImportSourceHistory";
                // Only the middle word changes here, so "InfoHodnotaProduktu" becomes
                // "InfoHodnotyProduktu" while the last word stays as in the type name.
                case "ME.EShop.DataEx.InfoHodnotaProduktu":
                    return "InfoHodnotyProduktu";
                case "ME.EShop.DataEx.InfoVlastnostTypuProduktu":
                    return "InfoVlastnostiTypuProduktu";
                case "ME.EShop.DataEx.Jednotka":
                    return "Jednotky";
                case "ME.EShop.DataEx.JednotkaLangSpec":
                    return "JednotkyLangSpecs";
                case "ME.EShop.DataEx.Kategorie":
                    return "Kategorie";
                case "ME.EShop.DataEx.KategorieLangSpec":
                    return "KategorieLangSpecs";
                case "ME.EShop.DataEx.Kontakt":
                    return "Kontakty";
                case "ME.EShop.DataEx.Language":
                    return "Languages";
                case "ME.EShop.DataEx.LoginAccount":
                    return "LoginAccounts";
                case "ME.EShop.DataEx.MailDescriptor":
                    return "MailDescriptor";
                // MenuItem gives "MenuItems" and MenuItemLangSpec gives "MenuItemsLangSpecs". Menu
                // gives "Menus" and is listed after them, because "MenuItems" sorts before
                // "Menus".
                case "ME.EShop.DataEx.MenuItem":
                    return "MenuItems";
                case "ME.EShop.DataEx.MenuItemLangSpec":
                    return "MenuItemsLangSpecs";
                case "ME.EShop.DataEx.Menu":
                    return "Menus";
                case "ME.EShop.DataEx.MimeType":
                    return "MimeTypes";
                case "ME.EShop.DataEx.ModuleNamed":
                    return "ModuleNamed";
                // Modules already ends in s and maps to "Modules" unchanged. ModuleNamed also
                // keeps its name, so no s is added to either.
                case "ME.EShop.DataEx.Modules":
                    return "Modules";
                case "ME.EShop.DataEx.NamedEditableContent":
                    return "NamedEditableContent";
                case "ME.EShop.DataEx.NastaveniCustomerLogin":
                    return "NastaveniCustomerLogin";
                case "ME.EShop.DataEx.NastaveniEshop":
                    return "NastaveniEshop";
                // The type is spelled with a capital S in EShop, unlike NastaveniEshop just above.
                // The label has to keep that spelling, because a label that differs only in letter
                // case would never match.
                case "ME.EShop.DataEx.NastaveniEShopOrder":
                    return "NastaveniEShopOrder";
                case "ME.EShop.DataEx.NastaveniGPWebpay":
                    return "NastaveniGPWebpay";
                // The ObjednavkaExpedice, ObjednavkaPayment and ObjednavkaSpecHodnota types keep
                // their names. Objednavka and the ObjednavkaEx types below switch to the
                // Objednavky prefix.
                case "ME.EShop.DataEx.ObjednavkaExpedice":
                    return "ObjednavkaExpedice";
                case "ME.EShop.DataEx.ObjednavkaExpedicePolozka":
                    return "ObjednavkaExpedicePolozka";
                case "ME.EShop.DataEx.ObjednavkaPaymentRequest":
                    return "ObjednavkaPaymentRequest";
                case "ME.EShop.DataEx.ObjednavkaPaymentResponse":
                    return "ObjednavkaPaymentResponse";
                case "ME.EShop.DataEx.ObjednavkaSpecHodnota":
                    return "ObjednavkaSpecHodnota";
                case "ME.EShop.DataEx.Objednavka":
                    return "Objednavky";
                // ObjednavkaEx shares its prefix with ObjednavkaExpedice above but maps
                // differently, to "ObjednavkyEx". Its Polozka, Stav, Typ, TypPolozky and
                // ZpusobDodani types change both words, as in "ObjednavkyExPolozky".
                case "ME.EShop.DataEx.ObjednavkaEx":
                    return "ObjednavkyEx";
                case "ME.EShop.DataEx.ObjednavkaExPolozka":
                    return "ObjednavkyExPolozky";
                case "ME.EShop.DataEx.ObjednavkaExStav":
                    return "ObjednavkyExStavy";
                case "ME.EShop.DataEx.ObjednavkaExTyp":
                    return "ObjednavkyExTypy";
                case "ME.EShop.DataEx.ObjednavkaExTypPolozky":
                    return "ObjednavkyExTypyPolozek";
                case "ME.EShop.DataEx.ObjednavkaExZpusobDodani":
                    return "ObjednavkyExZpusobyDodani";
                case "ME.EShop.DataEx.Osoba":
                    return "Osoby";
                // Page maps to "Pages", and its LangSpec and Priloha types use the same "Pages"
                // prefix, giving "PagesLangSpecs" and "PagesPrilohy".
                case "ME.EShop.DataEx.Page":
                    return "Pages";
                case "ME.EShop.DataEx.PageLangSpec":
                    return "PagesLangSpecs";
                case "ME.EShop.DataEx.PagePriloha":
                    return "PagesPrilohy";
                case "ME.EShop.DataEx.ParamEncrypt":
                    return "ParamEncrypt";
                // Platba maps to "Platby", PlatbaOdeslana to "PlatbyOdeslany" and PlatbaTyp to
                // "PlatbyTypy". TypPlatby, further down, is a separate type with its own table,
                // "TypyPlatby".
                case "ME.EShop.DataEx.Platba":
                    return "Platby";
                case "ME.EShop.DataEx.PlatbaOdeslana":
                    return "PlatbyOdeslany";
                case "ME.EShop.DataEx.PlatbaTyp":
                    return "PlatbyTypy";
                case "ME.EShop.DataEx.PohodaNastaveni":
                    return "PohodaNastaveni";
                // Both words change, so "PolozkaObjednavky" maps to "PolozkyObjednavek". Neither
                // the first nor the second word matches its form in the type name.
                case "ME.EShop.DataEx.PolozkaObjednavky":
                    return "PolozkyObjednavek";
                // PrilohaLangSpec is listed before Priloha because its table name keeps the type's
                // spelling, and "PrilohaLangSpec" sorts before Priloha's table "Prilohy".
                case "ME.EShop.DataEx.PrilohaLangSpec":
                    return "PrilohaLangSpec";
                case "ME.EShop.DataEx.Priloha":
                    return "Prilohy";
                case "ME.EShop.DataEx.ProduktDoplnek":
                    return "ProduktDoplnek";
                case "ME.EShop.DataEx.ProduktDoplnkovaSluzba":
                    return "ProduktDoplnkovaSluzba";
                // ProduktImage gains an s, "ProduktImages", and ProduktImageLangSpec gains two,
                // "ProduktImagesLangSpecs". ProduktDoplnek and ProduktDoplnkovaSluzba above keep
                // their names.
                case "ME.EShop.DataEx.ProduktImage":
                    return "ProduktImages";
                case "ME.EShop.DataEx.ProduktImageLangSpec":
                    return "ProduktImagesLangSpecs";
                case "ME.EShop.DataEx.ProduktovaRada":
                    return "ProduktoveRady";
                case "ME.EShop.DataEx.ProduktTypDopravy":
                    return "ProduktTypDopravy";
                case "ME.EShop.DataEx.ProduktTypPlatby":
                    return "ProduktTypPlatby";
                case "ME.EShop.DataEx.ProduktVarianta":
                    return "ProduktVarianta";
                case "ME.EShop.DataEx.ProduktVariantaPolozka":
                    return "ProduktVariantaPolozka";
                // Worked example: GetTableName<Produkt>() matches "ME.EShop.DataEx.Produkt" and
                // returns "Produkty". The Produkt types listed after it use the "Produkty" prefix,
                // such as "ProduktyKategorie", while those listed before it keep "Produkt".
                case "ME.EShop.DataEx.Produkt":
                    return "Produkty";
                case "ME.EShop.DataEx.ProduktKategorie":
                    return "ProduktyKategorie";
                case "ME.EShop.DataEx.ProduktLangSpec":
                    return "ProduktyLangSpecs";
                case "ME.EShop.DataEx.ProduktPribuzny":
                    return "ProduktyPribuzne";
                case "ME.EShop.DataEx.ProduktPriloha":
                    return "ProduktyPrilohy";
                // ProduktVariace maps to "ProduktyVariace", while ProduktVarianta, with a similar
                // spelling, keeps its name. The two are separate entries and must not be merged.
                case "ME.EShop.DataEx.ProduktVariace":
                    return "ProduktyVariace";
                case "ME.EShop.DataEx.Recenze":
                    return "Recenze";
                case "ME.EShop.DataEx.RestauraceJidelniListek":
                    return "RestauraceJidelniListky";
                case "ME.EShop.DataEx.RestauraceJidlo":
                    return "RestauraceJidla";
                case "ME.EShop.DataEx.RestauraceMenu":
                    return "RestauraceMenu";
                // RestauraceMenu keeps its name, but RestauraceMenuJidlo changes its last word to
                // give "RestauraceMenuJidla". The other Restaurace types likewise change their
                // endings.
                case "ME.EShop.DataEx.RestauraceMenuJidlo":
                    return "RestauraceMenuJidla";
                case "ME.EShop.DataEx.RestauraceTypJidla":
                    return "RestauraceTypyJidel";
                case "ME.EShop.DataEx.Rezervace":
                    return "Rezervace";
                case "ME.EShop.DataEx.RezervaceCasovaJednotka":
                    return "RezervaceCasoveJednotky";
                case "ME.EShop.DataEx.RezervaceObjednavka":
                    return "RezervaceObjednavky";
                case "ME.EShop.DataEx.RezervaceStav":
                    return "RezervaceStavy";
                case "ME.EShop.DataEx.RezervaceTermin":
                    return "RezervaceTerminy";
                // Rezervace and its neighbours use the Rezervace prefix unchanged, but this type's
                // own name changes at the end too, giving "RezervacniJednotky".
                case "ME.EShop.DataEx.RezervacniJednotka":
                    return "RezervacniJednotky";
                case "ME.EShop.DataEx.RSSChannel":
                    return "RSSChannel";
                case "ME.EShop.DataEx.Rubrika":
                    return "Rubrika";
                case "ME.EShop.DataEx.Sablona":
                    return "Sablony";
                case "ME.EShop.DataEx.SellingUnit":
                    return "SellingUnit";
                case "ME.EShop.DataEx.SestavaProdukt":
                    return "SestavyProdukty";
                case "ME.EShop.DataEx.SkupinaDoplnku":
                    return "SkupinaDoplnku";
                // SlevaJakoPolozka keeps its name, while Sleva becomes "Slevy" and SlevaDopravy
                // becomes "SlevyDopravy". The compound type does not follow its parent's table
                // prefix.
                case "ME.EShop.DataEx.SlevaJakoPolozka":
                    return "SlevaJakoPolozka";
                case "ME.EShop.DataEx.SlevovaSkupina":
                    return "SlevoveSkupiny";
                case "ME.EShop.DataEx.Sleva":
                    return "Slevy";
                case "ME.EShop.DataEx.SlevaDopravy":
                    return "SlevyDopravy";
                case "ME.EShop.DataEx.SmsMessageSent":
                    return "SmsMessagesSent";
                // Both nouns gain an s in "SmsMessagesUsersSent", while SmsMessageSent above only
                // changes Message. Each Sms entry has its own ending.
                case "ME.EShop.DataEx.SmsMessageUserSent":
                    return "SmsMessagesUsersSent";
                case "ME.EShop.DataEx.SmsNastaveni":
                    return "SmsNastaveni";
                case "ME.EShop.DataEx.SmsOkruh":
                    return "SmsOkruhy";
                case "ME.EShop.DataEx.SmsTyp":
                    return "SmsTypy";
                case "ME.EShop.DataEx.SmsZakaznik":
                    return "SmsZakaznici";
                case "ME.EShop.DataEx.SmsZakaznikOkruh":
                    return "SmsZakazniciOkruhy";
                // SmtpAccount keeps its singular name, while LoginAccount earlier maps to
                // "LoginAccounts". Two types ending in Account therefore map in different ways.
                case "ME.EShop.DataEx.SmtpAccount":
                    return "SmtpAccount";
                case "ME.EShop.DataEx.Subjekt":
                    return "Subjekty";
                case "ME.EShop.DataEx.TextToInt":
                    return "TextToInt";
                case "ME.EShop.DataEx.TypDopravce":
                    return "TypDopravce";
                case "ME.EShop.DataEx.TypDopravyCenovaSkupinaZakazniku":
                    return "TypDopravyCenovaSkupinaZakazniku";
                // The compound Typ types such as TypDopravyCountry keep their names. TypDopravy
                // itself maps to "TypyDopravy" and is listed after these compounds for that
                // reason.
                case "ME.EShop.DataEx.TypDopravyCountry":
                    return "TypDopravyCountry";
                case "ME.EShop.DataEx.TypDopravyTypPlatby":
                    return "TypDopravyTypPlatby";
                case "ME.EShop.DataEx.TypPlatbyCenovaSkupinaZakazniku":
                    return "TypPlatbyCenovaSkupinaZakazniku";
                case "ME.EShop.DataEx.TypPlatbyCountry":
                    return "TypPlatbyCountry";
                case "ME.EShop.DataEx.TypPlatbyMetoda":
                    return "TypPlatbyMetoda";
                case "ME.EShop.DataEx.TypProduktuParametrVerze":
                    return "TypProduktuParametrVerze";
                case "ME.EShop.DataEx.TypProduktuSkupinaDoplnku":
                    return "TypProduktuSkupinaDoplnku";
                // TypDopravy returns "TypyDopravy" and TypDopravySpecialni returns
                // "TypyDopravySpecialni". Only the two types beginning with TypDopravy that have
                // no further compound part change their first word.
                case "ME.EShop.DataEx.TypDopravy":
                    return "TypyDopravy";
                case "ME.EShop.DataEx.TypDopravySpecialni":
                    return "TypyDopravySpecialni";
                case "ME.EShop.DataEx.TypObjednavky":
                    return "TypyObjednavek";
                case "ME.EShop.DataEx.TypPlatby":
                    return "TypyPlatby";
                case "ME.EShop.DataEx.TypPlatbySpecialni":
                    return "TypyPlatbySpecialni";
                case "ME.EShop.DataEx.TypProduktu":
                    return "TypyProduktu";
                case "ME.EShop.DataEx.TypSablony":
                    return "TypySablon";
                case "ME.EShop.DataEx.TypSlevyDopravy":
                    return "TypySlevDopravy";
                case "ME.EShop.DataEx.TypSubjektu":
                    return "TypySubjektu";
                case "ME.EShop.DataEx.TypVlastnosti":
                    return "TypyVlastnosti";
                case "ME.EShop.DataEx.TypZobrazeni":
                    return "TypyZobrazeni";
                case "ME.EShop.DataEx.UrlAccessGroup":
                    return "UrlAccessGroup";
                case "ME.EShop.DataEx.UrlMenu":
                    return "UrlMenu";
                case "ME.EShop.DataEx.UrlOdkaz":
                    return "UrlOdkazy";
                case "ME.EShop.DataEx.UrlOdkazSkupina":
                    return "UrlOdkazySkupiny";
                // URLRedirect is spelled with an upper-case URL in the type name itself, so its
                // full name differs from any Url-prefixed type and needs its own exactly matching
                // label.
                case "ME.EShop.DataEx.URLRedirect":
                    return "URLRedirect";
                // Worked example: GetTableName<Url>() matches "ME.EShop.DataEx.Url" and returns
                // "URLs". The letter case of the table name differs from the type name, and
                // UrlType likewise gives "URLTypes", while UrlOdkaz keeps "UrlOdkazy".
                case "ME.EShop.DataEx.Url":
                    return "URLs";
                case "ME.EShop.DataEx.UrlType":
                    return "URLTypes";
                case "ME.EShop.DataEx.UsedCountry":
                    return "UsedCountries";
                case "ME.EShop.DataEx.UsedCurrency":
                    return "UsedCurrencies";
                case "ME.EShop.DataEx.UsedLanguage":
                    return "UsedLanguages";
                case "ME.EShop.DataEx.UserGroup":
                    return "UserGroups";
                // User maps to "Users" and sits after UserGroup ("UserGroups"), because
                // "UserGroups" sorts before "Users".
                case "ME.EShop.DataEx.User":
                    return "Users";
                case "ME.EShop.DataEx.Velicina":
                    return "Veliciny";
                case "ME.EShop.DataEx.VelicinaLangSpec":
                    return "VelicinyLangSpecs";
                case "ME.EShop.DataEx.VerzeProduktu":
                    return "VerzeProduktu";
                case "ME.EShop.DataEx.VerzeProduktuParametr":
                    return "VerzeProduktuParametr";
                case "ME.EShop.DataEx.VlastnostHodnotaUsed":
                    return "VlastnostHodnotaUsed";
                case "ME.EShop.DataEx.Vlastnost":
                    return "Vlastnosti";
                // Only the part before the digit changes, so "Vlastnost1_Hodnota" becomes
                // "Vlastnosti1_Hodnota". The underscore and "Hodnota" stay as in the type name,
                // and Vlastnost2_Hodnota behaves the same way.
                case "ME.EShop.DataEx.Vlastnost1_Hodnota":
                    return "Vlastnosti1_Hodnota";
                case "ME.EShop.DataEx.Vlastnost2_Hodnota":
                    return "Vlastnosti2_Hodnota";
                case "ME.EShop.DataEx.VlastnostLangSpec":
                    return "VlastnostiLangSpecs";
                // Vyrobce maps to "Vyrobci", and VyrobceLangSpec below to "VyrobciLangSpecs". This
                // is the last mapping, so a type appended after it sorts last by table name.
                case "ME.EShop.DataEx.Vyrobce":
                    return "Vyrobci";
                case "ME.EShop.DataEx.VyrobceLangSpec":
                    return "VyrobciLangSpecs";
                // Reached for any type whose full name is not listed, including subclasses of
                // listed types. The exception is created without a message, so the failing type
                // name does not appear in it.
                default:
                    throw new System.NotImplementedException();
            }
        }
        #endregion

        /// <summary>
        /// Builds a new data object of type T bound to dataSource. The constraint requires T to
        /// derive from BaseDataObjectEx&lt;T&gt;, so only such classes compile as arguments, and
        /// among those only the listed full names are constructed. Every call returns a fresh
        /// instance; nothing is cached or registered here. dataSource is passed to the constructor
        /// as received, with no null check in this method.
        /// </summary>
        public static T CreateDataExObject<T>(ME.EShop.Common.IDataManager dataSource) where T : BaseDataObjectEx<T>
        {
            // Each case label here pairs with the same label in GetTableName, in the same order. A
            // new data type needs an entry in both switches; with an entry in only one, either
            // table lookup or construction for that type throws NotImplementedException.
            switch (typeof(T).FullName)
            {

                case "ME.EShop.DataEx.Activity":
                    // The detour through object is what lets the concrete instance become a T. C#
                    // has no direct conversion from Activity to an unrelated type parameter, but
                    // object converts to T with as, which is allowed because the class-type
                    // constraint makes T a reference type.
                    return (object)new Activity(dataSource) as T;
                case "ME.EShop.DataEx.ActivityTable":
                    // When the case matches, T is this very type, so the as conversion succeeds
                    // and returns the new object. It yields null only if T's full name matches
                    // here while T is a different type, such as a same-named class from another
                    // assembly, because FullName omits the assembly.
                    return (object)new ActivityTable(dataSource) as T;
                case "ME.EShop.DataEx.Adresa":
                    // Worked example: CreateDataExObject<Adresa>(dm) reads
                    // "ME.EShop.DataEx.Adresa", constructs an Adresa with dm, and returns it typed
                    // as Adresa. GetTableName<Adresa>() for the same type gives "Adresy", and this
                    // method never consults that value.
                    return (object)new Adresa(dataSource) as T;
                case "ME.EShop.DataEx.Akce":
                    return (object)new Akce(dataSource) as T;
                case "ME.EShop.DataEx.Akce_AkceStitek":
                    // The type name with its underscore must match the label in GetTableName
                    // character for character, since both switches compare the same FullName
                    // string.
                    return (object)new Akce_AkceStitek(dataSource) as T;
                case "ME.EShop.DataEx.AkceImage":
                    return (object)new AkceImage(dataSource) as T;
                case "ME.EShop.DataEx.AkceMisto":
                    return (object)new AkceMisto(dataSource) as T;
                case "ME.EShop.DataEx.AkcePoradatel":
                    return (object)new AkcePoradatel(dataSource) as T;
                case "ME.EShop.DataEx.AkceStitek":
                    return (object)new AkceStitek(dataSource) as T;
                case "ME.EShop.DataEx.Anketa":
                    // Only the constructor taking the data manager is used. Each listed class must
                    // have a constructor with that single parameter, accessible from this class,
                    // or this code does not compile.
                    return (object)new Anketa(dataSource) as T;
                case "ME.EShop.DataEx.AnketaHlas":
                    return (object)new AnketaHlas(dataSource) as T;
                case "ME.EShop.DataEx.AnketaOdpoved":
                    return (object)new AnketaOdpoved(dataSource) as T;
                case "ME.EShop.DataEx.AutomaticPage":
                    return (object)new AutomaticPage(dataSource) as T;
                case "ME.EShop.DataEx.AutomaticPageHodnota":
                    return (object)new AutomaticPageHodnota(dataSource) as T;
                case "ME.EShop.DataEx.AutomaticPageMaster":
                    return (object)new AutomaticPageMaster(dataSource) as T;
                case "ME.EShop.DataEx.AutomaticPageVlastnost":
                    return (object)new AutomaticPageVlastnost(dataSource) as T;
                case "ME.EShop.DataEx.AutoSenderAttachment":
                    return (object)new AutoSenderAttachment(dataSource) as T;
                case "ME.EShop.DataEx.AutoSenderFile":
                    return (object)new AutoSenderFile(dataSource) as T;
                case "ME.EShop.DataEx.AutoSenderGroup":
                    return (object)new AutoSenderGroup(dataSource) as T;
                case "ME.EShop.DataEx.AutoSenderGroupToUser":
                    return (object)new AutoSenderGroupToUser(dataSource) as T;
                case "ME.EShop.DataEx.AutoSenderMessage":
                    return (object)new AutoSenderMessage(dataSource) as T;
                case "ME.EShop.DataEx.AutoSenderQueueEmail":
                    return (object)new AutoSenderQueueEmail(dataSource) as T;
                case "ME.EShop.DataEx.AutoSenderUser":
                    // Construction uses the type name, not the table name, so the missing s in
                    // this type's table name in GetTableName has no counterpart here.
                    return (object)new AutoSenderUser(dataSource) as T;
                case "ME.EShop.DataEx.BankovniSpojeni":
                    return (object)new BankovniSpojeni(dataSource) as T;
                case "ME.EShop.DataEx.BRCtenar":
                    return (object)new BRCtenar(dataSource) as T;
                case "ME.EShop.DataEx.BRPrecteno":
                    return (object)new BRPrecteno(dataSource) as T;
                case "ME.EShop.DataEx.BRSupervizor":
                    return (object)new BRSupervizor(dataSource) as T;
                case "ME.EShop.DataEx.BRVers":
                    return (object)new BRVers(dataSource) as T;
                case "ME.EShop.DataEx.CenovaSkupinaZakazniku":
                    return (object)new CenovaSkupinaZakazniku(dataSource) as T;
                case "ME.EShop.DataEx.CenovaPolozka":
                    return (object)new CenovaPolozka(dataSource) as T;
                case "ME.EShop.DataEx.Cena":
                    return (object)new Cena(dataSource) as T;
                case "ME.EShop.DataEx.CenaJedneMeny":
                    return (object)new CenaJedneMeny(dataSource) as T;
                case "ME.EShop.DataEx.CenaZaokrouhleni":
                    return (object)new CenaZaokrouhleni(dataSource) as T;
                case "ME.EShop.DataEx.CiselnikDPH":
                    // If a constructor throws, the exception reaches the caller unchanged, because
                    // nothing in this method catches it. The caller gets either a new object or
                    // that exception, never a half-built result from this method.
                    return (object)new CiselnikDPH(dataSource) as T;
                case "ME.EShop.DataEx.CKApartman":
                    return (object)new CKApartman(dataSource) as T;
                case "ME.EShop.DataEx.CKDealer":
                    return (object)new CKDealer(dataSource) as T;
                case "ME.EShop.DataEx.CKDestinaceCountry":
                    return (object)new CKDestinaceCountry(dataSource) as T;
                case "ME.EShop.DataEx.CKDestinaceOblast":
                    return (object)new CKDestinaceOblast(dataSource) as T;
                case "ME.EShop.DataEx.CKDestinaceStredisko":
                    return (object)new CKDestinaceStredisko(dataSource) as T;
                case "ME.EShop.DataEx.CKDopravce":
                    return (object)new CKDopravce(dataSource) as T;
                case "ME.EShop.DataEx.CKHotel":
                    return (object)new CKHotel(dataSource) as T;
                case "ME.EShop.DataEx.CKKategorieHotelu":
                    return (object)new CKKategorieHotelu(dataSource) as T;
                case "ME.EShop.DataEx.CKNastaveni":
                    return (object)new CKNastaveni(dataSource) as T;
                case "ME.EShop.DataEx.CKPartner":
                    return (object)new CKPartner(dataSource) as T;
                case "ME.EShop.DataEx.CKRezervace":
                    return (object)new CKRezervace(dataSource) as T;
                case "ME.EShop.DataEx.CKRezervaceCestujici":
                    return (object)new CKRezervaceCestujici(dataSource) as T;
                case "ME.EShop.DataEx.CKRezervaceDokument":
                    return (object)new CKRezervaceDokument(dataSource) as T;
                case "ME.EShop.DataEx.CKRezervaceDokumentTyp":
                    return (object)new CKRezervaceDokumentTyp(dataSource) as T;
                case "ME.EShop.DataEx.CKRezervaceOznameni":
                    return (object)new CKRezervaceOznameni(dataSource) as T;
                case "ME.EShop.DataEx.CKRezervaceOznameniTyp":
                    return (object)new CKRezervaceOznameniTyp(dataSource) as T;
                case "ME.EShop.DataEx.CKSezona":
                    return (object)new CKSezona(dataSource) as T;
                case "ME.EShop.DataEx.CKSezonaCenovaPolozka":
                    return (object)new CKSezonaCenovaPolozka(dataSource) as T;
                case "ME.EShop.DataEx.CKTerminVSezone":
                    return (object)new CKTerminVSezone(dataSource) as T;
                case "ME.EShop.DataEx.CKTypPojisteni":
                    return (object)new CKTypPojisteni(dataSource) as T;
                case "ME.EShop.DataEx.CKTypApartmanu":
                    return (object)new CKTypApartmanu(dataSource) as T;
                case "ME.EShop.DataEx.CKTypStravy":
                    return (object)new CKTypStravy(dataSource) as T;
                case "ME.EShop.DataEx.CKZakaznik":
                    return (object)new CKZakaznik(dataSource) as T;
                case "ME.EShop.DataEx.ClanekImage":
                    return (object)new ClanekImage(dataSource) as T;
                case "ME.EShop.DataEx.ClanekRubrika":
                    return (object)new ClanekRubrika(dataSource) as T;
                case "ME.EShop.DataEx.Clanek":
                    // Clanek comes after ClanekImage and ClanekRubrika here too, because this
                    // switch copies GetTableName's table-name order. Moving a case changes nothing
                    // at run time, but keeping the two lists aligned lets them be compared line by
                    // line.
                    return (object)new Clanek(dataSource) as T;
                case "ME.EShop.DataEx.ClanekLangSpec":
                    return (object)new ClanekLangSpec(dataSource) as T;
                case "ME.EShop.DataEx.ClanekSkupina":
                    return (object)new ClanekSkupina(dataSource) as T;
                case "ME.EShop.DataEx.ClanekTypSkupiny":
                    return (object)new ClanekTypSkupiny(dataSource) as T;
                case "ME.EShop.DataEx.Country":
                    return (object)new Country(dataSource) as T;
                case "ME.EShop.DataEx.Currency":
                    return (object)new Currency(dataSource) as T;
                case "ME.EShop.DataEx.CustomerAutorizacniPozadavek":
                    return (object)new CustomerAutorizacniPozadavek(dataSource) as T;
                case "ME.EShop.DataEx.CustomerGroup":
                    return (object)new CustomerGroup(dataSource) as T;
                case "ME.EShop.DataEx.CustomerPasswordRecovery":
                    return (object)new CustomerPasswordRecovery(dataSource) as T;
                case "ME.EShop.DataEx.Customer":
                    // Customer follows the longer Customer names here as it does in GetTableName.
                    // A new Customer type should be placed at the same relative position in both
                    // switches so the lists stay comparable.
                    return (object)new Customer(dataSource) as T;
                case "ME.EShop.DataEx.DarkovyPoukaz":
                    return (object)new DarkovyPoukaz(dataSource) as T;
                case "ME.EShop.DataEx.DarkovyPoukazKampan":
                    return (object)new DarkovyPoukazKampan(dataSource) as T;
                case "ME.EShop.DataEx.DarkovyPoukazKampanPolozka":
                    return (object)new DarkovyPoukazKampanPolozka(dataSource) as T;
                case "ME.EShop.DataEx.DarkovyPoukazKampanTypDopravy":
                    return (object)new DarkovyPoukazKampanTypDopravy(dataSource) as T;
                case "ME.EShop.DataEx.DarkovyPoukazPolozka":
                    return (object)new DarkovyPoukazPolozka(dataSource) as T;
                case "ME.EShop.DataEx.DatovySoubor":
                    return (object)new DatovySoubor(dataSource) as T;
                case "ME.EShop.DataEx.Diskuse":
                    return (object)new Diskuse(dataSource) as T;
                case "ME.EShop.DataEx.DiskusniPrispevekImage":
                    return (object)new DiskusniPrispevekImage(dataSource) as T;
                case "ME.EShop.DataEx.DiskusniPrispevek":
                    return (object)new DiskusniPrispevek(dataSource) as T;
                case "ME.EShop.DataEx.Doplnek":
                    return (object)new Doplnek(dataSource) as T;
                case "ME.EShop.DataEx.DoplnkovaSluzba":
                    return (object)new DoplnkovaSluzba(dataSource) as T;
                case "ME.EShop.DataEx.EditableContent":
                    return (object)new EditableContent(dataSource) as T;
                case "ME.EShop.DataEx.EditableContentToImageVersion":
                    return (object)new EditableContentToImageVersion(dataSource) as T;
                case "ME.EShop.DataEx.EditableContentToURLRedirect":
                    return (object)new EditableContentToURLRedirect(dataSource) as T;
                case "ME.EShop.DataEx.EditableContentToURL":
                    return (object)new EditableContentToURL(dataSource) as T;
                case "ME.EShop.DataEx.EditableSection":
                    return (object)new EditableSection(dataSource) as T;
                case "ME.EShop.DataEx.EditableSectionMulti":
                    return (object)new EditableSectionMulti(dataSource) as T;
                case "ME.EShop.DataEx.EditableSectionMultiLang":
                    return (object)new EditableSectionMultiLang(dataSource) as T;
                case "ME.EShop.DataEx.EmailAttachment":
                    return (object)new EmailAttachment(dataSource) as T;
                case "ME.EShop.DataEx.EmailingAdresa":
                    return (object)new EmailingAdresa(dataSource) as T;
                case "ME.EShop.DataEx.EmailingOkruh":
                    return (object)new EmailingOkruh(dataSource) as T;
                case "ME.EShop.DataEx.EmailingOkruhAdresa":
                    return (object)new EmailingOkruhAdresa(dataSource) as T;
                case "ME.EShop.DataEx.EmailingOutputQueue":
                    return (object)new EmailingOutputQueue(dataSource) as T;
                case "ME.EShop.DataEx.EmailingSentError":
                    return (object)new EmailingSentError(dataSource) as T;
                case "ME.EShop.DataEx.EmailingSentOK":
                    return (object)new EmailingSentOK(dataSource) as T;
                case "ME.EShop.DataEx.EmailingZprava":
                    return (object)new EmailingZprava(dataSource) as T;
                case "ME.EShop.DataEx.EmailPrototype":
                    return (object)new EmailPrototype(dataSource) as T;
                case "ME.EShop.DataEx.EshopDiscountCode":
                    return (object)new EshopDiscountCode(dataSource) as T;
                case "ME.EShop.DataEx.ExternalSource":
                    return (object)new ExternalSource(dataSource) as T;
                case "ME.EShop.DataEx.FakturaUni":
                    return (object)new FakturaUni(dataSource) as T;
                case "ME.EShop.DataEx.FakturaUniDanovaPolozka":
                    return (object)new FakturaUniDanovaPolozka(dataSource) as T;
                case "ME.EShop.DataEx.FakturaUniFakturacniRada":
                    return (object)new FakturaUniFakturacniRada(dataSource) as T;
                case "ME.EShop.DataEx.FakturaUniFakturacniRadaObdobi":
                    return (object)new FakturaUniFakturacniRadaObdobi(dataSource) as T;
                case "ME.EShop.DataEx.FakturaUniPolozka":
                    return (object)new FakturaUniPolozka(dataSource) as T;
                case "ME.EShop.DataEx.FakturaUniTypDokladu":
                    return (object)new FakturaUniTypDokladu(dataSource) as T;
                case "ME.EShop.DataEx.Faktura":
                    // Faktura and the FakturaUni types are distinct classes with separate cases,
                    // so requesting FakturaUni never produces a Faktura object, even though the
                    // names share a prefix.
                    return (object)new Faktura(dataSource) as T;
                case "ME.EShop.DataEx.FakturaOdeslana":
                    return (object)new FakturaOdeslana(dataSource) as T;
                case "ME.EShop.DataEx.FakturaPolozka":
                    return (object)new FakturaPolozka(dataSource) as T;
                case "ME.EShop.DataEx.FakturaRada":
                    return (object)new FakturaRada(dataSource) as T;
                case "ME.EShop.DataEx.FakturaSubjekt":
                    return (object)new FakturaSubjekt(dataSource) as T;
                case "ME.EShop.DataEx.FakturaTypPlatby":
                    return (object)new FakturaTypPlatby(dataSource) as T;
                case "ME.EShop.DataEx.FakturaZpusobPlatby":
                    return (object)new FakturaZpusobPlatby(dataSource) as T;
                case "ME.EShop.DataEx.Firma":
                    return (object)new Firma(dataSource) as T;
                case "ME.EShop.DataEx.FirmaKontaktniOsoba":
                    return (object)new FirmaKontaktniOsoba(dataSource) as T;
                case "ME.EShop.DataEx.FormEmailSettings":
                    return (object)new FormEmailSettings(dataSource) as T;
                case "ME.EShop.DataEx.FormSendEmail":
                    return (object)new FormSendEmail(dataSource) as T;
                case "ME.EShop.DataEx.FormularMessage":
                    return (object)new FormularMessage(dataSource) as T;
                case "ME.EShop.DataEx.FormularMessageData":
                    return (object)new FormularMessageData(dataSource) as T;
                case "ME.EShop.DataEx.Fotogalerie":
                    return (object)new Fotogalerie(dataSource) as T;
                case "ME.EShop.DataEx.FotogalerieLangSpec":
                    return (object)new FotogalerieLangSpec(dataSource) as T;
                case "ME.EShop.DataEx.FotogalerieObrazekLangSpec":
                    return (object)new FotogalerieObrazekLangSpec(dataSource) as T;
                case "ME.EShop.DataEx.FotogalerieObrazek":
                    return (object)new FotogalerieObrazek(dataSource) as T;
                case "ME.EShop.DataEx.FulltextWord":
                    return (object)new FulltextWord(dataSource) as T;
                case "ME.EShop.DataEx.FulltextWordLocation":
                    return (object)new FulltextWordLocation(dataSource) as T;
                case "ME.EShop.DataEx.FulltextWordLocationTyp":
                    return (object)new FulltextWordLocationTyp(dataSource) as T;
                case "ME.EShop.DataEx.GdprEmail":
                    return (object)new GdprEmail(dataSource) as T;
                case "ME.EShop.DataEx.GdprNavrh":
                    return (object)new GdprNavrh(dataSource) as T;
                case "ME.EShop.DataEx.GdprSouhlas":
                    return (object)new GdprSouhlas(dataSource) as T;
                case "ME.EShop.DataEx.Hodnota":
                    return (object)new Hodnota(dataSource) as T;
                case "ME.EShop.DataEx.HodnotaLangSpec":
                    return (object)new HodnotaLangSpec(dataSource) as T;
                case "ME.EShop.DataEx.HodnotaVyctova":
                    return (object)new HodnotaVyctova(dataSource) as T;
                case "ME.EShop.DataEx.HodnotaVyctovaLangSpec":
                    return (object)new HodnotaVyctovaLangSpec(dataSource) as T;
                case "ME.EShop.DataEx.HotelCenaPokoje":
                    return (object)new HotelCenaPokoje(dataSource) as T;
                case "ME.EShop.DataEx.HotelNastaveni":
                    return (object)new HotelNastaveni(dataSource) as T;
                case "ME.EShop.DataEx.HotelPokoj":
                    return (object)new HotelPokoj(dataSource) as T;
                case "ME.EShop.DataEx.HotelPokojLangSpec":
                    return (object)new HotelPokojLangSpec(dataSource) as T;
                case "ME.EShop.DataEx.HotelPokojVlastnost":
                    return (object)new HotelPokojVlastnost(dataSource) as T;
                case "ME.EShop.DataEx.HotelRezervace":
                    return (object)new HotelRezervace(dataSource) as T;
                case "ME.EShop.DataEx.HotelRezervaceDen":
                    return (object)new HotelRezervaceDen(dataSource) as T;
                case "ME.EShop.DataEx.HotelSluzba":
                    return (object)new HotelSluzba(dataSource) as T;
                case "ME.EShop.DataEx.HotelSluzbaLangSpec":
                    return (object)new HotelSluzbaLangSpec(dataSource) as T;
                case "ME.EShop.DataEx.HotelTypPokoje":
                    return (object)new HotelTypPokoje(dataSource) as T;
                case "ME.EShop.DataEx.HotelTypPokojeLangSpec":
                    return (object)new HotelTypPokojeLangSpec(dataSource) as T;
                case "ME.EShop.DataEx.HotelTypPokojeLangSpecPriloha":
                    return (object)new HotelTypPokojeLangSpecPriloha(dataSource) as T;
                case "ME.EShop.DataEx.HotelTypPokojeSluzba":
                    return (object)new HotelTypPokojeSluzba(dataSource) as T;
                case "ME.EShop.DataEx.HotelTypPokojeVariantaObsazeni":
                    return (object)new HotelTypPokojeVariantaObsazeni(dataSource) as T;
                case "ME.EShop.DataEx.HotelVariantaObsazeniPokoje":
                    return (object)new HotelVariantaObsazeniPokoje(dataSource) as T;
                case "ME.EShop.DataEx.HotelVlastnostPokoje":
                    return (object)new HotelVlastnostPokoje(dataSource) as T;
                case "ME.EShop.DataEx.HotelVlastnostPokojeLangSpec":
                    return (object)new HotelVlastnostPokojeLangSpec(dataSource) as T;
                case "ME.EShop.DataEx.HotelZpusobPlatby":
                    return (object)new HotelZpusobPlatby(dataSource) as T;
                case "ME.EShop.DataEx.ChranenaSekcePageUserGroup":
                    // The ChranenaSekce cases follow the Hotel cases here as well, matching their
                    // position in GetTableName, where the order comes from the table names.
                    return (object)new ChranenaSekcePageUserGroup(dataSource) as T;
                case "ME.EShop.DataEx.ChranenaSekcePageCustomerGroup":
                    return (object)new ChranenaSekcePageCustomerGroup(dataSource) as T;
                case "ME.EShop.DataEx.ImageOriginal":
                    return (object)new ImageOriginal(dataSource) as T;
                case "ME.EShop.DataEx.ImageVersion":
                    return (object)new ImageVersion(dataSource) as T;
                case "ME.EShop.DataEx.ImportSource":
                    return (object)new ImportSource(dataSource) as T;
                case "ME.EShop.DataEx.ImportSourceHistory":
                    return (object)new ImportSourceHistory(dataSource) as T;
                case "ME.EShop.DataEx.InfoHodnotaProduktu":
                    return (object)new InfoHodnotaProduktu(dataSource) as T;
                case "ME.EShop.DataEx.InfoVlastnostTypuProduktu":
                    return (object)new InfoVlastnostTypuProduktu(dataSource) as T;
                case "ME.EShop.DataEx.Jednotka":
                    return (object)new Jednotka(dataSource) as T;
                case "ME.EShop.DataEx.JednotkaLangSpec":
                    return (object)new JednotkaLangSpec(dataSource) as T;
                case "ME.EShop.DataEx.Kategorie":
                    return (object)new Kategorie(dataSource) as T;
                case "ME.EShop.DataEx.KategorieLangSpec":
                    return (object)new KategorieLangSpec(dataSource) as T;
                case "ME.EShop.DataEx.Kontakt":
                    return (object)new Kontakt(dataSource) as T;
                case "ME.EShop.DataEx.Language":
                    return (object)new Language(dataSource) as T;
                case "ME.EShop.DataEx.LoginAccount":
                    return (object)new LoginAccount(dataSource) as T;
                case "ME.EShop.DataEx.MailDescriptor":
                    return (object)new MailDescriptor(dataSource) as T;
                case "ME.EShop.DataEx.MenuItem":
                    return (object)new MenuItem(dataSource) as T;
                case "ME.EShop.DataEx.MenuItemLangSpec":
                    return (object)new MenuItemLangSpec(dataSource) as T;
                case "ME.EShop.DataEx.Menu":
                    return (object)new Menu(dataSource) as T;
                case "ME.EShop.DataEx.MimeType":
                    return (object)new MimeType(dataSource) as T;
                case "ME.EShop.DataEx.ModuleNamed":
                    return (object)new ModuleNamed(dataSource) as T;
                case "ME.EShop.DataEx.Modules":
                    return (object)new Modules(dataSource) as T;
                case "ME.EShop.DataEx.NamedEditableContent":
                    return (object)new NamedEditableContent(dataSource) as T;
                case "ME.EShop.DataEx.NastaveniCustomerLogin":
                    return (object)new NastaveniCustomerLogin(dataSource) as T;
                case "ME.EShop.DataEx.NastaveniEshop":
                    return (object)new NastaveniEshop(dataSource) as T;
                case "ME.EShop.DataEx.NastaveniEShopOrder":
                    // The label spells EShop with a capital S, unlike NastaveniEshop just above. A
                    // label that differs only in letter case from the real type name would never
                    // match, and that type would throw.
                    return (object)new NastaveniEShopOrder(dataSource) as T;
                case "ME.EShop.DataEx.NastaveniGPWebpay":
                    return (object)new NastaveniGPWebpay(dataSource) as T;
                case "ME.EShop.DataEx.ObjednavkaExpedice":
                    return (object)new ObjednavkaExpedice(dataSource) as T;
                case "ME.EShop.DataEx.ObjednavkaExpedicePolozka":
                    return (object)new ObjednavkaExpedicePolozka(dataSource) as T;
                case "ME.EShop.DataEx.ObjednavkaPaymentRequest":
                    return (object)new ObjednavkaPaymentRequest(dataSource) as T;
                case "ME.EShop.DataEx.ObjednavkaPaymentResponse":
                    return (object)new ObjednavkaPaymentResponse(dataSource) as T;
                case "ME.EShop.DataEx.ObjednavkaSpecHodnota":
                    return (object)new ObjednavkaSpecHodnota(dataSource) as T;
                case "ME.EShop.DataEx.Objednavka":
                    return (object)new Objednavka(dataSource) as T;
                case "ME.EShop.DataEx.ObjednavkaEx":
                    // ObjednavkaEx is a separate class from Objednavka and ObjednavkaExpedice;
                    // each full name has its own case, so no prefix match can pick the wrong
                    // class.
                    return (object)new ObjednavkaEx(dataSource) as T;
                case "ME.EShop.DataEx.ObjednavkaExPolozka":
                    return (object)new ObjednavkaExPolozka(dataSource) as T;
                case "ME.EShop.DataEx.ObjednavkaExStav":
                    return (object)new ObjednavkaExStav(dataSource) as T;
                case "ME.EShop.DataEx.ObjednavkaExTyp":
                    return (object)new ObjednavkaExTyp(dataSource) as T;
                case "ME.EShop.DataEx.ObjednavkaExTypPolozky":
                    return (object)new ObjednavkaExTypPolozky(dataSource) as T;
                case "ME.EShop.DataEx.ObjednavkaExZpusobDodani":
                    return (object)new ObjednavkaExZpusobDodani(dataSource) as T;
                case "ME.EShop.DataEx.Osoba":
                    return (object)new Osoba(dataSource) as T;
                case "ME.EShop.DataEx.Page":
                    return (object)new Page(dataSource) as T;
                case "ME.EShop.DataEx.PageLangSpec":
                    return (object)new PageLangSpec(dataSource) as T;
                case "ME.EShop.DataEx.PagePriloha":
                    return (object)new PagePriloha(dataSource) as T;
                case "ME.EShop.DataEx.ParamEncrypt":
                    return (object)new ParamEncrypt(dataSource) as T;
                case "ME.EShop.DataEx.Platba":
                    return (object)new Platba(dataSource) as T;
                case "ME.EShop.DataEx.PlatbaOdeslana":
                    return (object)new PlatbaOdeslana(dataSource) as T;
                case "ME.EShop.DataEx.PlatbaTyp":
                    return (object)new PlatbaTyp(dataSource) as T;
                case "ME.EShop.DataEx.PohodaNastaveni":
                    return (object)new PohodaNastaveni(dataSource) as T;
                case "ME.EShop.DataEx.PolozkaObjednavky":
                    return (object)new PolozkaObjednavky(dataSource) as T;
                case "ME.EShop.DataEx.PrilohaLangSpec":
                    return (object)new PrilohaLangSpec(dataSource) as T;
                case "ME.EShop.DataEx.Priloha":
                    return (object)new Priloha(dataSource) as T;
                case "ME.EShop.DataEx.ProduktDoplnek":
                    return (object)new ProduktDoplnek(dataSource) as T;
                case "ME.EShop.DataEx.ProduktDoplnkovaSluzba":
                    return (object)new ProduktDoplnkovaSluzba(dataSource) as T;
                case "ME.EShop.DataEx.ProduktImage":
                    return (object)new ProduktImage(dataSource) as T;
                case "ME.EShop.DataEx.ProduktImageLangSpec":
                    return (object)new ProduktImageLangSpec(dataSource) as T;
                case "ME.EShop.DataEx.ProduktovaRada":
                    return (object)new ProduktovaRada(dataSource) as T;
                case "ME.EShop.DataEx.ProduktTypDopravy":
                    return (object)new ProduktTypDopravy(dataSource) as T;
                case "ME.EShop.DataEx.ProduktTypPlatby":
                    return (object)new ProduktTypPlatby(dataSource) as T;
                case "ME.EShop.DataEx.ProduktVarianta":
                    return (object)new ProduktVarianta(dataSource) as T;
                case "ME.EShop.DataEx.ProduktVariantaPolozka":
                    return (object)new ProduktVariantaPolozka(dataSource) as T;
                case "ME.EShop.DataEx.Produkt":
                    // Produkt maps to the table "Produkty" in GetTableName, but this method only
                    // instantiates the class and does not use the table name.
                    return (object)new Produkt(dataSource) as T;
                case "ME.EShop.DataEx.ProduktKategorie":
                    return (object)new ProduktKategorie(dataSource) as T;
                case "ME.EShop.DataEx.ProduktLangSpec":
                    return (object)new ProduktLangSpec(dataSource) as T;
                case "ME.EShop.DataEx.ProduktPribuzny":
                    return (object)new ProduktPribuzny(dataSource) as T;
                case "ME.EShop.DataEx.ProduktPriloha":
                    return (object)new ProduktPriloha(dataSource) as T;
                case "ME.EShop.DataEx.ProduktVariace":
                    return (object)new ProduktVariace(dataSource) as T;
                case "ME.EShop.DataEx.Recenze":
                    return (object)new Recenze(dataSource) as T;
                case "ME.EShop.DataEx.RestauraceJidelniListek":
                    return (object)new RestauraceJidelniListek(dataSource) as T;
                case "ME.EShop.DataEx.RestauraceJidlo":
                    return (object)new RestauraceJidlo(dataSource) as T;
                case "ME.EShop.DataEx.RestauraceMenu":
                    return (object)new RestauraceMenu(dataSource) as T;
                case "ME.EShop.DataEx.RestauraceMenuJidlo":
                    return (object)new RestauraceMenuJidlo(dataSource) as T;
                case "ME.EShop.DataEx.RestauraceTypJidla":
                    return (object)new RestauraceTypJidla(dataSource) as T;
                case "ME.EShop.DataEx.Rezervace":
                    return (object)new Rezervace(dataSource) as T;
                case "ME.EShop.DataEx.RezervaceCasovaJednotka":
                    return (object)new RezervaceCasovaJednotka(dataSource) as T;
                case "ME.EShop.DataEx.RezervaceObjednavka":
                    return (object)new RezervaceObjednavka(dataSource) as T;
                case "ME.EShop.DataEx.RezervaceStav":
                    return (object)new RezervaceStav(dataSource) as T;
                case "ME.EShop.DataEx.RezervaceTermin":
                    return (object)new RezervaceTermin(dataSource) as T;
                case "ME.EShop.DataEx.RezervacniJednotka":
                    return (object)new RezervacniJednotka(dataSource) as T;
                case "ME.EShop.DataEx.RSSChannel":
                    return (object)new RSSChannel(dataSource) as T;
                case "ME.EShop.DataEx.Rubrika":
                    return (object)new Rubrika(dataSource) as T;
                case "ME.EShop.DataEx.Sablona":
                    return (object)new Sablona(dataSource) as T;
                case "ME.EShop.DataEx.SellingUnit":
                    return (object)new SellingUnit(dataSource) as T;
                case "ME.EShop.DataEx.SestavaProdukt":
                    return (object)new SestavaProdukt(dataSource) as T;
                case "ME.EShop.DataEx.SkupinaDoplnku":
                    return (object)new SkupinaDoplnku(dataSource) as T;
                case "ME.EShop.DataEx.SlevaJakoPolozka":
                    return (object)new SlevaJakoPolozka(dataSource) as T;
                case "ME.EShop.DataEx.SlevovaSkupina":
                    return (object)new SlevovaSkupina(dataSource) as T;
                case "ME.EShop.DataEx.Sleva":
                    return (object)new Sleva(dataSource) as T;
                case "ME.EShop.DataEx.SlevaDopravy":
                    return (object)new SlevaDopravy(dataSource) as T;
                case "ME.EShop.DataEx.SmsMessageSent":
                    return (object)new SmsMessageSent(dataSource) as T;
                case "ME.EShop.DataEx.SmsMessageUserSent":
                    return (object)new SmsMessageUserSent(dataSource) as T;
                case "ME.EShop.DataEx.SmsNastaveni":
                    return (object)new SmsNastaveni(dataSource) as T;
                case "ME.EShop.DataEx.SmsOkruh":
                    return (object)new SmsOkruh(dataSource) as T;
                case "ME.EShop.DataEx.SmsTyp":
                    return (object)new SmsTyp(dataSource) as T;
                case "ME.EShop.DataEx.SmsZakaznik":
                    return (object)new SmsZakaznik(dataSource) as T;
                case "ME.EShop.DataEx.SmsZakaznikOkruh":
                    return (object)new SmsZakaznikOkruh(dataSource) as T;
                case "ME.EShop.DataEx.SmtpAccount":
                    return (object)new SmtpAccount(dataSource) as T;
                case "ME.EShop.DataEx.Subjekt":
                    return (object)new Subjekt(dataSource) as T;
                case "ME.EShop.DataEx.TextToInt":
                    // Every case has the same shape, a new instance of the matched class with
                    // dataSource, so adding a type means copying one case and changing both the
                    // label and the class name.
                    return (object)new TextToInt(dataSource) as T;
                case "ME.EShop.DataEx.TypDopravce":
                    return (object)new TypDopravce(dataSource) as T;
                case "ME.EShop.DataEx.TypDopravyCenovaSkupinaZakazniku":
                    return (object)new TypDopravyCenovaSkupinaZakazniku(dataSource) as T;
                case "ME.EShop.DataEx.TypDopravyCountry":
                    return (object)new TypDopravyCountry(dataSource) as T;
                case "ME.EShop.DataEx.TypDopravyTypPlatby":
                    return (object)new TypDopravyTypPlatby(dataSource) as T;
                case "ME.EShop.DataEx.TypPlatbyCenovaSkupinaZakazniku":
                    return (object)new TypPlatbyCenovaSkupinaZakazniku(dataSource) as T;
                case "ME.EShop.DataEx.TypPlatbyCountry":
                    return (object)new TypPlatbyCountry(dataSource) as T;
                case "ME.EShop.DataEx.TypPlatbyMetoda":
                    return (object)new TypPlatbyMetoda(dataSource) as T;
                case "ME.EShop.DataEx.TypProduktuParametrVerze":
                    return (object)new TypProduktuParametrVerze(dataSource) as T;
                case "ME.EShop.DataEx.TypProduktuSkupinaDoplnku":
                    return (object)new TypProduktuSkupinaDoplnku(dataSource) as T;
                case "ME.EShop.DataEx.TypDopravy":
                    // TypDopravy and TypDopravySpecialni are separate cases. The type name is
                    // compared as a whole, so the longer name never falls into the shorter one's
                    // case.
                    return (object)new TypDopravy(dataSource) as T;
                case "ME.EShop.DataEx.TypDopravySpecialni":
                    return (object)new TypDopravySpecialni(dataSource) as T;
                case "ME.EShop.DataEx.TypObjednavky":
                    return (object)new TypObjednavky(dataSource) as T;
                case "ME.EShop.DataEx.TypPlatby":
                    return (object)new TypPlatby(dataSource) as T;
                case "ME.EShop.DataEx.TypPlatbySpecialni":
                    return (object)new TypPlatbySpecialni(dataSource) as T;
                case "ME.EShop.DataEx.TypProduktu":
                    return (object)new TypProduktu(dataSource) as T;
                case "ME.EShop.DataEx.TypSablony":
                    return (object)new TypSablony(dataSource) as T;
                case "ME.EShop.DataEx.TypSlevyDopravy":
                    return (object)new TypSlevyDopravy(dataSource) as T;
                case "ME.EShop.DataEx.TypSubjektu":
                    return (object)new TypSubjektu(dataSource) as T;
                case "ME.EShop.DataEx.TypVlastnosti":
                    return (object)new TypVlastnosti(dataSource) as T;
                case "ME.EShop.DataEx.TypZobrazeni":
                    return (object)new TypZobrazeni(dataSource) as T;
                case "ME.EShop.DataEx.UrlAccessGroup":
                    return (object)new UrlAccessGroup(dataSource) as T;
                case "ME.EShop.DataEx.UrlMenu":
                    return (object)new UrlMenu(dataSource) as T;
                case "ME.EShop.DataEx.UrlOdkaz":
                    return (object)new UrlOdkaz(dataSource) as T;
                case "ME.EShop.DataEx.UrlOdkazSkupina":
                    return (object)new UrlOdkazSkupina(dataSource) as T;
                case "ME.EShop.DataEx.URLRedirect":
                    // URLRedirect and Url are distinct classes whose full names differ in letter
                    // case as well as length. Each needs its own exact label, and neither label
                    // catches the other.
                    return (object)new URLRedirect(dataSource) as T;
                case "ME.EShop.DataEx.Url":
                    // Worked example: CreateDataExObject<Url>(dm) matches "ME.EShop.DataEx.Url"
                    // and returns a new Url built with dm, while GetTableName<Url>() for the same
                    // type returns "URLs".
                    return (object)new Url(dataSource) as T;
                case "ME.EShop.DataEx.UrlType":
                    return (object)new UrlType(dataSource) as T;
                case "ME.EShop.DataEx.UsedCountry":
                    return (object)new UsedCountry(dataSource) as T;
                case "ME.EShop.DataEx.UsedCurrency":
                    return (object)new UsedCurrency(dataSource) as T;
                case "ME.EShop.DataEx.UsedLanguage":
                    return (object)new UsedLanguage(dataSource) as T;
                case "ME.EShop.DataEx.UserGroup":
                    return (object)new UserGroup(dataSource) as T;
                case "ME.EShop.DataEx.User":
                    return (object)new User(dataSource) as T;
                case "ME.EShop.DataEx.Velicina":
                    return (object)new Velicina(dataSource) as T;
                case "ME.EShop.DataEx.VelicinaLangSpec":
                    return (object)new VelicinaLangSpec(dataSource) as T;
                case "ME.EShop.DataEx.VerzeProduktu":
                    return (object)new VerzeProduktu(dataSource) as T;
                case "ME.EShop.DataEx.VerzeProduktuParametr":
                    return (object)new VerzeProduktuParametr(dataSource) as T;
                case "ME.EShop.DataEx.VlastnostHodnotaUsed":
                    return (object)new VlastnostHodnotaUsed(dataSource) as T;
                case "ME.EShop.DataEx.Vlastnost":
                    return (object)new Vlastnost(dataSource) as T;
                case "ME.EShop.DataEx.Vlastnost1_Hodnota":
                    // Vlastnost1_Hodnota and Vlastnost2_Hodnota are separate classes with separate
                    // cases, so the digit decides which class is built.
                    return (object)new Vlastnost1_Hodnota(dataSource) as T;
                case "ME.EShop.DataEx.Vlastnost2_Hodnota":
                    return (object)new Vlastnost2_Hodnota(dataSource) as T;
                case "ME.EShop.DataEx.VlastnostLangSpec":
                    return (object)new VlastnostLangSpec(dataSource) as T;
                case "ME.EShop.DataEx.Vyrobce":
                    return (object)new Vyrobce(dataSource) as T;
                case "ME.EShop.DataEx.VyrobceLangSpec":
                    // This is the last entry. A new type should get its case at the same
                    // table-name position in both switches, or after VyrobceLangSpec in both, so
                    // the two lists stay aligned.
                    return (object)new VyrobceLangSpec(dataSource) as T;
                // Reached for any T that satisfies the constraint but is not listed, for example a
                // subclass of a listed type declared elsewhere. The exception carries no type
                // name, so the caller has to know T from its own context.
                default:
                    throw new System.NotImplementedException();
            }
        }
    }
}
