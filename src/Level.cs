/*
 * Persists the game's settings, progress, money, job state and per-vehicle customisation through
 * Unity's PlayerPrefs, and holds static fields that carry choices between scenes. Almost every
 * value has a getter and a setter. The getter checks HasKey and falls back to a hard-coded default
 * when the key was never written, though the position and rotation getters pass 0 straight to
 * GetFloat instead. Per-item values build their key by appending an id's decimal digits to a fixed
 * prefix. A getter and its setter share nothing but the key string, so the two must match exactly,
 * and the key names are the on-disk save format.
 */
using UnityEngine;

/// <summary>
/// Every member is static, so callers reach it as Level.Member without needing an instance in the
/// scene.
/// </summary>
public class Level : MonoBehaviour {
	
	/// <summary>
	/// These static fields last for the whole run and keep their values across scene loads, because
	/// they belong to the class rather than to an object. Nothing here writes them to PlayerPrefs,
	/// so they reset when the app restarts.
	/// </summary>
	static public int freeride = 0;
	static public int map = 0;
	static public int map_level = 0;
	static public int vehicle = 0;
	static public int loadGame = 0;
	static public int garage = 0;
	static public int multiplayer = 0;
	static public int showads = 0;
	static public int profilepic_loaded = 0;
	static public int mp_spawnpos = 0;
	/// <summary>
	/// These two fields have no initialiser, so each holds MapLevel.WeatherType's zero value until
	/// it is assigned.
	/// </summary>
	static public MapLevel.WeatherType freeride_weather;
	static public MapLevel.WeatherType multiplayer_weather;
	/// <summary>
	/// Starts at 12, the same hour GetGameTime falls back to. These are ints, while the stored game
	/// time is a float.
	/// </summary>
	static public int freeride_day_night_time = 12;
	static public int multiplayer_day_night_time = 12;

	/// <summary>
	/// These are in-memory job and session values. The persisted job keys further down are
	/// separate, and nothing in this class copies values between the two.
	/// </summary>
	static public int host = 0;
	static public int from_city = 0;
	static public int dest_city = 0;
	static public int cargo_id = 0;
	static public int reward = 0;
	/// <summary>
	/// The four members have the implicit values 0 to 3. GetDrivingMode and SetDrivingMode store a
	/// plain int rather than this enum.
	/// </summary>
	public enum DrivingMode { TIT, BUTT, STEER, MANUAL }

	/// <summary>
	/// Returns the stored volume, or 0.8 when the key is absent. Whatever SetVolume wrote comes
	/// back unchanged, because no range is enforced in either direction.
	/// </summary>
	static public float GetVolume() {
		//variable declaration
		float volumeValue;		
		
		//initialize varialbes	
		volumeValue = 0.8f;		
		
		// Without this check, a missing key would read as GetFloat's own default of 0, so a fresh
		// install would start silent instead of at 0.8.
		if(PlayerPrefs.HasKey("volume")) {		
			volumeValue = PlayerPrefs.GetFloat("volume");			
		}		
		
		return volumeValue;
	}
	
	/// <summary>
	/// Like every setter here, this only updates PlayerPrefs and never calls PlayerPrefs.Save.
	/// Unity writes the data to disk on its own schedule, such as on a normal quit, or when Save is
	/// called.
	/// </summary>
	static public void SetVolume(float z) {	
		PlayerPrefs.SetFloat("volume", z);		
	}

	/// <summary>
	/// Falls back to 12.0 when the key is absent. The value is a float, so fractional hours such as
	/// 13.5 survive a save and load.
	/// </summary>
	static public float GetGameTime() {
		//variable declaration
		float gameTime;		
		
		//initialize varialbes	
		gameTime = 12.0f;		
		
		if(PlayerPrefs.HasKey("gametime")) {		
			gameTime = PlayerPrefs.GetFloat("gametime");			
		}		
		
		return gameTime;
	}
	
	static public void SetGameTime(float b) {	
		PlayerPrefs.SetFloat("gametime", b);		
	}

	/// <summary>
	/// Stored as a plain int with default 0, not as MapLevel.WeatherType, so callers convert it
	/// themselves.
	/// </summary>
	static public int GetWeather() {
		//variable declaration
		int gameWeather;		
		
		//initialize varialbes	
		gameWeather = 0;		
		
		if(PlayerPrefs.HasKey("gameweather")) {		
			gameWeather = PlayerPrefs.GetInt("gameweather");			
		}		
		
		return gameWeather;
	}
	
	static public void SetWeather(int b) {	
		PlayerPrefs.SetInt("gameweather", b);		
	}

	/// <summary>
	/// A fresh install starts with 10000. Once SetMoney has written any value, including 0, that
	/// value replaces the default for good, because HasKey is then true.
	/// </summary>
	static public int GetMoney() {
		//variable declaration
		int money;		
		
		//initialize varialbes	
		money = 10000;		
		
		if(PlayerPrefs.HasKey("money")) {		
			money = PlayerPrefs.GetInt("money");			
		}		
		
		return money;
	}
	
	/// <summary>
	/// Writes the amount as given. Negative balances are not rejected here.
	/// </summary>
	static public void SetMoney(int b) {	
		PlayerPrefs.SetInt("money", b);		
	}

	/// <summary>
	/// Gold falls back to 0, unlike money's starting 10000.
	/// </summary>
	static public int GetGold() {
		//variable declaration
		int gold;		
		
		//initialize varialbes	
		gold = 0;		
		
		if(PlayerPrefs.HasKey("gold")) {		
			gold = PlayerPrefs.GetInt("gold");			
		}		
		
		return gold;
	}
	
	static public void SetGold(int b) {	
		PlayerPrefs.SetInt("gold", b);		
	}

	/// <summary>
	/// Falls back to 0 when the key is absent.
	/// </summary>
	static public int GetTutorial() {
		int tutorial;

		tutorial = 0;

		if (PlayerPrefs.HasKey("tutorial")) {
			tutorial = PlayerPrefs.GetInt("tutorial");
		}

		return tutorial;
	}

	static public void SetTutorial(int b) {
		PlayerPrefs.SetInt("tutorial", b);
	}

