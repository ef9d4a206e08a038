/*
 * Component whose one method, AttemptLoginAndUpdate, has an empty body and does nothing.
 */
using UnityEngine; 
using System.Security.Cryptography;
using MySql.Data.MySqlClient;


public class MySqlWrapper : MonoBehaviour {

	public void AttemptLoginAndUpdate() {
	}
}
