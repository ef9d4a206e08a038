/*
 * Component holding two map numbers as integers set in the inspector.
 */
using UnityEngine;

public class currMapConfigure : MonoBehaviour 
{
    public int currMap;
    public int currMap2;
}
