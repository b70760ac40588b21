using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world: tests take turns.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

static class Harness
{
	// A fresh engine with its own settings file, as a console that was just switched on.
	public static void Reset ()
	{
		// Each reset gets a new prefs file, so one test's saved settings never reach another.
		EngineHost.PrefsPath = Path.Combine (Path.GetTempPath (), "dodgebrawl-test-" + System.Guid.NewGuid () + ".prefs");
		EngineHost.Log = delegate { };
		// With this null, engine exceptions are not rethrown; Match sets its own handler.
		EngineHost.OnException = null;
		EngineHost.Reset ();
	}
}
