// A small working replacement of UnityScript's growable Array, which the top-ten list uses (no
// registry serves it).
using System.Collections.Generic;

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
