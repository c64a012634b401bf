using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On click handler script.
/// This script will handle all the button functions.
/// </summary>
public class OnClickHandlerScript : MonoBehaviour {

	/// <summary>
	/// This single listener instance serves every click on the handler.
	/// </summary>
	SubMenusListener sml = new SubMenusListener();

	public void OnClick(GameObject obj)
	{
		sml.myOnClick(obj);
	}


}
