// The start: plays the scene GameMain2 from commands on standard input. An optional argument is
// the path of a DragonBones JSON file for the scene's UniDragonClass to read.
using System;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        Host.Start(args.Length > 0 ? args[0] : null);
        string line;
        while (!Engine.mQuit && (line = Console.ReadLine()) != null)
        {
            Host.Do(line);
        }
    }
}
