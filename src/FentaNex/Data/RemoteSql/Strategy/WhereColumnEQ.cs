/*
 * Holds DataRecords for one table that are matched on a single where column, and turns each record
 * into a delete request with a column-equals condition. Add rejects a record whose where-column
 * value is null with ArgumentException.
 */
using FentaNex.Data.Sql;
using System;
using System.Collections.Generic;

namespace FentaNex.Data.RemoteSql.Strategy
{
  //=====================================================================
  public class WhereColumnEQ
  {
    //---------------
    public readonly string TableName;
    public readonly string WhereColumnName;
    public List<DataRecord> ListRecords = new List<DataRecord>();

    //=====================================================================
    public WhereColumnEQ(string strTableName, string strWhereColumnName)
    {
      TableName = strTableName;
      WhereColumnName = strWhereColumnName;
    }
    //-----------------
    public void Add(DataRecord dataRecord)
    {
      if (dataRecord[WhereColumnName] == null)
        throw new ArgumentException();

      ListRecords.Add(dataRecord);
    }

    //-----------------
    public void CreateDeleteRequests(TransactionRequest transRequest)
    {
      // Each record yields its own delete request built against transRequest, and an empty list
      // yields none.
      foreach (var dataRecord in ListRecords)
      {
        var value = dataRecord[WhereColumnName];
        // ListRecords is public and can be filled without Add, so the null check is repeated here.
        if (value == null)
          throw new Exception();

        ConditionColnameEQValue condition = new ConditionColnameEQValue(WhereColumnName, value);

        // Vytvo request
        RequestDelete del = new RequestDelete(transRequest,
          TableName, condition);
      }
    }
  }
}
