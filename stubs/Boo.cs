// Stand-in for the Boo runtime (Boo.Lang.dll) that UnityScript code compiles against:
// ICallable, as the scripts use it for callbacks taking one string, and the few
// RuntimeServices operators the decompiled scripts call.
using System;

namespace Boo.Lang
{
    /// <summary>A callback taking one string; method groups of the form void X(string) convert to it.</summary>
    public delegate void ICallable(string value);

    public static class CallableExtensions
    {
        /// <summary>Calls the callback with args[0] as a string; returns null.</summary>
        public static object Call(this ICallable c, object[] args)
        {
            c((string)Runtime.RuntimeServices.Coerce(args[0], typeof(string)));
            return null;
        }
    }
}

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        /// <summary>String concatenation, as UnityScript's + does when one side is a string.</summary>
        public static string op_Addition(string lhs, string rhs)
        {
            return lhs + rhs;
        }

        public static string op_Addition(string lhs, object rhs)
        {
            return lhs + rhs;
        }

        /// <summary>Equality as UnityScript's ==: numbers by value across types, otherwise Equals.</summary>
        public static bool EqualityOperator(object lhs, object rhs)
        {
            if (lhs == rhs)
                return true;
            if (lhs == null || rhs == null)
                return false;
            if (IsNumeric(lhs) && IsNumeric(rhs))
            {
                if (lhs is decimal || rhs is decimal)
                    return Convert.ToDecimal(lhs) == Convert.ToDecimal(rhs);
                if (lhs is float || lhs is double || rhs is float || rhs is double)
                    return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
                if (lhs is ulong || rhs is ulong)
                    return Convert.ToDecimal(lhs) == Convert.ToDecimal(rhs);
                return Convert.ToInt64(lhs) == Convert.ToInt64(rhs);
            }
            return lhs.Equals(rhs);
        }

        /// <summary>Converts value to type: identity when assignable, ToString for string, else Convert.ChangeType.</summary>
        public static object Coerce(object value, Type toType)
        {
            if (value == null || toType.IsInstanceOfType(value))
                return value;
            if (toType == typeof(string))
                return value.ToString();
            return Convert.ChangeType(value, toType);
        }

        private static bool IsNumeric(object o)
        {
            switch (Type.GetTypeCode(o.GetType()))
            {
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return true;
                default:
                    return false;
            }
        }
    }
}
