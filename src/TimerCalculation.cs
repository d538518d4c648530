/*
 * Runs a frame-based countdown and shows game-over messages. Update adds one to seconds each frame
 * while counting is allowed, and every 40 frames takes one from mints, which Start sets to 100. At
 * 0, timerFlag becomes 1 and the count stops. Other scripts use the static timeCalculationAgent,
 * set gameOverBcozOf and call GameOver to show the popup with the time or fuel message.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class TimerCalculation : MonoBehaviour {

    public int seconds;
    public int mints;

    public int timerFlag;
    public Text timerLable;
    public Text passengerCountLeble;
    public Text collectCash;
    public Text noFuel;
    public Text OutOfTime;
    public Button allowPassenger;
    public Button pauseButton;
    public int controlTimeFg;
    public Vector3 targetPosition;
    public GameObject GameOverPopUp;
    public RawImage timmerBg;
    public RawImage PassengerBg;
    public RawImage cashBg;
    public RawImage petrolBg;
    public Image speedMeterBg;
    public Image khm;
    public Image rpm;
    public RawImage notEnoughMoney;
    public int shakeButton;

    private Vector3 originalScale;
    private Vector3 buttonlocalScale;
    private Vector3 buttonScaleTo;

    public static TimerCalculation timeCalculationAgent;
    /// <summary>
    /// Any nonzero value halts the seconds count while leaving mints as it is.
    /// </summary>
    public int controlSecond;
    public int totalCashf;
    public int gameOverBcozOf;
    public int prevEarncash;

   void Start ()
    {
        prevEarncash = PlayerPrefs.GetInt("Cash");
        totalCashf = prevEarncash;
        collectCash.text = totalCashf.ToString();
        notEnoughMoney.gameObject.SetActive(false);
        originalScale = new Vector3(1,2,1);
        buttonlocalScale = new Vector3(1,1,1);
        buttonScaleTo = new Vector3(1.2f,1.2f,1.2f);
        noFuel.gameObject.SetActive(false);
        OutOfTime.gameObject.SetActive(false);
        allowPassenger.gameObject.SetActive(false);
        timeCalculationAgent = this;
        mints = 100;
        timerFlag = 0;
        controlTimeFg = 0;
        controlSecond = 0;
    }
	

	void Update ()
    {
        if(Input.GetButtonDown("Jump"))
        {
            Application.LoadLevel(Application.loadedLevelName);
        }
        // Counts frames rather than real time, so the pace follows the frame rate: at 60 frames
        // per second one step of mints takes about two thirds of a second, and 100 steps take
        // about 67 seconds.
        if(timerFlag == 0 && controlSecond == 0)
        {
            seconds += 1;
        }
		if(seconds >= 40 && timerFlag == 0)
        {
            seconds = 0;
            mints -= 1;
        }
        if(mints == 0)
        {
            timerFlag = 1;
            mints = 0;
        }
        // Only the label is clamped to 0; totalCashf keeps its negative value.
        if(totalCashf < 0)
        {
            collectCash.text = "0";
        }
    }

    /// <summary>
    /// A value of 1 means time ran out and 2 means no fuel; any other value shows nothing.
    /// </summary>
    public void GameOver()
    {
        if (gameOverBcozOf == 1)
        {
            GameOverPopUp.SetActive(true);
            GameOverBcozTimeFnish();
        }
        if (gameOverBcozOf == 2)
        {
            GameOverPopUp.SetActive(true);
            GameOverBcozNoPetrol();
        }
    }
    public void GametimeOut()
    {  
    }
    
    private void GameOverBcozNoPetrol()
    {
        noFuel.gameObject.SetActive(true);
    }

    private void GameOverBcozTimeFnish()
    {
        OutOfTime.gameObject.SetActive(true);
    }
}
