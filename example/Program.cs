// The console host that plays the engine's part: loads the scene, then carries out a typed command a
// line and prints the screen after each, until Quit or the end of input.
using System;
using UnityEngine;

GameScene.Build(args.Length > 0 ? args[0] : System.IO.Path.Combine(GameScene.RepositoryRoot(), "data"));
Console.Write(GameScene.Render());
string line;
while (!Application.hasQuit && (line = Console.ReadLine()) != null)
{
	if (Console.IsInputRedirected) Console.WriteLine("> " + line);
	GameScene.Command(line);
	if (!Application.hasQuit) Console.Write(GameScene.Render());
}
