// The start: registers the scene stand-ins, loads scene 0 and plays the commands of the file given as
// the argument, else of standard input, to the end or to Quit.
using System;
using System.Globalization;
using System.IO;

public static class Program {
	public static void Main(string[] args) {
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Register();
		Player.Load(0);
		Player.Run(args.Length > 0 ? new StreamReader(args[0]) : Console.In);
	}
}
