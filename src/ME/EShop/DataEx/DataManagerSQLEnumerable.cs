namespace ME.EShop.DataEx {

	using System;
	using System.Data.SqlClient;

	#pragma warning disable CS1591,0108,0114,1584,CS0108
	#nullable enable

	[System.CodeDom.Compiler.GeneratedCodeAttribute("CodeSynthesis", "4.0.9242.33809")]
	public class DataManagerSQLEnumerable : System.Collections.IEnumerable
	{
		private readonly string strConnectionString;
		private readonly string strSQL;

		internal DataManagerSQLEnumerable(string strConnectionString, string strSQL) {
			this.strConnectionString = strConnectionString;
			this.strSQL = strSQL;
		}

		public System.Collections.IEnumerator GetEnumerator() {
			return new MyEnumerator(this.strConnectionString, this.strSQL);
		} // IEnumerable.GetEnumerator

		public class MyEnumerator : System.Collections.IEnumerator, IDisposable
		{
			private SqlConnection connection = null;
			private SqlCommand command = null;
			private SqlDataReader sqlReader = null;

			internal MyEnumerator(string strConnectionString, string strSQL) {
				try {
					this.connection = new SqlConnection(strConnectionString);
					this.connection.Open();
					this.command = new SqlCommand(strSQL, this.connection);
					this.sqlReader = this.command.ExecuteReader();
				} catch (Exception) {
					Dispose();
					throw;
				}
			} // DataManagerSQLEnumerable

			public void Reset() {
			} // IEnumerator.Reset

			public System.Object Current {
				get {
					return this.sqlReader;
				}
			} // Current

			public bool MoveNext() {
				if (this.sqlReader == null) return false;

				return this.sqlReader.Read();
			} // IEnumerator.MoveNext

			public void Dispose() {
				if (this.sqlReader != null) { this.sqlReader.Close(); this.sqlReader = null; }
				if (this.command != null) { this.command.Dispose(); this.command = null; }
				if (this.connection != null) { this.connection.Dispose(); this.connection = null; }
			} // Dispose
		} // class MyEnumerator
	} // class DataManagerSQLEnumerable
}
