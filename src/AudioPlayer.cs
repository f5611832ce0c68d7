/*
 * Plays one of 25 clips through the AudioSource on the same GameObject, picked by a 1-based id.
 * The sequencer calls PlaySound on each sound object whenever a slot's delay runs out, and
 * StopPlaying halts whatever is playing. The source is fetched once in Start, so both public
 * methods rely on Start having run first.
 */
using UnityEngine;

public class AudioPlayer : MonoBehaviour {

    /// <summary>
    /// Cached in Start from this GameObject. If the object has no AudioSource component,
    /// GetComponent returns null and the play and stop calls fail.
    /// </summary>
    AudioSource audioSource;

    /// <summary>
    /// Clips are assigned in the Inspector. snd01 answers to id 1, and so on up to snd25 for id 25.
    /// </summary>
    public AudioClip snd01;
    public AudioClip snd02;
    public AudioClip snd03;
    public AudioClip snd04;
    public AudioClip snd05;
    public AudioClip snd06;
    public AudioClip snd07;
    public AudioClip snd08;
    public AudioClip snd09;
    public AudioClip snd10;
    public AudioClip snd11;
    public AudioClip snd12;
    public AudioClip snd13;
    public AudioClip snd14;
    public AudioClip snd15;
    public AudioClip snd16;
    public AudioClip snd17;
    public AudioClip snd18;
    public AudioClip snd19;
    public AudioClip snd20;
    public AudioClip snd21;
    public AudioClip snd22;
    public AudioClip snd23;
    public AudioClip snd24;
    public AudioClip snd25;

    void Start () {

        audioSource = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void PlaySound(int id) {

		// Only ids 1 to 25 change the clip. Any other id leaves the previously assigned clip in
		// place, so Play below replays it.
		switch(id)
		{
			case 1:
                audioSource.clip = snd01;
				break;

			case 2:
                audioSource.clip = snd02;
				break;

			case 3:
                audioSource.clip = snd03;
				break;

			case 4:
                audioSource.clip = snd04;
				break;

			case 5:
                audioSource.clip = snd05;
				break;

			case 6:
                audioSource.clip = snd06;
				break;

			case 7:
                audioSource.clip = snd07;
				break;

			case 8:
                audioSource.clip = snd08;
				break;

			case 9:
                audioSource.clip = snd09;
				break;

			case 10:
                audioSource.clip = snd10;
				break;

			case 11:
                audioSource.clip = snd11;
				break;

			case 12:
                audioSource.clip = snd12;
				break;

			case 13:
                audioSource.clip = snd13;
				break;

			case 14:
                audioSource.clip = snd14;
				break;

			case 15:
                audioSource.clip = snd15;
				break;

			case 16:
                audioSource.clip = snd16;
				break;

			case 17:
                audioSource.clip = snd17;
				break;

			case 18:
                audioSource.clip = snd18;
				break;

			case 19:
                audioSource.clip = snd19;
				break;

			case 20:
                audioSource.clip = snd20;
				break;

			case 21:
                audioSource.clip = snd21;
				break;

			case 22:
                audioSource.clip = snd22;
				break;

			case 23:
                audioSource.clip = snd23;
				break;

			case 24:
                audioSource.clip = snd24;
				break;

			case 25:
                audioSource.clip = snd25;
				break;

		}

        // Play restarts the assigned clip from its beginning even while it is already playing, so
        // each call retriggers the sound.
        audioSource.Play();
    }

    public void StopPlaying() {

        audioSource.Stop();
    }
}
