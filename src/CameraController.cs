/*
 * Switches the view among three camera components in a fixed cycle: curr_cam 0 is the exterior
 * orbit camera, 1 the interior camera and 2 the fixed top camera, with one component enabled at a
 * time. NextCamera advances the cycle and, on entering or leaving mode 1, toggles the interior,
 * exterior and human meshes, the exterior mesh layer, mirrors and sound intensity. UpdateTargets
 * copies the current vehicle's camera points into the components and re-applies mesh state for the
 * current mode.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraController : MonoBehaviour
{
	private Camera cam;
	private int tot_cams = 6;
	
	private int cam_mask;
	
	public MainGameplay main;
	[HideInInspector]
	public int curr_cam;
	[HideInInspector]
	public VehicleCameras veh_cameras;
	public CamTouchExt cam_exterior;
	public CamTouchInt cam_interior;
	public CamFixed cam_fixed;
	
	void Awake()
	{
		cam = this.GetComponent<Camera>();
		cam_mask = cam.cullingMask;
		
		//Init
		cam_exterior.enabled = true;
		cam_exterior.main = main;
		cam_interior.enabled = false;
		cam_interior.main = main;
		cam_fixed.enabled = false;
	}
	
	/// <summary>
	/// veh_cameras must be set before this runs; mode 1 gets layer 21 and mirrors on, any other
	/// mode layer 8 and mirrors off.
	/// </summary>
	public void UpdateTargets(){
		
		cam_exterior.height_adjustment = veh_cameras.viewHeight;
		cam_exterior.target = veh_cameras.CameraLookAtPoint;
		cam_interior.target = veh_cameras.interiorCamera;
		cam_exterior.distance = veh_cameras.viewDistance;

		if (curr_cam == 1) {
			SetLayerRecursively (veh_cameras.exteriorMesh, 21);

			if (veh_cameras.needs_interior_change)
			    veh_cameras.interiorMesh.SetActive (true);
			
			if (veh_cameras.needs_human_hide)
				veh_cameras.human_mesh.SetActive (false);

			main.vehicle.SwitchMirrors (true);
		} else {
			SetLayerRecursively (veh_cameras.exteriorMesh, 8);

			if (veh_cameras.needs_interior_change)
			    veh_cameras.interiorMesh.SetActive (false);
			
			if (veh_cameras.needs_human_hide)
				veh_cameras.human_mesh.SetActive (true);

			main.vehicle.SwitchMirrors (false);
		}
		
	}
	
	/// <summary>
	/// Has effect only in mode 0; in other modes the exterior distance stays unchanged.
	/// </summary>
	public void ZoomTrailer(bool zoomout) {
		if (curr_cam == 0) {
			if (zoomout) {
				cam_exterior.distance = 19;
				cam_exterior.trailer_attached = true;
			} else {
				cam_exterior.distance = 10;
				cam_exterior.trailer_attached = false;
			}
		}
	}
	
	/// <summary>
	/// Each call advances 0 to 1 to 2 and back to 0; the step from 2 to 0 changes no meshes,
	/// because the step into 2 already restored the exterior state.
	/// </summary>
	public void NextCamera(){
		
		if (curr_cam == 0){
			cam_exterior.enabled = false;
			cam_interior.enabled = true;
			cam_fixed.enabled = false;
			//Cabin mode
		
			if(veh_cameras.needs_interior_change)
			{
				veh_cameras.interiorMesh.SetActive(true);
				veh_cameras.exteriorMesh.SetActive(false);
			}
				
			if(veh_cameras.needs_human_hide)
				veh_cameras.human_mesh.SetActive(false);
		
			SetLayerRecursively(veh_cameras.exteriorMesh, 21);
	
			main.vehicle.SwitchMirrors(true);
			main.vehicle.soundController.SwitchSoundsIntensity(false);
			curr_cam = 1;
			
		}else if (curr_cam == 1){
			//Top View
			cam_fixed.target = veh_cameras.topCamera;
			cam_exterior.enabled = false;
			cam_interior.enabled = false;
			cam_fixed.enabled = true;
			
			if(veh_cameras.needs_interior_change)
			{
				veh_cameras.interiorMesh.SetActive(false);
				veh_cameras.exteriorMesh.SetActive(true);
			}
				
			if(veh_cameras.needs_human_hide)
				veh_cameras.human_mesh.SetActive(true);
			
			main.vehicle.soundController.SwitchSoundsIntensity(true);
			
			SetLayerRecursively(veh_cameras.exteriorMesh, 8);

			main.vehicle.SwitchMirrors(false);
			curr_cam = 2;
			
		}else if (curr_cam == 2){
			//Exterior View
			cam_exterior.enabled = true;
			cam_interior.enabled = false;
			cam_fixed.enabled = false;
			curr_cam = 0;

		}

	}
	/// <summary>
	/// Walks every descendant depth-first, so the whole hierarchy ends up on one layer.
	/// </summary>
	private void SetLayerRecursively(GameObject obj, int newLayer)
	{
		obj.layer = newLayer;
		
		foreach (Transform child in obj.transform)
		{
			SetLayerRecursively(child.gameObject, newLayer);
		}
	}
}
