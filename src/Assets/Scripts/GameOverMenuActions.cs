/*
 * Button handlers that load the main menu scene or restart the gameplay scene.
 */
using UnityEngine;

public class GameOverMenuActions : MonoBehaviour
{
	public void LoadHome()
	{
        Application.LoadLevel("Main");

    }
    public void Replay()
    {
        Application.LoadLevel("Pritavik3");
		

    }
}
