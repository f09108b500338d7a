// Part of the stand-in for Unity's player (the host), written for this project.
// The start: dotnet run --project player -- [prefs-file]
using System;
using System.IO;
using UnityEngine;

namespace Player
{
    static class Program
    {
        static void Main(string[] args)
        {
            Session.Start(Path.GetFullPath(args.Length > 0 ? args[0] : "PlayerPrefs.txt"));
            Console.Write(Session.Screen());
            string line;
            while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
            {
                if (line.Trim() == "") continue;
                Console.WriteLine("> " + line.Trim());
                var problem = Session.Run(line);
                if (problem != null) Console.WriteLine(problem);
                Console.Write(Session.Screen());
            }
            PlayerPrefs.Save();
        }
    }
}
