// Stand-in for the OUYA plugin's OuyaExampleCommon and ODK 2.x OuyaController: controller state that the host sets per player.
using System.Collections.Generic;
using UnityEngine;

public static class OuyaController
{
	public const int AXIS_LS_Y = (int)OuyaSDK.KeyEnum.AXIS_LS_Y;
	public const int BUTTON_O = (int)OuyaSDK.KeyEnum.BUTTON_O;
	public const int BUTTON_A = (int)OuyaSDK.KeyEnum.BUTTON_A;
}

public static class OuyaExampleCommon
{
	/// <summary>
	/// Values here come only from SetInput, not from the physical controllers as in the OUYA
	/// plugin; a key that was never set reads 0, so a button reads as released and an axis as
	/// centred.
	/// </summary>
	static Dictionary<int, float> current = new Dictionary<int, float> ();
	static Dictionary<int, float> previous = new Dictionary<int, float> ();
	static Dictionary<int, float> seen = new Dictionary<int, float> ();

	static OuyaExampleCommon ()
	{
		EngineHost.FrameStarted += delegate {
			previous = seen;
			seen = new Dictionary<int, float> (current);
		};
		EngineHost.Resetting += delegate {
			current.Clear ();
			previous.Clear ();
			seen.Clear ();
		};
	}

	static int Key (OuyaSDK.KeyEnum key, OuyaSDK.OuyaPlayer player)
	{
		return (int)player * 100 + (int)key;
	}

	static float Value (Dictionary<int, float> state, OuyaSDK.KeyEnum key, OuyaSDK.OuyaPlayer player)
	{
		float v;
		return state.TryGetValue (Key (key, player), out v) ? v : 0;
	}

	// Set by the host (or a test): a button is 1 when held, an axis -1..1.
	public static void SetInput (OuyaSDK.OuyaPlayer player, OuyaSDK.KeyEnum key, float value)
	{
		bool released = key == OuyaSDK.KeyEnum.BUTTON_MENU && value <= 0.5f && GetButton (key, player);
		current[Key (key, player)] = value;
		if (released)
			OuyaSDK.MenuButtonUp ();
	}

	public static float GetAxis (OuyaSDK.KeyEnum key, OuyaSDK.OuyaPlayer player)
	{
		return Value (current, key, player);
	}

	public static float GetAxis (int key, OuyaSDK.OuyaPlayer player)
	{
		return GetAxis ((OuyaSDK.KeyEnum)key, player);
	}

	public static bool GetButton (OuyaSDK.KeyEnum key, OuyaSDK.OuyaPlayer player)
	{
		return Value (current, key, player) > 0.5f;
	}

	public static bool GetButtonDown (OuyaSDK.KeyEnum key, OuyaSDK.OuyaPlayer player)
	{
		return Value (current, key, player) > 0.5f && Value (previous, key, player) <= 0.5f;
	}

	public static bool GetButtonUp (OuyaSDK.KeyEnum key, OuyaSDK.OuyaPlayer player)
	{
		return Value (current, key, player) <= 0.5f && Value (previous, key, player) > 0.5f;
	}

	// ODK 2.x form without a player: any controller.
	public static bool GetButtonDown (int key)
	{
		for (int p = 1; p <= 4; p++)
			if (GetButtonDown ((OuyaSDK.KeyEnum)key, (OuyaSDK.OuyaPlayer)p))
				return true;
		return false;
	}
}
