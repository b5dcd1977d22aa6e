/*
 * Button handler that returns from the credits to the Main scene.
 */
using UnityEngine;

public class CreditsMenuActions : MonoBehaviour
{
	public void LoadHome()
	{
		Application.LoadLevel("Main");
	}
}
