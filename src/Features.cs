/*
 * Holds feature switches set in the Unity inspector and exposes each as a read-only property, so
 * other code can check a flag but not change it at run time.
 */
using UnityEngine;

public class Features : MonoBehaviour
{
	[SerializeField]
	private bool powerplays;
	[SerializeField]
	private bool assetBundles;
	[SerializeField]
	private bool gearPresets;
	[SerializeField]
	private bool leagues;
	[SerializeField]
	private bool onlineNews;
	[SerializeField]
	private bool useGearCombos;
	[SerializeField]
	private bool suggestedGear;
	
	public bool Powerplays { get { return powerplays; } }
	public bool AssetBundles { get { return assetBundles; } }
	public bool GearPresets { get { return gearPresets; } }
	public bool Leagues { get { return leagues; } }
	public bool OnlineNews { get { return onlineNews; } }
	public bool UseGearCombos { get { return useGearCombos; } }
	public bool SuggestedGear { get { return suggestedGear; } }
}
