/*
 * Provides an AutoMapper member callback that ignores a destination member unless InStr of the
 * type's namespace in its text returns 0.
 */
using AutoMapper;

namespace TORVITRA.Core.Mappers
{
    public static class MapperTools
    {
        public static void IgnoreAllRels<TT>(IMemberConfigurationExpression<TT, TT, object> x)
        {
            if (x.DestinationMember.ToStrViaObj().InStr(typeof(TT).Namespace) == 0)
                return;
            x.Ignore();
        }
    }
}
