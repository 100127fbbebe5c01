/*
 * Plays Bark first, then starts a random one of the four listed clips whenever nothing is playing.
 */
using UnityEngine;

public class DogAnimationSplash : MonoBehaviour {

  string[] animations = new string[] {
    "Bark", "Playful1", "Surprise", "Give_paw"
  };
  Animation animation;
	void Start () {
    animation = GetComponent<Animation>();
    animation.Play("Bark");
	}
	void Update () {
		if (!animation.isPlaying) {
      animation.Play(animations[Random.Range(0, animations.Length)]);
    }
	}
}
