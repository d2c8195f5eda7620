// Small working replacements of the Boo and UnityScript runtime classes that the compiled scripts
// call (no registry serves them): string concatenation, coercion and equality, and UnityScript's
// growable Array.
using System;
using System.Collections.Generic;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string left, object right)
        {
            return left + right;
        }

        public static object Coerce(object value, Type toType)
        {
            return toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType);
        }

        public static bool EqualityOperator(object left, object right)
        {
            return Equals(left, right);
        }
    }
}

namespace UnityScript.Lang
{
    public class Array
    {
        readonly List<object> items = new List<object>();

        public int length => items.Count;

        public object this[int index] => items[index];

        public void Push(object value)
        {
            items.Add(value);
        }

        public void Clear()
        {
            items.Clear();
        }
    }
}
