/*
 * Exercises the reflection-based UpdateFrom, the JSON Clone and byte helpers, the type tests and
 * IgnoreHashContractResolver on one Node type. Its properties cover each case: a skipped key,
 * nested objects, a back reference, lists, arrays, sets, a null collection and a hidden field.
 */
using System.Text;
using GameManager.Core.Attributes;
using GameManager.Core.Extensions;
using GameManager.Core.Resolvers;
using Newtonsoft.Json;

namespace GameManager.Tests.Core;

public class ObjectExtensionsTests
{
    public class Node
    {
        [SkipUpdate]
        public int Id { get; set; }

        public string? Name { get; set; }

        public Node? Child { get; set; }

        public Node? Parent { get; set; }

        public List<Node> Items { get; set; } = [];

        public IList<Node>? Children { get; set; }

        public List<string> Tags { get; set; } = [];

        public int[]? Numbers { get; set; }

        public HashSet<string>? Set { get; set; }

        [IgnoreHash]
        public string? Secret { get; set; }
    }

    [Fact]
    public void UpdateFrom_CopiesValuesAndUpdatesNestedObjectsInPlace()
    {
        Node target = new() { Id = 1, Name = "old", Child = new Node { Name = "old child" } };
        Node source = new() { Id = 2, Name = "new", Child = new Node { Name = "new child" } };
        var child = target.Child;

        target.UpdateFrom(source);

        Assert.Equal("new", target.Name);
        Assert.Equal(1, target.Id);
        // UpdateFrom keeps the target's nested object and copies into it, so references held
        // elsewhere stay valid. SkipUpdate keeps Id at 1.
        Assert.Same(child, target.Child);
        Assert.Equal("new child", child.Name);
    }

    [Fact]
    public void UpdateFrom_GrowsAndShrinksLists()
    {
        Node target = new() { Items = [new Node { Name = "a" }] };
        Node source = new() { Items = [new Node { Name = "b" }, new Node { Name = "c" }] };
        var first = target.Items[0];

        target.UpdateFrom(source);
        Assert.Equal(["b", "c"], target.Items.Select(i => i.Name));
        // Existing elements are updated in place and extra ones are added. The later call with one
        // item trims the list back.
        Assert.Same(first, target.Items[0]);

        target.UpdateFrom(new Node { Items = [new Node { Name = "d" }] });
        Assert.Equal(["d"], target.Items.Select(i => i.Name));
    }

    [Fact]
    public void UpdateFrom_CopiesSimpleElementsArraysSetsAndMissingCollections()
    {
        Node target = new() { Tags = ["a", "b"] };
        // The target's Numbers, Set and Children start null and end up filled from the source. The
        // Tags strings are plain values copied across.
        Node source = new() { Tags = ["a", "c"], Numbers = [1, 2, 3], Set = ["x"], Children = [new Node { Name = "n" }] };

        target.UpdateFrom(source);
        Assert.Equal(["a", "c"], target.Tags);
        Assert.Equal([1, 2, 3], target.Numbers!);
        Assert.Equal(["x"], target.Set!);
        Assert.Equal("n", Assert.Single(target.Children!).Name);

        // The array of three becomes [4], so arrays are replaced rather than merged.
        target.UpdateFrom(new Node { Numbers = [4] });
        Assert.Equal([4], target.Numbers!);
    }

    [Fact]
    public void UpdateFrom_StopsAtObjectsAlreadyVisited()
    {
        Node target = new() { Name = "old" };
        // Parent points back up the tree. Without tracking visited objects, the update would
        // follow it back to the root without end.
        target.Child = new Node { Parent = target };
        Node source = new() { Name = "new" };
        source.Child = new Node { Parent = source, Name = "child" };

        target.UpdateFrom(source);

        Assert.Equal("child", target.Child.Name);
        // The back reference still points at target, not at source.
        Assert.Same(target, target.Child.Parent);
    }

    [Fact]
    public void Clone_MakesADeepCopyIgnoringReferenceLoops()
    {
        Node source = new() { Name = "root" };
        source.Child = new Node { Name = "child", Parent = source };

        var copy = source.Clone();

        Assert.NotSame(source, copy);
        Assert.NotSame(source.Child, copy.Child);
        Assert.Equal("child", copy.Child!.Name);
        // The loop back to the root is dropped from the copy, which leaves Parent null.
        Assert.Null(copy.Child.Parent);
        Assert.Contains("\"Name\":\"child\"", source.ToJsonString());
    }

    [Fact]
    public void ToByteArray_GivesUtf8Json()
    {
        // The expected bytes hold the non-ASCII title as raw UTF-8, so the JSON must not escape
        // it.
        Assert.Equal(Encoding.UTF8.GetBytes("{\"Title\":\"بازی\"}"), new { Title = "بازی" }.ToByteArray());
    }

    [Fact]
    public void IsListAndIsClass_TellTypesApart()
    {
        Assert.True(typeof(List<Node>).IsList());
        Assert.True(typeof(int[]).IsList());
        Assert.False(typeof(Node).IsList());
        Assert.True(typeof(Node).IsClass("value"));
        // IsClass needs a non-empty value and a class type other than string.
        Assert.False(typeof(Node).IsClass(""));
        Assert.False(typeof(string).IsClass("value"));
        Assert.False(typeof(int).IsClass("value"));
    }

    [Fact]
    public void IgnoreHashContractResolver_LeavesOutMarkedMembers()
    {
        var json = JsonConvert.SerializeObject(new Node { Name = "pc1", Secret = "hidden" },
            new JsonSerializerSettings { ContractResolver = new IgnoreHashContractResolver() });

        Assert.Contains("\"Name\":\"pc1\"", json);
        Assert.DoesNotContain("Secret", json);
    }
}
