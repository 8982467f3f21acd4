// The start: loads the Game scene, then reads commands one a line from the file given and prints, after
// each, what a player would see. Commands: wait SECONDS, touch left|right|off, tilt X, tap BUTTON,
// key escape, coin, fuel small|big, obstacle, air HEIGHT, ground, turn DEGREES.
using System;
using System.IO;
using UnityEngine;

if (args.Length != 1)
{
	Console.Error.WriteLine("usage: dotnet run --project example -- COMMANDS.txt");
	return 2;
}
if (!File.Exists(args[0]))
{
	Console.Error.WriteLine("no such file: " + args[0]);
	return 2;
}
SystemInfo.processorCount = 4; // the phone's cores: dust, trails and pickup effects are on
GameScene.Register();
Application.LoadLevel("Game");
PlayerLoop.Frame();
Console.WriteLine("start            " + Host.State());
foreach (string raw in File.ReadAllLines(args[0]))
{
	string line = raw.Trim();
	if (line.Length == 0 || line.StartsWith("#"))
		continue;
	string problem = Host.Do(line);
	if (problem != null)
	{
		Console.Error.WriteLine(problem + ": " + line);
		return 1;
	}
	Console.WriteLine(line.PadRight(16) + " " + Host.State());
}
return 0;
