/*
 * Bobs this object by height along y, each leg lasting time seconds, in an endless eased iTween
 * ping-pong.
 */
using UnityEngine;

public class WaveScript : MonoBehaviour {

    public float height;
    public float time;

    void Start () {

        iTween.MoveBy(this.gameObject, iTween.Hash("y", height, "time", time, "looptype", "pingpong", "easetype", iTween.EaseType.easeInOutSine));
	}
	
	// Update is called once per frame
	void Update () {
	}
}
