/*
 * Runs the game in this process and captures its console output as the screen. Launch clears the
 * MonoBehaviour statics, sets the title flag, points the prefs at this test's file and redirects
 * Console before Open. Do then feeds commands one by one and returns only what they printed.
 * Statics, prefs and Console are shared by the whole process, so the assembly attribute turns off
 * parallel tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays Shape Stack through the start, as a player types it. Each launch is a new run of the program:
// the scripts' static fields back at their first values, the player prefs in this test's own file.
public class Play : IDisposable
{
    /// <summary>
    /// xUnit builds one instance per test, so launches within a test share this file and other
    /// tests never see it.
    /// </summary>
    readonly string prefs = Path.GetTempFileName();
    readonly StringWriter screen = new StringWriter();

    public string Launch(params string[] commands)
    {
        // Only MonoBehaviour subclasses are reset, so other static state survives between
        // launches.
        foreach (Type script in typeof(Program).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(MonoBehaviour))))
        {
            foreach (FieldInfo field in script.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                // Each field gets its type's default: 0, false or null.
                field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
            }
        }
        // Set after the reset, which would otherwise leave it 0.
        randomtitle.og = 1;
        PlayerPrefs.path = prefs;
        // Redirected before Open, so the splash output is captured too.
        Console.SetOut(screen);
        Program.Open();
        return Do(commands);
    }

    // What the commands printed.
    public string Do(params string[] commands)
    {
        // Cleared first, so each result holds only these commands' output.
        screen.GetStringBuilder().Clear();
        foreach (string command in commands)
        {
            Program.Command(command);
        }
        return screen.ToString();
    }

    public static T Find<T>() where T : UnityEngine.Object
    {
        // Single throws unless exactly one object of the type exists.
        return (T)UnityEngine.Object.FindObjectsOfType(typeof(T)).Single();
    }

    public void Dispose()
    {
        File.Delete(prefs);
    }
}
