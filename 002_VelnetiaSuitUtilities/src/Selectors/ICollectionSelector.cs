/*
 * Declares a contract for picking one element of type T using an untyped condition delegate and
 * its arguments.
 */
using System;



namespace Velnetia.Suit.Utilities.Selectors

{

    /// <summary>

    /// 表示一个集合的辅助器

    /// </summary>

    public interface ICollectionSelector

    {

        T SingleOrDefault<T>(System.Delegate coditionFunc, params object[] args);

    }

}
