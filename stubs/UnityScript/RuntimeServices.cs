// Stand-in for the Boo runtime helpers (Boo.Lang.Runtime.RuntimeServices) that scripts converted
// from UnityScript call: unboxing of numbers held as object, coercion, and "+" on two values.
using System;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static int UnboxInt32(object value) => Convert.ToInt32(value);
        public static float UnboxSingle(object value) => Convert.ToSingle(value);
        public static object Coerce(object value, Type toType) =>
            value == null || toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType);
        public static string op_Addition(string lhs, string rhs) => lhs + rhs;
    }
}
