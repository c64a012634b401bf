/*
 * Dresses the fluffy cat rig with the player's saved hat, glasses and shoes. Start finds six
 * attachment points once, by their path through the Bip01 bone hierarchy, and then applies
 * whichever items the Variables flags switch on. Each show and hide method passes those cached
 * transforms to the OutfitManager base helpers. Any call made before Start has run passes null
 * containers.
 */
using UnityEngine;

public class FlufflyCatOutfitController : OutfitManager 
{
	const string hatBody = "Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 Head/Hats";
	const string glassesBody = "Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 Head/Glasses";
	const string rearLeftShoeBody = "Bip01/Bip01 Pelvis/Bip01 L Thigh/Bip01 L Calf/Bip01 L HorseLink/Bip01 L Foot/ShoesRL";
	const string rearRightShoeBody = "Bip01/Bip01 Pelvis/Bip01 R Thigh/Bip01 R Calf/Bip01 R HorseLink/Bip01 R Foot/ShoesRR";
	const string frontLeftShoeBody = "Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/ShoesFL";
	const string fronRightShoeBody = "Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 R Clavicle/Bip01 R UpperArm/Bip01 R Forearm/Bip01 R Hand/ShoesFR";
	Transform hatContainer;
	Transform glassesContainer;
	Transform rearLeftShoeContainer;
	Transform rearRightShoeContainer;
	Transform frontLeftShoeContainer;
	Transform frontRightShoeContainer;
	void Start () 
	{
		// FindChild follows a slash-separated path down from this transform; a renamed bone
		// anywhere on the path leaves the field null.
		hatContainer = gameObject.transform.FindChild(hatBody);
		glassesContainer = gameObject.transform.FindChild(glassesBody);
		rearLeftShoeContainer = gameObject.transform.FindChild(rearLeftShoeBody);
		rearRightShoeContainer = gameObject.transform.FindChild(rearRightShoeBody);
		frontLeftShoeContainer = gameObject.transform.FindChild(frontLeftShoeBody);
		frontRightShoeContainer = gameObject.transform.FindChild(fronRightShoeBody);
		showOutfitOnStart();
	}
	
	public void showOutfitOnStart()
	{
		if(Variables.isHatOn)
		{
			// The player ID is used as the item index for both the hat and the glasses.
			showHat(UserPrefs.playerID);
		}

		if(Variables.isGlassesOn)
		{
			showGlasses(UserPrefs.playerID);
		}

		if(Variables.isShoesOn)
		{
			showShoes();
		}
	
	}

	public void showHat(int index)
	{
		setHat(hatContainer,index);
	}

	/// <summary>
	/// Takes the index of the item currently worn, not one to show.
	/// </summary>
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

	public void showShoes()
	{
		// The rig has four feet: the rear shoes hang from the thigh, calf and foot bones, and the
		// front shoes hang from the arm and hand bones. All four containers are passed together.
		setShoes(rearLeftShoeContainer,rearRightShoeContainer,frontLeftShoeContainer,frontRightShoeContainer);
	}

	public void hideShoes()
	{
		resetShoes(rearLeftShoeContainer,rearRightShoeContainer,frontLeftShoeContainer,frontRightShoeContainer);
	}
}
