/*
 * Shows the cat's outfit when the object starts by passing the current player ID to the base-class
 * helpers, which look up pieces inside the hat, glasses and hair containers. On an object named
 * "MainMenuMermaid", each piece is shown only when the matching unlocked flag, indexed by the
 * player ID, is set. On any other object, every piece is shown without that check. hideHat and
 * hideGlasses return early on -1, the value resetOutfit stores for an empty slot.
 */
using UnityEngine;

public class CuteCatOutfitController : OutfitManager {

    public Transform hatContainer, glassesContainer, hairContainer;
    Transform rearLeftShoeContainer, rearRightShoeContainer, frontLeftShoeContainer, frontRightShoeContainer;


    void Start()
    {
		showOutfitOnStart();
    }


    public void showOutfitOnStart()
    {
        if (name == ("MainMenuMermaid"))
        {
            if (UserPrefs.catData[UserPrefs.playerID].unlockedHats[UserPrefs.playerID])
            {
                showHat(UserPrefs.playerID);
            }
        }
        else
        {
            showHat(UserPrefs.playerID);
        }
		if (name == ("MainMenuMermaid"))
        {
            if (UserPrefs.catData[UserPrefs.playerID].unlockedGlasses[UserPrefs.playerID])
            {
                showGlasses(UserPrefs.playerID);
            }
        }
        else
        {
            showGlasses(UserPrefs.playerID);
        }
		// The hair step is gated by the unlockedShoes flag, which matches setHair in the base
		// class also reading currShoes.
		if (name == ("MainMenuMermaid"))
        {
            if (UserPrefs.catData[UserPrefs.playerID].unlockedShoes[UserPrefs.playerID])
            {
                showHair(UserPrefs.playerID);
            }
        }
        else
        {
            showHair(UserPrefs.playerID);
        }
    }

    /// <summary>
    /// Uses the base overload to hide every hat and glasses mesh and reset the hair for the given
    /// player.
    /// </summary>
    public void hideOutfit(int index)
    {
        hideOutfit(index, hatContainer, glassesContainer, hairContainer);
    }

    public void showHat(int index)
    {
        setHat(hatContainer, index);
    }

    /// <summary>
    /// Returning on -1 keeps resetHat from indexing hatArray with a negative value.
    /// </summary>
    public void hideHat(int preHat)
    {
        if (preHat == -1)
        {
            return;
        }
        resetHat(hatContainer, preHat);
    }

    public void showHair(int index)
    {
        setHair(hairContainer, index);
    }

    public void showGlasses(int index)
    {
        setGlasses(glassesContainer, index);
    }

    public void hideGlasses(int preGlasses)
    {
        // Same -1 guard as hideHat, so resetGlasses never indexes glassesArray with -1.
        if (preGlasses == -1)
        {
            return;
        }
        resetGlasses(glassesContainer, preGlasses);
    }


    public void showShoes()
    {
    }

    public void hideShoes()
    {
    }


}
