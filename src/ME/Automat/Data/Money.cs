/*
 * Holds a pair of decimal amounts, BezDPH and SDPH, and provides arithmetic on both at once.
 * Addition, subtraction, multiplication and division each return a new instance, and a null Money
 * operand is treated as Zero instead of throwing. Equality compares both fields by value, and
 * Equals and GetHashCode follow the same rule.
 */
using System;
using FentaNex;
using FentaNex.Collections.Generic;
using ME.Kernel40;
using ME.Ut;
using FentaNex.Data.Sql;

namespace ME.Automat.Data
{
    public class Money
    {
        public decimal BezDPH { get; }
        public decimal SDPH { get; }

        /// <summary>
        /// Formats SDPH with no decimal places and the current culture's group separators, so
        /// 1234.56 becomes 1,235 in an English culture.
        /// </summary>
        public string StrSDPH { get { return SDPH.ToString("N0"); } }

        ///<summary>
        /// How much DPH (Value added tax)
        ///</summary>
        public decimal DPH => SDPH - BezDPH;

        /// <summary>
        /// Round values for two decimal numbers
        /// </summary>
        public Money Round2 => new Money(Obj.Round2(BezDPH), Obj.Round2(SDPH));

        /// <summary>
        /// Round values for zero decimal numbers
        /// </summary>
        public Money Round0 => new Money(Obj.Round0(BezDPH), Obj.Round0(SDPH));

        /// <summary>
        /// Each read returns a new instance with both amounts at zero.
        /// </summary>
        public static Money Zero => new Money(0, 0);

        public Money(decimal decBezDPH, decimal decSDPH)
        {
            BezDPH = decBezDPH;
            SDPH = decSDPH;
        }

        public Money Abs()
        {
            return new Money(Math.Abs(BezDPH), Math.Abs(SDPH));
        }

        public static Money operator +(Money a, Money b)
        {
            // The cast to object avoids calling the overloaded == operator, which would recurse
            // back into the equality logic.
            if ((object)a == null) a = Zero;
            if ((object)b == null) b = Zero;
            return new Money(a.BezDPH + b.BezDPH, a.SDPH + b.SDPH);
        }

        public static Money operator -(Money a, Money b)
        {
            if ((object)a == null) a = Zero;
            if ((object)b == null) b = Zero;
            return new Money(a.BezDPH - b.BezDPH, a.SDPH - b.SDPH);
        }

        public static Money operator *(Money a, decimal b)
        {
            if ((object)a == null) a = Zero;
            return new Money(a.BezDPH * b, a.SDPH * b);
        }

        public static Money operator /(Money a, decimal b)
        {
            if ((object)a == null) a = Zero;
            // A zero divisor throws DivideByZeroException from decimal division.
            return new Money(a.BezDPH / b, a.SDPH / b);
        }

        public static bool operator ==(Money a, Money b)
        {

            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(a, b))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }

            return a.BezDPH == b.BezDPH && a.SDPH == b.SDPH;
        }

        public static bool operator !=(Money a, Money b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            Money money = obj as Money;
            if ((object)money != null)
            {
                return this == money;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Equal instances have equal fields, so their summed hashes match. Swapped pairs such
            // as (1,2) and (2,1) collide, which is allowed.
            return this.BezDPH.GetHashCode() + this.SDPH.GetHashCode();
        }
    }
}
