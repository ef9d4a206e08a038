using UnityEngine;
using System.Collections.Generic;
using UnityEngine.AI;
using Vectrosity;

public class Minimap : MonoBehaviour {

	/// <summary>
	/// World position marker
	/// </summary>
	public Transform gps_player;

	/// <summary>
	/// Camera back-end object (cameras are actually on middle.children[] transform objects)
	/// </summary>
	public CamFixed minimap_camera;

	/// <summary>
	/// Map zoom level points
	/// </summary>
	public Transform cam_zoom_point_0, cam_zoom_point_1;

	/// <summary>
	/// Round off the end of the minimap line
	/// </summary>
	public Transform finish_point;

	/// <summary>
	/// NavMeshAgent used to work out the line
	/// </summary>
	public NavMeshAgent agent;
	private NavMeshPath nav_path;

	/// <summary>
	/// The texture of the line on the minimap
	/// </summary>
	public Material line_renderer_mat;

	/// <summary>
	/// This is the camera actually used for drawing the line on screen
	/// </summary>
	public Camera unused_top_isometric_camera;

	/// <summary>
	/// The vector line.
	/// </summary>
	[HideInInspector]
	public VectorLine myLine;

	/// <summary>
	/// Where the map is
	/// </summary>
	public Transform map_transform;

	/// <summary>
	/// When a destination is set, a finish point indicator is shown to let the driver know 
	/// what side of the road the parking/destination point is on
	/// </summary>
	public GameObject finish_point_icon;

	/// <summary>
	/// Only 0 or 1 are used; it starts at 0, so the first ChangeZoom moves the camera to
	/// cam_zoom_point_1.
	/// </summary>
	private int zoom;

	/// <summary>
	/// Use this to tell where the map is
	/// </summary>
	/// <param name="t">The transform</param>
	public void SetMinimapTransform(Transform t) {
		map_transform = t;
	}

	/// <summary>
	/// Use this when a destination is set
	/// </summary>
	/// <param name="pos">Position to drive to</param>
	/// <param name="last_pos">X & Z are important; road part is less important (we already know)</param>
	public void NewDestination(Vector3 pos, Vector3 last_pos) {
		// Clears the old line first so only one "MinimapLine" object exists when GameObject.Find
		// looks it up below.
		DestroyLine();
		float closest = Mathf.Infinity;
		Transform road_piece_closest = null;
		// Overrides whatever SetMinimapTransform stored; an object tagged "minimap" must exist, or
		// .transform throws.
		map_transform = GameObject.FindGameObjectWithTag("minimap").transform;
		Debug.Log(map_transform.childCount);
		// find closest position of destination compared to map positions
		foreach (Transform t in map_transform.GetComponentsInChildren<Transform>()) {
			float dist = Vector3.Distance(new Vector3(gps_player.position.x, agent.transform.position.y, gps_player.position.z), t.position);
			if (dist < closest) {
				closest = dist;
				road_piece_closest = t;
			}
		}
		// this is because sometimes the location is set before the map is generated
		if (road_piece_closest == null) {
			Debug.Log("没有transform");
			return;
		}
		// Warping puts the agent on the road piece so CalculatePath starts from near the player.
		agent.Warp(road_piece_closest.position);
		nav_path = new NavMeshPath();
		agent.CalculatePath(pos, nav_path);
		// With no corners, nothing is drawn and the finish icon is not moved, though the old line
		// is already gone.
		if (nav_path.corners.Length > 0) {
			List<Vector3> points = new List<Vector3>();
			// Points are the player, every path corner, then possibly last_pos, each at a fixed
			// height.
			points.Add(new Vector3(gps_player.position.x, 1008, gps_player.position.z));
			for (int i = 0; i < nav_path.corners.Length; i++) {
				points.Add(new Vector3(nav_path.corners[i].x, 1002, nav_path.corners[i].z)); // set height odd and keep it constant so the line appears nice and flat
			}
			// last_pos is appended only when the final corner is more than 15 units from it.
			if (Vector3.Distance(nav_path.corners[nav_path.corners.Length - 1], new Vector3(last_pos.x, 1008, last_pos.z)) > 15) { // stop it adding stuff beyond the end of the word
				points.Add(new Vector3(last_pos.x, 1008, last_pos.z));
			}
			// The camera has to be set before the line is built and drawn with Draw3D.
			VectorLine.SetCamera3D(unused_top_isometric_camera);
			myLine = new VectorLine("MinimapLine", points, line_renderer_mat.mainTexture, 40.0f, LineType.Continuous, Joins.Fill);
			myLine.capLength = 25;
			myLine.smoothWidth = false;
			myLine.continuousTexture = false;
			myLine.textureScale = 1;
			myLine.Draw3D();
			// Only the texture went into the constructor, so the shader is copied over after
			// drawing.
			myLine.material.shader = line_renderer_mat.shader;
			// Must match the name passed to the VectorLine constructor above.
			GameObject ml = GameObject.Find("MinimapLine");
			ml.layer = 18; // minimap line layer
			// The height here is ignored because SetFinishPoint keeps the icon's own y.
			SetFinishPoint(new Vector3(last_pos.x, 1004, last_pos.z));
		}
	}

	/// <summary>
	/// Call this when destination is set
	/// </summary>
	/// <param name="pos">Position wanted for the finish marker</param>
	public void SetFinishPoint(Vector3 pos) {
		finish_point_icon.SetActive(true);
		// Takes only x and z from pos.
		finish_point_icon.transform.position = new Vector3(pos.x, finish_point_icon.transform.position.y, pos.z);
	}

	/// <summary>
	/// Call this when destination is reached, or set to none (very likely both)
	/// Must not be visible when a new game begins
	/// </summary>
	public void DisableFinishPoint() {
		finish_point_icon.SetActive(false);
	}

	/// <summary>
	/// Used by Map button to change zoom in minimap
	/// </summary>
	public void ChangeZoom() {
		// Any other zoom value leaves the camera target unchanged.
		if (zoom == 0) {
			zoom = 1;
			minimap_camera.target = cam_zoom_point_1;
		}
		else if (zoom == 1) {
			zoom = 0;
			minimap_camera.target = cam_zoom_point_0;
		}
	}

	/// <summary>
	/// Destroys the line between the world position and the destination
	/// </summary>
	public void DestroyLine() {
		// destroy the previously generated line
		if (myLine != null) {
			// Passed by ref so the library can clear the field as well.
			VectorLine.Destroy(ref myLine);
		}
	}
}
