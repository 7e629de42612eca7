/*
 * Checks the natural string comparer and the sort and ordering helpers built on it.
 */
using GameManager.Core.Comparers;
using GameManager.Core.Extensions;

namespace GameManager.Tests.Core;

public class NaturalOrderTests
{
    [Fact]
    public void NaturalComparer_OrdersNumbersByValue_LeadingZerosFirst_NullsFirst()
    {
        NaturalComparer comparer = new();

        Assert.True(comparer.Compare("pc2", "pc10") < 0);
        Assert.True(comparer.Compare("pc10", "pc9") > 0);
        // When the numeric values are equal the comparer falls back to the text, so the form with
        // leading zeros sorts first.
        Assert.True(comparer.Compare("pc01", "pc1") < 0);
        Assert.True(comparer.Compare("pc1", "pc01") > 0);
        Assert.True(comparer.Compare("pc1a", "pc1b") < 0);
        // A string that is a prefix of the other sorts first, and null sorts before any string.
        Assert.True(comparer.Compare("pc", "pc1") < 0);
        Assert.Equal(0, comparer.Compare("pc007", "pc007"));
        Assert.True(comparer.Compare(null, "pc1") < 0);
        Assert.True(comparer.Compare("pc1", null) > 0);
        Assert.Equal(0, comparer.Compare((string?)null, null));
    }

    [Fact]
    public void NaturalSort_SortsListsAndArraysInPlace()
    {
        List<string> list = ["pc10", "pc2", "pc1"];
        string[] array = ["pc10", "pc2", "pc1"];

        list.NaturalSort();
        array.NaturalSort();

        Assert.Equal(["pc1", "pc2", "pc10"], list);
        Assert.Equal(["pc1", "pc2", "pc10"], array);
    }

    [Fact]
    public void NaturalOrderByAndThenBy_OrderByKeysInBothDirections()
    {
        (string Hall, string Device)[] devices =
            [("hall2", "pc10"), ("hall10", "pc1"), ("hall2", "pc9"), ("hall10", "pc20")];

        // Ties keep their source order. The hall2 devices pc10 and pc9 come before the hall10
        // ones, since 2 < 10 by value.
        Assert.Equal(["pc10", "pc9", "pc1", "pc20"],
            devices.NaturalOrderBy(d => d.Hall).Select(d => d.Device));
        // Descending puts hall10 first, and ties still keep their source order.
        Assert.Equal(["pc1", "pc20", "pc10", "pc9"],
            devices.NaturalOrderByDescending(d => d.Hall).Select(d => d.Device));
        // Within each hall the devices are ordered by number, so pc9 comes before pc10.
        Assert.Equal(["pc9", "pc10", "pc1", "pc20"],
            devices.NaturalOrderBy(d => d.Hall).NaturalThenBy(d => d.Device).Select(d => d.Device));
        Assert.Equal(["pc10", "pc9", "pc20", "pc1"],
            devices.NaturalOrderBy(d => d.Hall).NaturalThenByDescending(d => d.Device).Select(d => d.Device));
    }
}
