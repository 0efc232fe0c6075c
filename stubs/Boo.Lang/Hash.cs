// Stand-in for the Boo runtime's Hash (a Hashtable) and RuntimeServices equality that the scripts call.
using System;
using System.Collections;

namespace Boo.Lang
{
    public class Hash : Hashtable
    {
    }
}

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static bool EqualityOperator(object lhs, object rhs)
        {
            if (lhs is IConvertible && rhs is IConvertible && !(lhs is string) && !(rhs is string))
                return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
            return Equals(lhs, rhs);
        }
    }
}
