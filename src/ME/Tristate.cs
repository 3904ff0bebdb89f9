/*
 * A three-valued filter over booleans: True and False accept only their own value and Both accepts
 * either, as Matches shows. The static properties build new instances.
 */
namespace ME
{
    public struct Tristate
    {
        #region Constants
        /// <summary>
        /// True is 0, so a default Tristate, made without the constructor, matches only true.
        /// </summary>
        public enum ETyp : int
        {
            True,
            False,
            Both
        }
        #endregion
        
        #region Properties
        private ETyp Typ { get; }

        public static Tristate True
        {
            get
            {
                return new Tristate(ETyp.True);
            }
        }

        public static Tristate False
        {
            get
            {
                return new Tristate(ETyp.False);
            }
        }

        public static Tristate Both
        {
            get
            {
                return new Tristate(ETyp.Both);
            }
        }
        #endregion
        
        #region Constructor
        public Tristate(ETyp typ)
        {
            Typ = typ;
        }

        public bool Matches(bool bVal)
        {
            if (bVal)
                return Typ != ETyp.False;
            else
                return Typ != ETyp.True;
        }
        #endregion
    }
}
