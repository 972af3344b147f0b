/*
 * Shows a child image from Resources that fades in and then out, and destroys it after duration
 * times the times count. Calling runEffect again replaces the current cover and restarts the
 * timer.
 */
using UnityEngine;
using UnityEngine.UI;

public class Effect : MonoBehaviour
{
	private GameObject cover;
	private float duration = 2f;
	private int times = 1;
	private float timer;
	private bool isRunningEffect;
	
	void Start () {
		
	}
	
	public void runEffect(string file) {
		if (cover) {
			DestroyImmediate(cover);
		}
        cover = new GameObject();
        cover.AddComponent<Image>().sprite = Resources.Load<Sprite>(file);
        cover.GetComponent<Image>().SetNativeSize();
        cover.transform.SetParent(transform, false);
		
		timer = 0f;
		isRunningEffect = true;
	}
	
	public void stopEffect() {
		// This moves the object last among its siblings, so the UI draws it above them.
		transform.SetAsLastSibling();
		
		if (cover) {
			cover.transform.SetParent(null);
			DestroyImmediate(cover);
		}
		timer = 0f;
		isRunningEffect = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (!isRunningEffect)
			return;
		if (timer > duration * times) {
			stopEffect();
			return;
		}
		
		timer += Time.deltaTime;
		// The alpha follows a triangle that peaks at duration/2 and is kept between 0.1 and 1.
		// With duration 2, a timer of 0.5 gives 0.5, a timer of 1 gives 1, and a timer of 2 gives
		// 0.1.
		float alpha = Mathf.Max(0.1f, Mathf.Min(1f, duration/2 - Mathf.Abs(timer - duration/2)));
		cover.GetComponent<Image>().color = new Color(1f, 1f, 1f, alpha);
	}
}
