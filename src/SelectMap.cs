/*
 * Shows a picker for six maps that are unlocked with coins and remembered through "mapn" keys in
 * PlayerPrefs. openSelect and closeSelect swap cameras and panels, Next and Prev show one map
 * object at a time, and play starts free ride with the chosen map number.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SelectMap : MonoBehaviour {

	public GameObject Menu;

	public GameObject select;

	public GameObject cam1;

	public GameObject cam2;

	public bool[] unlockMaps;

	public GameObject[] unlockBtn;

	public GameObject[] playBtn;

	public int[] prices;

	public sfxPlay sfx;

	public AudioClip purchaseSFX;

	public GameObject[] maps;

	public AudioClip nextSfx;

	public int currentMap;

	public MainMenu menu;

	public void openSelect(){
		cam1.SetActive (false);
		cam2.SetActive (true);
		Menu.SetActive (false);
		select.SetActive (true);

	}
	public void closeSelect(){

		cam2.SetActive (false);
		cam1.SetActive (true);
		select.SetActive (false);
		Menu.SetActive (true);

	}

	/// <summary>
	/// The count of six is fixed here and in Awake: index 5 wraps to 0, and Prev wraps 0 to 5, so
	/// maps needs at least six entries.
	/// </summary>
	public void Next(){

		maps [currentMap].SetActive (false);
		if (currentMap < 5) {
			currentMap++;
		} else {
			currentMap = 0;
		}
		maps [currentMap].SetActive (true);
		sfx.play (nextSfx);

	}

	public void Prev(){

		maps [currentMap].SetActive (false);
		if (currentMap > 0) {
			currentMap--;
		} else {
			currentMap = 5;
		}
		maps [currentMap].SetActive (true);
		sfx.play (nextSfx);

	}

	/// <summary>
	/// Restores purchases at load; only the key's presence counts, and each unlocked map swaps its
	/// unlock button for its play button.
	/// </summary>
	void Awake(){
		for (int i = 0; i < 6; i++) {
			if (PlayerPrefs.HasKey ("mapn" + i)) {
				unlockMaps [i] = true;
				unlockBtn [i].SetActive (false);
				playBtn [i].SetActive (true);
			}
		}
	}

	public void unlock(int n){

		// Equal coins are enough, as with cars, rims and spoilers.
		if (PlayerPrefs.GetInt ("coins") >= prices [n]) {
			int coins = PlayerPrefs.GetInt ("coins");
			coins = coins - prices [n];
			PlayerPrefs.SetInt ("coins", coins);
			PlayerPrefs.SetInt ("mapn" + n, 1);
			unlockMaps [n] = true;
			unlockBtn [n].SetActive (false);
			playBtn [n].SetActive (true);
			sfx.play (purchaseSFX);
		}
	}

	/// <summary>
	/// Config.mapNumber is assigned only after FreeRide returns.
	/// </summary>
	public void play(int n){
		menu.FreeRide ();
		Config.mapNumber = n;

	}

}
