/*
 * Each frame, shows thistext only while target holds non-empty text.
 */
using UnityEngine;
using UnityEngine.UI;

public class checkTextEmpty : MonoBehaviour {

    public Text target;
    public Text thistext;

	void Update () {
        if(target.text != "") {
            thistext.enabled = true;
        } else {
            thistext.enabled = false;
        }
	}
}
