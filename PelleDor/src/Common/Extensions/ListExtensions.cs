/*
 * List helpers: detect whether any URL carries the "{AppId}" placeholder, and treat a null list
 * the same as an empty one.
 */
using System;
using System.Collections.Generic;

namespace Common.Extensions
{
    public static class ListExtensions
    {
        public static bool ContainsUrlWithAppIdTemplate(this List<string> urls)
        {
            foreach (var url in urls)
            {
                if (url.IsUrlContainAppIdTemplate())
                    return true;
            }
            return false;
        }

        /// <summary>
        /// A null or empty list returns true without calling the predicate.
        /// </summary>
        public static bool EmptyOrContains<T>(this List<T> self, Predicate<T> predicate)
        {
            return self == null || self.Count == 0 || self.Exists(predicate);
        }

        public static bool IsEmpty<T>(this List<T> list)
        {
            return list == null || list.Count == 0;
        }
    }
}
