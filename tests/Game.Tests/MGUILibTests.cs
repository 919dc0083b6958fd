using MGUILib;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The editor helper components as the MGUILib example uses them.
	/// </summary>
	public class MGUILibTests : GameTest
	{
		[Fact]
		public void APrefabMarked_CanBePicked_AndOnceShownIsBlocked()
		{
			GameObject instance = new GameObject("House", typeof(MeshRenderer));
			MGUIPrefab marker = new GameObject("HouseMarker").AddComponent<MGUIPrefab>();
			marker.SetPrefabReference(instance, instance, "Assets/Prefabs/House.prefab");
			Assert.False(marker.isBlocked);
			marker.ShowPrefab();
			Assert.True(marker.isBlocked);
		}
	}
}
