/*
 * Runs a small state machine. At start it turns off the first-person controller, shows the cursor
 * and waits in state 1010. When the UI stores a seed and sets 1020, it derives materials for four
 * walls, the ceiling and seven platforms from that seed, then moves to 1030. When the UI later
 * sets 1040, player control is enabled and the cursor is hidden. Material choice depends only on
 * the seed, so entering the same seed reproduces the same room.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class GameLogicScript : MonoBehaviour {

    /// <summary>
    /// State code read every frame by MainLoop. It is written here and by the UI script, which sets
    /// 1020 and then 1040.
    /// </summary>
    public int gameState;
    public int userSeed;

    GameObject wall01;
    GameObject wall02;
    GameObject wall03;
    GameObject wall04;

    GameObject ceiling;

    GameObject platform01;
    GameObject platform02;
    GameObject platform03;
    GameObject platform04;
    GameObject platform05;
    GameObject platform06;
    GameObject platform07;

    GameObject fpsc;

    /// <summary>
    /// Holds each chosen material index at positions 1 to 12, in the order walls, ceiling,
    /// platforms.
    /// </summary>
    int [] randBank = new int[20];

    void Start() {

        // These objects are found by name, so they must exist and be active when Start runs, or
        // the later GetComponent calls hit null.
        wall01 = GameObject.Find("wall01");
        wall02 = GameObject.Find("wall02");
        wall03 = GameObject.Find("wall03");
        wall04 = GameObject.Find("wall04");

        ceiling = GameObject.Find("wall05ceiling");

        platform01 = GameObject.Find("cyl01");
        platform02 = GameObject.Find("cyl02");
        platform03 = GameObject.Find("cyl03");
        platform04 = GameObject.Find("cyl04");
        platform05 = GameObject.Find("cyl05");
        platform06 = GameObject.Find("cyl06");
        platform07 = GameObject.Find("cyl07");

        fpsc = GameObject.Find("FPSController");
        // Movement and mouse look stay off, with the cursor shown, until MainLoop reaches state
        // 1040.
        fpsc.GetComponent<FirstPersonController>().enabled = false;
        Cursor.visible = true;

        gameState = 1010;
    }

    // Update is called once per frame
    void Update() {

        if (Input.GetKeyDown(KeyCode.X)) {
            DebugInfo();
        }

        MainLoop();
    }

    public void SetRandomNumbers(int chosenSeed) {      //set materials

        int rNum;
        int seed = chosenSeed;

        // Each object reseeds the global generator from a running seed, so every pick depends on
        // the seed and on all earlier picks. For example, seed 12345 starts at 12346; if that draw
        // gives 7, the next seed is 12346 + 7 + 111 = 12464.
        seed++;     //wall01 seeder ----------------------------------------
        Random.InitState(seed);     //set the random seed
        // Integer Range excludes its upper bound, so walls get 0 to 38 and each wall's
        // ChangeMaterial bank needs at least 39 materials.
        rNum = Random.Range(0, 39);     //get random num 0-38
        randBank[1] = rNum;        //set in randArray correct number
        wall01.GetComponent<ChangeMaterial>().SetMaterial(rNum);    //calls the method for materials
        seed += rNum + 111;     //update seed

        Random.InitState(seed);     //wall 02
        rNum = Random.Range(0, 39);
        randBank[2] = rNum;
        wall02.GetComponent<ChangeMaterial>().SetMaterial(rNum);
        seed += rNum + 111;

        Random.InitState(seed);
        rNum = Random.Range(0, 39);
        randBank[3] = rNum;
        wall03.GetComponent<ChangeMaterial>().SetMaterial(rNum);
        seed += rNum + 111;

        Random.InitState(seed);
        rNum = Random.Range(0, 39);
        randBank[4] = rNum;
        wall04.GetComponent<ChangeMaterial>().SetMaterial(rNum);
        seed += rNum + 111;

        Random.InitState(seed);
        // The ceiling and platforms draw 0 to 18, so their material banks need at least 19
        // entries.
        rNum = Random.Range(0, 19);
        randBank[5] = rNum;
        ceiling.GetComponent<ChangeMaterial>().SetMaterial(rNum);
        seed += rNum + 111;

        Random.InitState(seed);
        rNum = Random.Range(0, 19);
        randBank[6] = rNum;
        platform01.GetComponent<ChangeMaterial>().SetMaterial(rNum);
        seed += rNum + 111;

        Random.InitState(seed);
        rNum = Random.Range(0, 19);
        randBank[7] = rNum;
        platform02.GetComponent<ChangeMaterial>().SetMaterial(rNum);
        seed += rNum + 111;

        Random.InitState(seed);
        rNum = Random.Range(0, 19);
        randBank[8] = rNum;
        platform03.GetComponent<ChangeMaterial>().SetMaterial(rNum);
        seed += rNum + 111;

        Random.InitState(seed);
        rNum = Random.Range(0, 19);
        randBank[9] = rNum;
        platform04.GetComponent<ChangeMaterial>().SetMaterial(rNum);
        seed += rNum + 111;

        Random.InitState(seed);
        rNum = Random.Range(0, 19);
        randBank[10] = rNum;
        platform05.GetComponent<ChangeMaterial>().SetMaterial(rNum);
        seed += rNum + 111;

        Random.InitState(seed);
        rNum = Random.Range(0, 19);
        randBank[11] = rNum;
        platform06.GetComponent<ChangeMaterial>().SetMaterial(rNum);
        seed += rNum + 111;

        Random.InitState(seed);
        rNum = Random.Range(0, 19);
        randBank[12] = rNum;
        // The last pick does not advance the seed because no draw follows it.
        platform07.GetComponent<ChangeMaterial>().SetMaterial(rNum);

    }

    void DebugInfo() {

        Debug.Log("Walls: " + randBank[1] + "," + randBank[2] + "," + randBank[3] + "," + randBank[4]);

    }

    void MainLoop() {

        // 1030 has no case, so after one material pass the loop idles until the UI sets 1040. From
        // then on, 1040 re-applies the controller and cursor settings every frame.
        switch(gameState) {

            case 1010: {

                break;
            }

            case 1020: {

                SetRandomNumbers(userSeed);
                gameState = 1030;
                break;
            }

            case 1040: {

                fpsc.GetComponent<FirstPersonController>().enabled = true;
                Cursor.visible = false;

                break;
            }

        }

    }
}