	/// <summary>
	/// Each component uses GetFloat's default argument instead of HasKey, so any missing key reads
	/// as 0 on its own. A fresh install returns Vector3.zero, and nothing in the result shows
	/// whether a position was ever saved.
	/// </summary>
	static public Vector3 GetVehiclePos() {
		//variable declaration
		Vector3 posValue;		
		
		//initialize varialbes	
		posValue = new Vector3(PlayerPrefs.GetFloat("vehicle_pos_x", 0), PlayerPrefs.GetFloat("vehicle_pos_y", 0), PlayerPrefs.GetFloat("vehicle_pos_z", 0));
		
		return posValue;
	}
	
	/// <summary>
	/// Writes the three components under separate keys, so GetVehiclePos only returns the same
	/// vector if all three were written by one call.
	/// </summary>
	static public void SetVehiclePos(Vector3 pos) {	
		PlayerPrefs.SetFloat("vehicle_pos_x", pos.x);
		PlayerPrefs.SetFloat("vehicle_pos_y", pos.y);
		PlayerPrefs.SetFloat("vehicle_pos_z", pos.z);
	}
	
	/// <summary>
	/// Same scheme as GetVehiclePos under the vehicle_rot_ keys. Absent components read as 0.
	/// </summary>
	static public Vector3 GetVehicleRot() {
		//variable declaration
		Vector3 rotValue;		
		
		//initialize varialbes	
		rotValue = new Vector3(PlayerPrefs.GetFloat("vehicle_rot_x", 0),  PlayerPrefs.GetFloat("vehicle_rot_y", 0), PlayerPrefs.GetFloat("vehicle_rot_z", 0));

		return rotValue;
	}
	
	static public void SetVehicleRot(Vector3 rot) {	
		PlayerPrefs.SetFloat("vehicle_rot_x", rot.x);
		PlayerPrefs.SetFloat("vehicle_rot_y", rot.y);
		PlayerPrefs.SetFloat("vehicle_rot_z", rot.z);
	}

	/// <summary>
	/// Reads the has_trailer flag with default 0. The trailer's position and rotation keys are
	/// stored separately, whatever this flag holds.
	/// </summary>
	static public int GetTrailer() {
		//variable declaration
		int hastrailer;		
		
		//initialize varialbes	
		hastrailer = 0;		
		
		if(PlayerPrefs.HasKey("has_trailer")) {		
			hastrailer = PlayerPrefs.GetInt("has_trailer");			
		}		
		
		return hastrailer;
	}
	
	static public void SetTrailer(int b) {	
		PlayerPrefs.SetInt("has_trailer", b);		
	}

	/// <summary>
	/// Each missing component reads as 0 independently, as in GetVehiclePos.
	/// </summary>
	static public Vector3 GetTrailerPos() {
		//variable declaration
		Vector3 posValue;		
		
		//initialize varialbes	
		posValue = new Vector3(PlayerPrefs.GetFloat("trailer_pos_x", 0), PlayerPrefs.GetFloat("trailer_pos_y", 0), PlayerPrefs.GetFloat("trailer_pos_z", 0));

		return posValue;
	}
	
	static public void SetTrailerPos(Vector3 pos) {	
		PlayerPrefs.SetFloat("trailer_pos_x", pos.x);
		PlayerPrefs.SetFloat("trailer_pos_y", pos.y);
		PlayerPrefs.SetFloat("trailer_pos_z", pos.z);
	}
	
	/// <summary>
	/// Same zero-default scheme as the trailer position, using the trailer_rot_ keys.
	/// </summary>
	static public Vector3 GetTrailerRot() {
		//variable declaration
		Vector3 rotValue;		
		
		//initialize varialbes	
		rotValue = new Vector3(PlayerPrefs.GetFloat("trailer_rot_x", 0), PlayerPrefs.GetFloat("trailer_rot_y", 0), PlayerPrefs.GetFloat("trailer_rot_z", 0));

		return rotValue;
	}
	
	/// <summary>
	/// Writes all three rotation keys, so a later GetTrailerRot returns this vector exactly.
	/// </summary>
	static public void SetTrailerRot(Vector3 rot) {	
		PlayerPrefs.SetFloat("trailer_rot_x", rot.x);
		PlayerPrefs.SetFloat("trailer_rot_y", rot.y);
		PlayerPrefs.SetFloat("trailer_rot_z", rot.z);
	}

	/// <summary>
	/// The position and rotation getters cannot report a missing key. A stored flag like this one
	/// is therefore the only shown way to tell saved coordinates apart from the zero defaults.
	/// </summary>
	static public int GetSavedOnce() {
		//variable declaration
		int savedonce;		
		
		//initialize varialbes	
		savedonce = 0;		
		
		if(PlayerPrefs.HasKey("savedonce")) {		
			savedonce = PlayerPrefs.GetInt("savedonce");			
		}		
		
		return savedonce;
	}
	
	static public void SetSavedOnce(int b) {	
		PlayerPrefs.SetInt("savedonce", b);		
	}

	/// <summary>
	/// Stored under the key fatigue_seconds as an int, so fractional values cannot be kept.
	/// </summary>
	static public int GetFatigue() {
		//variable declaration
		int fatigue;		
		
		//initialize varialbes	
		fatigue = 0;		
		
		if(PlayerPrefs.HasKey("fatigue_seconds")) {		
			fatigue = PlayerPrefs.GetInt("fatigue_seconds");			
		}		
		
		return fatigue;
	}
	
	static public void SetFatigue(int b) {	
		PlayerPrefs.SetInt("fatigue_seconds", b);		
	}

	/// <summary>
	/// The key is "fuel_left_" followed by the id, so vehicle 4 uses "fuel_left_4". The default of
	/// -1 lets a caller tell "never stored" apart from a stored 0, as long as -1 itself is never
	/// written.
	/// </summary>
	static public float GetFuel(int veh_id) {
		//variable declaration
		float fuel;		
		
		//initialize varialbes	
		fuel = -1;		
		
		if(PlayerPrefs.HasKey("fuel_left_" + veh_id.ToString())) {		
			fuel = PlayerPrefs.GetFloat("fuel_left_" + veh_id.ToString());			
		}		
		
		return fuel;
	}
	
	static public void SetFuel(int veh_id, float b) {	
		PlayerPrefs.SetFloat("fuel_left_" + veh_id.ToString(), b);		
	}

