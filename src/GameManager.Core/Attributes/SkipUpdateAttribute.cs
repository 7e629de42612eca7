namespace GameManager.Core.Attributes;

/// <summary>
/// Marks a property that <c>ObjectExtensions.UpdateFrom</c> leaves as it is.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class SkipUpdateAttribute : Attribute;
