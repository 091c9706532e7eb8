using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Wellemex.Wrappers.BIM
{
    public abstract partial class BimProperty
    {
        // The native property block (8208 bytes): the name, a C string, at 0; a string value at 4096;
        // a bool, int or double value at 8192; at 8200 the kind, the index of the wrapper class below.
        private const int StringValue = 4096, PlainValue = 8192, Kind = 8200;

        /// <summary>
        /// The order is the stored kind at offset 8200: 0 bool, 1 int, 2 double. Kinds 3 and 4 both
        /// use the string value at 4096.
        /// </summary>
        private static readonly Type[] Kinds = { typeof(BimPropertyBoolean), typeof(BimPropertyInteger), typeof(BimPropertyReal), typeof(BimPropertyString), typeof(BimPropertyDateTime) };

        /// <summary>
        /// Wraps a native property as the subclass of its kind
        /// </summary>
        internal static unsafe BimProperty Wrap(IntPtr ptr)
        {
            // A kind outside 0 to 4 throws IndexOutOfRangeException. Each subclass needs a
            // constructor taking an IntPtr.
            return (BimProperty)Activator.CreateInstance(Kinds[*(int*)((byte*)ptr + Kind)], ptr);
        }

        private unsafe Object GetValueGeneric()
        {
            byte* p = (byte*)(_nativePtr).ToPointer();
            switch (*(int*)(p + Kind))
            {
                case 0: return p[PlainValue] != 0;
                case 1: return *(int*)(p + PlainValue);
                case 2: return *(double*)(p + PlainValue);
                // Kinds 3 and 4 both read the C string at 4096.
                default: return new String((sbyte*)(p + StringValue));
            }
        }

        private unsafe void SetValueGeneric(Object value)
        {
            byte* p = (byte*)(_nativePtr).ToPointer();
            *(int*)(p + Kind) = Array.IndexOf(Kinds, GetType());
            if (value is bool b) p[PlainValue] = (byte)(b ? 1 : 0);
            else if (value is int i) *(int*)(p + PlainValue) = i;
            else if (value is double d) *(double*)(p + PlainValue) = d;
            else
            {
                byte[] bytes = Encoding.Default.GetBytes((string)value);
                // At most 4095 bytes are kept, so the terminator falls before 8192. For example, a
                // 5000-byte string keeps 4095 bytes, with the zero at 8191.
                int n = Math.Min(bytes.Length, PlainValue - StringValue - 1);
                Marshal.Copy(bytes, 0, (IntPtr)(p + StringValue), n);
                p[StringValue + n] = 0;
            }
        }
    }
}
