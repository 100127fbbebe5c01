using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// when you click one of the animation buttons it does the following:
/// - increments animDogCounter script variable
/// - if animDogCounter reaches 6 it shows the next button
/// - if the Run1 animation is played, all of the buttons are disabled
/// - starts animating the character / object
/// - invokes the PlayIdle after the clicked animation is finished playing
/// </summary>
public class AnimateDogButton : MonoBehaviour {
	
	public Button[] animButtons;
	public AudioClip[] dogSounds;

	//when you click the button play the animation with the specified name
	public void OnClickButton(string animation){
		// The counter is static, so clicks add up across buttons. Once it reaches 6, every further
		// click calls ShowNextButton.
		DogCleanScript.animDogCounter ++;
		if(DogCleanScript.animDogCounter >=6){
            DogCleanScript.Instance.ShowNextButton();
		}
		// Run1 locks every button until PlayIdle re-enables them.
		if(animation.Equals("Run1")){
			foreach(Button b in animButtons){
				b.interactable = false;
			}
		}
		// Cancels any pending PlayIdle, so an earlier clip's timer cannot cut this one short.
		CancelInvoke();
		GetComponent<Animation>().Play(animation);
		//after the player finish playing one of the clips invoke the Play Idle script
		Invoke("PlayIdle",GetComponent<Animation>().GetClip(animation).length);
	}


	//if the player is not pressing any buttons the game plays one of the idle animation
	void PlayIdle(){
		foreach(Button b in animButtons){
			b.interactable = true;
		}
		CancelInvoke();
		// Picks Idle1 or Idle2 with about even odds.
		GetComponent<Animation>().Play(Random.Range(0f,1f)>0.5f?"Idle1":"Idle2");
	}

	public void PlaySound(){
		Animation anim = GetComponent<Animation>();
		AudioSource source = GetComponent<AudioSource>();
		// dogSounds needs at least three clips, ordered as Bark, Eat, Playful1.
		if(anim.IsPlaying("Bark"))
		{
			source.PlayOneShot(dogSounds[0]);
		}
		else if(anim.IsPlaying("Eat"))
		{
			source.PlayOneShot(dogSounds[1]);
		}
		else if(anim.IsPlaying("Playful1"))	
		{
			source.PlayOneShot(dogSounds[2]);
		}
	}
}
