using UnityEngine;

/// <summary>
/// On each tile prefab: once the bike is a tile's length past the tile, it frees the tile's
/// place in TerrainManager's count and removes the tile.
/// </summary>
public class TerrainTile : MonoBehaviour
{

	public float tileLength;
	GameObject bikeRef;

	void Start ()
	{
		bikeRef = GameObject.FindGameObjectWithTag ("PlayerBike");
	}

	void Update ()
	{
		if (bikeRef.transform.position.z - transform.position.z > tileLength) {
			TerrainManager.no_of_tiles--;
			Destroy (gameObject);
		}
	}
}
