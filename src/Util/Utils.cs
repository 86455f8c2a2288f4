/*
 * Steps an enum value to the next value in Enum.GetValues order.
 */
using System;
using System.ComponentModel;

namespace DorlaTor.Util
{
    public class Utils
    {

        public static T GetNextValue<T>(T e)
        {
            T[] Arr = (T[])Enum.GetValues(typeof(T));
            int j = Array.IndexOf(Arr, e);
            if (j < 0) throw new InvalidEnumArgumentException();
            // The last value returns itself rather than wrapping to the first.
            return (Arr.Length - 1 == j) ? Arr[j] : Arr[j + 1];
        }
    }
}
