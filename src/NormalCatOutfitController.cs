/*
 * Follows the same outfit flow for the normal cat, using Bip001 rig paths and handling only the
 * hat and glasses; the shoe flag is not read here.
 */
using UnityEngine;

public class NormalCatOutfitController : OutfitManager 
{
	const string hatBody = "Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 Neck1/Bip001 Head/Hats";
	const string glassesBody = "Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 Neck1/Bip001 Head/Glasses";
	Transform hatContainer;
	Transform glassesContainer;
	// Use this for initialization
	void Start () 
	{
		// These paths run through the Spine2 and Neck1 bones of this rig; any mismatch leaves the
		// container null.
		hatContainer = transform.FindChild(hatBody);
		glassesContainer = transform.FindChild(glassesBody);
		showOutfitOnStart();
	}

	public void showOutfitOnStart()
	{
		if(Variables.isHatOn)
		{
			showHat(UserPrefs.playerID);
		}
		
		if(Variables.isGlassesOn)
		{
			showGlasses(UserPrefs.playerID);
		}
	}
	
	public void showHat(int index)
	{
		setHat(hatContainer,index);
	}
	
	public void hideHat(int preHat)
	{
		resetHat(hatContainer,preHat);
	}
	
	public void showGlasses(int index)
	{
		setGlasses(glassesContainer,index);
	}
	
	public void hideGlasses(int preGlasses)
	{
		resetGlasses(glassesContainer,preGlasses);
	}
}
