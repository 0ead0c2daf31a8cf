// Replaces the Boo.Lang runtime library that compiled UnityScript calls: only the members that src/ calls.
namespace Boo.Lang {
    public class DuckTypedAttribute : System.Attribute {
    }
}

namespace Boo.Lang.Runtime {
    public static class RuntimeServices {
        public static bool EqualityOperator(object lhs, object rhs) {
            if (lhs == null || rhs == null) return lhs == rhs;
            if (IsNumber(lhs) && IsNumber(rhs)) return System.Convert.ToDouble(lhs) == System.Convert.ToDouble(rhs);
            return lhs.Equals(rhs);
        }
        static bool IsNumber(object value) {
            var code = System.Type.GetTypeCode(value.GetType());
            return code >= System.TypeCode.SByte && code <= System.TypeCode.Decimal;
        }
        public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs) {
            // Only op_Addition with a string operand is handled, by concatenation; any other
            // operator or operand pair throws NotSupportedException, whereas the Boo runtime also
            // resolves numeric and user-defined operators.
            if (operatorName == "op_Addition" && (lhs is string || rhs is string)) return string.Concat(lhs, rhs);
            throw new System.NotSupportedException(operatorName);
        }
        public static bool ToBool(object value) {
            return value is bool b ? b : value != null;
        }
        public static float UnboxSingle(object value) {
            return System.Convert.ToSingle(value);
        }
        public static object Coerce(object value, System.Type toType) {
            return System.Convert.ChangeType(value, toType, System.Globalization.CultureInfo.InvariantCulture);
        }
        public static void SetProperty(object target, string name, object value) {
            var property = target.GetType().GetProperty(name);
            if (property != null) property.SetValue(target, value); else target.GetType().GetField(name).SetValue(target, value);
        }
        public static object InvokeCallable(object callable, object[] args) {
            return ((System.Delegate)callable).DynamicInvoke(args);
        }
    }
}
