/*
 * Keeps every enabled billboard sprite turned the same way as the main camera by copying the
 * camera's rotation onto its transform. A static list shared by all instances lets
 * OnCameraRotationChanged realign them all at once; the cached camera is filled on the first
 * enable or start.
 */
using UnityEngine;
using System.Collections.Generic;

public class Billboard : MonoBehaviour
{
	private static Camera cam;

	static List<Billboard> instances = new List<Billboard>();

	void Start ()
	{
		AddToInstances();

		if (cam == null)
		{
			cam = Camera.main;
		}

		AdjustRotation(cam.transform.rotation);
	}

	void OnEnable ()
	{
        if (cam == null)
        {
            cam = Camera.main;
        }

        AddToInstances();

        AdjustRotation(cam.transform.rotation);
    }

	void OnDisable ()
	{
		instances.Remove(this);
	}

	void OnDestroy ()
	{
		instances.Remove(this);
	}

	void AddToInstances ()
	{
		// OnEnable runs before Start, so both add this instance; the check stops a duplicate
		// entry.
		if (instances.Contains(this))
		{
			return;
		}

		instances.Add(this);
	}

	public static void OnCameraRotationChanged ()
	{
		Debug.Log("Adjusting rotation of " + instances.Count + " billboarded Sprites.");
		Quaternion rot = Camera.main.transform.rotation;

		foreach (var board in instances)
		{
			board.AdjustRotation(rot);
		}
	}

	void AdjustRotation (Quaternion rot)
	{
		if (transform.rotation == rot) return;

		transform.rotation = rot;
	}
}
