/*
 * Displays Config.stars each frame and moves the label to one of four anchor positions based on
 * its digit count.
 */
using UnityEngine;
using UnityEngine.UI;

public class coinsCollected : MonoBehaviour {

	public Text texto;
    public Text[] pos;

    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        texto.text = "" + Config.stars;

        if(Config.stars < 10) {
            texto.transform.position = pos[0].transform.position;
        }
        // The checks overlap and run in order, so later matches win: 250 hits pos[1] and then
        // settles on pos[2].
        if (Config.stars >= 10) {
            texto.transform.position = pos[1].transform.position;
        }
        if (Config.stars >= 100) {
            texto.transform.position = pos[2].transform.position;
        }
        if (Config.stars >= 1000) {
            texto.transform.position = pos[3].transform.position;
        }
    }
}
