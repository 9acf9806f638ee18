using UnityEngine;

public class AnimationRandomOffsetter : MonoBehaviour {
    void Start() {
        // Needs an Animator on this object; speed lands between 1x and 2x inclusive.
        gameObject.GetComponent<Animator>().speed = Random.Range(1f, 2f);
    }

    // Update is called once per frame
    void Update() {
    }
}
