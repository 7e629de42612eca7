using System.Diagnostics;
using System.Globalization;
using System.Reflection;

namespace GameManager.Core.Utility;

/// <summary>
/// Provides access to build-time version information embedded in the assembly.
/// Reads from AssemblyInformationalVersionAttribute (set in .csproj as InformationalVersion).
/// Expected format: Major.Minor.DayOfYear + "." + yyyyHHmm + "+sha" (injected at CI).
/// </summary>
public static class VersionHelper
{
    private static readonly Assembly Assembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
    private static readonly FileVersionInfo FileInfo = FileVersionInfo.GetVersionInfo(Assembly.Location);
    private static readonly Version AssemblyVer = Assembly.GetName().Version ?? new Version(0, 0, 0, 0);

    private static readonly string RawInformationalVersion = Assembly
        .GetCustomAttribute<AssemblyInformationalVersionAttribute>()
        ?.InformationalVersion ?? FileInfo.ProductVersion ?? "0.0.0.0";

    /// <summary>
    /// Gets the assembly version (System.Version) as string: "Major.Minor.Build.Revision"
    /// </summary>
    public static string GetAssemblyVersion() => AssemblyVer.ToString();

    /// <summary>
    /// Gets the file version (same build/revision as assembly typically).
    /// </summary>
    public static string GetFileVersion() => FileInfo.FileVersion ?? "0.0.0.0";

    /// <summary>
    /// Gets the informational version without build metadata (e.g., no "+sha").
    /// </summary>
    public static string GetInformationalVersion() => TrimBuildMetadata(RawInformationalVersion);

    public static int GetMajor() => AssemblyVer.Major;

    public static int GetMinor() => AssemblyVer.Minor;

    /// <summary>
    /// Build "day of year" (typically the Build number).
    /// </summary>
    public static int GetBuild() => AssemblyVer.Build;

    /// <summary>
    /// Build "time part" (typically the Revision number).
    /// </summary>
    public static int GetRevision() => AssemblyVer.Revision;

    /// <summary>
    /// Returns the raw 3rd numeric part of the *InformationalVersion*.
    /// Prefer GetBuild() if you want an int.
    /// </summary>
    public static string GetDayOfYearPart()
    {
        // Informational version normally looks like: "1.0.{DOY}.{YYYYHHmm}+{sha}"
        var parts = GetVersionPartsForBuildParsing();
        return parts.Length > 2 ? parts[2] : "0";
    }

    /// <summary>
    /// Returns the raw 4th numeric part of the *InformationalVersion*.
    /// Expected format: yyyyHHmm.
    /// Prefer constructing DateTime via GetBuildDateTimeUtc().
    /// </summary>
    public static string GetYearTimePart()
    {
        var parts = GetVersionPartsForBuildParsing();
        return parts.Length > 3 ? parts[3] : "0";
    }

    /// <summary>
    /// Attempts to build a UTC DateTime using the informational version's "Day of year" (3rd part) and
    /// "yyyyHHmm" (4th part).
    ///
    /// Returns null if parts are missing or unparsable.
    /// </summary>
    public static DateTime? GetBuildDateTimeUtc()
    {
        var parts = GetVersionPartsForBuildParsing();

        // Be tolerant: we need at least 4 parts (DOY + timestamp).
        // If a shortened version was passed, we can't reconstruct.
        if (parts.Length < 4)
            return null;

        var dayOfYearRaw = parts[2]; // e.g. "187" (no reliable padding)
        var yearTimeRaw = parts[3]; // yyyyHHmm

        // Case A: yyyyMMdd (8 chars) + HHmmss (6 chars) present => parse with InvariantCulture.
        if (dayOfYearRaw.Length == 8 && yearTimeRaw.Length == 6
            && DateTime.TryParseExact(dayOfYearRaw + yearTimeRaw, "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out var fullDt))
            return DateTime.SpecifyKind(fullDt, DateTimeKind.Utc);

        // Case B: day-of-year plus timestamp — do fallback parsing.
        // 1) parse day-of-year as int (do NOT assume zero padding)
        if (!int.TryParse(dayOfYearRaw, out var doy))
            return null;

        // 2) parse timestamp string without forcing exact length:
        //    take last 4 chars as HHmm; the preceding chars should represent the year.
        if (yearTimeRaw.Length < 8)
            return null;

        // last 4 = HHmm
        var hhmmStr = yearTimeRaw.Substring(yearTimeRaw.Length - 4, 4);
        if (!int.TryParse(hhmmStr, out var hhmm))
            return null;

        var hh = hhmm / 100;
        var mm = hhmm % 100;

        // 3) handle year: parse prefix before last 4 chars; expand two-digit values
        var yearPrefix = yearTimeRaw.Substring(0, yearTimeRaw.Length - 4); // e.g. "2025"
        int year;
        if (!int.TryParse(yearPrefix, out var parsedYear))
            return null;

        if (parsedYear < 100) // two-digit year given — expand
        {
            year = parsedYear + 2000;
        }
        else
        {
            year = parsedYear;
        }

        // 4) construct DateTime from (year, DOY, hh, mm)
        try
        {
            var jan1 = new DateTime(year, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            var dt = jan1.AddDays(doy - 1).AddHours(hh).AddMinutes(mm);
            return dt; // constructed as UTC because jan1 was UTC
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Returns the build date/time string (UTC) parsed from InformationalVersion. "Unknown" if can't parse.
    /// </summary>
    public static string GetBuildDateTimeString()
    {
        var dt = GetBuildDateTimeUtc();
        return dt?.ToString("yyyy-MM-dd HH:mm 'UTC'") ?? "Unknown";
    }

    /// <summary>
    /// Returns full version info (informational version without build metadata).
    /// </summary>
    public static string GetFullVersion() => GetInformationalVersion();

    /// <summary>
    /// Returns short version for UI built as Major.Minor.Build.Revision.
    /// </summary>
    public static string GetShortVersion()
    {
        return $"{GetMajor()}.{GetMinor()}.{GetBuild()}.{GetRevision()}";
    }

    private static string TrimBuildMetadata(string version)
    {
        var idx = version.IndexOf('+');
        return idx < 0 ? version : version[..idx];
    }

    /// <summary>
    /// Returns an array of version parts to parse for build date/time.
    /// Prefers InformationalVersion split, but falls back to FileVersion parts if not available.
    /// </summary>
    private static string[] GetVersionPartsForBuildParsing()
    {
        var info = GetInformationalVersion();
        var parts = info.Split('.');
        if (parts.Length >= 4) return parts; // good

        // fallback to file version
        return GetFileVersion().Split('.');
    }
}
