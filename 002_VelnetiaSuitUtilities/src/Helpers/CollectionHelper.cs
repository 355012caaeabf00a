/*
 * Static helpers for collections: filtering by type, taking a first element, stable insertion
 * sorts, counting matches, numeric aggregates over loosely typed lists, extracting keys or values
 * from dictionaries, and case-insensitive lookups. The methods keep no state. Those that return a
 * list build a new one and leave their argument unchanged. Average, Max and Min parse each entry's
 * ToString with double.TryParse and report missing or invalid input by throwing GJException with a
 * result-code type.
 */
using Velnetia.Suit.Utilities.Exceptions;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Velnetia.Suit.Utilities.Helpers
{
    /// <summary>
    /// 集合帮助类
    /// </summary>
    public static class CollectionHelper
    {
        /// <summary>
        /// 动态列表 List<T>泛型
        /// </summary>
        /// <returns>The cast.</returns>
        /// <param name="enumerable">可枚举列表.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static ArrayList Cast<T>(ICollection enumerable)
        {
            // The is test keeps instances of T and its subtypes and drops null entries. The result
            // is an untyped ArrayList.
            var list = new ArrayList();
            foreach (var item in enumerable)
            {
                if (item is T)
                {
                    list.Add(item);
                }
            }
            return list;
        }

        /// <summary>
        /// 动态列表 List<T>泛型
        /// </summary>
        public static T SingleOrDefault<T>(Delegate coditionFunc, params object[] args)
        {
            // Only invokes the delegate with args and casts its return value to T. No collection
            // is searched here.
            return (T)coditionFunc.DynamicInvoke(args);
        }

        /// <summary>
        /// 动态列表 List<T> 泛型
        /// </summary>
        public static T FirstOrDefault<T>(ICollection collection)
        {
            // obj stays null when the collection is null or empty, so a reference-type T gets
            // null. Otherwise the first enumerated element is returned.
            object obj = null;

            if (collection != null)
            {
                foreach (var item in collection)
                {
                    obj = item;
                    break;
                }
            }

            return (T)obj;
        }

        /// <summary>
        /// 动态列表 List<T>泛型
        /// </summary>
        public static List<T> SortAsc<T>(List<T> sourcelist) where T : IComparable
        {
            // Insertion sort into a new list; sourcelist is not changed. Equal items keep their
            // source order: an item no smaller than the last is appended, and otherwise it goes
            // before the first strictly greater one. Example: 3,1,2 gives [3], then [1,3], then
            // [1,2,3].
            List<T> newlist = new List<T>();
            foreach (T o2 in sourcelist)
            {
                if (newlist.Count == 0)
                {
                    newlist.Add(o2);
                }
                else
                {
                    T o1 = newlist[newlist.Count - 1];
                    //如果新列表最后一个小于或者等于当前项，则在末尾添加
                    if (o1.CompareTo(o2) <= 0)
                    {
                        newlist.Add(o2);
                    }
                    //否则，则在新列表中查找对应位置插入
                    else
                    {
                        // This scan always finds a position, because the last element is already
                        // known to be greater than o2.
                        for (int k = 0; k < newlist.Count; k++)
                        {
                            if (newlist[k].CompareTo(o2) > 0)
                            {
                                newlist.Insert(k, o2);
                                break;
                            }
                        }
                    }
                }
            }
            return newlist;
        }

        /// <summary>
        /// 动态列表 List<T>泛型
        /// </summary>
        public static List<T> SortDesc<T>(List<T> sourcelist) where T : IComparable
        {
            // Descending mirror of SortAsc, and also stable: an equal item lands after the
            // existing equal ones. Example: 2,5,3 gives [2], then [5,2], then [5,3,2].
            List<T> newlist = new List<T>();
            foreach (T o2 in sourcelist)
            {
                if (newlist.Count == 0)
                {
                    newlist.Add(o2);
                }
                else
                {
                    T o1 = newlist[0];
                    //如果新列表第一个小于当前项，则在开头插入
                    if (o1.CompareTo(o2) < 0)
                    {
                        newlist.Insert(0, o2);
                    }
                    //否则，则在新列表中查找对应位置插入
                    else
                    {
                        bool inserted = false;
                        for (int k = 0; k < newlist.Count; k++)
                        {
                            if (newlist[k].CompareTo(o2) < 0)
                            {
                                newlist.Insert(k, o2);
                                inserted = true;
                                break;
                            }
                        }
                        // This is reached when every existing element is greater than or equal to
                        // o2, so o2 belongs at the end.
                        if (!inserted)
                        {
                            newlist.Add(o2);
                        }
                    }
                }
            }
            return newlist;

        }

        /// <summary>
        /// 动态遍历列表IList 但不添加泛型
        /// </summary>
        public static int Count(IList list, object value)
        {
            // Each row's own Equals decides a match, so a boxed 1 and the string "1" are not
            // equal. A null list gives 0.
            int count = 0;
            if (list != null)
            {
                foreach (var row in list)
                {
                    if (row.Equals(value))
                    {
                        count++;
                    }
                }
            }

            return count;
        }

        /// <summary>
        /// 动态遍历列表IList 但不添加泛型
        /// </summary>
        public static double Average(IList list, bool ignoreMissingParameter = false)
        {
            // Fewer than two entries counts as missing input unless ignoreMissingParameter is set;
            // with the flag, a null or empty list gives 0.
            if (list == null || list.Count < 2)
            {
                // With the flag set, a single entry must parse as a number, or GJException is
                // thrown.
                if (ignoreMissingParameter)
                {
                    if (list == null || list.Count == 0)
                    {
                        return 0;
                    }
                    double d = 0;
                    if (!double.TryParse((list[0] ?? "").ToString(), out d))
                    {
                        throw new GJException("hasParamInvalid", GJExceptionType.ResultCode_ErrorParameter);
                    }
                    return d;
                }
                throw new GJException("hasNoParam", GJExceptionType.ResultCode_MissingParameter);
            }
            double result = 0;
            int count = 0;
            // If no entry parses, result stays 0, and Math.Max(count, 1) keeps the division at 0/1
            // = 0.
            for (int i = 0; i < list.Count; i++)
            {
                double j = 0;
                if (double.TryParse((list[i] ?? "").ToString(), out j))
                {
                    result += j;
                    count++;
                }
            }
            // Unparsable entries are skipped, as in Max and Min. Example: "2","x","4" gives 6/2 = 3.
            return result / Math.Max(count, 1);
        }

        /// <summary>
        /// 动态遍历列表IList 但不添加泛型
        /// </summary>
        public static double Max(IList list, bool ignoreMissingParameter = false)
        {
            if (list == null || list.Count < 2)
            {
                if (ignoreMissingParameter)
                {
                    if (list == null || list.Count == 0)
                    {
                        return 0;
                    }
                    double d = 0;
                    if (!double.TryParse((list[0] ?? "").ToString(), out d))
                    {
                        throw new GJException("hasParamInvalid", GJExceptionType.ResultCode_ErrorParameter);
                    }
                    return d;
                }
                throw new GJException("hasNoParam", GJExceptionType.ResultCode_MissingParameter);
            }
            double result = 0;
            // Only the first entry must parse. Later entries that do not parse are skipped.
            // Example: "5","x","9" gives 9.
            if (!double.TryParse((list[0] ?? "").ToString(), out result))
            {
                throw new GJException("hasInvalidParam", GJExceptionType.ResultCode_ErrorParameter);
            }
            for (int i = 1; i < list.Count; i++)
            {
                double j = 0;
                if (double.TryParse((list[i] ?? "").ToString(), out j))
                {
                    if (result < j)
                    {
                        result = j;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 动态遍历列表IList 但不添加泛型
        /// </summary>
        public static double Min(IList list, bool ignoreMissingParameter = false)
        {
            if (list == null || list.Count < 2)
            {
                if (ignoreMissingParameter)
                {
                    if (list == null || list.Count == 0)
                    {
                        return 0;
                    }
                    double d = 0;
                    if (!double.TryParse((list[0] ?? "").ToString(), out d))
                    {
                        throw new GJException("paramInvalid", GJExceptionType.ResultCode_ErrorParameter);
                    }
                    return d;
                }
                throw new GJException("missingParameter", GJExceptionType.ResultCode_MissingParameter);
            }
            double result = 0;
            // Mirrors Max, but with its own error keys. Example: "5","x","2" gives 2, while
            // "x","5" throws.
            if (!double.TryParse((list[0] ?? "").ToString(), out result))
            {
                throw new GJException("paramInvalid", GJExceptionType.ResultCode_ErrorParameter);
            }
            for (int i = 1; i < list.Count; i++)
            {
                double j = 0;
                if (double.TryParse((list[i] ?? "").ToString(), out j))
                {
                    if (result > j)
                    {
                        result = j;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 动态遍历列表IList 但不T添加泛型
        /// </summary>
        public static List<T> ToKeyList<T>(IDictionary dic)
        {
            List<T> list = new List<T>();
            foreach (var key in dic.Keys)
            {
                // Each key is cast to T, so a key of another type throws InvalidCastException.
                list.Add((T)key);
            }
            return list;
        }

        /// <summary>
        /// 动态遍历列表IList 但不T添加泛型
        /// </summary>
        public static List<T> ToValueList<T>(IDictionary dic, bool isDistinct = false)
        {
            List<T> list = new List<T>();
            foreach (var value in dic.Values)
            {
                // With isDistinct, List.Contains is checked with default equality, keeping the
                // first occurrence of each value in dictionary enumeration order. This costs a
                // scan of the list for each value.
                if (!isDistinct || !list.Contains((T)value))
                {
                    list.Add((T)value);
                }
            }
            return list;
        }

        /// <summary>
        /// 动态遍历列表IList 但不添加泛型
        /// </summary>
        public static bool ContainsKeyIgnoreCase(IDictionary dic, string key)
        {
            // A linear scan over the keys rather than a dictionary lookup. A null key is compared
            // as the empty string, and other keys through their ToString.
            foreach (var existKey in dic.Keys)
            {
                if (StringHelper.EqualsIgnoreCase((existKey ?? "").ToString(), key))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 动态遍历列表IList 但不添加泛型
        /// </summary>
        public static bool ContainsIgnoreCase(IEnumerable<string> values, string value)
        {
            // Stops at the first value that matches ignoring case, and returns false for an empty
            // sequence.
            foreach (var existValue in values)
            {
                if (StringHelper.EqualsIgnoreCase(existValue, value))
                {
                    return true;
                }
            }
            return false;
        }
    }//class define end
}
