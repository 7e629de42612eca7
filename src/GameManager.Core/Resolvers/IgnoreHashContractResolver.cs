/*
 * Json.NET contract resolver that omits every property marked with IgnoreHashAttribute, inherited
 * attributes included.
 */
using GameManager.Core.Attributes;
using Newtonsoft.Json.Serialization;

namespace GameManager.Core.Resolvers;

public class IgnoreHashContractResolver : DefaultContractResolver
{
    protected override IList<JsonProperty> CreateProperties(Type type, Newtonsoft.Json.MemberSerialization memberSerialization)
    {
        // A property with no AttributeProvider gives null, not 0, so it is dropped as well.
        return base.CreateProperties(type, memberSerialization)
            .Where(p => p.AttributeProvider?.GetAttributes(typeof(IgnoreHashAttribute), true).Count == 0)
            .ToList();
    }
}