	/// <summary>
	/// The key is "vehicle_damage" with the id appended directly and no separator, so vehicle 4
	/// uses "vehicle_damage4". The fuel keys use an underscore, so the two prefixes must not be
	/// swapped.
	/// </summary>
	static public int GetVehicleDamage(int veh_id) {
		//variable declaration
		int veh_damage;		
		
		//initialize varialbes	
		veh_damage = 0;		
		
		if(PlayerPrefs.HasKey("vehicle_damage" + veh_id.ToString())) {		
			veh_damage = PlayerPrefs.GetInt("vehicle_damage" + veh_id.ToString());			
		}		
		
		return veh_damage;
	}
	
	static public void SetVehicleDamage(int veh_id, int b) {	
		PlayerPrefs.SetInt("vehicle_damage" + veh_id.ToString(), b);		
	}

	/// <summary>
	/// Uses one key for the trailer, with no id, so every trailer shares the same stored damage.
	/// </summary>
	static public int GetTrailerDamage() {
		//variable declaration
		int trail_damage;		
		
		//initialize varialbes	
		trail_damage = 0;		
		
		if(PlayerPrefs.HasKey("trailer_damage")) {		
			trail_damage = PlayerPrefs.GetInt("trailer_damage");			
		}		
		
		return trail_damage;
	}
	
	static public void SetTrailerDamage(int b) {	
		PlayerPrefs.SetInt("trailer_damage", b);		
	}

	/// <summary>
	/// This and the next four getters hold the persisted job state, each under its own job_ key
	/// with default 0.
	/// </summary>
	static public int GetJobCargo() {
		//variable declaration
		int jobcargo;		
		
		//initialize varialbes	
		jobcargo = 0;		
		
		if(PlayerPrefs.HasKey("job_cargo")) {		
			jobcargo = PlayerPrefs.GetInt("job_cargo");			
		}		
		
		return jobcargo;
	}
	
	static public void SetJobCargo(int b) {	
		PlayerPrefs.SetInt("job_cargo", b);		
	}

	/// <summary>
	/// Falls back to 0 when no job destination city has been stored.
	/// </summary>
	static public int GetJobDestCity() {
		//variable declaration
		int dest_city_id;		
		
		//initialize varialbes	
		dest_city_id = 0;		
		
		if(PlayerPrefs.HasKey("job_dest_city")) {		
			dest_city_id = PlayerPrefs.GetInt("job_dest_city");			
		}		
		
		return dest_city_id;
	}
	
	static public void SetJobDestCity(int b) {	
		PlayerPrefs.SetInt("job_dest_city", b);		
	}

	/// <summary>
	/// Falls back to 0 when the job_dest_company key is absent.
	/// </summary>
	static public int GetJobDestCompany() {
		//variable declaration
		int dest_company_id;		
		
		//initialize varialbes	
		dest_company_id = 0;		
		
		if(PlayerPrefs.HasKey("job_dest_company")) {		
			dest_company_id = PlayerPrefs.GetInt("job_dest_company");			
		}		
		
		return dest_company_id;
	}
	
	static public void SetJobDestCompany(int b) {	
		PlayerPrefs.SetInt("job_dest_company", b);		
	}

	/// <summary>
	/// The persisted job reward. It is independent of the static reward field above.
	/// </summary>
	static public int GetJobReward() {
		//variable declaration
		int job_reward;		
		
		//initialize varialbes	
		job_reward = 0;		
		
		if(PlayerPrefs.HasKey("job_reward")) {		
			job_reward = PlayerPrefs.GetInt("job_reward");			
		}		
		
		return job_reward;
	}
	
	static public void SetJobReward(int b) {	
		PlayerPrefs.SetInt("job_reward", b);		
	}

	/// <summary>
	/// The job distance is a float, unlike the other job values, which are ints.
	/// </summary>
	static public float GetJobDistance() {
		//variable declaration
		float job_distance;		
		
		//initialize varialbes	
		job_distance = 0;		
		
		if(PlayerPrefs.HasKey("job_distance")) {		
			job_distance = PlayerPrefs.GetFloat("job_distance");			
		}		
		
		return job_distance;
	}
	
	static public void SetJobDistance(float b) {	
		PlayerPrefs.SetFloat("job_distance", b);		
	}

	/// <summary>
	/// The persisted selection under the key "vehicle", default 0. It is separate from the static
	/// vehicle field, which is never saved.
	/// </summary>
	static public int GetVehicle() {
		//variable declaration
		int vehiclevalue;		
		
		//initialize varialbes	
		vehiclevalue = 0;		
		
		if(PlayerPrefs.HasKey("vehicle")) {		
			vehiclevalue = PlayerPrefs.GetInt("vehicle");			
		}		
		
		return vehiclevalue;
	}
	
	static public void SetVehicle(int b) {	
		PlayerPrefs.SetInt("vehicle", b);		
	}

	/// <summary>
	/// Stored under the key "vehcategory", not under a name matching the method.
	/// </summary>
	static public int GetCategory() {
		//variable declaration
		int vehiclecat;		
		
		//initialize varialbes	
		vehiclecat = 0;		
		
		if(PlayerPrefs.HasKey("vehcategory")) {		
			vehiclecat = PlayerPrefs.GetInt("vehcategory");			
		}		
		
		return vehiclecat;
	}
	
	static public void SetCategory(int b) {	
		PlayerPrefs.SetInt("vehcategory", b);		
	}

	/// <summary>
	/// The key is "vehiclepaint" with the id appended, so vehicle 7 uses "vehiclepaint7". A missing
	/// key reads as 0.
	/// </summary>
	static public int GetVehiclePaint(int vehID) {
		//variable declaration
		int vehiclepaint;		
		
		//initialize varialbes	
		vehiclepaint = 0;		
		
		if(PlayerPrefs.HasKey("vehiclepaint" + vehID.ToString())) {		
			vehiclepaint = PlayerPrefs.GetInt("vehiclepaint" + vehID.ToString());			
		}		
		
		return vehiclepaint;
	}
	
	static public void SetVehiclePaint(int vehID, int b) {	
		PlayerPrefs.SetInt("vehiclepaint" + vehID.ToString(), b);		
	}

