using UnityEngine;

/// <summary>
/// Switches between two child audio sources by muting one and unmuting the other. PlayerHealth
/// calls these on its drain ticks.
/// </summary>
public class DynamicMusicScript : MonoBehaviour {

    private AudioSource regularaudioSource;//for source which contains regular music
    private AudioSource lowHpaudioSource;//for source which contain panic music

	// Use this for initialization
	void Start ()
    {
        // call both audio sources of the game - lowHpaudioSource and regularaudioSource
        regularaudioSource = gameObject.transform.FindChild("RegularMusicSource").GetComponent<AudioSource>();//find regular music
        // Both children must exist under these exact names. A missing one leaves a null Transform,
        // and the GetComponent call throws.
        lowHpaudioSource = gameObject.transform.FindChild("PanicMusicSource").GetComponent<AudioSource>();//find panic music
      
	}
    //control the music used in the game - playRegularAudioClip() is for regular music, playlowhpAudioClip() is for panic music and it will switch to panic
    // music when health is low
    public void PlayRegularAudioClip()//play the basic music in the game
    {
        // Only mute is changed here. Neither source is started or stopped.
        regularaudioSource.mute = false;//start playing regular music
        lowHpaudioSource.mute = true;//stop playing panic music
    }

    public void PlaylowhpAudioClip()//play panic music in the game
    {
        regularaudioSource.mute = true;
        lowHpaudioSource.mute = false;
    }
    // Update is called once per frame
    void Update ()
    {

        // if the user presses the i or p key then panic or regular music is played
        if (Input.GetKeyDown("i"))
            PlaylowhpAudioClip();
        else if (Input.GetKeyDown("p"))
            PlayRegularAudioClip();

    }
}
