/*
 * Carries the reply to an insert request, adding integer identities and DataRecord values to
 * ResponseSQLCommand's data. AppendToJSDict and LoadFrom mirror each other under the keys
 * Identities and ChangedValues, each calling the base class first.
 */
using System.Collections.Generic;
using System.Linq;
using FentaNex.FileFormat.JavaScript;
using FentaNex.Data.Sql;

namespace FentaNex.Data.RemoteSql
{
	public class ResponseInsert : ResponseSQLCommand
	{
		private const string IDENTITIES = "Identities";
		private const string CHANGED_VALUES = "ChangedValues";

	#region implemented abstract members of Response

		public override ERequestType RequestType 
		{
			get {
				return ERequestType.Insert; 
			}
		}

	#endregion

		public List<int> Identitites{ get; set; }

		public DataRecord[] ChangedValues{get; set;}
	
		public ResponseInsert(RequestInsert request):base(request){}

		public ResponseInsert(JSDict dict, RequestInsert request):base(dict, request)
		{
		}

		protected override void AppendToJSDict (JSDict dict)
		{
			base.AppendToJSDict (dict);
			dict[IDENTITIES] = Identitites.ToJSArray();
			dict[CHANGED_VALUES] = ChangedValuesToJSArray();
		}

		protected override void LoadFrom (JSDict dict)
		{
			base.LoadFrom (dict);
			Identitites = dict.GetArray(IDENTITIES)?.Cast<int>().ToList();
			// If either key has no array, the property stays null. Null entries in ChangedValues
			// stay null instead of becoming records.
			ChangedValues = dict.GetArray(CHANGED_VALUES)?.Cast<JSDict>().Select(a => a != null ? new DataRecord(a): null).ToArray();
		}

		private JSArray ChangedValuesToJSArray()
		{
			// Returns null when ChangedValues is null. Each null record becomes a null entry, so
			// positions match the array that is read back.
			return ChangedValues?.Select(a => a?.SaveToJSDict()).ToJSArray();
		}
	}
}
