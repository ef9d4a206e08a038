/*
 * Holds a player's id, name, vehicle category, vehicle id and plate text. Setup copies each
 * argument into its field in one call.
 */
using UnityEngine;


    public class UIPlayer : MonoBehaviour
    {
        public string p_id;

        public string val_name;

        public int veh_cat;

        public int veh_id;

		public string plate_text; 

        public void Setup(string m_p_id, string m_name, int m_vehcat, int m_veh, string m_plate)
        {
            p_id = m_p_id;
            val_name = m_name;
            veh_cat = m_vehcat;
            veh_id = m_veh;
			plate_text = m_plate; 
        }
    }
