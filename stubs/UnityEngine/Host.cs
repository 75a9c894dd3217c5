// Stand-in for the Unity player's host program: sets the data and persistent folders, creates the first
// scene's root object with the game's start class, starts the screen-and-touch device on standard input
// (the UI kit's Touchscreen: a typed line taps a button, "?" shows the screen), and runs frames until
// Application.Quit.
// Usage: Game [--data <folder>] [--save <folder>]
using System;

namespace UnityEngine
{
    public static class Host
    {
        public static int Main(string[] args)
        {
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--data") Application.dataPath = args[++i];
                else if (args[i] == "--save") Application.persistentDataPath = args[++i];
            }
            var start = Type.GetType("GameApp");
            if (start == null)
            {
                Console.Error.WriteLine("The game's start class (GameApp) is not built yet.");
                return 1;
            }
            new GameObject("GameApp").AddComponent(start);
            global::Touchscreen.StartConsole();
            Player.paced = true;
            Player.Run();
            return 0;
        }
    }
}
