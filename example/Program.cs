using System;
using UnityEngine;

// Starts a scene, Menu by default, and reads commands from standard input, one a line.
Host.Load(args.Length > 0 ? args[0] : "Menu");
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null) {
	if (Console.IsInputRedirected) Console.WriteLine("> " + line);
	Host.Exec(line);
}
if (Engine.quit) Console.WriteLine("quit");
