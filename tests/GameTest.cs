using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the example on a fresh PlayerPrefs file, types commands as a player would and
/// reads what it printed.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;
    readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", prefs);
        Environment.SetEnvironmentVariable("DEVICE_HAS_FACEBOOK", null);
        Time.timeScale = 1f;
        ConstantManager.adCompleted = false;
        Console.SetOut(output);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(prefs);
    }

    // Launches the example (again, as after a restart) and types the lines.
    protected string Launch(params string[] lines)
    {
        Program.Run(new StringReader(string.Join("\n", lines)));
        return Printed();
    }

    protected string Type(params string[] lines)
    {
        foreach (string line in lines)
        {
            Program.Execute(line);
        }
        return Printed();
    }

    protected string Printed()
    {
        string text = output.ToString();
        output.GetStringBuilder().Clear();
        return text;
    }

    // Null while the object or a parent is hidden.
    protected static GameObject Shown(string name)
    {
        return GameObject.Find(name);
    }
}