	/// <summary>
	/// Front and rear wheels use separate keys, "vehiclewheelsf" and "vehiclewheelsr", and each
	/// defaults to 0.
	/// </summary>
	static public int GetVehicleWheelsF(int vehID) {
		//variable declaration
		int vehiclewheelsf;		
		
		//initialize varialbes	
		vehiclewheelsf = 0;		
		
		if(PlayerPrefs.HasKey("vehiclewheelsf" + vehID.ToString())) {		
			vehiclewheelsf = PlayerPrefs.GetInt("vehiclewheelsf" + vehID.ToString());			
		}		
		
		return vehiclewheelsf;
	}
	
	static public void SetVehicleWheelsF(int vehID, int b) {	
		PlayerPrefs.SetInt("vehiclewheelsf" + vehID.ToString(), b);		
	}

	/// <summary>
	/// Reads the rear-wheel choice for the given vehicle, with the same key scheme and default as
	/// the front wheels.
	/// </summary>
	static public int GetVehicleWheelsR(int vehID) {
		//variable declaration
		int vehiclewheelsr;		
		
		//initialize varialbes	
		vehiclewheelsr = 0;		
		
		if(PlayerPrefs.HasKey("vehiclewheelsr" + vehID.ToString())) {		
			vehiclewheelsr = PlayerPrefs.GetInt("vehiclewheelsr" + vehID.ToString());			
		}		
		
		return vehiclewheelsr;
	}
	
	static public void SetVehicleWheelsR(int vehID, int b) {	
		PlayerPrefs.SetInt("vehiclewheelsr" + vehID.ToString(), b);		
	}

	/// <summary>
	/// Unlike paint and wheels, which default to 0, this accessory and the ones after it up to the
	/// top bar default to -1. A caller can therefore tell "never set" apart from a stored 0.
	/// </summary>
	static public int GetVehicleAntenna(int vehID) {
		//variable declaration
		int vehicleantenna;		
		
		//initialize varialbes	
		vehicleantenna = -1;		
		
		if(PlayerPrefs.HasKey("vehicleantenna" + vehID.ToString())) {		
			vehicleantenna = PlayerPrefs.GetInt("vehicleantenna" + vehID.ToString());			
		}		
		
		return vehicleantenna;
	}
	
	static public void SetVehicleAntenna(int vehID, int b) {	
		PlayerPrefs.SetInt("vehicleantenna" + vehID.ToString(), b);		
	}

	/// <summary>
	/// The key is "vehiclebeacon" plus the id, with -1 when absent.
	/// </summary>
	static public int GetVehicleBeacon(int vehID) {
		//variable declaration
		int vehiclebeacon;		
		
		//initialize varialbes	
		vehiclebeacon = -1;		
		
		if(PlayerPrefs.HasKey("vehiclebeacon" + vehID.ToString())) {		
			vehiclebeacon = PlayerPrefs.GetInt("vehiclebeacon" + vehID.ToString());			
		}		
		
		return vehiclebeacon;
	}
	
	static public void SetVehicleBeacon(int vehID, int b) {	
		PlayerPrefs.SetInt("vehiclebeacon" + vehID.ToString(), b);		
	}

	/// <summary>
	/// The key is "vehicleexhaust" plus the id, with -1 when absent.
	/// </summary>
	static public int GetVehicleExhaust(int vehID) {
		//variable declaration
		int vehicleexhaust;		
		
		//initialize varialbes	
		vehicleexhaust = -1;		
		
		if(PlayerPrefs.HasKey("vehicleexhaust" + vehID.ToString())) {		
			vehicleexhaust = PlayerPrefs.GetInt("vehicleexhaust" + vehID.ToString());			
		}		
		
		return vehicleexhaust;
	}
	
	static public void SetVehicleExhaust(int vehID, int b) {	
		PlayerPrefs.SetInt("vehicleexhaust" + vehID.ToString(), b);		
	}

	/// <summary>
	/// The key is "vehiclebullbar" plus the id, with -1 when absent.
	/// </summary>
	static public int GetVehicleBullbar(int vehID) {
		//variable declaration
		int vehiclebullbar;		
		
		//initialize varialbes	
		vehiclebullbar = -1;		
		
		if(PlayerPrefs.HasKey("vehiclebullbar" + vehID.ToString())) {		
			vehiclebullbar = PlayerPrefs.GetInt("vehiclebullbar" + vehID.ToString());			
		}		
		
		return vehiclebullbar;
	}
	
	static public void SetVehicleBullbar(int vehID, int b) {	
		PlayerPrefs.SetInt("vehiclebullbar" + vehID.ToString(), b);		
	}

	/// <summary>
	/// The key is "vehicleframecover" plus the id, with -1 when absent.
	/// </summary>
	static public int GetVehicleFramecover(int vehID) {
		//variable declaration
		int vehicleframecover;		
		
		//initialize varialbes	
		vehicleframecover = -1;		
		
		if(PlayerPrefs.HasKey("vehicleframecover" + vehID.ToString())) {		
			vehicleframecover = PlayerPrefs.GetInt("vehicleframecover" + vehID.ToString());			
		}		
		
		return vehicleframecover;
	}
	
	static public void SetVehicleFramecover(int vehID, int b) {	
		PlayerPrefs.SetInt("vehicleframecover" + vehID.ToString(), b);		
	}

	/// <summary>
	/// The key is "vehiclegrillleds" plus the id, with -1 when absent.
	/// </summary>
	static public int GetVehicleGrillLeds(int vehID) {
		//variable declaration
		int vehiclegrillleds;		
		
		//initialize varialbes	
		vehiclegrillleds = -1;		
		
		if(PlayerPrefs.HasKey("vehiclegrillleds" + vehID.ToString())) {		
			vehiclegrillleds = PlayerPrefs.GetInt("vehiclegrillleds" + vehID.ToString());			
		}		
		
		return vehiclegrillleds;
	}
	
	static public void SetVehicleGrillLeds(int vehID, int b) {	
		PlayerPrefs.SetInt("vehiclegrillleds" + vehID.ToString(), b);		
	}

