/*
 * Formats the number of items in a sequence as "[Count:n]", for example "[Count:3]" for three
 * items; Count() walks the whole sequence unless it is a collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZenmeDor
{
   public static class StringCount
   {
      private const string CountFormat = "[Count:{0}]";

      public static String Count<T>(IEnumerable<T> valueEnumerable)
      {
         if (valueEnumerable == null)
         {
            throw new ArgumentNullException("valueEnumerable");
         }

         return String.Format(CountFormat, valueEnumerable.Count());
      }
   }
}
