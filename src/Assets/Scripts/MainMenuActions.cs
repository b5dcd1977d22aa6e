/*
 * Main menu button handlers that start the gameplay scene, open the credits scene or quit.
 */
using UnityEngine;

public class MainMenuActions : MonoBehaviour {

	public void LoadGameplay ()
	{
        Application.LoadLevel("Pritavik3");
	}
	
	public void LoadCredits ()
	{
        Application.LoadLevel("Credits");

    }
	public void Quit ()
	{
        Application.Quit();
	}
}