	/// <summary>
	/// A string value keyed by "vehiclenameplate" plus the id. An absent key yields string.Empty
	/// rather than null.
	/// </summary>
	static public string GetVehicleNameplate(int vehID) {
		//variable declaration
		string vehiclenameplate;		
		
		//initialize varialbes	
		vehiclenameplate = string.Empty;		
		
		if(PlayerPrefs.HasKey("vehiclenameplate" + vehID.ToString())) {		
			vehiclenameplate = PlayerPrefs.GetString("vehiclenameplate" + vehID.ToString());			
		}		
		
		return vehiclenameplate;
	}
	
	static public void SetVehicleNameplate(int vehID, string b) {	
		PlayerPrefs.SetString("vehiclenameplate" + vehID.ToString(), b);		
	}

	/// <summary>
	/// The key is "vehicletopbar" plus the id, with -1 when absent, like the other accessories.
	/// </summary>
	static public int GetVehicleTopBar(int vehID) {
		//variable declaration
		int vehicletopbar;		
		
		//initialize varialbes	
		vehicletopbar = -1;		
		
		if(PlayerPrefs.HasKey("vehicletopbar" + vehID.ToString())) {		
			vehicletopbar = PlayerPrefs.GetInt("vehicletopbar" + vehID.ToString());			
		}		
		
		return vehicletopbar;
	}
	
	static public void SetVehicleTopBar(int vehID, int b) {	
		PlayerPrefs.SetInt("vehicletopbar" + vehID.ToString(), b);		
	}

	/// <summary>
	/// Falls back to 0 when the key is absent, so a fresh install reads 0 until SetFirstTime writes
	/// something else.
	/// </summary>
	static public int GetFirstTime() {
		//variable declaration
		int firsttime;		
		
		//initialize varialbes	
		firsttime = 0;		
		
		if(PlayerPrefs.HasKey("firsttime")) {		
			firsttime = PlayerPrefs.GetInt("firsttime");			
		}		
		
		return firsttime;
	}
	
	static public void SetFirstTime(int b) {	
		PlayerPrefs.SetInt("firsttime", b);		
	}

	/// <summary>
	/// Stored under "gamerated", with default 0.
	/// </summary>
	static public int GetGameRated() {
		//variable declaration
		int rated;		
		
		//initialize varialbes	
		rated = 0;		
		
		if(PlayerPrefs.HasKey("gamerated")) {		
			rated = PlayerPrefs.GetInt("gamerated");			
		}		
		
		return rated;
	}
	
	static public void SetGameRated(int b) {	
		PlayerPrefs.SetInt("gamerated", b);		
	}

	/// <summary>
	/// Stored under the key "xppoints", not under a name matching the method.
	/// </summary>
	static public int GetTotalXP() {
		//variable declaration
		int total_xp;		
		
		//initialize varialbes	
		total_xp = 0;		
		
		if(PlayerPrefs.HasKey("xppoints")) {		
			total_xp = PlayerPrefs.GetInt("xppoints");			
		}		
		
		return total_xp;
	}
	
	static public void SetTotalXP(int b) {	
		PlayerPrefs.SetInt("xppoints", b);		
	}

	/// <summary>
	/// Stored under "ridescomplete", with default 0.
	/// </summary>
	static public int GetTotalRidesComplete() {
		//variable declaration
		int rides_complete;		
		
		//initialize varialbes	
		rides_complete = 0;		
		
		if(PlayerPrefs.HasKey("ridescomplete")) {		
			rides_complete = PlayerPrefs.GetInt("ridescomplete");			
		}		
		
		return rides_complete;
	}
	
	static public void SetTotalRidesComplete(int b) {	
		PlayerPrefs.SetInt("ridescomplete", b);		
	}

	/// <summary>
	/// Stored under "devicerange". GetDeviceRangeManual uses a different key, so the two values
	/// never overwrite each other.
	/// </summary>
	static public int GetDeviceRange() {
		//variable declaration
		int device_range;		
		
		//initialize varialbes	
		device_range = 0;		
		
		if(PlayerPrefs.HasKey("devicerange")) {		
			device_range = PlayerPrefs.GetInt("devicerange");			
		}		
		
		return device_range;
	}
	
	static public void SetDeviceRange(int b) {	
		PlayerPrefs.SetInt("devicerange", b);		
	}

	/// <summary>
	/// Stored under "fpstest", with default 0.
	/// </summary>
	static public int GetFPSTest() {
		//variable declaration
		int fpstest;		
		
		//initialize varialbes	
		fpstest = 0;		
		
		if(PlayerPrefs.HasKey("fpstest")) {		
			fpstest = PlayerPrefs.GetInt("fpstest");			
		}		
		
		return fpstest;
	}
	
	static public void SetFPSTest(int b) {	
		PlayerPrefs.SetInt("fpstest", b);		
	}

	/// <summary>
	/// Stored under "sliderpedals", with default 0.
	/// </summary>
	static public int GetSliderPedals() {
		//variable declaration
		int sliderpedals;		
		
		//initialize varialbes	
		sliderpedals = 0;		
		
		if(PlayerPrefs.HasKey("sliderpedals")) {		
			sliderpedals = PlayerPrefs.GetInt("sliderpedals");			
		}		
		
		return sliderpedals;
	}
	
	static public void SetSliderPedals(int b) {	
		PlayerPrefs.SetInt("sliderpedals", b);		
	}

	/// <summary>
	/// A float total, while GetTotalTime below is an int. Each setter stores exactly the type its
	/// getter reads.
	/// </summary>
	static public float GetTotalDistance() {
		//variable declaration
		float total_distance;		
		
		//initialize varialbes	
		total_distance = 0;		
		
		if(PlayerPrefs.HasKey("totaldistance")) {		
			total_distance = PlayerPrefs.GetFloat("totaldistance");			
		}		
		
		return total_distance;
	}
	
	static public void SetTotalDistance(float b) {	
		PlayerPrefs.SetFloat("totaldistance", b);		
	}

	/// <summary>
	/// An int total, so the caller must round any fractional time before calling SetTotalTime.
	/// </summary>
	static public int GetTotalTime() {
		//variable declaration
		int total_time;		
		
		//initialize varialbes	
		total_time = 0;		
		
		if(PlayerPrefs.HasKey("totaltime")) {		
			total_time = PlayerPrefs.GetInt("totaltime");			
		}		
		
		return total_time;
	}
	
