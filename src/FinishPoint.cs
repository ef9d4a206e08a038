/*
 * On Awake, the minimap and exact marker transforms are raised to height 1000 with their x and z
 * kept. The component also holds a destination name and four exit points for other scripts to
 * read.
 */
using UnityEngine;

public class FinishPoint : MonoBehaviour
{
    public string finish_name = "Mall";
    public Transform exitpoint_0;
    public Transform exitpoint_1;
    public Transform exitpoint_2;
    public Transform exitpoint_3;

    public Transform minimap_point;
    public Transform exact_point;

    void Awake()
    {
        minimap_point.position = new Vector3(minimap_point.position.x, 1000f, minimap_point.position.z);
        exact_point.position = new Vector3(exact_point.position.x, 1000f, exact_point.position.z);
    }
}
