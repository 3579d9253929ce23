/*
 * Toggles the attached Image's color between col and white, so that each call to changecolor flips
 * it to the other one.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ChangeColorOnEnter : MonoBehaviour {

    public Color col;

    public void changecolor()
    {
        
        if (GetComponent<Image>().color == col)
        {
            GetComponent<Image>().color = Color.white;
        }
        else
        {
            GetComponent<Image>().color = col;
        }
    }
}
