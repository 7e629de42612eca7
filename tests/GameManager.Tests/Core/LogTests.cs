/*
 * Swaps a recording logger into the static Log and checks that each level helper passes its level,
 * formatted message and exception through. It also checks that calls made without a factory are
 * harmless and that the cleanup of old logs removes only old .txt files.
 */
using GameManager.Core.Logging;
using Microsoft.Extensions.Logging;

namespace GameManager.Tests.Core;

public class LogTests
{
    /// <summary>
    /// Acts as both factory and logger. CreateLogger hands back itself, so the entries of every
    /// category land in one list, and the formatter runs at once so the final message text is kept.
    /// </summary>
    private sealed class RecordingLogger : ILoggerFactory, ILogger
    {
        public List<(LogLevel Level, string Message, Exception? Exception)> Entries { get; } = [];

        public ILogger CreateLogger(string categoryName) => this;

        public void AddProvider(ILoggerProvider provider) { }

        public void Dispose() { }

        public IDisposable? BeginScope<TState>(TState state) where TState : notnull => null;

        public bool IsEnabled(LogLevel logLevel) => true;

        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception? exception,
            Func<TState, Exception?, string> formatter) => Entries.Add((logLevel, formatter(state, exception), exception));
    }

    [Fact]
    public void EachLevel_ReachesTheLoggerWithMessageArgumentsAndException()
    {
        RecordingLogger logger = new();
        InvalidOperationException error = new("boom");
        Log.LoggerFactory = logger;
        try
        {
            Log.Trace("trace {Id}", 1);
            Log.Debug("debug");
            Log.Info("info {Device}", "pc2");
            Log.Warning("warning");
            Log.Error("error {Id}", error, 3);
            Log.Critical(error);
        }
        finally
        {
            // Log.LoggerFactory is static and shared, so it is reset even if a call throws, and
            // later tests start without a factory.
            Log.LoggerFactory = null;
        }

        // Critical with only an exception records an empty message. Error takes the exception
        // before the message arguments.
        Assert.Equal(
            [
                (LogLevel.Trace, "trace 1", null), (LogLevel.Debug, "debug", null),
                (LogLevel.Information, "info pc2", null), (LogLevel.Warning, "warning", null),
                (LogLevel.Error, "error 3", error), (LogLevel.Critical, "", error)
            ],
            logger.Entries);
    }

    [Fact]
    public void WithoutFactory_CallsDoNothing()
    {
        Log.Info("info {Id}", 1);
        Log.Error(new InvalidOperationException());
        // CreateLogger still returns a logger when no factory is set.
        Assert.NotNull(Log.CreateLogger<LogTests>());
    }

    [Fact]
    public void DeleteOldLogs_DeletesOnlyOldTextFiles()
    {
        var folder = Directory.CreateTempSubdirectory().FullName;
        var oldLog = Path.Combine(folder, "old.txt");
        var newLog = Path.Combine(folder, "new.txt");
        var oldOther = Path.Combine(folder, "old.json");
        foreach (var file in new[] { oldLog, newLog, oldOther }) File.WriteAllText(file, "");
        // Backdating the creation time by ten days makes the file old. old.json shows that the
        // extension also counts.
        File.SetCreationTime(oldLog, DateTime.Now.AddDays(-10));
        File.SetCreationTime(oldOther, DateTime.Now.AddDays(-10));

        Log.DeleteOldLogs(folder);
        // Passes a folder that does not exist to show that the call does not throw.
        Log.DeleteOldLogs(Path.Combine(folder, "missing"));

        Assert.False(File.Exists(oldLog));
        Assert.True(File.Exists(newLog));
        Assert.True(File.Exists(oldOther));
        Directory.Delete(folder, true);
    }
}
