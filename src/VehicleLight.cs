/*
 * Switches one light mesh on or off through TurnLight. Interior lights tint their material colour,
 * other lights swap between the on and off materials, and flare objects follow the state.
 */
using UnityEngine;

public class VehicleLight : MonoBehaviour {

public Material matOn;
public Material matOff;
public bool doubleMat;
public bool has_flares = false;
public bool halo = false;
public GameObject[] flares;

public bool interior_light;

public Color interior_color_normal = new Color(0.1f, 0.1f, 0.1f);
public Color interior_color_on = new Color(0.1f, 0.1f, 0.1f);

	public void TurnLight(bool on) {

        if (interior_light)
        {
            if (on)
            {

                // Reading material gives this renderer its own material instance, so the tint
                // stays off other objects that share the material.
                GetComponent<Renderer>().material.SetColor("_Color", interior_color_on);



            }
            else
            {
                GetComponent<Renderer>().material.SetColor("_Color", interior_color_normal);

            }
        }
        else
        {



            if (doubleMat)
            {
                MeshRenderer _meshRenderer = GetComponent<MeshRenderer>();
                // The renderer ends up with exactly two slots, both holding the on material or
                // both the off material, whatever it had before.
                Material[] _materials = new Material[2]; // 2 being the amount of materials you want to add

                if (on)
                {


                    for (int i = 0; i < _materials.Length; i++)
                    {
                        _materials[i] = matOn;



                    }

                }
                else
                {
                    for (int i = 0; i < _materials.Length; i++)
                    {
                        _materials[i] = matOff;

                    }
                }

                _meshRenderer.materials = _materials;
            }
            else
            {
                // Halo lights keep their current material; only their flares change.
                if (!halo)
                {
                    if (on)
                    {
                        GetComponent<MeshRenderer>().material = matOn;

                    }
                    else
                    {
                        GetComponent<MeshRenderer>().material = matOff;
                    }
                }
            }

            // Flares follow the state for every non-interior light with has_flares, including halo
            // and double-material lights.
            if (has_flares)
            {
                for (int i = 0; i < flares.Length; i++)
                {
                    if (on)
                    {
                        flares[i].SetActive(true);
                    }
                    else
                    {
                        flares[i].SetActive(false);
                    }
                }
            }
        }
	}
}
