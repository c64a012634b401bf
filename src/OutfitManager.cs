/*
 * Base class that maps stored hat, glasses and shoe numbers from UserPrefs.catData to child object
 * names inside containers, then toggles their MeshRenderers. The set methods show the stored
 * piece, and the reset methods hide a given one. hideOutfit turns off every hat and glasses mesh
 * and resets the hair. currentHat and currentGlasses keep the last piece any method looked up,
 * which hideOutfitNormal relies on. The bounds checks read catData[playerID], while setHat and
 * setGlasses take the looked-up index from catData at the passed index.
 */
using UnityEngine;

public class OutfitManager : MonoBehaviour {

    private Transform currentHat, currentGlasses, currentRLShoe, currentRRShoe, currentFLShoe, currentFRShoe;
    /// <summary>
    /// Each array holds five names, and stored values 0 to 4 index them. The names must match the
    /// child names in the containers.
    /// </summary>
    private readonly string[] hatArray = new string[] { "Hat1", "Hat2", "Hat3", "Hat4", "Hat5"},
                                 glassesArray = new string[] { "Glasses1", "Glasses2", "Glasses3", "Glasses4", "Glasses5" },
                                 shoesRLArray = new string[] { "CanvasRL", "CloneRL", "LeatherRL", "MozaRL", "SantaRL" },
                                 shoesRRArray = new string[] { "CanvasRR", "CloneRR", "LeatherRR", "MozaRR", "SantaRR" },
                                 shoesFLArray = new string[] { "CanvasFL", "CloneFL", "LeatherFL", "MozaFL", "SantaFL" },
                                 shoesFRArray = new string[] { "CanvasFR", "CloneFR", "LeatherFR", "MozaFR", "SantaFR" };
    public void setHat(Transform hatContainer, int indexOfPlayer)
    {
        // -1 means no hat. For example, currHat 2 with totalHats 5 passes and finds "Hat3".
        if (UserPrefs.catData[UserPrefs.playerID].currHat > -1 && UserPrefs.catData[UserPrefs.playerID].currHat < Variables.totalHats)
        {
            currentHat = hatContainer.FindChild(hatArray[UserPrefs.catData[indexOfPlayer].currHat]);
            currentHat.GetComponent<MeshRenderer>().enabled = true;
        }
    }

    public void resetHat(Transform hatContainer, int preHat)
    {
        // The lower bound of -2 accepts -1, so hiding still works after resetOutfit. The piece
        // hidden is preHat, not the stored value.
        if (UserPrefs.catData[UserPrefs.playerID].currHat > -2 && UserPrefs.catData[UserPrefs.playerID].currHat < Variables.totalHats)
        {
            currentHat = hatContainer.FindChild(hatArray[preHat]);
            currentHat.GetComponent<MeshRenderer>().enabled = false;
        }
    }


    public void setGlasses(Transform glassesContainer, int indexOfPlayer)
    {
        if (UserPrefs.catData[UserPrefs.playerID].currGlasses > -1 && UserPrefs.catData[UserPrefs.playerID].currGlasses < Variables.totalGlasses)
        {
            currentGlasses = glassesContainer.FindChild(glassesArray[UserPrefs.catData[indexOfPlayer].currGlasses]);
            // Glasses 0 keep their mesh on the object itself, while the other glasses spread
            // theirs over children, each of which needs a MeshRenderer.
            if (UserPrefs.catData[indexOfPlayer].currGlasses != 0)
            {
                for (int j = 0; j < currentGlasses.childCount; j++)
                {
                    currentGlasses.GetChild(j).GetComponent<MeshRenderer>().enabled = true;
                }
            }
            else
            {
                currentGlasses.GetComponent<MeshRenderer>().enabled = true;
            }
        }
    }

    public void resetGlasses(Transform glassesContainer, int preGlasses)
    {
        if (UserPrefs.catData[UserPrefs.playerID].currGlasses > -2 && UserPrefs.catData[UserPrefs.playerID].currGlasses < Variables.totalGlasses)
        {
            currentGlasses = glassesContainer.FindChild(glassesArray[preGlasses]);
            // The same split as setGlasses, keyed on preGlasses rather than the stored value.
            if (preGlasses != 0)
            {
                for (int j = 0; j < currentGlasses.childCount; j++)
                {
                    currentGlasses.GetChild(j).GetComponent<MeshRenderer>().enabled = false;
                }
            }
            else
            {
                currentGlasses.GetComponent<MeshRenderer>().enabled = false;
            }
        }
    }


    public void setHair(Transform hairContainer, int index)
    {
        // Hair is gated by currShoes with a -2 lower bound, so a cleared -1 still reaches the
        // texture handler.
        if (UserPrefs.catData[UserPrefs.playerID].currShoes > -2 && UserPrefs.catData[UserPrefs.playerID].currShoes < Variables.totalShoes)
        {
            hairContainer.GetComponent<HairTextureHandler>().setHairTexture(index);
        }
    }


