using GameManager.Core.Comparers;

namespace GameManager.Core.Extensions;

/// <summary>
/// Extension methods that sort by a string key using NaturalComparer, with StringComparison.Ordinal
/// unless another comparison is given.
/// </summary>
public static class NaturalComparerExtensions
{
    /// <summary>
    /// Sorts the elements of a List using natural ordering where embedded numbers are sorted numerically.
    /// </summary>
    /// <typeparam name="TSource">The type of the elements of source.</typeparam>
    /// <param name="src">The List to natural sort.</param>
    /// <param name="keySelector">The selector function where a string value is returned to be used as comparison. If null, each item in <paramref name="src"/> will be sorted using its <see cref="object.ToString">ToString()</see>.</param>
    /// <param name="stringComparison">The <see cref="StringComparison"/> to compare the two elements to each other once sorted.</param>
    public static void NaturalSort<TSource>(this List<TSource> src, Func<TSource, string>? keySelector = null, StringComparison stringComparison = StringComparison.Ordinal)
    {
        // Without a selector each item's ToString() is the key; a null item gives a null key,
        // which AsSpan turns into an empty span, so null items sort as empty strings.
        keySelector ??= (o) => o?.ToString()!;
        // List.Sort is not stable, so items whose keys compare equal may end up in any order
        // relative to each other.
        src.Sort((x, y) => NaturalComparer.Compare(keySelector(x).AsSpan(), keySelector(y).AsSpan(), stringComparison));
    }

    /// <summary>
    /// Sorts the elements of an array using natural ordering where embedded numbers are sorted numerically.
    /// </summary>
    /// <typeparam name="TSource">The type of the elements of source.</typeparam>
    /// <param name="src">The Array to natural sort.</param>
    /// <param name="keySelector">The selector function where a string value is returned to be used as comparison. If null, each item in <paramref name="src"/> will be sorted using its <see cref="object.ToString">ToString()</see>.</param>
    /// <param name="stringComparison">The <see cref="StringComparison"/> to compare the two elements to each other once sorted.</param>
    public static void NaturalSort<TSource>(this TSource[] src, Func<TSource, string>? keySelector = null, StringComparison stringComparison = StringComparison.Ordinal)
    {
        keySelector ??= (o) => o?.ToString()!;
        // Array.Sort is not stable either; items with equal keys have no guaranteed order.
        Array.Sort(src, (x, y) => NaturalComparer.Compare(keySelector(x).AsSpan(), keySelector(y).AsSpan(), stringComparison));
    }

    /// <summary>
    /// Sorts the elements of a sequence using natural ordering where embedded numbers are sorted numerically. The elements are sorted in ascending order.
    /// </summary>
    /// <typeparam name="TSource">The type of the elements of source.</typeparam>
    /// <param name="source">A sequence of values to sort.</param>
    /// <param name="keySelector">The selector function where a string value is returned to be used as comparison. If null, each item in <paramref name="source"/> will be sorted using its <see cref="object.ToString">ToString()</see>.</param>
    /// <param name="stringComparison">The <see cref="StringComparison"/> to compare the two elements to each other once sorted.</param>
    /// <returns>
    /// An <see cref="IOrderedEnumerable{TElement}"/> whose elements are sorted according to a <paramref name="keySelector"/> and <paramref name="stringComparison"/>.
    /// </returns>
    public static IOrderedEnumerable<TSource> NaturalOrderBy<TSource>(this IEnumerable<TSource> source, Func<TSource, string>? keySelector = null, StringComparison stringComparison = StringComparison.Ordinal)
    {
        keySelector ??= (o) => o?.ToString()!;
        // OrderBy is stable and deferred, so the selector only runs when the result is enumerated,
        // and equal keys keep their source order.
        return source.OrderBy(keySelector, new NaturalComparer(stringComparison));
    }

    /// <summary>
    /// Sorts the elements of a sequence in descending order according to a separate comparer object.
    /// </summary>
    /// <typeparam name="TSource">The type of the elements of source.</typeparam>
    /// <param name="source">A sequence of values to sort.</param>
    /// <param name="keySelector">The selector function where a string value is returned to be used as comparison. If null, each item in <paramref name="source"/> will be sorted using its <see cref="object.ToString">ToString()</see>.</param>
    /// <param name="stringComparison">The <see cref="StringComparison"/> to compare the two elements to each other once sorted.</param>
    /// <returns>
    /// An <see cref="IOrderedEnumerable{TElement}"/> whose elements are sorted in descending order according to a key.
    /// </returns>
    public static IOrderedEnumerable<TSource> NaturalOrderByDescending<TSource>(this IEnumerable<TSource> source, Func<TSource, string>? keySelector = null, StringComparison stringComparison = StringComparison.Ordinal)
    {
        keySelector ??= (o) => o?.ToString()!;
        // Uses the same natural ordering reversed; items with equal keys still keep their source
        // order.
        return source.OrderByDescending(keySelector, new NaturalComparer(stringComparison));
    }

    /// <summary>
    /// Orders only items that the earlier ordering left tied, keeping the earlier keys in charge.
    /// </summary>
    public static IOrderedEnumerable<TSource> NaturalThenBy<TSource>(this IOrderedEnumerable<TSource> source, Func<TSource, string>? keySelector = null, StringComparison stringComparison = StringComparison.Ordinal)
    {
        keySelector ??= (o) => o?.ToString()!;
        return source.ThenBy(keySelector, new NaturalComparer(stringComparison));
    }

    /// <summary>
    /// Descending tie-breaker; only items tied under the earlier keys are reordered by this key.
    /// </summary>
    public static IOrderedEnumerable<TSource> NaturalThenByDescending<TSource>(this IOrderedEnumerable<TSource> source, Func<TSource, string>? keySelector = null, StringComparison stringComparison = StringComparison.Ordinal)
    {
        keySelector ??= (o) => o?.ToString()!;
        return source.ThenByDescending(keySelector, new NaturalComparer(stringComparison));
    }
}
