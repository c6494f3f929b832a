// Stand-in for the UnityScript runtime (UnityScript.Lang.dll): the JavaScript-style Array
// and the enumeration helpers the compiled scripts call.
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
    /// <summary>UnityScript's growable array of objects.</summary>
    public class Array
    {
        private readonly List<object> items = new List<object>();

        public int length
        {
            get { return items.Count; }
        }

        public object this[int index]
        {
            get { return items[index]; }
            set { items[index] = value; }
        }

        /// <summary>Appends value and returns the new length.</summary>
        public int push(object value)
        {
            items.Add(value);
            return items.Count;
        }

        public void Add(object value)
        {
            items.Add(value);
        }
    }

    public static class UnityRuntimeServices
    {
        /// <summary>Enumerates an IEnumerable (a Transform gives its children), or returns an IEnumerator as is.</summary>
        public static IEnumerator GetEnumerator(object obj)
        {
            IEnumerator e = obj as IEnumerator;
            if (e != null)
                return e;
            return ((IEnumerable)obj).GetEnumerator();
        }

        /// <summary>Writes back a value-type item in UnityScript; items here are references, so nothing to do.</summary>
        public static void Update(IEnumerator e, object value)
        {
        }
    }
}