	static public void SetTotalTime(int b) {	
		PlayerPrefs.SetInt("totaltime", b);		
	}

	/// <summary>
	/// Stored under "totaljobsdone", with default 0.
	/// </summary>
	static public int GetTotalJobsDone() {
		//variable declaration
		int total_jobs;		
		
		//initialize varialbes	
		total_jobs = 0;		
		
		if(PlayerPrefs.HasKey("totaljobsdone")) {		
			total_jobs = PlayerPrefs.GetInt("totaljobsdone");			
		}		
		
		return total_jobs;
	}
	
	static public void SetTotalJobsDone(int b) {	
		PlayerPrefs.SetInt("totaljobsdone", b);		
	}

	/// <summary>
	/// Falls back to 1 rather than 0, so a fresh install starts at level 1.
	/// </summary>
	static public int GetLevel() {
		//variable declaration
		int lev;		
		
		//initialize varialbes	
		lev = 1;		
		
		if(PlayerPrefs.HasKey("level")) {		
			lev = PlayerPrefs.GetInt("level");			
		}		
		
		return lev;
	}
	
	static public void SetLevel(int b) {	
		PlayerPrefs.SetInt("level", b);		
	}

	/// <summary>
	/// The key appends v and then c with no separator, so v=3, c=2 gives "vehiclepurchased32". Both
	/// arguments must be passed in the same order to the getter and the setter.
	/// </summary>
	static public int GetPurchasedVehicle(int v, int c) {
		//variable declaration
		int purchase;		
		
		//initialize varialbes	
		purchase = 0;		
		
		if(PlayerPrefs.HasKey("vehiclepurchased" + v.ToString() + c.ToString())) {		
			purchase = PlayerPrefs.GetInt("vehiclepurchased" + v.ToString() + c.ToString());			
		}		
		
		return purchase;
	}
	
	static public void SetPurchasedVehicle(int v, int c, int b) {	
		PlayerPrefs.SetInt("vehiclepurchased" + v.ToString() + c.ToString(), b);		
	}

	/// <summary>
	/// The key appends cat, m and lev in that order with no separators, so (1, 2, 3) gives
	/// "levelinfo123". A missing key reads as 0.
	/// </summary>
	static public int GetLevelInfo(int cat, int m, int lev) {
		//variable declaration
		int lv;		
		
		//initialize varialbes	
		lv = 0;		
		
		if(PlayerPrefs.HasKey("levelinfo" + cat.ToString() + m.ToString() + lev.ToString())) {		
			lv = PlayerPrefs.GetInt("levelinfo" + cat.ToString() + m.ToString() + lev.ToString());			
		}		
		
		return lv;
	}
	
	static public void SetLevelInfo(int cat, int m, int lev, int i) {	
		PlayerPrefs.SetInt("levelinfo" + cat.ToString() + m.ToString() + lev.ToString(), i);		
	}

	/// <summary>
	/// Uses the same three-part key scheme as GetLevelInfo under the "levelstars" prefix, so (1, 2,
	/// 3) gives "levelstars123".
	/// </summary>
	static public int GetLevelStars(int cat, int m, int lev) {
		//variable declaration
		int stars;		
		
		//initialize varialbes	
		stars = 0;		
		
		if(PlayerPrefs.HasKey("levelstars" + cat.ToString() + m.ToString() + lev.ToString())) {		
			stars = PlayerPrefs.GetInt("levelstars" + cat.ToString() + m.ToString() + lev.ToString());			
		}		
		
		return stars;
	}
	
	static public void SetLevelStars(int cat, int m, int lev, int i) {	
		PlayerPrefs.SetInt("levelstars" + cat.ToString() + m.ToString() + lev.ToString(), i);		
	}

	/// <summary>
	/// Falls back to the text "PLAYER" until SetLicensePlateText stores something. An empty string
	/// that has been stored is returned as it is.
	/// </summary>
	static public string GetLicensePlateText() {
		//variable declaration
		string plate_value;		
		
		//initialize varialbes	
		plate_value = "PLAYER";		
		
		if(PlayerPrefs.HasKey("licenseplatetxt")) {		
			plate_value = PlayerPrefs.GetString("licenseplatetxt");			
		}		
		
		return plate_value;
	}
	
	static public void SetLicensePlateText(string b) {	
		PlayerPrefs.SetString("licenseplatetxt", b);		
	}

	/// <summary>
	/// The persisted removeads value. It is separate from the static showads field, and nothing
	/// here links the two.
	/// </summary>
	static public int GetRemoveAds() {
		//variable declaration
		int removeads;		
		
		//initialize varialbes	
		removeads = 0;		
		
		if(PlayerPrefs.HasKey("removeads")) {		
			removeads = PlayerPrefs.GetInt("removeads");			
		}		
		
		return removeads;
	}
	
	static public void SetRemoveAds(int b) {	
		PlayerPrefs.SetInt("removeads", b);		
	}

	/// <summary>
	/// Stored under "playtimes", with default 0. Any counting is left to the callers.
	/// </summary>
	static public int GetPlayTimes() {
		//variable declaration
		int playtimes;		
		
		//initialize varialbes	
		playtimes = 0;		
		
		if(PlayerPrefs.HasKey("playtimes")) {		
			playtimes = PlayerPrefs.GetInt("playtimes");			
		}		
		
		return playtimes;
	}
	
	static public void SetPlayTimes(int b) {	
		PlayerPrefs.SetInt("playtimes", b);		
	}

	/// <summary>
	/// Stored under the key "drivingpopup", whatever the method name says.
	/// </summary>
	static public int GetSetDrivingPopup() {
		//variable declaration
		int popup;		
		
		//initialize varialbes	
		popup = 0;		
		
		if(PlayerPrefs.HasKey("drivingpopup")) {		
			popup = PlayerPrefs.GetInt("drivingpopup");			
		}		
		
		return popup;
	}
	
	static public void SetSetDrivingPopup(int b) {	
		PlayerPrefs.SetInt("drivingpopup", b);		
	}

