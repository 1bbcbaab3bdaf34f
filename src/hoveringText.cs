/*
 * Each frame, moves this GUIText to where target plus offset appears in viewport space. It uses
 * cameraMain unless that camera is disabled or wormhole.stay is set, in which case it uses
 * camera2.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
[RequireComponent (typeof(GUIText))]
public class hoveringText : MonoBehaviour
{
	public Transform target;
	public Vector3 offset;
	public bool clampToScreen;
	public float clampBorderSize;
	public Camera cameraMain;
	public Camera camera2;
	private Camera cam;
	private Transform thisTransform;
	private Transform camTransform;
	public hoveringText()
	{
		offset = Vector3.up;
		clampBorderSize = 0.05f;
	}
	
	public virtual void Awake() => thisTransform = transform;
	public virtual void Update()
	{
		if (cameraMain.enabled && !(wormhole.stay))
			cam = cameraMain;
		else
			cam = camera2;
		camTransform = cam.transform;
		Vector3 relativePosition = camTransform.InverseTransformPoint(target.position);
		// Forcing the depth to at least 1 projects a target behind the camera as if it were 1 unit
		// in front, so the text does not land at a mirrored spot.
		relativePosition.z = Mathf.Max(relativePosition.z, 1f);
		thisTransform.position = cam.WorldToViewportPoint(camTransform.TransformPoint(relativePosition + offset));
		// With the default border of 0.05, x and y stay within 0.05 to 0.95.
		if (clampToScreen)
			thisTransform.position = new Vector3(Mathf.Clamp(thisTransform.position.x, clampBorderSize, 1f - clampBorderSize), Mathf.Clamp(thisTransform.position.y, clampBorderSize, 1f - clampBorderSize), thisTransform.position.z);
	}
}
