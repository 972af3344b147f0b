/*
 * Shows a child UI image, loaded from Resources by path, whose alpha fades in and out each frame
 * once startBlink has run. Pressing the pointer on this object pauses the fade and hides the
 * image, and releasing it resumes the fade. Before startBlink runs, Update does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Blink : MonoBehaviour , IPointerDownHandler, IPointerUpHandler
{
	private GameObject cover;
	private bool isBlinking = false;
	private bool isPaused = false;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (isPaused || !isBlinking) {
			return;
		}
        // The alpha goes 0 to 1 and back every second, so at Time.time 0.75 the value is
        // PingPong(1.5, 1), which is 0.5.
        float alpha = Mathf.PingPong (Time.time * 2, 1);
        cover.GetComponent<Image>().color = new Color(1f, 1f, 1f, alpha);
    }
    public void startBlink(string sprite)
    {
        // Later calls are ignored, so there is only one cover and the first sprite stays.
        if (isBlinking) {
            return;
        }
        cover = new GameObject();
        cover.AddComponent<Image>().sprite = Resources.Load<Sprite>(sprite);
        cover.GetComponent<Image>().SetNativeSize();
        cover.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
        cover.transform.SetParent(transform, false);
		       
        isBlinking = true;
    }
	public void pauseBlink() {
		if (!isPaused && isBlinking) {
			// The cover is made transparent here, so it stays hidden until Update runs again after
			// resuming.
			cover.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
			isPaused = true;
		}
	}
	public void resumeBlink() {
		isPaused = false;
	}
	
	public void OnPointerDown(PointerEventData data) {
		Debug.Log(transform.name);
		pauseBlink();
	}
	
	public void OnPointerUp(PointerEventData data) {
		Debug.Log("MouseOver");
		resumeBlink();
	}
}
