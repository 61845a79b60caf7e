/*
 * Keeps lists of plane and upgrade screen components and returns them by index. Refresh is an
 * inspector button that rebuilds both lists from the children of the two holder transforms in
 * sibling order and refreshes each entry, so an index equals that child's position. The other
 * methods show or hide a single plane or a whole holder.
 */
using System.Collections.Generic;
using UnityEngine;
using Sirenix.OdinInspector;

public class ScreenElementsControllerGA : Singleton<ScreenElementsControllerGA>
{
	[SerializeField, Required]
	private Transform planesHolder;

	[SerializeField, Required]
	private Transform upgradesHolder;

	[SerializeField, Required]
	private List<ScreenPlaneGoldenAge> screenPlanesGA;

	[SerializeField, Required]
	private List<ScreenUpgradeGA> screenUpgrades;

	public void SetActivePlane(int id, bool isActive)
	{
		screenPlanesGA[id].gameObject.SetActive(isActive);
	}

	public ScreenPlaneGoldenAge GetPlane(int id)
	{
		return screenPlanesGA[id];
	}

	public ScreenUpgradeGA GetUpgrade(int id)
	{
		return screenUpgrades[id];
	}

	[Button(ButtonSizes.Small)]
	public void Refresh()
	{
		screenPlanesGA = new List<ScreenPlaneGoldenAge>();

		for (int iD = 0; iD < planesHolder.childCount; iD++)
		{
			screenPlanesGA.Add(planesHolder.GetChild(iD).GetComponent<ScreenPlaneGoldenAge>());
			// Indexing by iD works because the list was just recreated and gains exactly one entry
			// per child.
			screenPlanesGA[iD].Refresh();
		}

		screenUpgrades = new List<ScreenUpgradeGA>();

		for (int iD = 0; iD < upgradesHolder.childCount; iD++)
		{
			screenUpgrades.Add(upgradesHolder.GetChild(iD).GetComponent<ScreenUpgradeGA>());
			screenUpgrades[iD].Refresh();
		}
	}

	public void SetUpgradesActive(bool isActive)
	{
		upgradesHolder.gameObject.SetActive(isActive);
	}

	public void SetPlanesActive(bool isActive)
	{
		planesHolder.gameObject.SetActive(isActive);
	}
}
