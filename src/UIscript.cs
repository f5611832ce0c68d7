/*
 * Collects a five-digit seed from on-screen digit buttons and shows each digit's sprite in one of
 * five slots. The fifth press hands the number to GameLogic as userSeed and sets state 1020. Two
 * seconds later this UI object destroys itself and sets state 1040, handing control to the player.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIscript : MonoBehaviour {

    int digitCount;
    int userNum;

    public Image [] img;
    public Sprite [] spr;

    Color32 white;

    GameObject img01;
    GameObject img02;
    GameObject img03;
    GameObject img04;
    GameObject img05;

    float waitTime;
    float timer;

    bool dataPassed;

    GameObject gameLogic;

    void Start() {

        digitCount = 0;
        userNum = 0;

        img01 = GameObject.Find("img01");
        img02 = GameObject.Find("img02");
        img03 = GameObject.Find("img03");
        img04 = GameObject.Find("img04");
        img05 = GameObject.Find("img05");

        white = new Color32(255, 255, 255, 255);

        waitTime = 2.0f;

        gameLogic = GameObject.Find("GameLogic");
    }

    // Update is called once per frame
    void Update() {

        if(dataPassed) {

            timer += Time.deltaTime;

            if(timer > waitTime) {

                // Destroy takes effect after the current frame, so the state change below still
                // runs.
                Destroy(this.gameObject);
                gameLogic.GetComponent<GameLogicScript>().gameState = 1040;
            }
        }

    }

    /// <summary>
    /// Digits fill places from the left: pressing 4, 0, 7, 1, 9 gives 40000 + 0 + 700 + 10 + 9 =
    /// 40719. num also indexes spr, so spr needs a sprite for every digit value sent.
    /// </summary>
    public void ButtonClick(int num) {

        digitCount ++;

        // The count rises before this check, so presses after the fifth return early and cannot
        // resend the seed.
        if(digitCount >= 6)     //never more than 6 digits
            return;

        switch(digitCount) {        //adds  digit and changes picture along with it

            case 1:
                userNum += num * 10000;
                img01.GetComponent<Image>().sprite = spr[num];
                img01.GetComponent<Image>().color = white;
                break;

            case 2:
                userNum += num * 1000;
                img02.GetComponent<Image>().sprite = spr[num];
                img02.GetComponent<Image>().color = white;
                break;

            case 3:
                userNum += num * 100;
                img03.GetComponent<Image>().sprite = spr[num];
                img03.GetComponent<Image>().color = white;
                break;

            case 4:
                userNum += num * 10;
                img04.GetComponent<Image>().sprite = spr[num];
                img04.GetComponent<Image>().color = white;
                break;

            case 5:
                userNum += num;
                img05.GetComponent<Image>().sprite = spr[num];
                img05.GetComponent<Image>().color = white;
                break;

        }

        if(digitCount >= 5) {       //start the game
            
            Debug.Log(userNum);

            timer = 0.0f;      //pass UserNum to the game    
            gameLogic.GetComponent<GameLogicScript>().userSeed = userNum;
            gameLogic.GetComponent<GameLogicScript>().gameState = 1020;

            dataPassed = true;

        }

    }
}