	/// <summary>
	/// Separate from "devicerange", under the key "devicerangemanual", with default 0.
	/// </summary>
	static public int GetDeviceRangeManual() {
		//variable declaration
		int device_range;		
		
		//initialize varialbes	
		device_range = 0;		
		
		if(PlayerPrefs.HasKey("devicerangemanual")) {		
			device_range = PlayerPrefs.GetInt("devicerangemanual");			
		}		
		
		return device_range;
	}
	
	static public void SetDeviceRangeManual(int b) {	
		PlayerPrefs.SetInt("devicerangemanual", b);		
	}

	/// <summary>
	/// Stored under "metricsmanual", with default 0.
	/// </summary>
	static public int GetMetricsManual() {
		//variable declaration
		int metrics_type;		
		
		//initialize varialbes	
		metrics_type = 0;		
		
		if(PlayerPrefs.HasKey("metricsmanual")) {		
			metrics_type = PlayerPrefs.GetInt("metricsmanual");			
		}		
		
		return metrics_type;
	}
	
	static public void SetMetricsManual(int b) {	
		PlayerPrefs.SetInt("metricsmanual", b);		
	}

	/// <summary>
	/// Stored under "gear", with default 0.
	/// </summary>
	static public int GetGear() {
		//variable declaration
		int gear;		
		
		//initialize varialbes	
		gear = 0;		
		
		if(PlayerPrefs.HasKey("gear")) {		
			gear = PlayerPrefs.GetInt("gear");			
		}		
		
		return gear;
	}
	
	static public void SetGear(int b) {	
		PlayerPrefs.SetInt("gear", b);		
	}

	/// <summary>
	/// Falls back to 1 rather than 0, so the stored state for a fresh install is 1.
	/// </summary>
	static public int GetHideDashboard() {
		//variable declaration
		int dashboard;		
		
		//initialize varialbes	
		dashboard = 1;		
		
		if(PlayerPrefs.HasKey("hidedashboard")) {		
			dashboard = PlayerPrefs.GetInt("hidedashboard");			
		}		
		
		return dashboard;
	}
	
	static public void SetHideDashboard(int b) {	
		PlayerPrefs.SetInt("hidedashboard", b);		
	}

	/// <summary>
	/// Stored under "speed", with default 0.
	/// </summary>
	static public int GetSpeed() {
		//variable declaration
		int speed;		
		
		//initialize varialbes	
		speed = 0;		
		
		if(PlayerPrefs.HasKey("speed")) {		
			speed = PlayerPrefs.GetInt("speed");			
		}		
		
		return speed;
	}
	
	static public void SetSpeed(int b) {	
		PlayerPrefs.SetInt("speed", b);		
	}

	/// <summary>
	/// Returns the raw int, with default 0. The value is not checked against DrivingMode's range of
	/// 0 to 3.
	/// </summary>
	static public int GetDrivingMode() {
		//variable declaration
		int driving;		
		
		//initialize varialbes	
		driving = 0;		
		
		if(PlayerPrefs.HasKey("drivingmode")) {		
			driving = PlayerPrefs.GetInt("drivingmode");			
		}		
		
		return driving;
	}
	
	static public void SetDrivingMode(int b) {	
		PlayerPrefs.SetInt("drivingmode", b);		
	}

	/// <summary>
	/// A float with default 0.25. As with volume, no range is enforced.
	/// </summary>
	static public float GetSensitivity() {
		//variable declaration
		float sens;		
		
		//initialize varialbes	
		sens = 0.25f;		
		
		if(PlayerPrefs.HasKey("sensitivity")) {		
			sens = PlayerPrefs.GetFloat("sensitivity");			
		}		
		
		return sens;
	}
	
	static public void SetSensitivity(float b) {	
		PlayerPrefs.SetFloat("sensitivity", b);		
	}

	/// <summary>
	/// This and the following flag getters each read one int key and return 0 when it is absent.
	/// </summary>
	static public int GetGoogleLogin() {
		//variable declaration
		int google_login;		
		
		//initialize varialbes	
		google_login = 0;		
		
		if(PlayerPrefs.HasKey("googlelogin")) {		
			google_login = PlayerPrefs.GetInt("googlelogin");			
		}		
		
		return google_login;
	}
	
	static public void SetGoogleLogin(int b) {	
		PlayerPrefs.SetInt("googlelogin", b);		
	}

	/// <summary>
	/// Stored under "fblogin", with default 0.
	/// </summary>
	static public int GetFbLogin() {
		//variable declaration
		int fb_login;		
		
		//initialize varialbes	
		fb_login = 0;		
		
		if(PlayerPrefs.HasKey("fblogin")) {		
			fb_login = PlayerPrefs.GetInt("fblogin");			
		}		
		
		return fb_login;
	}
	
	static public void SetFbLogin(int b) {	
		PlayerPrefs.SetInt("fblogin", b);		
	}

	/// <summary>
	/// Stored under "fbinvited", with default 0.
	/// </summary>
	static public int GetFbInvited() {
		//variable declaration
		int fb_invited;		
		
		//initialize varialbes	
		fb_invited = 0;		
		
		if(PlayerPrefs.HasKey("fbinvited")) {		
			fb_invited = PlayerPrefs.GetInt("fbinvited");			
		}		
		
		return fb_invited;
	}
	
	static public void SetFbInvited(int b) {	
		PlayerPrefs.SetInt("fbinvited", b);		
	}

	/// <summary>
	/// Stored under the key "fblike", which differs from the method name. Renaming the key would
	/// make existing saves read as 0.
	/// </summary>
	static public int GetFbLiked() {
		//variable declaration
		int liked;		
		
		//initialize varialbes	
		liked = 0;		
		
		if(PlayerPrefs.HasKey("fblike")) {		
			liked = PlayerPrefs.GetInt("fblike");			
		}		
		
		return liked;
	}
	
	static public void SetFbLiked(int b) {	
		PlayerPrefs.SetInt("fblike", b);		
	}

	/// <summary>
	/// Stored under "youtubesubscribed", with default 0.
	/// </summary>
	static public int GetYoutubeSubscribed() {
		//variable declaration
		int subscribed;		
		
		//initialize varialbes	
		subscribed = 0;		
		
		if(PlayerPrefs.HasKey("youtubesubscribed")) {		
			subscribed = PlayerPrefs.GetInt("youtubesubscribed");			
		}		
		
		return subscribed;
	}
	
