using System.Diagnostics;
using System.IO;

// Starts the built program as a user would: a new process in its own folder, commands on its input.
public class Play
{
    public readonly string dir = Directory.CreateTempSubdirectory("cat").FullName;

    public string Run(params string[] commands)
    {
        var p = Process.Start(new ProcessStartInfo("dotnet", typeof(LM).Assembly.Location)
        {
            WorkingDirectory = dir,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        });
        p.StandardInput.Write(string.Join("\n", commands) + "\n");
        p.StandardInput.Close();
        var o = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        return o;
    }

    // What the last show printed.
    public static string Last(string o)
    {
        return o.Substring(o.LastIndexOf("scene "));
    }
}
