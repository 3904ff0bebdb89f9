/*
 * Keeps cookies across HTTP requests and turns each response into a Doc. Send is the single
 * request path: it attaches stored cookies, writes any body, stores Set-Cookie with the final
 * address and loads the bytes into a Doc. SuperSession fetches a page, and SuperPage wraps each
 * form element in a SuperForm. That form reads the default field values, lets the caller override
 * them and submits through the same session, so cookies from earlier responses go along.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace ME.Http
{
	/// <summary>
	/// Klient HTTP, který si mezi požadavky drží cookies (ME.Http.CookieCollection) a odpověď
	/// vrací jako dokument ME.Html.Doc.
	/// </summary>
	public class Session : IDisposable
	{
		private CookieCollection Cookies { get; set; } = new CookieCollection();

		/// <summary>
		/// Konec session: zahodí její cookies.
		/// </summary>
		public void Dispose()
		{
			// Only the cookies are dropped; the session can still send requests afterwards.
			Cookies = new CookieCollection();
		}

		/// <summary>
		/// Celý text odpovědi serveru (UTF-8, i chybové odpovědi z WebException.Response).
		/// </summary>
		public static string ReadResponseStringEx(Stream stream)
		{
			// Disposing the reader also closes the stream passed in.
			using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
				return reader.ReadToEnd();
		}

		/// <summary>
		/// Pošle strData (UTF-8) metodou POST jako application/x-www-form-urlencoded.
		/// </summary>
		public ME.Html.Doc PostUrlEncodedGetResponseDoc(string strURL, string strData)
		{
			// A null strData sends an empty body.
			return Send(strURL, "POST", "application/x-www-form-urlencoded", Encoding.UTF8.GetBytes(strData ?? ""));
		}

		/// <summary>
		/// Stažená stránka jako dokument; URL dokumentu je adresa, ze které odpověď přišla.
		/// Chybový stav serveru hodí WebException.
		/// </summary>
		internal ME.Html.Doc Send(string strURL, string strMethod, string strContentType, byte[] arrBody)
		{
			// The cast requires an http or https address.
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(strURL);
			request.Method = strMethod;
			request.AllowAutoRedirect = true;
			// A null result means no stored cookie matches, and the header is left unset.
			string strCookies = Cookies.GetCookieString(strURL);
			if (strCookies != null)
				request.Headers[HttpRequestHeader.Cookie] = strCookies;
			// GET requests pass a null body, so they never open a request stream.
			if (arrBody != null)
			{
				request.ContentType = strContentType;
				// ContentLength must be set before GetRequestStream is called.
				request.ContentLength = arrBody.Length;
				using (Stream stream = request.GetRequestStream())
					stream.Write(arrBody, 0, arrBody.Length);
			}

			using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
			{
				// After redirects, ResponseUri is the final address. Cookies and the Doc's URL use
				// it, so relative form actions resolve against the page actually served.
				string strResponseURL = response.ResponseUri.ToString();
				string strSetCookie = response.Headers[HttpResponseHeader.SetCookie];
				if (strSetCookie != null)
					Cookies.Add(strSetCookie, strResponseURL);

				byte[] arrData;
				using (Stream stream = response.GetResponseStream())
				using (MemoryStream ms = new MemoryStream())
				{
					stream.CopyTo(ms);
					arrData = ms.ToArray();
				}

				ME.Html.Doc doc = new ME.Html.Doc();
				doc.URL = strResponseURL;
				// An empty charset from the server is passed as null.
				doc.LoadFromMemory(arrData, string.IsNullOrEmpty(response.CharacterSet) ? null : response.CharacterSet);
				return doc;
			}
		}
	}

	/// <summary>
	/// Session, která prochází stránky a odesílá jejich formuláře.
	/// </summary>
	public class SuperSession : Session
	{
		public SuperPage Navigate(string strURL)
		{
			return new SuperPage(this, Send(strURL, "GET", null, null));
		}
	}

	/// <summary>
	/// Stažená stránka s formuláři.
	/// </summary>
	public class SuperPage
	{
		public ME.Html.Doc Doc { get; }

		/// <summary>
		/// Formuláře stránky v pořadí v dokumentu.
		/// </summary>
		public SuperForm[] Forms { get; }

		internal SuperPage(SuperSession session, ME.Html.Doc doc)
		{
			Doc = doc;
			List<SuperForm> arrForms = new List<SuperForm>();
			// Without a MainElement, Forms is an empty array, never null.
			if (doc.MainElement != null)
				foreach (ME.Html.Element elem in doc.GetAllElementsOfType("form"))
					arrForms.Add(new SuperForm(session, doc.URL, elem));
			Forms = arrForms.ToArray();
		}
	}

	/// <summary>
	/// Formulář stránky: jeho pole s výchozími hodnotami (input, textarea, select), které lze
	/// přepsat přes indexer, a odeslání podle action, method a enctype.
	/// </summary>
	public class SuperForm
	{
		private SuperSession Session { get; }
		private string Action { get; }
		private Method Method { get; }
		private Enctype Enctype { get; }
		private List<KeyValuePair<string, string>> ArrFields { get; } = new List<KeyValuePair<string, string>>();

		internal SuperForm(SuperSession session, string strPageURL, ME.Html.Element form)
		{
			Session = session;
			string strAction = form.GetAttribute("action");
			Action = string.IsNullOrEmpty(strAction) ? strPageURL : new Uri(new Uri(strPageURL), strAction).ToString();
			// Anything except "post" in any case, including a missing attribute, means GET; the
			// enctype is chosen the same way.
			Method = string.Equals(form.GetAttribute("method"), "post", StringComparison.OrdinalIgnoreCase) ? Method.POST : Method.GET;
			Enctype = string.Equals(form.GetAttribute("enctype"), "multipart/form-data", StringComparison.OrdinalIgnoreCase) ? Enctype.multipart_form_data : Enctype.application_x_www_form_urlencoded;

			foreach (ME.Html.Element input in form.GetElementsOfType("input"))
			{
				string strName = input.GetAttribute("name");
				// A missing type counts as text.
				string strType = (input.GetAttribute("type") ?? "text").ToLowerInvariant();
				if (string.IsNullOrEmpty(strName)) continue;
				// Tlačítka se posílají jen jako odesílatel; nezaškrtnuté volby vůbec.
				if (strType == "submit" || strType == "button" || strType == "image" || strType == "reset" || strType == "file") continue;
				// A checked value or the bare attribute both count as checked.
				if ((strType == "checkbox" || strType == "radio") && input.GetAttribute("checked") == null && !input.ContainsAttribute("checked")) continue;
				// A checked box without a value sends "on"; other inputs without one send "".
				ArrFields.Add(new KeyValuePair<string, string>(strName, input.GetAttribute("value") ?? (strType == "checkbox" || strType == "radio" ? "on" : "")));
			}
			// Fields are kept as inputs, then textareas, then selects, rather than in document
			// order.
			foreach (ME.Html.Element textarea in form.GetElementsOfType("textarea"))
			{
				string strName = textarea.GetAttribute("name");
				if (!string.IsNullOrEmpty(strName))
					ArrFields.Add(new KeyValuePair<string, string>(strName, textarea.InnerText));
			}
			foreach (ME.Html.Element select in form.GetElementsOfType("select"))
			{
				string strName = select.GetAttribute("name");
				if (string.IsNullOrEmpty(strName)) continue;
				ME.Html.Element[] arrOptions = select.GetElementsOfType("option");
				// With no option marked, the first one is used; a select without options adds
				// nothing.
				ME.Html.Element selected = Array.Find(arrOptions, a => a.GetAttribute("selected") != null || a.ContainsAttribute("selected")) ?? (arrOptions.Length > 0 ? arrOptions[0] : null);
				if (selected != null)
					ArrFields.Add(new KeyValuePair<string, string>(strName, selected.GetAttribute("value") ?? selected.InnerText));
			}
		}

		/// <summary>
		/// Hodnota pole; nastavení pole, které formulář nemá, ho přidá.
		/// </summary>
		public string this[string strName]
		{
			get
			{
				// Only the first field of a name is read or replaced, and further fields with that
				// name are still sent unchanged.
				int i = ArrFields.FindIndex(a => a.Key == strName);
				return i < 0 ? null : ArrFields[i].Value;
			}
			set
			{
				int i = ArrFields.FindIndex(a => a.Key == strName);
				if (i < 0)
					ArrFields.Add(new KeyValuePair<string, string>(strName, value));
				else
					ArrFields[i] = new KeyValuePair<string, string>(strName, value);
			}
		}

		public SuperPage Submit()
		{
			if (Method == Method.GET)
			{
				string strURL = Action;
				int nHash = strURL.IndexOf('#');
				if (nHash >= 0) strURL = strURL.Substring(0, nHash);
				int nQuery = strURL.IndexOf('?');
				if (nQuery >= 0) strURL = strURL.Substring(0, nQuery);
				return new SuperPage(Session, Session.Send(strURL + "?" + GetUrlEncoded(), "GET", null, null));
			}
			if (Enctype == Enctype.multipart_form_data)
			{
				// A fresh boundary is generated for each submit.
				string strBoundary = "----MEHttp" + Guid.NewGuid().ToString("N");
				StringBuilder sb = new StringBuilder();
				foreach (KeyValuePair<string, string> field in ArrFields)
				{
					sb.Append("--").Append(strBoundary).Append("\r\n");
					// The value is written unencoded as the part's body.
					sb.Append("Content-Disposition: form-data; name=\"").Append(field.Key).Append("\"\r\n\r\n");
					sb.Append(field.Value).Append("\r\n");
				}
				sb.Append("--").Append(strBoundary).Append("--\r\n");
				return new SuperPage(Session, Session.Send(Action, "POST", "multipart/form-data; boundary=" + strBoundary, Encoding.UTF8.GetBytes(sb.ToString())));
			}
			return new SuperPage(Session, Session.Send(Action, "POST", "application/x-www-form-urlencoded", Encoding.UTF8.GetBytes(GetUrlEncoded())));
		}

		private string GetUrlEncoded()
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, string> field in ArrFields)
			{
				if (sb.Length > 0) sb.Append('&');
				// Keys and values are escaped, and a null value is sent empty.
				sb.Append(Uri.EscapeDataString(field.Key)).Append('=').Append(Uri.EscapeDataString(field.Value ?? ""));
			}
			return sb.ToString();
		}
	}
}
