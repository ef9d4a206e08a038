/*
 * Holds camera and view settings for a vehicle as inspector fields (interior and exterior meshes,
 * camera anchor transforms, look-at point, view distance and height); it has no methods.
 */
using UnityEngine;

public class VehicleCameras : MonoBehaviour {

public bool needs_interior_change = false;
public bool needs_human_hide = false;

public GameObject interiorMesh;
public GameObject exteriorMesh;
public GameObject human_mesh;
public Transform interiorCamera;
public Transform topCamera;
public Transform leftCamera;
public Transform rightCamera;
public Transform upCamera;
public Transform CameraLookAtPoint;

public float viewDistance   = 10f;
public float viewHeight     = 20;
public float viewMinDistance   = 3.8f;

			    
}
