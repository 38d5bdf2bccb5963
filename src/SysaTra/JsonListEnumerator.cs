using System;
using LitJson;

namespace SysaTra
{
    // The enumerator of the API responses' list generators: one item a step for each element of the
    // JSON array, in order, each made from its element.
    [Serializable]
    internal class JsonListEnumerator<T> : Boo.Lang.GenericGeneratorEnumerator<T>, System.Collections.IEnumerator
    {
        readonly JsonData source;
        readonly Func<JsonData, T> make;
        int index;

        internal JsonListEnumerator(JsonData source, Func<JsonData, T> make)
        {
            this.source = source;
            this.make = make;
        }

        public override bool MoveNext()
        {
            if (index < source.Count)
            {
                return Yield(2, make(source[index++]));
            }
            YieldDefault(1);
            return false;
        }
    }
}
