using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>Puts the engine stand-in back to a new start of the player, with its saved data in a fresh folder.</summary>
    public static class TestEngine
    {
        public static string Fresh()
        {
            EngineLoop.Reset();
            string dir = Path.Combine(Path.GetTempPath(), "game-tests", Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            Application.persistentDataPath = dir;
            return dir;
        }

        /// <summary>A new start of the player that keeps the saved data (the PlayerPrefs file).</summary>
        public static void Restart()
        {
            string dir = Application.persistentDataPath;
            EngineLoop.Reset();
            Application.persistentDataPath = dir;
        }
    }
}
