/*
 * Holds a Unity camera together with a boolean GUI flag, both set by the constructor.
 */
using System;
using UnityEngine;

[Serializable]
public class ECamera
{
	public Camera camera;

	public bool guiCamera;

	public ECamera(Camera cam, bool gui)
	{
		camera = cam;
		guiCamera = gui;
	}
}
