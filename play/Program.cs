// The start: what the engine does for the first scene, and no more. It creates the scene's bootstrap object
// (GameManager) and runs the frame loop of the engine stand-in until Application.Quit or until the frames it
// is given (first argument, default 300) have run.
using System;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        int frames = args.Length > 0 && int.TryParse(args[0], out int n) ? n : 300;
        // The game's server and the server-time service are local stand-ins here; the settings point at them.
        using (var server = new Servers.GameServer())
        using (var time = new Servers.TimeServer())
        {
            HttpUtils.serverURL = server.Url;
            TimeManagement.timeServiceURL = time.Url;
            Start(frames);
        }
        return 0;
    }

    /// <summary>Loads the first scene (its bootstrap object) and runs the given frames; returns the frames run.</summary>
    public static int Start(int frames)
    {
        new GameObject("GameManager").AddComponent<LuaFramework.GameManager>();
        return EngineLoop.Run(frames);
    }
}
