// Stand-in for UnityScript's dynamic array (UnityScript.Lang.Array): a list of objects with the
// members the scripts use, built empty, from values, or from an object[].
using System.Collections.Generic;

namespace UnityScript.Lang
{
    public class Array
    {
        readonly List<object> items;

        public Array(params object[] values) { items = new List<object>(values); }

        public static implicit operator Array(object[] values) => new Array(values);

        public int length => items.Count;
        public object this[int index] => items[index];
        public void Push(object value) => items.Add(value);
        public void RemoveAt(int index) => items.RemoveAt(index);
        public void Clear() => items.Clear();
    }
}
