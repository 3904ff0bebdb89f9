/*
 * Represents one ObjednavkaPaymentRequest row: a payment request issued at CasVystaveni for
 * PozadovanaCena in a given currency and payment method. It belongs to either an order or a gift
 * voucher, never both. CheckValidity enforces that rule, and both InsertRaw and UpdateRaw call it
 * before the base write. Ucel reports which of the two targets is set. Child
 * ObjednavkaPaymentResponse rows are found through their ObjednavkaPaymentRequestID, and Delete
 * removes them before the request itself. The rest of the class loads, converts, copies and
 * compares the columns in the same way as the other table objects.
 */
using System.Collections.Generic;
using FentaNex.Text;
using System.Data.SqlClient;
using FentaNex.Data.Sql;
using FentaNex.Data.RemoteSql;
using FentaNex.Sys;
using FentaNex.Sys.Globalization;
using FentaNex.Collections.Generic;
using System.Web;

namespace ME.EShop.DataEx
{
	/// <summary>
	/// Objekt s daty pro db tabulku ObjednavkaPaymentRequest
	/// </summary>
	public class ObjednavkaPaymentRequest : BaseDataObjectEx<ObjednavkaPaymentRequest>
	{
		public const string TABLE_NAME = "ObjednavkaPaymentRequest";

		/// <summary>
		/// The column order here must match the order of the Utils.Add calls in SqlToTextBuilder.
		/// </summary>
		public const string SqlToTextBuilderHeader = "CasVystaveni;CurrencyID;DarkovyPoukazID;ID;ObjednavkaID;OrderNumber;PozadovanaCena;TypPlatbyMetodaID;TypPlatbyNazev";

		public override string DBTableName { get { return TABLE_NAME; } }

		/// <summary>
		/// All nine columns are assigned before ReadFromFinish runs.
		/// </summary>
		public override void ReadFrom(SqlDataReader rd)
		{
			CasVystaveni = rd.GetDateTime("CasVystaveni");
			CurrencyID = rd.GetInt32("CurrencyID");
			DarkovyPoukazID = rd.GetInt32("DarkovyPoukazID");
			ID = rd.GetInt32("ID");
			ObjednavkaID = rd.GetInt32("ObjednavkaID");
			OrderNumber = rd.GetInt32("OrderNumber");
			PozadovanaCena = rd.GetDecimal("PozadovanaCena");
			TypPlatbyMetodaID = rd.GetInt32("TypPlatbyMetodaID");
			TypPlatbyNazev = rd.GetString("TypPlatbyNazev");

			ReadFromFinish();
		}

		/// <summary>
		/// A TypPlatbyNazev that is not a string becomes null because of the as cast. Unknown names
		/// fall through without effect.
		/// </summary>
		public override void SetValue(string strName, object objValue)
		{
			switch (strName)
			{
				case "CasVystaveni": CasVystaveni = objValue.ToDateTimeOrDefault(Culture.enUS); break; 
				case "CurrencyID": CurrencyID = objValue.ToIntOrDefault(); break; 
				case "DarkovyPoukazID": DarkovyPoukazID = objValue.ToIntOrDefault(); break; 
				case "ID": ID = objValue.ToIntOrDefault(); break; 
				case "ObjednavkaID": ObjednavkaID = objValue.ToIntOrDefault(); break; 
				case "OrderNumber": OrderNumber = objValue.ToIntOrDefault(); break; 
				case "PozadovanaCena": PozadovanaCena = objValue.ToDecimalOrDefault(Culture.enUS, 0m); break; 
				case "TypPlatbyMetodaID": TypPlatbyMetodaID = objValue.ToIntOrDefault(); break; 
				case "TypPlatbyNazev": TypPlatbyNazev = objValue as string; break; 
			}
		}

		/// <summary>
		/// The four key columns go through NullifyZero, while OrderNumber and PozadovanaCena are
		/// written unchanged even when they are 0. ID is included only with bSaveID.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["CasVystaveni"] = CasVystaveni;
			dict["CurrencyID"] = CurrencyID.NullifyZero();
			dict["DarkovyPoukazID"] = DarkovyPoukazID.NullifyZero();
			dict["ObjednavkaID"] = ObjednavkaID.NullifyZero();
			dict["OrderNumber"] = OrderNumber;
			dict["PozadovanaCena"] = PozadovanaCena;
			dict["TypPlatbyMetodaID"] = TypPlatbyMetodaID.NullifyZero();
			dict["TypPlatbyNazev"] = TypPlatbyNazev;
			if (bSaveID) dict["ID"] = ID;
		}

		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddDateTime(rd["CasVystaveni"], sb);
			Utils.AddInt(rd["CurrencyID"], sb);
			Utils.AddInt(rd["DarkovyPoukazID"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["ObjednavkaID"], sb);
			Utils.AddInt(rd["OrderNumber"], sb);
			Utils.AddDecimal(rd["PozadovanaCena"], sb);
			Utils.AddInt(rd["TypPlatbyMetodaID"], sb);
			Utils.AddString(rd["TypPlatbyNazev"], sb);
		}

