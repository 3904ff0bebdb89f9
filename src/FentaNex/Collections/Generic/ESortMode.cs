/*
 * Two-value enum naming a sort direction, ASC or DESC.
 */
namespace FentaNex.Collections.Generic
{
    public enum ESortMode { ASC, DESC }
}
