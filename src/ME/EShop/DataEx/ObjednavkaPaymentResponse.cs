/*
 * Represents one ObjednavkaPaymentResponse row, the outcome of a payment request received at
 * CasPrijeti. It holds a Succeeded flag and an ErrorMessage, and refers to its request through
 * ObjednavkaPaymentRequestID. ObjednavkaPaymentRequest lists these rows by that ID and deletes
 * them before deleting itself, so this key is what ties a response to its request. Loading,
 * conversion, copying and comparison follow the same pattern as the other table objects.
 */
using System.Collections.Generic;
using FentaNex.Text;
using System.Data.SqlClient;
using FentaNex.Data.Sql;
using FentaNex.Data.RemoteSql;
using FentaNex.Sys;
using FentaNex.Sys.Globalization;
using System.Web;

namespace ME.EShop.DataEx
{
	/// <summary>
	/// Objekt s daty pro db tabulku ObjednavkaPaymentResponse
	/// </summary>
	public class ObjednavkaPaymentResponse : BaseDataObjectEx<ObjednavkaPaymentResponse>
	{
		public const string TABLE_NAME = "ObjednavkaPaymentResponse";

		/// <summary>
		/// The column order must stay in step with the Utils.Add calls in SqlToTextBuilder.
		/// </summary>
		public const string SqlToTextBuilderHeader = "CasPrijeti;ErrorMessage;ID;ObjednavkaPaymentRequestID;Succeeded";

		public override string DBTableName { get { return TABLE_NAME; } }

		public override void ReadFrom(SqlDataReader rd)
		{
			CasPrijeti = rd.GetDateTime("CasPrijeti");
			ErrorMessage = rd.GetString("ErrorMessage");
			ID = rd.GetInt32("ID");
			ObjednavkaPaymentRequestID = rd.GetInt32("ObjednavkaPaymentRequestID");
			Succeeded = rd.GetBool("Succeeded");

			ReadFromFinish();
		}

		/// <summary>
		/// A non-string ErrorMessage becomes null. Succeeded falls back to ToBoolOrDefault's
		/// default when it cannot be converted, and unknown names are ignored.
		/// </summary>
		public override void SetValue(string strName, object objValue)
		{
			switch (strName)
			{
				case "CasPrijeti": CasPrijeti = objValue.ToDateTimeOrDefault(Culture.enUS); break; 
				case "ErrorMessage": ErrorMessage = objValue as string; break; 
				case "ID": ID = objValue.ToIntOrDefault(); break; 
				case "ObjednavkaPaymentRequestID": ObjednavkaPaymentRequestID = objValue.ToIntOrDefault(); break; 
				case "Succeeded": Succeeded = objValue.ToBoolOrDefault(); break; 
			}
		}

		/// <summary>
		/// Only the request key passes through NullifyZero. Succeeded and CasPrijeti are always
		/// written, and ID only when bSaveID is set.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["CasPrijeti"] = CasPrijeti;
			dict["ErrorMessage"] = ErrorMessage;
			dict["ObjednavkaPaymentRequestID"] = ObjednavkaPaymentRequestID.NullifyZero();
			dict["Succeeded"] = Succeeded;
			if (bSaveID) dict["ID"] = ID;
		}

		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddDateTime(rd["CasPrijeti"], sb);
			Utils.AddString(rd["ErrorMessage"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["ObjednavkaPaymentRequestID"], sb);
			Utils.AddBool(rd["Succeeded"], sb);
		}

		/// <summary>
		/// Import text uses csCZ for the date, unlike SetValue's enUS, and ErrorMessage passes
		/// through Utils.ToStringFromExport.
		/// </summary>
		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
				case "CasPrijeti": CasPrijeti = strValue.ToDateTimeOrDefault(Culture.csCZ); break; 
				case "ErrorMessage": ErrorMessage = Utils.ToStringFromExport(strValue); break; 
				case "ID": ID = strValue.ToIntOrDefault(); break; 
				case "ObjednavkaPaymentRequestID": ObjednavkaPaymentRequestID = strValue.ToIntOrDefault(); break; 
				case "Succeeded": Succeeded = strValue.ToBoolOrDefault(); break; 
			}
		}

		public static string[] DATA_MEMBER_NAMES = { "CasPrijeti", "ErrorMessage", "ID", "ObjednavkaPaymentRequestID", "Succeeded" };
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual System.DateTime CasPrijeti { get; set; }

		/// <summary>
		/// Chybova hlaska prijata zarovnoo spolu z neuspechem, tje. Succeeded=false
		/// </summary>
		public virtual string ErrorMessage { get; set; }

		public virtual int ObjednavkaPaymentRequestID { get; set; }

		public virtual bool Succeeded { get; set; }

		/// <summary>
		/// Each read loads the parent request again from DataSource. Assigning null sets
		/// ObjednavkaPaymentRequestID to 0, which leaves the response outside every request's
		/// Kids_ObjednavkaPaymentResponse list.
		/// </summary>
		public virtual ObjednavkaPaymentRequest ObjednavkaPaymentRequest
		{
			get { return DataSource.SelectByID<ObjednavkaPaymentRequest>(ObjednavkaPaymentRequestID); }
			set { ObjednavkaPaymentRequestID = (value != null ? value.ID : 0); }
		}



		/// <summary>
		/// ID is excluded. The other four columns, Succeeded included, must all test empty for the
		/// row to count as empty.
		/// </summary>
		protected override bool IsEmptyRaw
		{
			get
			{
				return CasPrijeti.IsEmpty() &&
					ErrorMessage.IsEmpty() &&
					ObjednavkaPaymentRequestID.IsEmpty() &&
					Succeeded.IsEmpty();
			}
		}

		public override void CopyTo(ObjednavkaPaymentResponse a)
		{
			CopyToEx(a);
			a.CasPrijeti = CasPrijeti;
			a.ErrorMessage = ErrorMessage;
			a.ID = ID;
			a.ObjednavkaPaymentRequestID = ObjednavkaPaymentRequestID;
			a.Succeeded = Succeeded;
		}

		public override bool Equals(ObjednavkaPaymentResponse b) { return EqualsDataEx(b); }

		/// <summary>
		/// Checks EqualsEx first and then each column, with ErrorMessage compared through
		/// EqualsNotNull.
		/// </summary>
		public override bool EqualsDataEx(ObjednavkaPaymentResponse b)
		{
			if (b == null) return false;
			else if (!EqualsEx(b)) return false;
			else if (CasPrijeti != b.CasPrijeti) return false;
			else if (!ErrorMessage.EqualsNotNull(b.ErrorMessage)) return false;
			else if (ID != b.ID) return false;
			else if (ObjednavkaPaymentRequestID != b.ObjednavkaPaymentRequestID) return false;
			else if (Succeeded != b.Succeeded) return false;
			return true; // shodne
		}

		public ObjednavkaPaymentResponse(Common.IDataManager dataSource)
			: base(dataSource)
		{
		}
	}
}
