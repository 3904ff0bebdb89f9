/*
 * Keeps one converter per value type, looked up by the type's full name. The static constructor
 * registers the built-in converters before any lookup runs. Because int and int? have different
 * full names, nullable and non-nullable forms get separate entries.
 */
using System;
using FentaNex.Collections.Generic;

namespace FentaNex.Windows.Forms.DataGrid
{
  public abstract class ConvBase
  {
    static ConvBase()
    {
      Register<string>(new ConvString());
      Register<int?>(new ConvIntX());
      Register<int>(new ConvInt());
      Register<bool>(new ConvBool());
      Register<decimal>(new ConvDecimal());
      Register<decimal?>(new ConvDecimalX());
      Register<Int64>(new ConvLong());
      Register<Int64?>(new ConvLongX());
      Register<DateTime>(new ConvDateTime());
      Register<DateTime?>(new ConvDateTimeX());
    }

    private static SafeDictionary<string,ConvBase> ArrRegistered { get; }  = new SafeDictionary<string,ConvBase>();

    /// <summary>
    /// Registering a second converter for the same type replaces the first.
    /// </summary>
    public static void Register<TItem>(ConvBaseTyped<TItem> conv)
    {
      ArrRegistered[typeof(TItem).FullName] = conv;
    }

    public static ConvBaseTyped<TItem> GetConverter<TItem>()
    {
      // If the lookup does not return a ConvBaseTyped<TItem>, an exception naming the type is
      // thrown.
      ConvBaseTyped<TItem> conv = ArrRegistered[typeof(TItem).FullName] as ConvBaseTyped<TItem>;
      if(conv == null)
        throw new Exception("Not implemented: " + typeof(TItem).FullName);

      return conv;
    }
  }
}
