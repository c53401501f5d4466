using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Starts the game in the Splash scene, then runs the typed commands from standard input until
/// "quit", the end of the input or the game's own Application.Quit.
/// </summary>
public static class Program
{
	public static void Main()
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Start();
		string line;
		while ((line = Console.ReadLine()) != null && Commands.Run(line))
		{
		}
		EngineLoop.SendToAll("OnApplicationQuit");
	}
}
