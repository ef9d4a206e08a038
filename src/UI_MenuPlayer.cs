/*
 * A menu entry for one player. Setup shows the name and hides the picture and host marker. Ready
 * marks the player and shows a green "READY", and Host shows the host marker.
 */
using UnityEngine;


    public class UI_MenuPlayer : MonoBehaviour
    {
        public int spawn_pos;

        public string p_id;

        public UITexture pic;

        public UILabel val_name;

        public UILabel ready;

        public GameObject host;

        public bool isReady;

        public int veh_cat;

        public int veh_id;
		public string plate_text; 

        /// <summary>
        /// Setup leaves `isReady` and the ready label as they were, and nothing here clears them.
        /// </summary>
        public void Setup(string m_id, string m_name)
        {
            pic.gameObject.SetActive(false);
            p_id = m_id;
            val_name.text = m_name;
            host.SetActive(false);
        }

        public void Ready()
        {
            isReady = true;
            ready.text = "READY";
            ready.color = Color.green;
        }

        public void Host()
        {
            host.SetActive(true);
        }
    }
