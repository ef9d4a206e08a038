// Job 16: MainLoader loads the prefabs in Texts/prefabs_levels; FastLoaderLevel swaps the map's placeholders for clones keeping place, scale, name.
using UnityEngine;
using Xunit;

/// <summary>
/// Starts a career session and waits frame by frame until the streaming loader exists. It then
/// checks that a map placeholder, rescaled first, is replaced by a prefab clone that keeps its
/// name, parent, position and scale.
/// </summary>
public class Job16_Streaming : Play
{
	[Fact]
	public void MapPlaceholdersAreSwappedForNamedPrefabs()
	{
		Do("wait 3", "click career", "wait 1", "click vehicle_selected", "wait 1", "click start_game");
		while (Object.FindObjectOfType<FastLoaderLevel>() == null) Engine.Frame();
		GameObject placeholder = GameObject.Find("building2");
		placeholder.transform.localScale = new Vector3(2, 3, 4);
		Do("wait 1");
		Assert.Equal("building1 building2", string.Join(" ", GameObject.Find("MainLoader").GetComponent<MainLoader>().prefabs.ConvertAll(p => p.name)));
		GameObject clone = GameObject.Find("building2");
		// The placeholder reads null because Unity's equality treats a destroyed object as null.
		Assert.True(placeholder == null && clone != null);
		Assert.Equal("map0", clone.transform.parent.name);
		Assert.Equal(new Vector3(-50, 0, 40), clone.transform.position);
		Assert.Equal(new Vector3(2, 3, 4), clone.transform.localScale);
	}
}
