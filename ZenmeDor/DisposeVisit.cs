/*
 * Extension that disposes every item of a sequence through Visit, skipping null items; a null
 * sequence is treated as empty by Visit.
 */
using System;
using System.Collections.Generic;

namespace ZenmeDor
{
    public static class DisposeVisit
    {
        private static void DisposeVisitMethod<T>(T item) where T : IDisposable
        {
            if (!Equals(item, default(T)))
            {
                item.Dispose();
            }
        }

        public static void DisposeAll<T>(this IEnumerable<T> disposableItems) where T : IDisposable
        {
            disposableItems.Visit(DisposeVisitMethod);
        }
    }
}
