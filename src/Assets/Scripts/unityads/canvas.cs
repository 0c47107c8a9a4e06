/*
 * Drives the game's menu panels and the enabled state and sprites of its shop buttons, reading all
 * game state from the `game` component on the object named "stats". Start hides every panel and
 * sizes the collider and wallpaper to the camera view. A tenth of a second later it runs
 * checkAvailabiliyOnLoad and showAvailable. The to* methods open one panel, hide the others,
 * switch between the Close and Close2 buttons and play the open or close sound. The check methods
 * compare money against costs and upgrade counts to set CanvasGroup.interactable and swap sprites,
 * so they need `info`, which Start assigns.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.UI;
public class canvas : MonoBehaviour {
	/// <summary>
	/// Scaled in Start to 90% of the camera's computed visible width.
	/// </summary>
	public GameObject collider;
	public Camera camera;
	/*background*/
	public GameObject wallpaper;
	/*panels*/
	public GameObject panelStore;
	public GameObject panelStats;
	public GameObject panelInfo;
	public GameObject panelBoosts;
	public GameObject panelSettings;
	public GameObject panelError;
	public GameObject panelNextLevel;
	/*close buttons*/
	public GameObject Close;
	public GameObject Close2;
	/*varibles to change color of buttons*/
	public UnityEngine.UI.Button sell;
	public UnityEngine.UI.Button add;
	public UnityEngine.UI.Button incSpace;
	public UnityEngine.UI.Button nextLevel;
	public UnityEngine.UI.Button incFreeMoney;
	public UnityEngine.UI.Button okNextLevel;
	private GameObject stats;
	/// <summary>
	/// Assigned in Start from the "stats" object; every method that reads `info` needs Start to
	/// have run first.
	/// </summary>
	private game info;

	public Sprite unknown;
	public Sprite soldOut;
	/*sprites de cada botão de boost*/
	public Button[] reduceTime, increaseIncome, reducePrice;
	/*variable arrays for buttons*/
	public Button[] spFish;
	/*array with sprites*/
	public Sprite[] fSprite, sSprite;

	/// <summary>
	/// Store images per level; changeAvailability and checkAvailabiliyOnLoad give them the matching
	/// SRTStore/SIIStore/SRPStore sprite once that level is reached.
	/// </summary>
	public Image[] RTStore, IIStore, RPStore;
	public Sprite[] SRTStore, SIIStore, SRPStore; 

	/// <summary>
	/// Sprite for the add button, indexed by the selected fish (info.setFish).
	/// </summary>
	public Sprite[] buy; 
	public Sprite[] unlockedSprites;
	public Button available;
	public Image availableNext;
	/// <summary>
	/// While 0, checkMoney may show the unlock notice; when 1, checkUpgradesAvailability may enable
	/// `available`.
	/// </summary>
	public int varUnloked;

	public AudioSource close, open;

	// Use this for initialization
	void Start () {
		panelStore.SetActive(false);
		panelStats.SetActive(false);
		panelInfo.SetActive (false);
		panelSettings.SetActive (false);
		Close.SetActive (false);
		panelBoosts.SetActive (false);
		panelError.SetActive(false);
		panelNextLevel.SetActive(false);
		Close2.SetActive(false);
		available.gameObject.SetActive (false);
		// Found by name; if no object is called "stats", the next line throws.
		stats = GameObject.Find("stats");
		info = stats.GetComponent<game>();
		print ("Camera is " + (camera.orthographicSize*2.0) *Screen.width/Screen.height + " pixels wide");
		// Visible world width is 2 × orthographicSize × aspect; e.g. size 5 at 1920×1080 gives
		// 10×1920/1080 ≈ 17.78, and height here is 5×1920/1080 ≈ 8.89, so the collider scale
		// becomes about 16.0 × 7.11.
		double width = (camera.orthographicSize*2.0) *Screen.width/Screen.height;
		double height = camera.orthographicSize*Screen.width/Screen.height;
		collider.transform.localScale = new Vector3((float)width*0.9f,(float)height*0.8f, 0);

		ResizeSpriteToScreen(wallpaper, camera, 1, 1);
		/*custom functions*/
		Invoke ("checkAvailabiliyOnLoad", 0.1f);
		Invoke ("showAvailable", 0.1f);

	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Stretches a sprite to the camera view, dividing by the fit arguments; a 0 leaves that axis
	/// at scale 1. E.g. view 17.78×10 and a 20×10 sprite with fits of 1 give a scale of 0.889 × 1.
	/// </summary>
	void ResizeSpriteToScreen(GameObject theSprite, Camera theCamera, int fitToScreenWidth, int fitToScreenHeight) {
		SpriteRenderer sr = theSprite.GetComponent<SpriteRenderer>();
		// Reset so that an axis not fitted ends at 1 and does not keep an earlier scale.
		theSprite.transform.localScale = new Vector3(1,1,1);
		float width = sr.sprite.bounds.size.x;
		float height = sr.sprite.bounds.size.y;
		float worldScreenHeight = (float)(theCamera.orthographicSize * 2.0);
		float worldScreenWidth = (worldScreenHeight / Screen.height) * Screen.width;
		if (fitToScreenWidth != 0)
		{
			// Assigning a Vector2 to localScale sets z to 0.
			theSprite.transform.localScale = new Vector2(worldScreenWidth / width / fitToScreenWidth, theSprite.transform.localScale.y);
		}
		if (fitToScreenHeight!=0)
		{    
			theSprite.transform.localScale = new Vector2(theSprite.transform.localScale.x, worldScreenHeight / height / fitToScreenHeight);
		}
	}
	/*-----------------------functions to show panels-----------------------*/
	public void toStore() {
		// Refreshes the game's text before the panels change.
		info.showText ();
		if (panelStore.active == true) {
			panelStore.SetActive (false);
			panelInfo.SetActive(false);
			Close.SetActive (false); 
			close.Play ();
		} else {
			panelStore.SetActive (true);
			panelStats.SetActive(true);
			panelBoosts.SetActive (false);
			panelSettings.SetActive (false);
			panelInfo.SetActive (false);
			panelNextLevel.SetActive (false);
			Close2.SetActive (false);
			Close.SetActive (true);
			open.Play ();
		}
		// Runs after either branch; stats is checked before info.
		if (panelStats.active == true) {
			panelStats.SetActive (false);
		} else if(panelInfo.active == true) {
			panelInfo.SetActive (false);
		}
	}
	public void toStats() {
		info.showText ();
		if (panelStats.active == true) {
			panelStats.SetActive (false);
			panelInfo.SetActive(false);
			Close.SetActive (false);
			close.Play ();
		} else {
			panelStats.SetActive (true);
			panelBoosts.SetActive (false);
			panelStore.SetActive (false);
			panelSettings.SetActive (false);
			panelInfo.SetActive (false);
			panelNextLevel.SetActive (false);
			Close.SetActive (true);
			Close2.SetActive (false);
			open.Play ();
		}
		if (panelStore.active == true) {
			panelStore.SetActive (false);
		} else if (panelInfo.active == true) {
			panelInfo.SetActive (false);
		}
	}
	public void toInfo() {
		info.showText ();
		if (panelInfo.active == true) {
			panelStats.SetActive (false);
			panelInfo.SetActive (false);
			Close.SetActive (false); 
			close.Play ();
		} else {
			panelInfo.SetActive (true);
			panelStats.SetActive (false);
			panelBoosts.SetActive (false);
			panelStore.SetActive (false);
			panelSettings.SetActive (false);
			panelNextLevel.SetActive (false);
			Close.SetActive (true);
			Close2.SetActive (false);
			open.Play ();
		}
		if (panelStore.active == true) {
			panelStore.SetActive (false);
		} else if (panelStats.active == true) {
			panelStats.SetActive (false);
		}
	}

	/// <summary>
	/// Boosts and settings use Close2, while store, stats and info use Close; these two do not call
	/// showText.
	/// </summary>
	public void toBoosts() {
		if (panelBoosts.active == true) {
			panelBoosts.SetActive (false);
			Close2.SetActive (false);
			close.Play ();
		} else {
			panelBoosts.SetActive (true);
			panelInfo.SetActive (false);
			panelStats.SetActive (false);
			panelStore.SetActive (false);
			panelSettings.SetActive (false);
			panelNextLevel.SetActive (false);
			Close2.SetActive (true);
			Close.SetActive (false);
			open.Play ();
		}
	}
	public void toSettings() {
		if (panelSettings.active == true) {
			panelSettings.SetActive (false);
			Close2.SetActive (false);
			close.Play ();
		} else {
			panelSettings.SetActive (true);
			panelBoosts.SetActive (false);
			panelInfo.SetActive (false);
			panelStats.SetActive (false);
			panelStore.SetActive (false);
			panelNextLevel.SetActive (false);
			Close2.SetActive (true);
			Close.SetActive (false);
			open.Play ();
		}
	}
	/// <summary>
	/// The error and next-level panels keep their state.
	/// </summary>
	public void closePanel() {
		panelStats.SetActive (false);
		panelStore.SetActive (false);
		panelInfo.SetActive (false);
		panelBoosts.SetActive (false);
		panelSettings.SetActive (false);
		Close.SetActive (false);
		Close2.SetActive (false);
	}
	public void showError() {
		panelError.SetActive(true);
	}
	public void closeError() {
		panelError.SetActive(false);
	}
	/// <summary>
	/// Leaves the store, stats, info, boosts and settings panels hidden and the Close buttons
	/// unchanged.
	/// </summary>
	public void showNext() {
		panelNextLevel.SetActive(true);
		panelSettings.SetActive(true);
		panelBoosts.SetActive (false);
		panelInfo.SetActive (false);
		panelStats.SetActive (false);
		panelStore.SetActive (false);
		panelSettings.SetActive (false);
		
	}
	public void closeNext() {
		panelNextLevel.SetActive(false);
	}
	
	/*function to imviked a function to hide small windows*/ 
	public void invokeHide(string method, int seconds) {
		// Calls the named method of this component after the delay; the int is converted to float
		// seconds.
		Invoke(method, seconds);
	}
	/*---------------------check availability for UI-------------------*/
	private void showAvailable() {
		// Runs first, so the notice sprite is set before the notice is shown. Level 9 is the cap,
		// e.g. money 500, LevelCost 400 and level 3 show it.
		checkMoney ();
		if (info.money >= info.LevelCost && info.level < 9) {
			available.gameObject.SetActive (true);
		} else {
			available.gameObject.SetActive (false);
		}
	}
	public void showUnlocked() {
		/*show and hide unlocked new level */
		available.image.sprite = unlockedSprites[info.level];
		availableNext.sprite = unlockedSprites[info.level];
		// showAvailable calls checkMoney again, so while varUnloked stays 0 and money still covers
		// LevelCost this repeats every 3 s.
		invokeHide ("showAvailable", 3);
	}
	/*only show when u unlock*/
	public void checkMoney() { 
		if (varUnloked == 0) {
			if(info.money >= info.LevelCost&& info.level < 9) {
				showUnlocked();
			}
		}
	}
	/*set the value of varUnloocked to 1 or 0*/
	public void setVarUnlocked(int x) {
		varUnloked = x;
	}
	/*when level up change the new sprite*/
	public void changeAvailability() {
		// Called after a level up, so the fish and store items of the new level become usable.
		spFish[info.level].GetComponent<CanvasGroup>().interactable = true;
		checkAvailabiliyOnLoad ();
		RTStore [info.level].sprite = SRTStore [info.level];
		IIStore [info.level].sprite = SIIStore [info.level];
		RPStore [info.level].sprite = SRPStore [info.level];
	}
	/*check availability foor alll buttons*/
	public void checkAvailabiliyOnLoad() {
		// Inclusive bound: each array needs info.level + 1 entries.
		for (int x = 0; x <= info.level; x++) {
			spFish [x].GetComponent<CanvasGroup> ().interactable = true;
			spFish [x].image.sprite = fSprite [x];
			RTStore [x].sprite = SRTStore [x];
			IIStore [x].sprite = SIIStore [x];
			RPStore [x].sprite = SRPStore [x];
		}
		// Applied after the loop so the selected fish keeps its highlighted sprite.
		spFish [info.setFish].image.sprite = sSprite [info.setFish];
	}
	/*changhe the sprite of button when its in focus*/
	public void changeSelected() {
		for (int x = 0; x <= info.level; x++) {
			spFish [x].image.sprite = fSprite [x];
		}
		// Price after the Reduce fraction, e.g. price 100 and Reduce 0.2 need money ≥ 80. There
		// must also be room below maxCap.
		if (info.money >= (info.getPrice (info.setFish) - (info.getPrice (info.setFish) * info.Reduce)) &&
		    (info.numFish < info.maxCap)) {
			add.GetComponent<CanvasGroup> ().interactable = true;
		} else {
			add.GetComponent<CanvasGroup> ().interactable = false;
		}
		
		spFish [info.setFish].image.sprite = sSprite [info.setFish];
		add.image.sprite = buy[info.setFish];
	}
	/*here all CHECKings availability func*/
	public void checkUpgradesAvailability() {
		/*buy fish*/
		if (info.money >= (info.getPrice (info.setFish) - (info.getPrice (info.setFish) * info.Reduce)) &&
		    (info.numFish < info.maxCap)) {
			add.GetComponent<CanvasGroup> ().interactable = true;
		} else {
			add.GetComponent<CanvasGroup> ().interactable = false;
		}
		/*change button on screen if terms are true*/
		if (info.money >= info.LevelCost && varUnloked == 1) {
			available.enabled = true;
		}
		/*upgrade level*/
		if (info.money >= info.LevelCost && info.level < 9) {
			nextLevel.GetComponent<CanvasGroup>().interactable = true;
			okNextLevel.GetComponent<CanvasGroup>().interactable = true;
		} else if (info.level >= 9) {
			/*if the level is reached show sold out image*/
			nextLevel.image.sprite = soldOut;
			info.lvlCost.enabled = false;
			nextLevel.GetComponent<CanvasGroup>().interactable = false;
			okNextLevel.GetComponent<CanvasGroup>().interactable = false;
			available.enabled = false;
		} else {
			nextLevel.GetComponent<CanvasGroup>().interactable = false;
			okNextLevel.GetComponent<CanvasGroup>().interactable = false;
			available.enabled = false;
		}
		/*incSpace*/
		if (info.money >= info.SpaceCost && info.getUpgradeArray (0) < 9) {
			incSpace.GetComponent<CanvasGroup>().interactable = true;
		} else if (info.getUpgradeArray (0) >= 9) {
			incSpace.image.sprite = soldOut;
			info.incSpace.enabled = false;
			incSpace.GetComponent<CanvasGroup>().interactable = false;
		} else {
			incSpace.GetComponent<CanvasGroup>().interactable = false;
		}
		/*incFreeMoney*/
		if (info.money >= info.freeMoneyCost && info.getUpgradeArray (2) < 9) {
			incFreeMoney.GetComponent<CanvasGroup>().interactable = true;
		} else if (info.getUpgradeArray (2) >= 9) {
			incFreeMoney.image.sprite = soldOut;
			info.fMoneyCost.enabled = false;
			incFreeMoney.GetComponent<CanvasGroup>().interactable = false;
		} else {
			incFreeMoney.GetComponent<CanvasGroup>().interactable = false;
		}
		// Slots x+3, x+13 and x+23 count the reduce-time, income and price upgrades for level x,
		// each capped at 8 + x. E.g. x = 2 uses slots 5, 15 and 25 and shows sold out at 10.
		for (int x = 0; x <= info.level; x++) {
			/*reduceTime*/
			if (info.money >= info.getRTArray (x) && info.getUpgradeArray (x + 3) < 8 + x) {
				reduceTime [x].GetComponent<CanvasGroup> ().interactable = true;
			} else if (info.getUpgradeArray (x + 3) >= 8 + x) {
				reduceTime [x].image.sprite = soldOut;
				info.rtText [x].enabled = false;
				reduceTime [x].GetComponent<CanvasGroup> ().interactable = false;
			} else {
				reduceTime [x].GetComponent<CanvasGroup> ().interactable = false;
			}
			/*increaseIncome*/
			if (info.money >= info.getIIArray (x) && info.getUpgradeArray (x + 13) < 8 + x) {
				increaseIncome [x].GetComponent<CanvasGroup> ().interactable = true;
			} else if (info.getUpgradeArray (x + 13) >= 8 + x) {
				increaseIncome [x].image.sprite = soldOut;
				info.iiText [x].enabled = false;
				increaseIncome [x].GetComponent<CanvasGroup> ().interactable = false;
			} else {
				increaseIncome [x].GetComponent<CanvasGroup> ().interactable = false;
			}
			/*reducePrice*/
			if (info.money >= info.getRPArray (x) && info.getUpgradeArray (x + 23) < 8 + x) {
				reducePrice [x].GetComponent<CanvasGroup> ().interactable = true;
			} else if (info.getUpgradeArray (x + 23) >= 8 + x) {
				reducePrice [x].image.sprite = soldOut;
				info.rpText [x].enabled = false;
				reducePrice [x].GetComponent<CanvasGroup> ().interactable = false;
			} else {
				reducePrice [x].GetComponent<CanvasGroup> ().interactable = false;
			}
		}
	}
}
