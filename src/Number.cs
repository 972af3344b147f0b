/*
 * Shows a long in a Text with digit grouping and counts it up toward a target: SetNumber sets both
 * values at once, SetNumberWithAnimation raises the target or snaps down when the new value is
 * lower, and Update steps the shown value with a sound, then messages the object named GameObject
 * on arrival.
 */
using UnityEngine;
using UnityEngine.UI;

public class Number : MonoBehaviour {
	private long _number = 0;
	private long _current = 0;
	private int timer = 0;
	private AudioClip soundClip;
	private AudioSource soundSource;

	void Start() {
	}

	public void SetAudio(AudioSource source, AudioClip clip) {
		soundSource = source;
		soundClip = clip;
	}

	public void SetNumberWithAnimation(long number) {
		this._number = number;

		if (this._number < this._current) {
			this._current = this._number;
			GetComponent<Text>().text = string.Format ("{0:#,###0}", _current);
		}
	}

	public void SetNumber(long number) {
		this._current = number;
		this._number = number;
		
		GetComponent<Text>().text = string.Format ("{0:#,###0}", _current);
	}
	
	// Update is called once per frame
	void Update () {
		// Work happens only on frames where timer wraps to 0, one frame in six.
		timer = (timer + 1) % 6;
		if (timer > 0)
			return;
		
		if (this._number > this._current) {
			// Steps shrink as the gap closes and never overshoot, so the equality check below is
			// reached; for example, going from 0 to 1200 adds 321 three times to reach 963, then
			// adds 31s, then 3s, then 1s.
			if (this._number - this._current > 1000)
				this._current += 321;
			else if (this._number - this._current > 100)
				this._current += 31;
			else if (this._number - this._current > 50)
				this._current += 3;
			else
				this._current += 1;
			
			GetComponent<Text>().text = string.Format ("{0:#,###0}", _current);

			if (soundSource && soundClip) {
				soundSource.PlayOneShot(soundClip, 0.5f);
			}

			if (this._number == this._current)
				GameObject.Find("GameObject").SendMessage("onNumberAnimationEnded");
		}
	}
}
