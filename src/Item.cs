/*
 * Pulses one reel symbol: runEffect adds an "on" sprite overlay as the first child, Update scales
 * the symbol by up to 5% and fades the overlay in and out, and stopEffect tears it down only on
 * its second call.
 */
using UnityEngine;
using UnityEngine.UI;

public class Item : MonoBehaviour {
	private int index;
	private int type;
	private float timerEffect = 0;
	private bool isRunningEffect = false;
	private bool isStopRequested = false;
	private GameObject cover;

	public void SetIndex(int i) {
		index = i;
	}

	public void SetType(int i) {
		type = i;
	}

	public int GetIndex() {
		return index;
	}

	public void runEffect() {
		if (cover)
			GameObject.Destroy(cover);
		cover = new GameObject("effect");
		cover.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/item_" + type + "_on");
		cover.GetComponent<Image>().SetNativeSize();
		cover.transform.SetParent(transform, false);
		cover.transform.SetAsFirstSibling();
		timerEffect = 0;
		isRunningEffect = true;
		isStopRequested = false;
	}

	public void stopEffect() {
		if (!isRunningEffect)
			return;

		// The first call only records the request, and Update calls again once the timer passes
		// 1.8 s, so a single stop request lets the pulse keep running until then.
		if (!isStopRequested) {
			isStopRequested = true;
			return;
		}

		// Detaches cover before it is destroyed at the end of the frame.
		cover.transform.SetParent(null);
		GameObject.Destroy(cover);

		transform.localScale = new Vector3(1f, 1f, 1f);
		timerEffect = 0;
		isRunningEffect = false;
	}

	void Start () {
	
	}

	void Update () {
		if (!isRunningEffect)
			return;

		// 1.8 s is three full 0.6 s PingPong cycles, so teardown happens where scale is back near
		// 1 and alpha near 0.
		if (isStopRequested && timerEffect > 1.8f) {
			stopEffect();
			return;
		}

		timerEffect += Time.deltaTime;

		// timerEffect / 0.3 goes from 0 to 1 and back in 0.6 s; for example, at 0.45 s PingPong
		// gives 0.5, so scale is 1.025 and alpha is 0.5.
		float scale = 1f + Mathf.PingPong(timerEffect / 0.3f, 1f) * 0.05f;
		transform.localScale = new Vector3(scale, scale, 1f);
		
		float alpha = Mathf.PingPong(timerEffect / 0.3f, 1f);
		cover.GetComponent<Image>().color = new Color(1f, 1f, 1f, alpha);
	}
}
