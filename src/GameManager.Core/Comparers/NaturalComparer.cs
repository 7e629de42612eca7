/*
 * Orders strings so that runs of digits compare by numeric value and all other characters compare
 * one at a time under the configured StringComparison. Every instance Compare overload ends in the
 * static span Compare. That method walks both spans in step, passes digit runs found at the same
 * position to GetNumber and CompareNumValues, and then continues on whatever follows each run.
 */
namespace GameManager.Core.Comparers;

public sealed class NaturalComparer(StringComparison stringComparison = StringComparison.Ordinal) : IComparer<string>, IComparer<ReadOnlyMemory<char>>
{
    public int Compare(string? x, string? y)
    {
        // The same reference is equal, which includes two nulls; otherwise null sorts before any
        // string.
        if (ReferenceEquals(x, y)) return 0;
        if (x == null) return -1;
        if (y == null) return 1;

        return Compare(x.AsSpan(), y.AsSpan(), stringComparison);
    }

    public int Compare(ReadOnlySpan<char> x, ReadOnlySpan<char> y)
    {
        return Compare(x, y, stringComparison);
    }

    public int Compare(ReadOnlyMemory<char> x, ReadOnlyMemory<char> y)
    {
        return Compare(x.Span, y.Span, stringComparison);
    }

    /// <summary>
    /// Compares two character spans using a natural string comparison algorithm.
    /// </summary>
    public static int Compare(ReadOnlySpan<char> x, ReadOnlySpan<char> y, StringComparison stringComparison)
    {
        var len = Math.Min(x.Length, y.Length);

        for (var i = 0; i < len; i++)
        {
            if (char.IsDigit(x[i]) && char.IsDigit(y[i]))
            {
                var remaining1 = GetNumber(x[i..], out var numValue1);
                var remaining2 = GetNumber(y[i..], out var numValue2);
                // Example: "file2" vs "file10" meets digits at index 4, and "2" has fewer
                // significant digits than "10", so the result is -1.
                var result = CompareNumValues(numValue1, numValue2);
                if (result != 0) return result;
                // Index -1 becomes 0 after the loop's increment, so scanning restarts on the spans
                // left after both numbers.
                i = -1;
                len = Math.Min(remaining1.Length, remaining2.Length);
                x = remaining1;
                y = remaining2;
            }
            else
            {
                // Single characters compare under the chosen StringComparison, so a digit facing a
                // non-digit is also ordered here.
                var result = x.Slice(i, 1).CompareTo(y.Slice(i, 1), stringComparison);
                if (result != 0) return result;
            }
        }

        // When every compared position ties, the shorter remainder sorts first, e.g. "ab" before
        // "abc".
        return x.Length.CompareTo(y.Length);
    }

    /// <summary>
    /// Extracts the leading integer number from the given span and
    /// return the remaining characters.
    /// </summary>
    private static ReadOnlySpan<char> GetNumber(ReadOnlySpan<char> span, out ReadOnlySpan<char> number)
    {
        var i = 0;
        while (i < span.Length && char.IsDigit(span[i])) i++;
        // number is the longest leading run of digits, and it is empty when the span does not
        // start with one.
        number = span[..i];
        return span[i..];
    }

    private static int CompareNumValues(ReadOnlySpan<char> numValue1, ReadOnlySpan<char> numValue2)
    {
        // Stripping '0' lets "007" and "7" compare as the same value; otherwise the longer
        // significant run is the larger number.
        var trimmedNumValue1 = numValue1.TrimStart('0');
        var trimmedNumValue2 = numValue2.TrimStart('0');

        if (trimmedNumValue1.Length < trimmedNumValue2.Length)
        {
            return -1;
        }
        else if (trimmedNumValue1.Length > trimmedNumValue2.Length)
        {
            return 1;
        }

        var compareResult = trimmedNumValue1.CompareTo(trimmedNumValue2, StringComparison.Ordinal);

        if (compareResult != 0)
        {
            return Math.Sign(compareResult);
        }
        else if (numValue2.Length == numValue1.Length)
        {
            return compareResult;
        }
        else if (numValue2.Length >= numValue1.Length)
        {
            // Equal values with different leading zeros put the run with more zeros first, so "01"
            // precedes "1"; this nonzero result ends Compare without examining text after the
            // numbers.
            return 1;
        }
        else
        {
            return -1;
        }
    }
}
