/*
 * Orders arrays first by length and then element by element, with a null array sorting before any
 * non-null one.
 */
using System;
using System.Collections.Generic;

namespace ZenmeDor
{
    public class ArrayComparer<T> : IComparer<T[]> where T : IComparable<T>
    {
        public int Compare(T[] x, T[] y)
        {
            int ret = 0;

            if (x == null && y != null)
            {
                ret = -1;
            }
            else if (x != null && y == null)
            {
                ret = 1;
            }
            else if (x != null)
            {
                long length = x.LongLength;
                // Length decides before contents: [9] against [1, 2] gives -1 because 1 < 2.
                // Elements are compared only when the lengths match, and the first unequal pair
                // decides.
                ret = length.CompareTo(y.LongLength);

                if (ret == 0)
                {
                    for (long index = 0; index < length; index++)
                    {
                        ret = x[index].CompareTo(y[index]);
                        if (ret != 0)
                        {
                            break;
                        }
                    }
                }
            }

            return ret;
        }
    }
}
