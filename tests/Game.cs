using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

/// <summary>Runs the example as its own process with a data folder, types commands, and reads what it prints and writes.</summary>
public class Game
{
    public readonly string Data = Path.Combine(AppContext.BaseDirectory, "data", Guid.NewGuid().ToString("N"));

    /// <summary>From a new data folder: the first game's tutorial skipped, back in the menu on the free game type panel.</summary>
    public static readonly string[] TutorialSkipped =
        { "look FreeMode", "click", "look NewGame", "click", "wait 0.2", "look Skip", "click", "look YesSkip", "click", "wait 1.2" };

    public static readonly string[] NewFreeGame = { "look NewGame", "click", "wait 0.2" };

    /// <summary>From a new data folder: the tutorial skipped, then a new free game.</summary>
    public static readonly string[] FreeGame = Commands(TutorialSkipped, NewFreeGame);

    public static string[] Commands(params IEnumerable<string>[] parts) { return parts.SelectMany(p => p).ToArray(); }

    /// <summary>Waits the second the menu takes before it answers clicks, types the commands, then quit; returns what was
    /// printed. Fails on anything written to standard error.</summary>
    public string Run(params string[] commands)
    {
        var start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "example.dll") + "\" \"" + Data + "\"")
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        using (Process p = Process.Start(start))
        {
            var error = p.StandardError.ReadToEndAsync();
            p.StandardInput.WriteLine("wait 1");
            foreach (string c in commands) p.StandardInput.WriteLine(c);
            p.StandardInput.WriteLine("quit");
            p.StandardInput.Close();
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            if (error.Result.Length > 0) throw new Exception("standard error: " + error.Result);
            return output;
        }
    }

    /// <summary>The screens that show printed, in order.</summary>
    public static string[] Screens(string output)
    {
        return output.Split("scene ", StringSplitOptions.RemoveEmptyEntries).Select(s => "scene " + s).ToArray();
    }

    /// <summary>The screen's line for the named object, or null.</summary>
    public static string Line(string screen, string name)
    {
        return Lines(screen, name).FirstOrDefault();
    }

    public static string[] Lines(string screen, string name)
    {
        return screen.Split('\n').Where(l => l.StartsWith(name + " [")).ToArray();
    }

    public string Log { get { return File.ReadAllText(File_("Player.log")); } }

    public string Pref(string key)
    {
        string line = File.ReadAllLines(File_("PlayerPrefs.txt")).FirstOrDefault(l => l.StartsWith(key + "="));
        return line == null ? null : line.Substring(key.Length + 1);
    }

    /// <summary>One saved domino, as DominosVo writes it.</summary>
    public static string SavedDomino(int x, int z, int turn, int kind)
    {
        return "<Id>0</Id><position><x>" + x + "</x><y>0.51</y><z>" + z + "</z></position><rotation><x>0</x><y>" + turn
            + "</y><z>0</z></rotation><prefabTypes>" + kind + "</prefabTypes>";
    }

    public string File_(string relative) { return Path.Combine(Data, relative); }

    /// <summary>Writes FreeData_n.xml holding the given dominoes, and a thumbnail whose header gives its size as n x n.</summary>
    public void SavedLayout(int n, params string[] dominoes)
    {
        Directory.CreateDirectory(File_("DominoFreeData"));
        Directory.CreateDirectory(File_("Thumbnails"));
        File.WriteAllText(File_("DominoFreeData/FreeData_" + n + ".xml"),
            "<DominoData><Dominos>" + string.Concat(dominoes.Select(d => "<Domino>" + d + "</Domino>")) + "</Dominos></DominoData>");
        var png = new byte[] { 137, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 0, (byte)n, 0, 0, 0, (byte)n, 8, 2, 0, 0, 0 };
        File.WriteAllBytes(File_("Thumbnails/FreeData_" + n + ".png"), png);
    }
}
