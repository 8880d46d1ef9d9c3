/*
 * Forwards the next-message request to the intro canvas singleton.
 */
using UnityEngine;

public class IntroTooltip : MonoBehaviour
{

	public IntroTooltip()
	{
	}
	
	public void ReadNextMessage() 
	{
		IntroSceneCanvas.Instance.ReadNextMessage();
	}
}
