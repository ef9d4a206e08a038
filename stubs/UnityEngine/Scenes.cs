// Stand-in for the Unity engine: scenes (SceneManager, Scene, AsyncOperation) and Application.
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single = 0, Additive = 1 }

	internal class SceneData { public int handle, buildIndex; public string name; public bool loaded; }

	public struct Scene
	{
		internal SceneData d;
		internal Scene(SceneData d) { this.d = d; }
		public string name { get { return d == null ? null : d.name; } }
		public bool isLoaded { get { return d != null && d.loaded; } }
		public override bool Equals(object o) { return o is Scene && ((Scene)o).d == d; }
		public override int GetHashCode() { return d == null ? 0 : d.handle; }
	}

	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) { Engine.RequestLoad(sceneBuildIndex, LoadSceneMode.Single, false); }
		public static void LoadScene(string sceneName) { LoadScene(Engine.IndexOf(sceneName)); }
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return Engine.RequestLoad(sceneBuildIndex, LoadSceneMode.Single, true); }
		public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(Engine.IndexOf(sceneName)); }
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode) { return Engine.RequestLoad(sceneBuildIndex, mode, true); }
		public static Scene GetActiveScene() { return new Scene(Engine.Active()); }
		/// <summary>
		/// A scene that is in the build list but not loaded still comes back with its name here.
		/// Unity returns an invalid Scene in that case.
		/// </summary>
		public static Scene GetSceneByBuildIndex(int buildIndex)
		{
			var s = Engine.loaded.LastOrDefault(x => x.buildIndex == buildIndex);
			if (s == null && Engine.scenes.ContainsKey(buildIndex)) s = new SceneData { buildIndex = buildIndex, name = Engine.scenes[buildIndex].Key };
			return new Scene(s);
		}
	}
}

namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		internal int index = -1, ticks; internal LoadSceneMode mode;
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
		public bool allowSceneActivation { get; set; }
		public AsyncOperation() { allowSceneActivation = true; }
	}

	public static class Application
	{
		public static int targetFrameRate { get; set; }
		public static SystemLanguage systemLanguage { get { return Engine.SystemLanguage; } }
		/// <summary>
		/// Both calls only print a line; no URL is opened and the program does not quit.
		/// </summary>
		public static void OpenURL(string url) { Engine.Print("open URL " + url); }
		public static void Quit() { Engine.Print("quit"); }
		public static void LoadLevel(string name) { SceneManager.LoadScene(name); }
		public static AsyncOperation LoadLevelAsync(string levelName) { return SceneManager.LoadSceneAsync(levelName); }
	}
}
