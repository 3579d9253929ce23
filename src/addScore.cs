/*
 * A floating score popup that rises at speedMove, fades its canvas group at speedAlpha, and
 * destroys itself once fully transparent.
 */
using UnityEngine;
using UnityEngine.UI;

public class addScore : MonoBehaviour {

    public CanvasGroup cvs;
    public float speedMove;
    public float speedAlpha;
    public Text tet;
    public float y;
    public Color[] colors;

    void Awake() {
        tet.color = colors[Random.Range(0,colors.Length)];
        // y holds the running height, so each frame adds deltaTime times speedMove to it.
        y = transform.position.y;
    }
    public void AddScore(float score) {
        tet.text = "+"+score;
    }
	void Update () {
        y += Time.deltaTime * speedMove;
        transform.position = new Vector3(transform.position.x,y,transform.position.z);
        if (cvs.alpha > 0f) {
            cvs.alpha -= Time.deltaTime * speedAlpha;
        } else {
            Destroy(gameObject);
        }
	}
}
