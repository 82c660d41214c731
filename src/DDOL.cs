using UnityEngine;
using UnityEngine.SceneManagement;

//Options on how to get this script to a Game Object
//
//Select the Game Object in the unity editor, then open the inspector, click the add component button and go to the scripts folder and choose DDOL
//or Drag and drop from the scripts folder to the game object in the inspector window
//
public class DDOL : MonoBehaviour {
	//So here it is, the only lines of code for this script.
	//We start off with an Awake function and this allows the code written within the { }'s to be run as soon as possible,
	//when the scene this script is in loads.
	private void Awake() {
		// The object survives scene loads, so components on it, such as the card list found by the
		// name "_app", stay available in every later scene.
		DontDestroyOnLoad(gameObject);
	}
}
