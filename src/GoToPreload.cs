using UnityEngine;
using UnityEngine.SceneManagement;

//Options on how to get this script to a Game Object
//
//Select the Game Object in the unity editor, then open the inspector, click the add component button and go to the scripts folder and choose GoToPreload
//or Drag and drop from the scripts folder to the game object in the inspector window
//
public class GoToPreload :MonoBehaviour{
	private void Awake() {
		//"if there is not an object named "_app" in the hierarchy"
		if(GameObject.Find("_app") == null ){
			// Scenes opened directly in the editor lack the persistent objects, so this reroutes
			// through the preload scene that creates them.
			SceneManager.LoadScene("_Preload");
		}
	}
}
