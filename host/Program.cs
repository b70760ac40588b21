// The host's console entry: `dotnet run --project host -- SCRIPT` (or the script on standard input).
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static int Main (string[] args)
	{
		EngineHost.Log = Console.WriteLine;
		EngineHost.OnException = delegate (Exception e) {
			Console.WriteLine ("Exception: " + e);
			Environment.Exit (1);
		};
		Host.Boot ();
		using (TextReader script = args.Length > 0 ? new StreamReader (args[0]) : Console.In)
			Host.RunScript (script);
		return 0;
	}
}
