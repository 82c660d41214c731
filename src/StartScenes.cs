using UnityEngine;
using UnityEngine.SceneManagement;

//Options on how to get this script to a Game Object
//
//Select the Game Object in the unity editor, then open the inspector, click the add component button and go to the scripts folder and choose StartScenes
//or Drag and drop from the scripts folder to the game object in the inspector window
//
public class StartScenes : MonoBehaviour {
	// What kind of data is within this script?
	//		Answer: we have a public string, which can hold a "string" of letters. Within the unity editor, if you go to the Game Object that this script is on, you can see a space next to "Starting Scene"; put the scene you wish to start at there
	public string startingScene;


	/// <summary>
	/// Loading happens in Start, after every Awake in the scene has run, so objects marked to
	/// persist are already set before the scene changes.
	/// </summary>
	private void Start() {
		//goes to the scene that matches whatever you typed in the text box seen in the unity editor
		SceneManager.LoadScene(startingScene);
	}
}
