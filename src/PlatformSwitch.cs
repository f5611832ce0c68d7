/*
 * Toggles sequencer slots 1 to 7 when this trigger is entered by a collider named cyl01 to cyl07.
 * It sends at most one toggle per contact.
 */
using UnityEngine;

public class PlatformSwitch : MonoBehaviour {

    GameObject seq;
    int collisionCount;

    void Start () {

        seq = GameObject.Find("Sequencer");         //find sequencer

        collisionCount = 0;
    }
	
	// Update is called once per frame
	void Update () {

	}

    void OnTriggerEnter(Collider other) {       //player collision

        // The count rises before the name is checked, so any entry, even by an unmatched name,
        // blocks further toggles until OnTriggerExit clears it.
        if(collisionCount > 0)
            return;

        collisionCount++;

        switch(other.name) {

            case "cyl01":
                seq.GetComponent<SequencerScript>().OnOff(1);
                break;

            case "cyl02":
                seq.GetComponent<SequencerScript>().OnOff(2);
                break;

            case "cyl03":
                seq.GetComponent<SequencerScript>().OnOff(3);
                break;

            case "cyl04":
                seq.GetComponent<SequencerScript>().OnOff(4);
                break;

            case "cyl05":
                seq.GetComponent<SequencerScript>().OnOff(5);
                break;

            case "cyl06":
                seq.GetComponent<SequencerScript>().OnOff(6);
                break;

            case "cyl07":
                seq.GetComponent<SequencerScript>().OnOff(7);
                break;

        }

    }

    void OnTriggerExit(Collider other) {       //player collision

        // Any exit resets the guard, so leaving and re-entering a platform toggles its slot again.
        collisionCount = 0;

    }

}
