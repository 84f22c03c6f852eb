// Stand-ins for the Boo and UnityScript runtimes (Boo.Lang.Runtime.RuntimeServices and
// UnityScript.Lang.UnityRuntimeServices): the late binding that scripts converted from UnityScript
// call, done with reflection over public properties, fields and methods.
using System;
using System.Linq;
using System.Reflection;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static object SetProperty(object target, string name, object value)
        {
            var type = target.GetType();
            var property = type.GetProperty(name);
            if (property != null) property.SetValue(target, value);
            else type.GetField(name).SetValue(target, value);
            return value;
        }

        /// <summary>False for null, false, 0 and a destroyed Unity object; true otherwise.</summary>
        public static bool ToBool(object value)
        {
            switch (value)
            {
                case null: return false;
                case bool flag: return flag;
                case UnityEngine.Object unityObject: return unityObject;
                case IConvertible number when !(value is string): return Convert.ToDouble(number) != 0;
                default: return true;
            }
        }

        /// <summary>Numbers are compared as numbers; other operands through the operator their type defines.</summary>
        public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs)
        {
            if (lhs is IConvertible && rhs is IConvertible && operatorName == "op_LessThanOrEqual")
                return Convert.ToDouble(lhs) <= Convert.ToDouble(rhs);
            var types = new[] { lhs.GetType(), rhs.GetType() };
            var method = lhs.GetType().GetMethod(operatorName, types) ?? rhs.GetType().GetMethod(operatorName, types);
            return method.Invoke(null, new[] { lhs, rhs });
        }

        /// <summary>A destroyed Unity object equals null.</summary>
        public static bool EqualityOperator(object lhs, object rhs)
        {
            if (lhs is UnityEngine.Object left && !left) lhs = null;
            if (rhs is UnityEngine.Object right && !right) rhs = null;
            return lhs == null ? rhs == null : lhs.Equals(rhs);
        }
    }
}

namespace UnityScript.Lang
{
    public static class UnityRuntimeServices
    {
        public static object GetProperty(object target, string name)
        {
            var type = target.GetType();
            var property = type.GetProperty(name);
            return property != null ? property.GetValue(target) : type.GetField(name).GetValue(target);
        }

        /// <summary>Calls the public method of that name whose parameters take the arguments.</summary>
        public static object Invoke(object target, string name, object[] args, Type scriptBaseType)
        {
            var method = target.GetType().GetMethods().First(m => m.Name == name
                && m.GetParameters().Length == args.Length
                && m.GetParameters().Select((p, i) => args[i] == null || p.ParameterType.IsInstanceOfType(args[i])).All(fits => fits));
            return method.Invoke(target, args);
        }
    }
}
