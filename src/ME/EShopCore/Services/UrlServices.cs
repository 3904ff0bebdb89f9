/*
 * Builds the list of absolute page addresses for a sitemap. GetActiveUrlsForSitemap checks its
 * connection argument and sends one fixed SQL query. The query gathers published, unprotected,
 * indexable URLs of pages, products, categories, articles, manufacturers and attachments, plus
 * their language-specific variants. It then reads the rows in URL order and turns each relative
 * URL, except one special literal, into an absolute address using the site's base URL. Nothing is
 * cached or shared between calls, and every call opens its own connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace ME.EShopCore.Services
{
    /// <summary>
    /// Služby pro položky URL
    /// </summary>
    public static class UrlServices
    {


        /// <summary>
        /// Metoda získá pole URL dostupných webových stránek dle požadavků pro zobrazení v Sitemapě
        /// </summary>
        /// <param name="databaseConnection">Připojení k databázi</param>
        /// <param name="webURL_WithProtocol">URL adresa webu včetně protokolu https://</param>
        public static string[] GetActiveUrlsForSitemap(ME.EShopCore.Interfaces.IDatabaseConnection databaseConnection, string webURL_WithProtocol)
        {
            // The connection itself and its connection string must both be present before any SQL
            // is sent.
            if (databaseConnection == null) throw new ArgumentNullException(nameof(databaseConnection));
            // Null, empty and whitespace-only connection strings all raise ArgumentNullException
            // here, without a parameter name. webURL_WithProtocol is not checked at all and is
            // passed as given to the path helper.
            if (string.IsNullOrWhiteSpace(databaseConnection.ConnectionString)) throw new ArgumentNullException();

            // One query returns every indexable URL: each branch keeps only rows with no login or
            // unauthorized-access redirect and with no protection, noindex, nofollow or unpublish
            // flag set, where NULL counts as unset. The UNIONs remove duplicate URL/type pairs,
            // and the result is sorted by URL.
            string sql = @"-- Výběr povolených jazyků
WITH allowedLangs AS (
    select LangCode
		FROM 
			Languages as l
			join UsedLanguages as u on u.LanguageID = l.ID
		WHERE 
			EXISTS (select 1 FROM Modules WHERE MaCizojazycneVerze = 1)

    UNION ALL
		select 'cz' AS Text
		WHERE NOT EXISTS (select 1 FROM Modules WHERE MaCizojazycneVerze = 1)
)


-- Page
select URL, t.TextIdent
	from 
		URLs as u
		join Pages as p on p.UrlID = u.ID
		join URLTypes as t on t.ID = u.UrlTypID
	where
		UrlNeedLoginID is null and UrlUnauthorizedAccessID is null and (u.AccessProtected = 0 or u.AccessProtected is null) and (u.RobotsNoFollow = 0 or u.RobotsNoFollow is null) and (u.RobotsNoIndex = 0 or u.RobotsNoIndex is null) and (u.Nepublikovat = 0 or u.Nepublikovat is null) and
		t.TextIdent = 'Page' and
		(p.JeChranenaSekce = 0 or p.JeChranenaSekce is null)


-- PageLangSpec
union select URL, t.TextIdent
	from 
		URLs as u
		join PagesLangSpecs as pls on pls.UrlID = u.ID
		join Pages as p on p.ID = pls.PageID
		join URLTypes as t on t.ID = u.UrlTypID
		join Languages as l on l.ID = pls.LanguageID
		join allowedLangs as al on al.LangCode = l.LangCode
	where
		UrlNeedLoginID is null and UrlUnauthorizedAccessID is null and (u.AccessProtected = 0 or u.AccessProtected is null) and (u.RobotsNoFollow = 0 or u.RobotsNoFollow is null) and (u.RobotsNoIndex = 0 or u.RobotsNoIndex is null) and (u.Nepublikovat = 0 or u.Nepublikovat is null) and
		t.TextIdent = 'PageLangSpec' and
		(p.JeChranenaSekce = 0 or p.JeChranenaSekce is null) 


-- Produkt
union select URL, t.TextIdent
	from 
		URLs as u
		join Produkty as p on p.UrlID = u.ID
		join URLTypes as t on t.ID = u.UrlTypID
	where
		UrlNeedLoginID is null and UrlUnauthorizedAccessID is null and (u.AccessProtected = 0 or u.AccessProtected is null) and (u.RobotsNoFollow = 0 or u.RobotsNoFollow is null) and (u.RobotsNoIndex = 0 or u.RobotsNoIndex is null) and (u.Nepublikovat = 0 or u.Nepublikovat is null) and
		t.TextIdent = 'Produkt' and
		p.Aktivni = 1


-- ProduktLangSpec
union select URL, t.TextIdent
	from 
		URLs as u
		join ProduktyLangSpecs as pls on pls.UrlID = u.ID
		join Produkty as p on p.ID = pls.ProduktID
		join URLTypes as t on t.ID = u.UrlTypID
		join Languages as l on l.ID = pls.LanguageID
		join allowedLangs as al on al.LangCode = l.LangCode
	where
		UrlNeedLoginID is null and UrlUnauthorizedAccessID is null and (u.AccessProtected = 0 or u.AccessProtected is null) and (u.RobotsNoFollow = 0 or u.RobotsNoFollow is null) and (u.RobotsNoIndex = 0 or u.RobotsNoIndex is null) and (u.Nepublikovat = 0 or u.Nepublikovat is null) and
		t.TextIdent = 'ProduktLangSpec' and
		p.Aktivni = 1 


-- Kategorie
union select URL, t.TextIdent
	from 
		URLs as u
		join Kategorie as k on k.UrlID = u.ID
		join URLTypes as t on t.ID = u.UrlTypID
	where
		UrlNeedLoginID is null and UrlUnauthorizedAccessID is null and (u.AccessProtected = 0 or u.AccessProtected is null) and (u.RobotsNoFollow = 0 or u.RobotsNoFollow is null) and (u.RobotsNoIndex = 0 or u.RobotsNoIndex is null) and (u.Nepublikovat = 0 or u.Nepublikovat is null) and
		t.TextIdent = 'Kategorie' and
		(k.Nezobrazovana = 0 or k.Nezobrazovana is null)


-- KategorieLangSpec
union select URL, t.TextIdent
	from 
		URLs as u
		join KategorieLangSpecs as kls on kls.UrlID = u.ID
		join Kategorie as k on k.ID = kls.KategorieID
		join URLTypes as t on t.ID = u.UrlTypID
		join Languages as l on l.ID = kls.LanguageID
		join allowedLangs as al on al.LangCode = l.LangCode
	where
		UrlNeedLoginID is null and UrlUnauthorizedAccessID is null and (u.AccessProtected = 0 or u.AccessProtected is null) and (u.RobotsNoFollow = 0 or u.RobotsNoFollow is null) and (u.RobotsNoIndex = 0 or u.RobotsNoIndex is null) and (u.Nepublikovat = 0 or u.Nepublikovat is null) and
		t.TextIdent = 'KategorieLangSpec' and
		(k.Nezobrazovana = 0 or k.Nezobrazovana is null)


-- Clanek
union select URL, t.TextIdent
	from 
		URLs as u
		join Clanky as c on c.UrlID = u.ID
		join URLTypes as t on t.ID = u.UrlTypID
	where
		UrlNeedLoginID is null and UrlUnauthorizedAccessID is null and (u.AccessProtected = 0 or u.AccessProtected is null) and (u.RobotsNoFollow = 0 or u.RobotsNoFollow is null) and (u.RobotsNoIndex = 0 or u.RobotsNoIndex is null) and (u.Nepublikovat = 0 or u.Nepublikovat is null) and
		t.TextIdent = 'Clanek' and
		(c.DatumZobrazovatOd is null or c.DatumZobrazovatOd <= GETDATE()) and
		(c.DatumZobrazovatDo is null or c.DatumZobrazovatDo >= GETDATE())
	


-- ClanekLangSpec
union select URL, t.TextIdent
	from 
		URLs as u
		join ClankyLangSpecs as cls on cls.UrlID = u.ID
		join Clanky as c on c.ID = cls.ClanekID
		join URLTypes as t on t.ID = u.UrlTypID
	where
		UrlNeedLoginID is null and UrlUnauthorizedAccessID is null and (u.AccessProtected = 0 or u.AccessProtected is null) and (u.RobotsNoFollow = 0 or u.RobotsNoFollow is null) and (u.RobotsNoIndex = 0 or u.RobotsNoIndex is null) and (u.Nepublikovat = 0 or u.Nepublikovat is null) and
		t.TextIdent = 'ClanekLangSpec' and
		(c.DatumZobrazovatOd is null or c.DatumZobrazovatOd <= GETDATE()) and
		(c.DatumZobrazovatDo is null or c.DatumZobrazovatDo >= GETDATE())


-- Vyrobce
union select URL, t.TextIdent
	from 
		URLs as u
		join Vyrobci as v on v.UrlID = u.ID
		join URLTypes as t on t.ID = u.UrlTypID
	where
		UrlNeedLoginID is null and UrlUnauthorizedAccessID is null and (u.AccessProtected = 0 or u.AccessProtected is null) and (u.RobotsNoFollow = 0 or u.RobotsNoFollow is null) and (u.RobotsNoIndex = 0 or u.RobotsNoIndex is null) and (u.Nepublikovat = 0 or u.Nepublikovat is null) and
		t.TextIdent = 'Vyrobce' 


-- VyrobceLangSpec
union select URL, t.TextIdent
	from 
		URLs as u
		join VyrobciLangSpecs as vls on vls.UrlID = u.ID
		join Vyrobci as v on v.ID = vls.VyrobceID
		join URLTypes as t on t.ID = u.UrlTypID
	where
		UrlNeedLoginID is null and UrlUnauthorizedAccessID is null and (u.AccessProtected = 0 or u.AccessProtected is null) and (u.RobotsNoFollow = 0 or u.RobotsNoFollow is null) and (u.RobotsNoIndex = 0 or u.RobotsNoIndex is null) and (u.Nepublikovat = 0 or u.Nepublikovat is null) and
		t.TextIdent = 'VyrobceLangSpec' 


-- Prilohy
union select URL, t.TextIdent
	from 
		URLs as u
		join Prilohy as p on p.UrlID = u.ID
		join URLTypes as t on t.ID = u.UrlTypID
	where
		UrlNeedLoginID is null and
		UrlUnauthorizedAccessID is null and
		(u.AccessProtected = 0 or u.AccessProtected is null) and
		(u.RobotsNoFollow = 0 or u.RobotsNoFollow is null) and
		(u.RobotsNoIndex = 0 or u.RobotsNoIndex is null) and
		(u.Nepublikovat = 0 or u.Nepublikovat is null) and
		t.TextIdent = 'Priloha'

order by URL
	";

            // The connection and the command are disposed when the method returns, including when
            // it returns from inside the loop.
            using (SqlConnection connection = new SqlConnection(databaseConnection.ConnectionString))
            {
                // The connection must be opened before ExecuteReader can run on it. If opening
                // fails, the exception reaches the caller before any row is read, and the using
                // block still disposes the connection.
                connection.Open();
                // The query text is constant and takes no parameters. Its allowedLangs block
                // yields the used languages when any Modules row has MaCizojazycneVerze = 1, and
                // otherwise only 'cz'. The Page, Produkt and Kategorie language branches join
                // allowedLangs, but the Clanek and Vyrobce language branches do not, so those
                // variants are listed whatever their language. Both article branches keep only
                // rows whose display window contains the current server time, inclusive at both
                // ends.
                using (SqlCommand selectCommand = new SqlCommand(sql, connection))
                {
                    // Collects the absolute URLs in reader order. The UNION removes duplicates
                    // only when URL and type match together. So a URL stored under two types, for
                    // example 'Page' and 'Clanek', comes back as two rows and appears twice in the
                    // result.
                    var list = new List<string>();

                    // Rows arrive in URL order, and that order is kept in the returned array.
                    SqlDataReader reader = selectCommand.ExecuteReader();
                    // Read moves forward one row at a time and returns false after the last row is
                    // consumed, which ends the loop.
                    while (reader.Read())
                    {
                        // Column 0 is the URL column. GetString throws if the URL value is NULL.
                        string urlRelative = reader.GetString(0);

                        // The literal "/\\" is skipped and never made absolute.
                        switch (urlRelative)
                        {
                            // In C# this literal is two characters, a slash followed by a
                            // backslash. The switch compares it exactly and case-sensitively.
                            case "/\\":
                                // Inside a switch nested in a loop, continue jumps to the next
                                // iteration of the while loop rather than just leaving the switch,
                                // so nothing is added for this row.
                                continue;

                            // Every other value, including an empty string, takes this branch.
                            default:
                                // The helper gets the site base URL and the relative value, and
                                // its result replaces urlRelative. If it throws, the method ends
                                // there and the using blocks still dispose the command and the
                                // connection.
                                urlRelative = FentaNex.IO.Path.MakeWebAbsolutePath(webURL_WithProtocol, urlRelative);

                                // Only converted values are added, so the array length is the row
                                // count minus the skipped literal rows. For example, ten rows with
                                // one "/\\" among them give nine entries.
                                list.Add(urlRelative);
                                break;
                        }                            
                    }

                    // If no rows qualify, the result is an empty array, not null.
                    return list.ToArray();
                }
            }
        }

    }
}
