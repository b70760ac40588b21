/*
 * Cycles a TextMesh through "Loading" with zero to three dots every quarter second until the
 * component is destroyed; the dot count is static, shared by every instance.
 */
using UnityEngine;
using System.Collections;

public class LoadingTextScript : MonoBehaviour
{
	private static int dots = 0;
	private bool animating = false;
	
	public IEnumerator StartLoadingText()
	{
		if(animating)
		{
			// A second start on the same instance does nothing, since animating is never reset.
			yield break;
		}
		animating = true;
		
		while(this)
		{
			dots = (dots + 1) % 4;
			RedrawText();
			yield return new WaitForSeconds(0.25f);
		}
	}
	
	public void RedrawText()
	{
		GetComponent<TextMesh>().text = "Loading" + new string('.', dots);
	}
}
