// Stand-in for the OUYA plugin's OuyaGameObject: the scene object that holds the store's product ids.
using UnityEngine;

public class OuyaGameObject : MonoBehaviour
{
	public static OuyaGameObject Singleton;
	public string[] Purchasables;

	void Awake ()
	{
		Singleton = this;
	}
}
