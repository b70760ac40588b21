// The host's Resources folder: the prefabs the game loads by path; any other path gives a blank placeholder.
using UnityEngine;

public static partial class Prefabs
{
	public static Object Load (string path)
	{
		return Round (path);
	}
}
