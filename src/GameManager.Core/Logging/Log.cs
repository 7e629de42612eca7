/*
 * Static logging front end over Microsoft.Extensions.Logging. Every call asks LoggerFactory for a
 * logger in the "GameManager" category, so nothing is written until a factory is assigned; until
 * then NullLogger discards everything. Overloads without arguments pass an empty argument array,
 * and the exception-only overloads log with an empty message. DeleteOldLogs separately prunes old
 * text log files from a folder.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace GameManager.Core.Logging;

/// <summary>
/// Provides static logging methods for different log levels, using ILogger.
/// </summary> 
public static class Log
{
    private const string DefaultLogger = "GameManager";

    /// <summary>
    /// Null by default; no logger is kept here, so assigning or replacing the factory affects every
    /// later call.
    /// </summary>
    public static ILoggerFactory? LoggerFactory { get; set; }

    public static ILogger CreateLogger<T>() => LoggerFactory?.CreateLogger<T>() ?? NullLogger<T>.Instance;

    public static ILogger CreateLogger(string category) => LoggerFactory?.CreateLogger(category) ?? NullLogger.Instance;

    /// <summary>
    /// The message is used as a message template, so braces in it are parsed as placeholders.
    /// </summary>
    public static void Info(string message) => CreateLogger(DefaultLogger).LogInformation(message, []);

    public static void Info(string message, params object?[] args) => CreateLogger(DefaultLogger).LogInformation(message, args);

    public static void Debug(string message) => CreateLogger(DefaultLogger).LogDebug(message);

    public static void Debug(string message, params object?[] args) => CreateLogger(DefaultLogger).LogDebug(message, args);

    public static void Error(Exception ex) => Error("", ex);

    public static void Error(Exception ex, params object?[] args) => Error("", ex, args);

    public static void Error(string message, Exception? ex = null) => CreateLogger(DefaultLogger).LogError(ex, message, []);

    public static void Error(string message, Exception? ex = null, params object?[] args) => CreateLogger(DefaultLogger).LogError(ex, message, args);

    public static void Trace(string message) => CreateLogger(DefaultLogger).LogTrace(message);

    public static void Trace(string message, params object?[] args) => CreateLogger(DefaultLogger).LogTrace(message, args);

    public static void Warning(string message) => CreateLogger(DefaultLogger).LogWarning(message, []);

    public static void Warning(string message, params object?[] args) => CreateLogger(DefaultLogger).LogWarning(message, args);

    public static void Critical(Exception ex) => Critical("", ex);

    public static void Critical(Exception ex, params object?[] args) => Critical("", ex, args);

    public static void Critical(string message, Exception? ex = null) => CreateLogger(DefaultLogger).LogCritical(ex, message, []);

    public static void Critical(string message, Exception? ex = null, params object?[] args) => CreateLogger(DefaultLogger).LogCritical(ex, message, args);

    /// <summary>
    /// Deletes log files older than the specified number of days.
    /// </summary>
    public static void DeleteOldLogs(string folderPath, int daysToKeep = 7)
    {
        // A missing folder is a no-op.
        if (!Directory.Exists(folderPath)) return;

        // Only .txt files directly in the folder are considered; subfolders are not searched.
        var logFiles = Directory.GetFiles(folderPath, "*.txt");
        // The cutoff is local now minus daysToKeep, matching the local time that
        // File.GetCreationTime returns. With 7, a file created 8 days ago is deleted and one
        // created 6 days ago is kept.
        var cutoffDate = DateTime.Now.AddDays(-daysToKeep);

        foreach (var file in logFiles)
        {
            try
            {
                // A failure on one file skips only that file, and the loop continues with the
                // rest.
                if (File.GetCreationTime(file) < cutoffDate)
                    File.Delete(file);
            }
            catch
            {
                // Ignore exceptions during log deletion
            }
        }
    }
}
