/*
 * Registers itself with GameStats on Awake, then hides its GameObject.
 */
using UnityEngine;

public class Board : MonoBehaviour
{
	public GameObject boardCamera;
	
	void Awake()
	{
		GameStats.instance.board = this;
		gameObject.SetActive(false);
	}
}
