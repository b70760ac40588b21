// Stand-in for Prime31 UIToolkit: the UIToolkit manager behaviour (nothing is drawn here).
using UnityEngine;

public class UIToolkit : MonoBehaviour
{
	public bool initialized;

	void Awake ()
	{
		initialized = true;
	}
}
