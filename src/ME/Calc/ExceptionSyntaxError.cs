using System;

namespace ME.Calc;

/// <summary>
/// Chyba syntaxe vzorce: neznámý znak, nespárovaná závorka nebo operátor tam, kde má stát hodnota.
/// </summary>
public class ExceptionSyntaxError : Exception
{
    public ExceptionSyntaxError()
        : base("Chyba syntaxe ve vzorci")
    {
    }
}