	static public void SetYoutubeSubscribed(int b) {	
		PlayerPrefs.SetInt("youtubesubscribed", b);		
	}

	/// <summary>
	/// Stored under "googlefollowed", with default 0.
	/// </summary>
	static public int GetGoogleFollowed() {
		//variable declaration
		int following;		
		
		//initialize varialbes	
		following = 0;		
		
		if(PlayerPrefs.HasKey("googlefollowed")) {		
			following = PlayerPrefs.GetInt("googlefollowed");			
		}		
		
		return following;
	}
	
	static public void SetGoogleFollowed(int b) {	
		PlayerPrefs.SetInt("googlefollowed", b);		
	}

	/// <summary>
	/// Stored as an int under "lastrewarded", with default 0. The unit of the stored value is set
	/// by whoever calls SetLastTimeRewardedVideo.
	/// </summary>
	static public int GetLastTimeRewardedVideo() {
		//variable declaration
		int lastime;		
		
		//initialize varialbes	
		lastime = 0;		
		
		if(PlayerPrefs.HasKey("lastrewarded")) {		
			lastime = PlayerPrefs.GetInt("lastrewarded");			
		}		
		
		return lastime;
	}
	
	static public void SetLastTimeRewardedVideo(int b) {	
		PlayerPrefs.SetInt("lastrewarded", b);		
	}

	/// <summary>
	/// Stored under "fbscoreshared", a key distinct from "fbshared" below.
	/// </summary>
	static public int GetFbScoreShared() {
		//variable declaration
		int fbscore_shared;		
		
		//initialize varialbes	
		fbscore_shared = 0;		
		
		if(PlayerPrefs.HasKey("fbscoreshared")) {		
			fbscore_shared = PlayerPrefs.GetInt("fbscoreshared");			
		}		
		
		return fbscore_shared;
	}
	
	static public void SetFbScoreShared(int b) {	
		PlayerPrefs.SetInt("fbscoreshared", b);		
	}

	/// <summary>
	/// Stored under "fbshared", with default 0.
	/// </summary>
	static public int GetFbShared() {
		//variable declaration
		int fbshared;		
		
		//initialize varialbes	
		fbshared = 0;		
		
		if(PlayerPrefs.HasKey("fbshared")) {		
			fbshared = PlayerPrefs.GetInt("fbshared");			
		}		
		
		return fbshared;
	}
	
	static public void SetFbShared(int b) {	
		PlayerPrefs.SetInt("fbshared", b);		
	}

	/// <summary>
	/// This and the next two getters return a stored string, or string.Empty when the key is
	/// absent.
	/// </summary>
	static public string GetFBUserID() {
		//variable declaration
		string fb_id;		
		
		//initialize varialbes	
		fb_id = string.Empty;		
		
		if(PlayerPrefs.HasKey("fbuserid")) {		
			fb_id = PlayerPrefs.GetString("fbuserid");			
		}		
		
		return fb_id;
	}
	
	static public void SetFBUserID(string b) {	
		PlayerPrefs.SetString("fbuserid", b);		
	}

	/// <summary>
	/// Stored under "fbname". An absent key yields string.Empty.
	/// </summary>
	static public string GetFBName() {
		//variable declaration
		string fb_name;		
		
		//initialize varialbes	
		fb_name = string.Empty;		
		
		if(PlayerPrefs.HasKey("fbname")) {		
			fb_name = PlayerPrefs.GetString("fbname");			
		}		
		
		return fb_name;
	}
	
	static public void SetFBName(string b) {	
		PlayerPrefs.SetString("fbname", b);		
	}

	/// <summary>
	/// Stored under "fbemail". An absent key yields string.Empty.
	/// </summary>
	static public string GetFBEmail() {
		//variable declaration
		string fb_email;		
		
		//initialize varialbes	
		fb_email = string.Empty;		
		
		if(PlayerPrefs.HasKey("fbemail")) {		
			fb_email = PlayerPrefs.GetString("fbemail");			
		}		
		
		return fb_email;
	}
	
	static public void SetFBEmail(string b) {	
		PlayerPrefs.SetString("fbemail", b);		
	}

	/// <summary>
	/// Stored under the key "sharefbunlockvehicle", with default 0.
	/// </summary>
	static public int GetFbShareUnlockVehicle() {
		//variable declaration
		int fb_unlock_vehicle;		
		
		//initialize varialbes	
		fb_unlock_vehicle = 0;		
		
		if(PlayerPrefs.HasKey("sharefbunlockvehicle")) {		
			fb_unlock_vehicle = PlayerPrefs.GetInt("sharefbunlockvehicle");			
		}		
		
		return fb_unlock_vehicle;
	}
	
	static public void SetFbShareUnlockVehicle(int b) {	
		PlayerPrefs.SetInt("sharefbunlockvehicle", b);		
	}

	/// <summary>
	/// Stored under the key "reach200mph", with default 0.
	/// </summary>
	static public int GetReached200MPH() {
		//variable declaration
		int plim;		
		
		//initialize varialbes	
		plim = 0;		
		
		if(PlayerPrefs.HasKey("reach200mph")) {		
			plim = PlayerPrefs.GetInt("reach200mph");			
		}		
		
		return plim;
	}
	
	static public void SetReached200MPH(int b) {	
		PlayerPrefs.SetInt("reach200mph", b);		
	}

	/// <summary>
	/// The key is "mpplayerveh" plus p_id, so p_id 2 uses "mpplayerveh2". A missing entry reads as
	/// 0.
	/// </summary>
	static public int GetMPPlayerVeh(int p_id) {
		//variable declaration
		int veh;		
		
		//initialize varialbes	
		veh = 0;		
		
		if(PlayerPrefs.HasKey("mpplayerveh" + p_id.ToString())) {		
			veh = PlayerPrefs.GetInt("mpplayerveh" + p_id.ToString());			
		}		
		
		return veh;
	}
	
	/// <summary>
	/// Overwrites the single stored vehicle id for this p_id.
	/// </summary>
	static public void SetMPPlayerVeh(int p_id, int veh_id) {	
		PlayerPrefs.SetInt("mpplayerveh" + p_id.ToString(), veh_id);		
	}
}
