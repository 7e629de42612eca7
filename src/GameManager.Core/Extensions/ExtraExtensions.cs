/*
 * Reflection and Json.NET helpers: a test for enumerable types, a class test gated on a non-empty
 * string, and deep copy or byte conversion through JSON serialization.
 */
using System.Text;
using Newtonsoft.Json;

namespace GameManager.Core.Extensions;

public static class ExtraExtensions
{
    public static bool IsList(this Type type)
    {
        if (type == null) return false;
        // Any type implementing non-generic IEnumerable returns here, string included.
        if (typeof(System.Collections.IEnumerable).IsAssignableFrom(type))
            return true;
        if (type.IsGenericType)
        {
            var genericTypeDefinition = type.GetGenericTypeDefinition();
            if (genericTypeDefinition == typeof(List<>) ||
                genericTypeDefinition == typeof(System.Collections.ObjectModel.Collection<>) ||
                genericTypeDefinition == typeof(System.Collections.ObjectModel.ObservableCollection<>) ||
                typeof(IEnumerable<>).IsAssignableFrom(type) ||
                typeof(ICollection<>).IsAssignableFrom(type))
                return true;
        }

        return false;
    }

    public static bool IsClass(this Type type, string value)
    {
        // False for value types and string, and for any type when value is null or empty.
        return type.IsClass && type != typeof(string) && !string.IsNullOrEmpty(value);
    }

    public static T Clone<T>(this T source, bool ignoreReferenceLoops = true)
    {
        if (source is null)
        {
            return default;
        }

        // Null settings use Json.NET defaults, under which a reference loop throws instead of
        // being skipped.
        JsonSerializerSettings settings = ignoreReferenceLoops
            ? new()
            {
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore
            }
            : null;

        // Only members Json.NET writes and reads survive the round trip into the new object.
        return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(source, settings));
    }

    public static byte[] ToByteArray(this object obj)
    {
        var result = JsonConvert.SerializeObject(obj);
        // These are the UTF-8 bytes of the JSON text written with default settings.
        return Encoding.UTF8.GetBytes(result);
    }
}
