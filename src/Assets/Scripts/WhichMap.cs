using UnityEngine;

public class WhichMap : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		// Set scenery according to which map we are playing on
		if (GameStats.instance.map == 1)
		{
			transform.Find("Environment 1").gameObject.SetActive(true);
		}
		else if (GameStats.instance.map == 2)
		{
			transform.Find("Environment 2").gameObject.SetActive(true);
		}

		Destroy(this);
	}
}
