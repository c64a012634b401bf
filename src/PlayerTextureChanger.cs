using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/* Class Name: PlayerTextureChanger.cs
 * Class Desc: The class handles the change of player texture in the menu
 *             
 * Class Prfx: NA
 * Parent    : NA
 */

public class PlayerTextureChanger : MonoBehaviour 
{
    // local variables
    private Material[] playerMaterials;

    public Material[] body_materials;
    public Material[] Frill_materials;

    private int index;
    private SkinnedMeshRenderer[] menu_player_renderer;
    
	void Start () 
    {
        // In the Gameplay scene this returns before finding MenuPlayer, so the renderers stay
        // unset and TextureChange must not be called there.
        if(SceneManager.GetActiveScene().name.Equals("Gameplay"))
            return;

        menu_player_renderer = GameObject.Find("MenuPlayer").GetComponentsInChildren<SkinnedMeshRenderer>();
        index = UserPrefs.currentPlayer;
        TextureChange(index);
    }

    public void TextureChange(int index)    // change the material of the player in the menu
    {
        // Renderer 0 takes the body skin and renderer 1 the frill, so index must be valid in both
        // arrays.
        menu_player_renderer[0].material = body_materials[index];
        menu_player_renderer[1].material = Frill_materials[index];
    }
}
