/*
 * Left click: flattens the mouse's world point to y = 0, marks it briefly and finds the nearest
 * grid point.
 */
using UnityEngine;

public class MouseEvent : MonoBehaviour 
{

	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			var point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			var position = new Vector3(point.x,0,point.z);

			Debug.DrawLine(position +Vector3.up *10,position,Color.yellow, 1);

			GridPoint closest = Grid.GetClosest(position);
			
		}

	}
}
