/*
 * Links an upgrade object to its child camera and to an upgrade type taken from its own name.
 */
using System;
using UnityEngine;

public class ScreenUpgrade : MonoBehaviour
{
	[SerializeField]
	private ScreenUpgradeType type;

	[SerializeField, Sirenix.OdinInspector.Required]
	private Camera cam;

	public Camera Camera => cam;

	[Obsolete("Use this method only for initializing!")]
	public void Refresh(string worldName)
	{
		cam = transform.GetComponentInChildren<Camera>();

		string upgradeName = transform.name;
		// Removing every occurrence of worldName must leave exactly a ScreenUpgradeType member
		// name, or Enum.Parse throws.
		upgradeName = upgradeName.Replace(worldName, string.Empty);
		type = (ScreenUpgradeType) Enum.Parse(typeof(ScreenUpgradeType), upgradeName);
	}
}
