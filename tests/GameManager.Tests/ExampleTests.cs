/*
 * Runs the built example as its own process and checks its exit code and its key output lines.
 */
using System.Diagnostics;

namespace GameManager.Tests;

public class ExampleTests
{
    [Fact]
    public void Example_PrintsTheVersionAndBuildTimeOfItsProjectFile()
    {
        ProcessStartInfo start = new("dotnet", Path.Combine(AppContext.BaseDirectory, "GameManager.Example.dll"))
        {
            RedirectStandardOutput = true
        };
        using var process = Process.Start(start)!;
        // Output is read to the end before waiting, because a child blocked on a full output pipe
        // would never exit.
        var output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();

        Assert.Equal(0, process.ExitCode);
        Assert.Contains("Version 1.0.347.20261430, built 2026-12-13 14:30 UTC", output);
        Assert.Contains("Play: used price 60750, without discount 67500", output);
        Assert.Contains("Order: total 55000, after line discounts 48000, after order discount 45600", output);
        Assert.Contains("Devices: pc1, pc2, pc10, pc11", output);
    }
}
