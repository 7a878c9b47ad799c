/*
 * Unity component with a Start hook that runs on first enable.
 */
using UnityEngine;

public class DebugUtils : MonoBehaviour
{
	private void Start()
	{
		for (int i = 0; i < 20; i++)
		{
		}
		
	}
}
