using UnityEngine;

public class RespawnShield : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
        transform.eulerAngles += Vector3.up * Time.deltaTime;
	}
}
