/*
 * Lists four date relation kinds; Standard is the default zero value.
 */
namespace Elmerio.Connect.Web
{
    public enum DateRelationalType
    {
        Standard, Recent, Relevant, NextPlacement
    }
}
