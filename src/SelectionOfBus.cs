#pragma warning disable 618

using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SelectionOfBus : MonoBehaviour {

    public GameObject SpecificationObj;
    /// <summary>
    /// Indexed by CurrentBus in InstantiateBus, so it needs an entry for every index of busArray,
    /// in the same order; busPriceImages below has the same requirement.
    /// </summary>
    public Texture[] SpecificationImg;
    public Texture[] busPriceImages;
    public RawImage costOfBus;
    public GameObject[] busArray;
    public GameObject BusSpawnPoint;
    /// <summary>
    /// The spawned copy of the current bus; NextBus and PreviosBus destroy it before spawning the
    /// next one, so only one bus stands at the spawn point.
    /// </summary>
    public GameObject InstantiatedBus;
    /// <summary>
    /// Index into busArray, SpecificationImg and busPriceImages; 0 is the free bus, and 1 to 3 are
    /// the ones with purchase flags.
    /// </summary>
    public int CurrentBus;
    public RawImage busAmountSprite;
    public RawImage loadingScene;
    public Image lockScreen;
    public Button nextBtn;
    public Button prevBtn;
    public Button playingButton;
    public Button buttonForPurches;
    private Vector3 busPosition1;
    private Vector3 busPosition2;
    private int disabPrevBtn;
    private int disbNextBtn;
    private int fg1;
    private int fg2;
    private int fg3;
    public int cash;
    public Text presentCash;
    /// <summary>
    /// Set in Start to the live instance so other scripts can reach it statically; it stays null
    /// until this Start has run.
    /// </summary>
    public static SelectionOfBus agent;
    public Text busPrice;
    void Start()
    {
        // InstantiateBus runs before CurrentBus is set to 0 a few lines down, so the first bus and
        // textures come from whatever value CurrentBus holds at this point.
        InstantiateBus();
        buttonForPurches.interactable = false;
        buttonForPurches.GetComponent<RawImage>().raycastTarget = false;
        lockScreen.gameObject.SetActive(false);
        busAmountSprite.gameObject.SetActive(false);
       
        // PlayerPrefs.GetInt returns 0 for a missing key, so on a first run, as with any balance
        // under 10000, the balance is raised to 10000 before being read into cash.
        if (PlayerPrefs.GetInt ("Cash")< 10000) {
         PlayerPrefs.SetInt ("Cash", 10000);
        }
        cash = PlayerPrefs.GetInt("Cash");
        presentCash.text =""+cash;
        agent = this;
        loadingScene.gameObject.SetActive(false);
        CurrentBus = 0;
        disabPrevBtn = 0;
        disbNextBtn = 0;
        busPosition1 = new Vector3(20f, -5f, -10f);
        busPosition2 = new Vector3(20f, -3.2f, -10f);


    }

	/// <summary>
	/// Refreshes the price label every frame from CurrentBus: 1 shows 300, 2 shows 400, and 0, 3 or
	/// any other index falls to the else branch and shows 500.
	/// </summary>
	void Update () {
        if (CurrentBus == 1)
        {
            busPrice.text = "300";
        }
        else if (CurrentBus == 2)
        {
            busPrice.text = "400";
        }
        else
        {
            busPrice.text = "500";
        }
    }
    /// <summary>
    /// Shows the loading overlay, stores the chosen index under SelectedBus for the next scene to
    /// read, then loads build index 3.
    /// </summary>
    public void play () {
        loadingScene.gameObject.SetActive(true);
        PlayerPrefs.SetInt("SelectedBus", CurrentBus);
        Application.LoadLevel ( 3 );
    }

    /// <summary>
    /// Buys the current bus only if its flag is still 0: it hides the lock, enables play, writes
    /// the flag as 1, subtracts the price (1000, 5000 or 10000 for buses 1, 2 and 3), saves Cash
    /// and disables the purchase button. No balance check is made here; whether the purchase button
    /// can be pressed is decided by the cash comparison in ActiveLockScreen. For example, with
    /// 10000 cash, buying bus 2 leaves 5000. Bus 0 or an owned bus changes nothing.
    /// </summary>
    public void Buying()
    {
        if (CurrentBus == 1)
        {
            if (PlayerPrefs.GetInt("flag1") ==0)
            {
                lockScreen.gameObject.SetActive(false);
                busAmountSprite.gameObject.SetActive(false);
                playingButton.interactable = true;
                playingButton.GetComponent<RawImage>().raycastTarget = true;
                fg1 = 1;
                PlayerPrefs.SetInt("flag1",fg1);
                cash = cash - 1000;
                PlayerPrefs.SetInt("Cash", cash);
                presentCash.text = "" + cash;
                buttonForPurches.interactable = false;
                buttonForPurches.GetComponent<RawImage>().raycastTarget = false;
            }
        }
        if (CurrentBus == 2)
        {
            if (PlayerPrefs.GetInt("flag2") == 0)
            {
                lockScreen.gameObject.SetActive(false);
                busAmountSprite.gameObject.SetActive(false);
                playingButton.interactable = true;
                playingButton.GetComponent<RawImage>().raycastTarget = true;
                fg2 = 1;
                PlayerPrefs.SetInt("flag2", fg2);
                cash = cash - 5000;
                PlayerPrefs.SetInt("Cash",cash);
                presentCash.text = "" + cash;
                buttonForPurches.interactable = false;
                buttonForPurches.GetComponent<RawImage>().raycastTarget = false;
            }
        }
        if (CurrentBus == 3)
        {
            if (PlayerPrefs.GetInt("flag3") == 0)
            {
                lockScreen.gameObject.SetActive(false);
                busAmountSprite.gameObject.SetActive(false);
                playingButton.interactable = true;
                playingButton.GetComponent<RawImage>().raycastTarget = true;
                fg3 = 1;
                PlayerPrefs.SetInt("flag3", fg3);
                cash  = cash - 10000;
                
                PlayerPrefs.SetInt("Cash", cash);
                presentCash.text = "" + cash;
                buttonForPurches.interactable = false;
                buttonForPurches.GetComponent<RawImage>().raycastTarget = false;
            }
        }
       
    }

    /// <summary>
    /// Brings the overlay and buttons in line with the current bus. Bus 0 is always unlocked and
    /// playable. For buses 1 to 3, a flag of 0 shows the lock and price sprite and disables play,
    /// and a flag of 1 does the reverse. Any other stored value leaves them as they were. The
    /// purchase button is then enabled only when cash reaches that bus's price, checked without
    /// looking at the flag; pressing it on an owned bus does nothing because Buying requires the
    /// flag to be 0.
    /// </summary>
    public void ActiveLockScreen()
    {

        if (CurrentBus == 0)
        {
                lockScreen.gameObject.SetActive(false);
                busAmountSprite.gameObject.SetActive(false);
                playingButton.interactable = true;
                playingButton.GetComponent<RawImage>().raycastTarget = true;
        }
        else if (CurrentBus == 1)
        {
            if (PlayerPrefs.GetInt("flag1") == 0)
            {
                lockScreen.gameObject.SetActive(true);
                busAmountSprite.gameObject.SetActive(true);
                playingButton.interactable = false;
                playingButton.GetComponent<RawImage>().raycastTarget = false;
             
            }
            else if (PlayerPrefs.GetInt("flag1") == 1)
            {
                playingButton.interactable = true;
                playingButton.GetComponent<RawImage>().raycastTarget = true;
                lockScreen.gameObject.SetActive(false);
                busAmountSprite.gameObject.SetActive(false);
            }
            // For example, with 5000 cash, bus 1 (price 1000) gets an active purchase button while
            // bus 3 (price 10000) does not.
            if (cash >= 1000)
            {
                buttonForPurches.interactable = true;
                buttonForPurches.GetComponent<RawImage>().raycastTarget = true;
            }
            else {
                buttonForPurches.interactable = false;
                buttonForPurches.GetComponent<RawImage>().raycastTarget = false;
            }
            
        }
        else if (CurrentBus == 2)
        {
            if (PlayerPrefs.GetInt("flag2") == 0)
            {
                lockScreen.gameObject.SetActive(true);
                busAmountSprite.gameObject.SetActive(true);
                playingButton.interactable = false;
                playingButton.GetComponent<RawImage>().raycastTarget = false;
              
            }
            else if (PlayerPrefs.GetInt("flag2") == 1)
            {
                playingButton.interactable = true;
                playingButton.GetComponent<RawImage>().raycastTarget = true;
                lockScreen.gameObject.SetActive(false);
                busAmountSprite.gameObject.SetActive(false);
            }
            if (cash >= 5000)
            {
                buttonForPurches.interactable = true;
                buttonForPurches.GetComponent<RawImage>().raycastTarget = true;
            }
            else
            {
                buttonForPurches.interactable = false;
                buttonForPurches.GetComponent<RawImage>().raycastTarget = false;
            }
        }
        else if (CurrentBus == 3)
        {
            if (PlayerPrefs.GetInt("flag3") == 0)
            {
                lockScreen.gameObject.SetActive(true);
                busAmountSprite.gameObject.SetActive(true);
                playingButton.interactable = false;
                playingButton.GetComponent<RawImage>().raycastTarget = false;
             
            }
            else if (PlayerPrefs.GetInt("flag3") == 1)
            {
                playingButton.interactable = true;
                playingButton.GetComponent<RawImage>().raycastTarget = true;
                lockScreen.gameObject.SetActive(false);
                busAmountSprite.gameObject.SetActive(false);
            }
            if (cash >= 10000)
            {
                buttonForPurches.interactable = true;
                buttonForPurches.GetComponent<RawImage>().raycastTarget = true;
            }
            else
            {
                buttonForPurches.interactable = false;
                buttonForPurches.GetComponent<RawImage>().raycastTarget = false;
            }
        }
    }


    /// <summary>
    /// Advances CurrentBus, wrapping past the last prefab back to 0; with four prefabs, 3 becomes
    /// 0. It respawns the bus and turns the purchase button off for bus 0 or an owned bus, but does
    /// not change the lock overlay or play button, which ActiveLockScreen sets.
    /// </summary>
    public void NextBus()

    {
        CurrentBus = CurrentBus + 1;
        if (CurrentBus > busArray.Length - 1)
        {
            CurrentBus = 0;
        }
        // The old bus is destroyed before InstantiateBus replaces the reference, otherwise the
        // previous instance would stay in the scene with nothing pointing to it.
        Destroy(InstantiatedBus.gameObject);
        InstantiateBus();
        if (CurrentBus == 0)
        {
            buttonForPurches.interactable = false;
            buttonForPurches.GetComponent<RawImage>().raycastTarget = false;
        }
        if (PlayerPrefs.GetInt ("flag1") == 1)
        {
            if (CurrentBus == 1)
            {
                buttonForPurches.interactable = false;
                buttonForPurches.GetComponent<RawImage>().raycastTarget = false;
            }
        }
        if (PlayerPrefs.GetInt("flag2") == 1)
        {
            if (CurrentBus == 2)
            {
                buttonForPurches.interactable = false;
                buttonForPurches.GetComponent<RawImage>().raycastTarget = false;
            }
        }
        if (PlayerPrefs.GetInt("flag3") == 1)
        {
            if (CurrentBus == 3)
            {
                buttonForPurches.interactable = false;
                buttonForPurches.GetComponent<RawImage>().raycastTarget = false;
            }
        }

    }

    /// <summary>
    /// Mirror of NextBus in the other direction: going below 0 wraps to the last index, so with
    /// four prefabs 0 becomes 3.
    /// </summary>
    public void PreviosBus()

    {
        CurrentBus = CurrentBus - 1;
        if (CurrentBus < 0)
        {
            CurrentBus = busArray.Length - 1;
        }
        Destroy(InstantiatedBus.gameObject);
        InstantiateBus();
        print("currentBus" + CurrentBus);
        if (CurrentBus == 0)
        {
            buttonForPurches.interactable = false;
            buttonForPurches.GetComponent<RawImage>().raycastTarget = false;
        }
        if (PlayerPrefs.GetInt("flag1") == 1)
        {
            if (CurrentBus == 1)
            {
              
                buttonForPurches.interactable = false;
                buttonForPurches.GetComponent<RawImage>().raycastTarget = false;
            }
        }
        if (PlayerPrefs.GetInt("flag2") == 1)
        {
            if (CurrentBus == 2)
            {
                buttonForPurches.interactable = false;
                buttonForPurches.GetComponent<RawImage>().raycastTarget = false;
            }
        }
        if (PlayerPrefs.GetInt("flag3") == 1)
        {
            if (CurrentBus == 3)
            {
                buttonForPurches.interactable = false;
                buttonForPurches.GetComponent<RawImage>().raycastTarget = false;
            }
        }
    }

    
    /// <summary>
    /// Swaps the specification and price textures to the current index and spawns that prefab at
    /// the spawn point's position and rotation; an index outside any of the three arrays throws.
    /// </summary>
    public void InstantiateBus()
    {
        SpecificationObj.GetComponent<RawImage>().texture = SpecificationImg[CurrentBus];
        costOfBus.GetComponent<RawImage>().texture = busPriceImages[CurrentBus];
        InstantiatedBus = Instantiate(busArray[CurrentBus], BusSpawnPoint.transform.position, Quaternion.Euler(BusSpawnPoint.transform.eulerAngles)) as GameObject;


    }
    
    /// <summary>
    /// Returns to build index 0 without saving anything here; Cash and the flags are already
    /// written at purchase time.
    /// </summary>
    public void backBtn()
    {
        Application.LoadLevel(0);
    }

}
