using System;
using System.Collections.Generic;
using System.Collections;

namespace FentaNex.Sys {
  /// <summary>
  /// Tento objekt zprostředkovává převod hodnot T > string a string > T na základě daného slovníku
  /// 
  /// Tato verze farnmeworku 4.5.0 není podpora enum v Dictionary.
  /// </summary>
  /// <typeparam name="T">Enum typ</typeparam>
  public class EnumConvertor<T> where T : struct {


    /// <summary>
    /// Převádí naopak z enumerátoru na textovou hodnotu.
    /// </summary>
    internal Dictionary<T, String> EnumToString { get; } = new Dictionary<T, string>();


    /// <summary>
    /// EnumConvertor potřebuje dictionary pro převod obousměrný
    /// Převádí ze stringu na číselný enumerátor.
    /// </summary>
    internal Dictionary<String, T> StringToEnum { get;  } = new Dictionary<String, T>();

    /// <summary>
    /// Konstruktor vyžaduje datový konvertovací slovník.
    /// </summary>
    /// <param name="dictData"></param>
    public EnumConvertor(IDictionary<T, String> dictData) {
      // Later duplicates overwrite earlier ones. If two enum values share a text, the reverse
      // lookup keeps the last one.
      foreach (var item in dictData) {
        EnumToString[item.Key] = item.Value;
        StringToEnum[item.Value] = item.Key;
      }
    } //----------------------------------------------


    /// <summary>
    /// Převede textovou reprezentaci na enumerátor.
    /// </summary>
    public T Convert(String strVal) {
      // An unknown text, or one that differs only in case, throws. A null text makes the
      // dictionary lookup itself throw.
      if (!StringToEnum.ContainsKey(strVal))
        throw new ArgumentException(nameof(strVal));
      return StringToEnum[strVal];
    } //----------------------------------------------

    /// <summary>
    /// Převede enum na textovou reprezentaci.
    /// </summary>
    /// <param name="enumVal"></param>
    /// <returns></returns>
    public String Convert(T enumVal) {
      // Any enum value missing from the supplied dictionary throws, even if it is defined in the
      // enum.
      if (!EnumToString.ContainsKey(enumVal))
        throw new ArgumentException(nameof(enumVal));
      return EnumToString[enumVal];
    } //----------------------------------------------
  } //===================================================
}