		/// <summary>
		/// Dates and amounts from import text use csCZ, while SetValue uses enUS. TypPlatbyNazev
		/// passes through Utils.ToStringFromExport instead of being taken raw.
		/// </summary>
		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
				case "CasVystaveni": CasVystaveni = strValue.ToDateTimeOrDefault(Culture.csCZ); break; 
				case "CurrencyID": CurrencyID = strValue.ToIntOrDefault(); break; 
				case "DarkovyPoukazID": DarkovyPoukazID = strValue.ToIntOrDefault(); break; 
				case "ID": ID = strValue.ToIntOrDefault(); break; 
				case "ObjednavkaID": ObjednavkaID = strValue.ToIntOrDefault(); break; 
				case "OrderNumber": OrderNumber = strValue.ToIntOrDefault(); break; 
				case "PozadovanaCena": PozadovanaCena = strValue.ToDecimalOrDefault(Culture.csCZ, 0m); break; 
				case "TypPlatbyMetodaID": TypPlatbyMetodaID = strValue.ToIntOrDefault(); break; 
				case "TypPlatbyNazev": TypPlatbyNazev = Utils.ToStringFromExport(strValue); break; 
			}
		}

		/// <summary>
		/// Kept in alphabetical order, the same order as SqlToTextBuilderHeader.
		/// </summary>
		public static string[] DATA_MEMBER_NAMES = { "CasVystaveni", "CurrencyID", "DarkovyPoukazID", "ID", "ObjednavkaID", "OrderNumber", "PozadovanaCena", "TypPlatbyMetodaID", "TypPlatbyNazev" };
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual System.DateTime CasVystaveni { get; set; }

		public virtual int CurrencyID { get; set; }

		/// <summary>
		/// Někdy může existovat místo objednávky darkový poukaz, pak je zde odpovídající ID
		/// </summary>
		public virtual int DarkovyPoukazID { get; set; }

		public virtual int ObjednavkaID { get; set; }

		public virtual int OrderNumber { get; set; }

		public virtual decimal PozadovanaCena { get; set; }

		public virtual int TypPlatbyMetodaID { get; set; }

		public virtual string TypPlatbyNazev { get; set; }

		/// <summary>
		/// Like the other reference properties below, this one keeps only the ID. The getter
		/// queries DataSource on every read, and assigning null stores 0.
		/// </summary>
		public virtual Currency Currency
		{
			get { return DataSource.SelectByID<Currency>(CurrencyID); }
			set { CurrencyID = (value != null ? value.ID : 0); }
		}

		public virtual DarkovyPoukaz DarkovyPoukaz
		{
			get { return DataSource.SelectByID<DarkovyPoukaz>(DarkovyPoukazID); }
			set { DarkovyPoukazID = (value != null ? value.ID : 0); }
		}

		public virtual Objednavka Objednavka
		{
			get { return DataSource.SelectByID<Objednavka>(ObjednavkaID); }
			set { ObjednavkaID = (value != null ? value.ID : 0); }
		}

		public virtual TypPlatbyMetoda TypPlatbyMetoda
		{
			get { return DataSource.SelectByID<TypPlatbyMetoda>(TypPlatbyMetodaID); }
			set { TypPlatbyMetodaID = (value != null ? value.ID : 0); }
		}

		/// <summary>
		/// A request with ID 0 or below has no database row yet, so an empty array is returned
		/// without a query. Otherwise every response whose ObjednavkaPaymentRequestID equals this
		/// ID is selected.
		/// </summary>
		public virtual ObjednavkaPaymentResponse[] Kids_ObjednavkaPaymentResponse { get { return ID > 0 ? DataSource.SelectWhereArray<ObjednavkaPaymentResponse, int>("ObjednavkaPaymentRequestID", ID, (o => o.ObjednavkaPaymentRequestID)) : new ObjednavkaPaymentResponse[] { }; } }



		/// <summary>
		/// ID is not checked, so a row holding only an ID still counts as empty.
		/// </summary>
		protected override bool IsEmptyRaw
		{
			get
			{
				return CasVystaveni.IsEmpty() &&
					CurrencyID.IsEmpty() &&
					DarkovyPoukazID.IsEmpty() &&
					ObjednavkaID.IsEmpty() &&
					OrderNumber.IsEmpty() &&
					PozadovanaCena.IsEmpty() &&
					TypPlatbyMetodaID.IsEmpty() &&
					TypPlatbyNazev.IsEmpty();
			}
		}

		public override void CopyTo(ObjednavkaPaymentRequest a)
		{
			CopyToEx(a);
			a.CasVystaveni = CasVystaveni;
			a.CurrencyID = CurrencyID;
			a.DarkovyPoukazID = DarkovyPoukazID;
			a.ID = ID;
			a.ObjednavkaID = ObjednavkaID;
			a.OrderNumber = OrderNumber;
			a.PozadovanaCena = PozadovanaCena;
			a.TypPlatbyMetodaID = TypPlatbyMetodaID;
			a.TypPlatbyNazev = TypPlatbyNazev;
		}

		public override bool Equals(ObjednavkaPaymentRequest b) { return EqualsDataEx(b); }

		/// <summary>
		/// Checks EqualsEx first and then each column, returning false at the first difference. The
		/// string uses EqualsNotNull.
		/// </summary>
		public override bool EqualsDataEx(ObjednavkaPaymentRequest b)
		{
			if (b == null) return false;
			else if (!EqualsEx(b)) return false;
			else if (CasVystaveni != b.CasVystaveni) return false;
			else if (CurrencyID != b.CurrencyID) return false;
			else if (DarkovyPoukazID != b.DarkovyPoukazID) return false;
			else if (ID != b.ID) return false;
			else if (ObjednavkaID != b.ObjednavkaID) return false;
			else if (OrderNumber != b.OrderNumber) return false;
			else if (PozadovanaCena != b.PozadovanaCena) return false;
			else if (TypPlatbyMetodaID != b.TypPlatbyMetodaID) return false;
			else if (!TypPlatbyNazev.EqualsNotNull(b.TypPlatbyNazev)) return false;
			return true; // shodne
		}

		/// <summary>
		/// Another name for Kids_ObjednavkaPaymentResponse, so it runs the same query on each read.
		/// </summary>
		public ObjednavkaPaymentResponse[] PaymentResponses
		{
			get { return Kids_ObjednavkaPaymentResponse; }
		}

		public enum EUcel
		{
			Objednavka=1,
			DarkovyPoukaz=2
		}

		/// <summary>
		/// ObjednavkaID is tested first, so if both IDs are set the result is Objednavka. With both
		/// at 0 the result is null, the same case CheckValidity rejects.
		/// </summary>
		public EUcel? Ucel
		{
			get 
			{
				if (ObjednavkaID!=0) return EUcel.Objednavka;
				else if (DarkovyPoukazID!=0) return EUcel.DarkovyPoukaz;
				return null;
			}
		}

		public ObjednavkaPaymentRequest(Common.IDataManager dataSource)
			: base(dataSource)
		{
		}

		/// <summary>
		/// Validation runs before the base insert, so an invalid request throws and is never
		/// written.
		/// </summary>
		public override void InsertRaw()
		{
			CheckValidity();
			base.InsertRaw();
		}

		/// <summary>
		/// The same check guards updates, so clearing or setting both targets on a stored request
		/// fails at save time.
		/// </summary>
		public override void UpdateRaw()
		{
			CheckValidity();
			base.UpdateRaw();
		}

		/// <summary>
		/// Responses reference this request through ObjednavkaPaymentRequestID, so each is deleted
		/// before the request, and none is left pointing at a removed row.
		/// </summary>
		public override void Delete()
		{
			Kids_ObjednavkaPaymentResponse.ForEach(a => a.Delete());
			base.Delete();
		}

		/// <summary>
		/// Counts how many targets are set. For example, ObjednavkaID 15 with DarkovyPoukazID 0
		/// gives c = 1 and passes. Both at 0 gives c = 0 and throws the first exception, and both
		/// nonzero gives c = 2 and throws the second.
		/// </summary>
		public void CheckValidity()
		{
			int c=0;
			if (ObjednavkaID!=0) c++;
			if (DarkovyPoukazID!=0) c++;
			if (c == 0)	throw new System.Exception("Musí být definován Objednavka nebo DarkovyPoukaz");
			if (c>1)	throw new System.Exception("Musí být definován Objednavka nebo DarkovyPoukaz, ale ne oba zároveň");
		}
	}
}
