/*
 * Free-text search over a row's column values. QueryObject splits the query on white space into
 * QueryElements. Each element parses its term once, up front, as every supported number type and
 * as a date. A row matches when every term matches at least one of its values. Strings match by
 * case-insensitive substring; other values match by equality with the term parsed as the same
 * type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FentaNex.Sys;

namespace FentaNex.Windows.Forms.DataGrid
{
  public class QueryElement
  {
    /// <summary>
    /// Each is null when the term does not parse as that type. For example, "7" sets the int, long,
    /// decimal, float and double values to 7.
    /// </summary>
    public int? IntValue { get; }
    public long? LongValue { get; }
    public decimal? DecimalValue { get; }
    public float? FloatValue { get; }
    public double? DoubleValue { get; }
    public DateTime? DateTimeValue { get; }

    public QueryElement(string strQuery)
    {
      QueryLowercase = strQuery.ToLowerSafe();
      int n;
      if(Int32.TryParse(strQuery, out n))
        IntValue = n;

      Int64 l;
      if (Int64.TryParse(strQuery, out l))
        LongValue = l;

      decimal m;
      if (decimal.TryParse(strQuery, out m))
        DecimalValue = m;

      float f;
      if (float.TryParse(strQuery, out f))
        FloatValue = f;

      DateTime d;
      if (double.TryParse(strQuery, out double f2))
        DoubleValue = f2;

      if (DateTime.TryParse(strQuery, out d))
        DateTimeValue = d;
    }

    public bool MatchesOneOfList(List<object> listValues) => listValues.Any(a => Matches(a));

    public bool Matches(object objValue)
    {
      // A term that did not parse as the value's type has a null here, so the equality is false;
      // for example, int 7 against the term "abc".
      switch (objValue)
      {
        case string s:
          return s.ToLowerSafe().ContainsNoCase(QueryLowercase);

        case int i:
          return i == IntValue;

        case Int64 t:
          return t == LongValue;

        case decimal de:
          return de == DecimalValue;

        case float fl:
          return fl == FloatValue;

        case double doub:
          return doub == DoubleValue;
        
        case DateTime d:
          // If the query date has no time of day, only the date part of d is compared. Otherwise d
          // must equal the query exactly.
          return DateTimeValue == DateTimeValue?.Date ? d.Date == DateTimeValue : d == DateTimeValue;

        default:
          // Null and values of any other type, such as bool, never match.
          return false;
      }
    }

    private string QueryLowercase { get; }
  }

  public class QueryObject
  {
    public bool IsEmpty { get; }

    private List<QueryElement> Elements { get; } = new List<QueryElement>();

    public QueryObject(string strQuery)
    {
      Query = strQuery.TrimSafe();
      // A query of only white space counts as empty and creates no elements.
      IsEmpty = Query.IsEmptyTrim();
      if(!IsEmpty)
      {
        var nQueryArray = strQuery.SplitByWhiteSpaces().Select(a => new QueryElement(a)).ToArray();
        Elements.AddRange(nQueryArray);
      }
    }

    /// <summary>
    /// With no elements this returns true, so an empty query matches every row. For example, "abc
    /// 7" matches the values ["abcd", 7] but not ["abcd", 8].
    /// </summary>
    public bool Matches(List<object> listData) => !Elements.Any(a => !a.MatchesOneOfList(listData)); //the condition is where all elements are met

    private string Query { get; }
  }
}
