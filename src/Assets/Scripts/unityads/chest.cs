/*
 * Every 10 s after start, rolls a number and, more often at lower saved levels, shows the chest
 * for 1.4 s at a random horizontal spot.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.UI;
public class chest : MonoBehaviour {
	private Vector3 position;
	private static int direction = -1; 
	public GameObject cofre;
	public Camera camera;
	private double width;
	private double height;
		
	// Use this for initialization
		void Start () {
		cofre.SetActive (false); 
		width = camera.orthographicSize*2.0 *Screen.width/Screen.height;
		height = camera.orthographicSize*Screen.width/Screen.height;
		print (Screen.width);
		print(width);
		print(height);
		InvokeRepeating ("createChest", 10,10);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void createChest () {
		int value = Random.Range (0,110);
		print (value + "  random");
		// The int form of Random.Range returns 0–109. Level 2 gives 30, so 79 of 110 rolls show
		// the chest; at Level 10 the limit is 110 and it never shows.
		int levelC = (PlayerPrefs.GetInt("Level")+1)*10;
		print (levelC + "random comparativo");
		if (value > levelC) {
			cofre.SetActive(true);
			// Starts at 30% of Screen.width and is then shifted by up to a further 70%.
			cofre.transform.position = new Vector3(Screen.width *0.30f, 0, 0);
			cofre.transform.Translate(new Vector3(Random.Range(0, Screen.width*0.70f), 0)); 
			Invoke("hideChest", 1.4f);
		}
	}
	public void hideChest() {
		cofre.SetActive(false);
	}
}
