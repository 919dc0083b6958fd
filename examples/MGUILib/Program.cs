using UnityEngine;
using MGUILib;

/// <summary>
/// The MGUILib components as the editor tool uses them: a prefab instance in the scene is marked with
/// MGUIPrefab, shown, selected, and its bounds and blocked state are read back.
/// </summary>
public static class Program
{
	public static void Main()
	{
		// A prefab asset: a house with a roof, each with a renderer.
		GameObject prefab = new GameObject("House", typeof(MeshRenderer));
		GameObject roof = new GameObject("Roof", typeof(MeshRenderer));
		roof.transform.SetParent(prefab.transform);
		roof.transform.localPosition = new Vector3(0f, 1f, 0f);

		// The instance the tool places in the scene, and the marker that carries its settings.
		GameObject instance = Object.Instantiate(prefab);
		instance.transform.position = new Vector3(3f, 0f, 2f);
		MGUIPrefab marker = new GameObject("HouseMarker").AddComponent<MGUIPrefab>();
		marker.transform.position = instance.transform.position;
		instance.transform.SetParent(marker.transform);

		marker.SetPrefabReference(instance, prefab, "Assets/Prefabs/House.prefab");
		Debug.Log("Marked " + marker.prefabPath + ": blocked = " + marker.isBlocked);

		marker.ShowPrefab();
		marker.Select();
		Bounds bounds = marker.GetBounds();
		Debug.Log("Shown and selected: bounds centre " + bounds.center + ", size " + bounds.size + ", blocked = " + marker.isBlocked);
	}
}
