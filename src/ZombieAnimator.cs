using UnityEngine;

public class ZombieAnimator : MonoBehaviour {

    public Animator anim;
    public bool play;
    public string nameAnim;
    void Awake () {
        anim = GetComponent<Animator>();
    }
	
	// Update is called once per frame
	void Update () {
        // Calls Play with nameAnim on every frame while play stays true.
        if(play) {
            anim.Play(nameAnim);
        }
	}
}