    /// <summary>
    /// All four feet use the same currShoes value. For example, 3 selects MozaRL, MozaRR, MozaFL
    /// and MozaFR.
    /// </summary>
    public void setShoes(Transform rearLeftShoeContainer, Transform rearRightShoeContainer, Transform frontLeftShoeContainer, Transform frontRightShoeContainer)
    {
        if (UserPrefs.catData[UserPrefs.playerID].currShoes > -1 && UserPrefs.catData[UserPrefs.playerID].currShoes < Variables.totalShoes)
        {
            currentRLShoe = rearLeftShoeContainer.FindChild(shoesRLArray[UserPrefs.catData[UserPrefs.playerID].currShoes]);
            currentRRShoe = rearRightShoeContainer.FindChild(shoesRRArray[UserPrefs.catData[UserPrefs.playerID].currShoes]);
            currentFLShoe = frontLeftShoeContainer.FindChild(shoesFLArray[UserPrefs.catData[UserPrefs.playerID].currShoes]);
            currentFRShoe = frontRightShoeContainer.FindChild(shoesFRArray[UserPrefs.catData[UserPrefs.playerID].currShoes]);
            currentRLShoe.GetComponent<MeshRenderer>().enabled = true;
            currentRRShoe.GetComponent<MeshRenderer>().enabled = true;
            currentFLShoe.GetComponent<MeshRenderer>().enabled = true;
            currentFRShoe.GetComponent<MeshRenderer>().enabled = true;
        }
    }

    public void resetShoes(Transform rearLeftShoeContainer, Transform rearRightShoeContainer, Transform frontLeftShoeContainer, Transform frontRightShoeContainer)
    {
        // This hides the shoes for the current currShoes value, so it must run before that value
        // changes, or a different set is hidden.
        if (UserPrefs.catData[UserPrefs.playerID].currShoes > -1 && UserPrefs.catData[UserPrefs.playerID].currShoes < Variables.totalShoes)
        {
            currentRLShoe = rearLeftShoeContainer.FindChild(shoesRLArray[UserPrefs.catData[UserPrefs.playerID].currShoes]);
            currentRRShoe = rearRightShoeContainer.FindChild(shoesRRArray[UserPrefs.catData[UserPrefs.playerID].currShoes]);
            currentFLShoe = frontLeftShoeContainer.FindChild(shoesFLArray[UserPrefs.catData[UserPrefs.playerID].currShoes]);
            currentFRShoe = frontRightShoeContainer.FindChild(shoesFRArray[UserPrefs.catData[UserPrefs.playerID].currShoes]);
            currentRLShoe.GetComponent<MeshRenderer>().enabled = false;
            currentRRShoe.GetComponent<MeshRenderer>().enabled = false;
            currentFLShoe.GetComponent<MeshRenderer>().enabled = false;
            currentFRShoe.GetComponent<MeshRenderer>().enabled = false;
        }
    }

    /// <summary>
    /// Only the stored selections change here, and no renderer is touched, so the visible outfit
    /// stays until a hide method runs.
    /// </summary>
    public void resetOutfit()
    {
        UserPrefs.catData[UserPrefs.playerID].currHat = -1;
        UserPrefs.catData[UserPrefs.playerID].currGlasses = -1;
        UserPrefs.catData[UserPrefs.playerID].currShoes = -1;
    }

    public void hideOutfit(int index, Transform hatContainer, Transform glassesContainer,Transform hairContainer)
    {
        // A single index walks both arrays, which relies on hatArray and glassesArray having the
        // same length.
        for (int i = 0; i < hatArray.Length; i++)
        {
            /*Hat*/
            currentHat = hatContainer.FindChild(hatArray[i]);
            currentGlasses = glassesContainer.FindChild(glassesArray[i]);

            /*Setting Current Valiues*/
            if (currentHat != null)
                currentHat.GetComponent<MeshRenderer>().enabled = false;
            // Missing children are skipped here through the null checks, unlike in the set and
            // reset methods.
            if (currentGlasses != null)
            {
                if (i != 0)
                {
                    for (int j = 0; j < currentGlasses.childCount; j++)
                    {
                        currentGlasses.GetChild(j).GetComponent<MeshRenderer>().enabled = false;
                    }
                }
                else
                {
                    currentGlasses.GetComponent<MeshRenderer>().enabled = false;
                }
            }
        }

        /*Also hide hair outfits*/
        UserPrefs.catData[index].currShoes = -1;
        // The previous line sets currShoes to -1 for this player, which is the field setHair
        // checks.
        hairContainer.GetComponent<HairTextureHandler>().setHairTexture(index);

    }

    public void hideOutfitNormal()
    {
        // Only the pieces last looked up are hidden. If no lookup has happened yet, both are null
        // and nothing changes.
        if (currentHat != null)
            currentHat.GetComponent<MeshRenderer>().enabled = false;
        // Glasses other than 0 have their meshes on children, so those are turned off too.
        if (currentGlasses != null)
        {
            currentGlasses.GetComponent<MeshRenderer>().enabled = false;
            for (int j = 0; j < currentGlasses.childCount; j++)
                currentGlasses.GetChild(j).GetComponent<MeshRenderer>().enabled = false;
        }
    }

	public void meow(){}
}
