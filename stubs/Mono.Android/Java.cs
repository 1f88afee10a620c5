// Stand-in for Mono.Android's Java.Lang bindings: the base object, Class and ICharSequence.
using System;

namespace Java.Lang
{
    public class Object : IDisposable
    {
        internal object Value;

        /// <summary>
        /// An int is boxed as a Java object, as BaseAdapter.GetItem hands back positions.
        /// </summary>
        public static implicit operator Object(int value)
        {
            return new Object { Value = value };
        }

        public void Dispose()
        {
        }
    }

    public class Class : Object
    {
        internal System.Type Type;

        public static Class FromType(System.Type type)
        {
            return new Class { Type = type };
        }
    }

    public interface ICharSequence
    {
    }
}
