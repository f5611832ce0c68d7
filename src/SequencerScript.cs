using UnityEngine;

/// <summary>
/// Keeps per-slot state for sounds 1 to 7 in arrays of 11 with slot 0 unused; slot n plays through
/// the GameObject named sound0n.
/// </summary>
public class SequencerScript : MonoBehaviour {

    public bool isRunning;

    int activeCount;                //the current num of sounds active
    int seeder;

    int[] soundObject = new int [11];   //holds the gameobject
    int[] clip = new int [11];      //holds the sound clip
    float[] delay = new float [11];
    float[] playTimer = new float [11];

    bool[] isActive = new bool[11];     //lets us know if the object is active
    bool[] isSet = new bool[11];    //if the data has been set
    bool[] isSwitchedOn = new bool[11];     //if turned on in UI

    GameObject sound01;        //denotes the audio object
    GameObject sound02;
    GameObject sound03;
    GameObject sound04;
    GameObject sound05;
    GameObject sound06;
    GameObject sound07;

    GameObject gameLogic;           //for passing the seed on first play

    float waitTime;
    float timer;

    bool randCheck;     //running random check
    int randCount;      //counts the check loops

    void Start () {

        sound01 = GameObject.Find("sound01");
        sound02 = GameObject.Find("sound02");
        sound03 = GameObject.Find("sound03");
        sound04 = GameObject.Find("sound04");
        sound05 = GameObject.Find("sound05");
        sound06 = GameObject.Find("sound06");
        sound07 = GameObject.Find("sound07");

        gameLogic = GameObject.Find("GameLogic");


        // Slots 1 to 10 start active and unset, so each sound picks its clip on its first toggle.
        for (int i = 1; i < 11; i++) {

            soundObject[i] = i;

            clip[i] = 0;
            delay[i] = 0.0f;
            playTimer[i] = 0.0f;

            isActive[i] = true;
            isSet[i] = false;

            isSwitchedOn[i] = false;

        }

        // Only slots 1 to 7 are ever played, because SendCommands stops at activeCount.
        activeCount = 7;
        SetActive(activeCount);

        waitTime = 0.01f;
        randCheck = false;
        randCount = 0;

        isRunning = true;       //start runnning the Sequencer

    }
	
	// Update is called once per frame
	void Update () {

        if(Input.GetKeyDown(KeyCode.Alpha1)) {      //is just for keyboard emulation

            OnOff(1);
        }

        if(Input.GetKeyDown(KeyCode.Alpha2)) {      //is just for keyboard emulation

            OnOff(2);
        }

        if(Input.GetKeyDown(KeyCode.Alpha3)) {      //is just for keyboard emulation

            OnOff(3);
        }

        if(Input.GetKeyDown(KeyCode.Alpha4)) {      //is just for keyboard emulation

            OnOff(4);
        }

        if(Input.GetKeyDown(KeyCode.Alpha5)) {      //is just for keyboard emulation

            OnOff(5);
        }

        if(Input.GetKeyDown(KeyCode.Alpha6)) {      //is just for keyboard emulation

            OnOff(6);
        }

        if(Input.GetKeyDown(KeyCode.Alpha7)) {      //is just for keyboard emulation

            OnOff(7);
        }

        if(randCheck) {
            CheckRandom();
        }

        SendCommands();
    }

    /// <summary>
    /// num must be 0 to 10 or the arrays throw. The first call picks the clip even when the call
    /// turns the sound off.
    /// </summary>
    public void OnOff (int num) {     //set if this object is on or not

        if(!isActive[num])      //if this item is not active then return
            return;

        if(!isSet[num]) {       //if not been set before

            SetSound(num);
        }

        if(isSwitchedOn[num]) {     //switches the sound playing on/off

            isSwitchedOn[num] = false;
        }

        else {

            isSwitchedOn[num] = true;
        }

    }

    void SendCommands() {     //sends commands to our sound objects

        // Each switched-on slot counts its own timer and replays its clip once the delay is
        // passed, then restarts the count. A slot switched off keeps its partial timer for when it
        // is turned back on.
        for(int n = 1; n < activeCount + 1; n++) {

            if(isSwitchedOn[n]) {

                playTimer[n] += Time.deltaTime;

                if(playTimer[n] > delay[n]) {       //if passed the delay

                    switch(soundObject[n]) {    //calls the required sound player to play the required clip

                        case 1:
                            sound01.GetComponent<AudioPlayer>().PlaySound(clip[n]);
                            break;

                        case 2:
                            sound02.GetComponent<AudioPlayer>().PlaySound(clip[n]);
                            break;

                        case 3:
                            sound03.GetComponent<AudioPlayer>().PlaySound(clip[n]);
                            break;

                        case 4:
                            sound04.GetComponent<AudioPlayer>().PlaySound(clip[n]);
                            break;

                        case 5:
                            sound05.GetComponent<AudioPlayer>().PlaySound(clip[n]);
                            break;

                        case 6:
                            sound06.GetComponent<AudioPlayer>().PlaySound(clip[n]);
                            break;

                        case 7:
                            sound07.GetComponent<AudioPlayer>().PlaySound(clip[n]);
                            break;

                    }

                    playTimer[n] = 0.0f;       //reset playtimer

                }

            }

        }

    }

    void SetActive(int num) {      //set active equal to input num

        for (int a = 1; a < num+1; a++) {

            isActive[a] = true;
        }
    }

    /// <summary>
    /// Clip choice depends only on seed plus slot number, so the same seed and slot always give the
    /// same clip. Example: seed 12345, slot 3 seeds with 12348.
    /// </summary>
    void SetSound(int num) {           //in: sounds object number
                                        //return: sound data it holds
        seeder = gameLogic.GetComponent<GameLogicScript>().userSeed;        //obtain seed
        seeder += num;          //offset by the object number for uniqueness
        Random.InitState(seeder);   //initial random num

        // The range is 1 to 25, one for each AudioPlayer clip.
        int rNum = Random.Range(1, 26);
        clip[num] = rNum;
        delay[num] = 5.0f;      //setting delay between playing clip

        isSet[num] = true;

        Debug.Log("rc:" + rNum);
    }

    /// <summary>
    /// Toggles slot 1 once per waitTime, stopping after 1000 toggles.
    /// </summary>
    void CheckRandom() {            //an 'every 100 x' type of thing
                                    //loops 1000 times, fast

        timer += Time.deltaTime;

        if(timer > waitTime) {

            OnOff(1);
            timer = 0.0f;
            randCount ++;       //count the loops

            if(randCount >= 1000) {     //if doing the test this many loops

                randCheck = false;      //stopping
            }

        }

    }
    
}
