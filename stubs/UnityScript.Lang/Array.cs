// Stand-in for the UnityScript runtime: its growing Array and the enumeration helpers of UnityRuntimeServices.
using System.Collections;

namespace UnityScript.Lang
{
    public class Array : CollectionBase
    {
        public object this[int index]
        {
            get { return InnerList[index]; }
            set
            {
                while (InnerList.Count <= index) InnerList.Add(null);
                InnerList[index] = value;
            }
        }

        public static implicit operator Array(System.Array source)
        {
            var result = new Array();
            foreach (object item in source) result.InnerList.Add(item);
            return result;
        }
    }

    public static class UnityRuntimeServices
    {
        public static IEnumerator GetEnumerator(object obj) { return ((IEnumerable)obj).GetEnumerator(); }

        // Writes a changed value-type element back to its collection; children of a Transform need nothing.
        public static void Update(IEnumerator e, object newValue) { }
    }
}
