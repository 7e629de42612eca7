/*
 * Copies property values in place from a source object into a target of the same runtime type,
 * walking nested objects and lists by reflection. UpdateFrom creates one visited set, and
 * InternalUpdateFrom and HandleCollectionUpdate share it through the recursion, so each target
 * object is updated at most once and reference cycles end. Value types and strings are assigned
 * directly. Lists are matched element by element and then grown or shrunk. Other nested objects
 * are updated in place when both sides exist. ToJsonString is a separate serializer that skips
 * reference loops.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using GameManager.Core.Attributes;

namespace GameManager.Core.Extensions;

public static class ObjectExtensions
{
    public static void UpdateFrom<T>(this T target, T source)
    {
        var visited = new HashSet<object>();
        InternalUpdateFrom(target, source, visited);
    }

    private static void InternalUpdateFrom(object target, object source, HashSet<object> visited)
    {
        // Runtime types must match exactly; a subclass or any other mismatch leaves the target
        // untouched and raises no error.
        if (target == null || source == null || target.GetType() != source.GetType())
            return;

        // Add returns false for a target already seen, which is what stops cycles.
        if (!visited.Add(target)) return;

        foreach (var prop in target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
            .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0 &&
                        p.GetCustomAttribute<SkipUpdateAttribute>() == null))
        {
            try
            {
                var targetValue = prop.GetValue(target);
                var sourceValue = prop.GetValue(source);

                // IsSimpleType counts every value type, so structs are copied as a whole rather
                // than walked.
                if (IsSimpleType(prop.PropertyType))
                {
                    if (!Equals(targetValue, sourceValue))
                        prop.SetValue(target, sourceValue);
                }
                else if (IsCollectionType(prop.PropertyType))
                {
                    HandleCollectionUpdate(target, source, prop, visited);
                }
                else if (sourceValue != null && targetValue != null)
                {
                    // Recursing keeps the target's existing nested instance instead of replacing
                    // it.
                    InternalUpdateFrom(targetValue, sourceValue, visited);
                }
                else if (!Equals(targetValue, sourceValue))
                {
                    // Reached when one side is null, so the target gets the source reference or
                    // null.
                    prop.SetValue(target, sourceValue);
                }
            }
            catch (Exception ex) when (ex is TargetParameterCountException or ArgumentOutOfRangeException)
            {
                // Properties may lack getter/setter due to internal implementations, but since they meet the initial checks, we can safely ignore these cases.
            }
        }
    }

    private static bool IsSimpleType(this Type type)
    {
        return type.IsPrimitive || type.IsEnum || type == typeof(string) || type.IsValueType;
    }

    private static bool IsCollectionType(Type type)
    {
        if (type.IsArray) return true;
        if (type.IsGenericType && (type.GetGenericTypeDefinition() == typeof(IEnumerable<>) ||
                                    type.GetGenericTypeDefinition() == typeof(ICollection<>) ||
                                    type.GetGenericTypeDefinition() == typeof(IList<>)))
            return true;

        return type.GetInterfaces().Any(i =>
            i.IsGenericType && (i.GetGenericTypeDefinition() == typeof(IEnumerable<>) ||
                                 i.GetGenericTypeDefinition() == typeof(ICollection<>)));
    }

    private static void HandleCollectionUpdate(object target, object source, PropertyInfo prop, HashSet<object> visited)
    {
        // A source value that is null or not an IList, such as a HashSet, is assigned by
        // reference.
        if (!(prop.GetValue(source) is IList sourceCollection))
        {
            prop.SetValue(target, prop.GetValue(source));
            return;
        }

        if (prop.GetValue(target) is not IList targetCollection)
        {
            // A missing target list is created from the source: for arrays with the same element
            // type and length, otherwise through the source type's parameterless constructor.
            targetCollection = sourceCollection is Array
                ? Array.CreateInstance(sourceCollection.GetType().GetElementType()!, sourceCollection.Count)
                : (IList)Activator.CreateInstance(sourceCollection.GetType());
            prop.SetValue(target, targetCollection);
        }

        // Arrays cannot grow or shrink, so they are first copied into a new array of the source
        // length. The count checks below then find equal sizes, and Add or RemoveAt is never
        // called on them.
        if (targetCollection is Array array && array.Length != sourceCollection.Count)
        {
            var resized = Array.CreateInstance(array.GetType().GetElementType()!, sourceCollection.Count);
            Array.Copy(array, resized, Math.Min(array.Length, resized.Length));
            prop.SetValue(target, targetCollection = resized);
        }

        var minCount = Math.Min(targetCollection!.Count, sourceCollection.Count);
        for (var i = 0; i < minCount; i++)
        {
            // Non-null complex elements are updated in place; simple or null ones are replaced
            // when they differ.
            if (targetCollection[i] != null && sourceCollection[i] != null && !IsSimpleType(sourceCollection[i].GetType()))
                InternalUpdateFrom(targetCollection[i], sourceCollection[i], visited);
            else if (!Equals(targetCollection[i], sourceCollection[i]))
                targetCollection[i] = sourceCollection[i];
        }

        if (sourceCollection.Count > targetCollection.Count)
        {
            for (var i = targetCollection.Count; i < sourceCollection.Count; i++)
                targetCollection.Add(sourceCollection[i]);
        }
        else if (sourceCollection.Count < targetCollection.Count)
        {
            // Removing from the end keeps lower indexes valid; with a target of 5 and a source of
            // 3, index 4 is removed, then index 3.
            for (var i = targetCollection.Count - 1; i >= sourceCollection.Count; i--)
                targetCollection.RemoveAt(i);
        }
    }

    public static string ToJsonString(this object obj)
    {
        return JsonConvert.SerializeObject(obj, new JsonSerializerSettings()
        {
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore
        });
    }
}
