/*
 * Maps the current Windows login name, read through Environment.UserName, to a fixed number from a
 * hard-coded table. Matching is exact and case-sensitive, so spellings that differ only in case
 * need their own entries, as several do here. An unlisted name yields -1, which callers can test
 * for.
 */
using System;
using System.Diagnostics;
using Microsoft.Win32;

namespace ME.Settings
{
	public class Security
	{
		public Security()
		{
		}

		public static string UserName
		{
			get { return Environment.UserName; }
		}

		/// <summary>Nizsi cas mi nebyl milsky povolit pristup 
		/// k mym udajum ktere jsou ulozenye v servisu "routing"
		/// </summary>
		public static int CurrentUserCisloOZ
		{
			get
			{
				// Switch on string is ordinal, so a name with extra spaces or different capitals
				// falls to the default branch.
				switch( UserName )
				{
					case "usera":
						return 724;
					case "Userb Sample":
						return 2;
					case "Userb":
						return 2;
					case "userb":
						return 2;
					case "userc":
						return 5;
					case "userd":
						return 7;
					case "usere":
						return 7;
					case "userf":
						return 28;
					case "userg":
						return 740;
					case "userh":
						return 715;
					case "useri":
						return 17;
					case "userj":
						return 10;
					case "Userj":
						return 10;
					case "userk":
						return 25;
					case "userl":
						return 77;
					case "userm":
						return 90;
					case "usern":
						return 784;
					case "Usern":
						return 784;
					case "Usero":
						return 20;
					case "userp":
						return 30;
					case "userq":
						return 31;
					case "userr":
						return 13;
					case "Usert":
						return 98;
					case "usert":
						return 98;
					case "useru":
						return 14;
					case "Useru":
						return 14;
					case "Market Automat":
						return 14;
					case "market automat":
						return 14;
					case "userv":
						return 709;
					case "Userv":
						return 709;
					case "Userw":
						return 21;
					case "userw":
						return 21;
					case "userx":
						return 6;
					default:
						// Debug.Assert is compiled out of release builds, so there only the -1
						// result signals an unknown name.
						Debug.Assert( false, "Neznámý uživatel: \"" + UserName + "\"" );
						return -1;
				}
			}
		}
	}
}
