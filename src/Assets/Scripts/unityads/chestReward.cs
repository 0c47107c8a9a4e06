/*
 * Pays a chest reward whenever the pointer enters this object or it is selected. It plays a sound,
 * floats the reward text, adds 20–70% of the current level's price to money and total income, and
 * saves the total.
 */
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class chestReward : UnityEngine.MonoBehaviour,IPointerEnterHandler, ISelectHandler {
	private game info;
	private GameObject stats;

	public Text chestText;
	public Animator chestTextTrigger;
	// Use this for initialization
	void Start () {
		stats = GameObject.Find("stats");
		info = stats.GetComponent<game>();
		chestText.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void OnPointerEnter(PointerEventData eventData)
    {
		getReward ();
    }

    public void OnSelect(BaseEventData eventData)
    {
		getReward ();
	}
	public void getReward() { 
		print ("Rewarded");
		info.audio.PlayOneShot (info.Sell,0.7f);
		chestTextTrigger.SetTrigger ("moveChestText");
		moveText ();
		chestText.enabled = true; 
		
		// With int arguments Random.Range returns 2–7, giving a factor of 0.2–0.7; e.g. price 1000
		// and a roll of 5 pay 500.
		float random = Random.Range(2,8);
		double nextCost = info.getPrice (info.level);
		print (random); 
		float finalCash = random/10f;
		double reward = nextCost*finalCash;
		info.money += reward;
		info.totIncome += reward;
		info.showText();
		// Only the total income is written to PlayerPrefs here.
		PlayerPrefs.SetString("totIncome", info.totIncome.ToString());
		chestText.text = info.convertNumber(reward);
	}
	public void moveText () {
		// Places the text at the chest and hides it after 1 s.
		chestText.transform.position = transform.position;
		Invoke("hideText", 1.0f);
	}
	private void hideText() {
		chestText.enabled = false;
	}
}
