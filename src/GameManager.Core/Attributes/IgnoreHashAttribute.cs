namespace GameManager.Core.Attributes;

/// <summary>
/// Marks a property that <c>IgnoreHashContractResolver</c> leaves out of the serialized data.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class IgnoreHashAttribute : Attribute;
