/*
 * Holds a world's ID and the holder transforms for its planes and upgrades, assigned in the
 * inspector and exposed read-only.
 */
using UnityEngine;
using Sirenix.OdinInspector;

public class GameScene3DObjects : MonoBehaviour
{
	[SerializeField, Required]
	private Transform planesHolder;

	[SerializeField, Required]
	private Transform upgradesHolder;

	[SerializeField]
	private int worldID;

	public int WorldID => worldID;
	public Transform PlanesHolder => planesHolder;
	public Transform UpgradesHolder => upgradesHolder;
}
