/*
 * Animates one slot reel: initReel lays out symbol Items 90 units apart, delayed coroutines start
 * the spin or set a stop symbol, and FixedUpdate scrolls the items down, recycling the lowest to
 * the top, until the stop symbol rests at y 0 in items[1]. startAdjust can then shift the column
 * by whole slots. Progress is reported by SendMessage to an object named GameObject.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Reel : MonoBehaviour {
	private const float ITEM_HEIGHT = 90;
	private const float ITEM_TIME = 0.03f;

	private bool isSpinning;
	private bool isAdjusting;

	private float speed;

	private int _index, _stop, _adjust, _payline;

	public ArrayList items;

	void Start () {	}

	public void initReel(int i, int[] reel, int shift = 0) {
		_index = i;
		_adjust = 0;
		_payline = 1;

		items = new ArrayList();

		for (int z = shift - 1; z < reel.Length + shift - 1; z++) {
			int j = (z + reel.Length) % reel.Length;

			GameObject go = new GameObject(name + "_" + j);
			go.AddComponent<Item>().SetIndex(j);
			go.GetComponent<Item>().SetType(reel[j]);
			go.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/item_" + reel[j]);
			go.GetComponent<Image>().SetNativeSize();
			go.transform.SetParent(transform, false);
			// items[k] holds symbol (shift - 1 + k) mod length at y (k - 1) * 90; for example,
			// length 5 and shift 0 give symbols 4,0,1,2,3 from y -90 upward.
			go.transform.localPosition = new Vector3(0, (((z - shift + 1 + reel.Length) % reel.Length) - 1) * ITEM_HEIGHT, 0f);
			items.Add(go);
		}
		
		isSpinning = false;
		isAdjusting = false;

		Debug.Log("Items: " + items.Count);
	}

	public void spinReel(float delay) {
		_stop = -1;
		StartCoroutine(startReel(delay));
	}
	
	public void stopReel(float delay, int index) {
		StartCoroutine(breakReel(delay, index));
	}
	
	IEnumerator startReel(float delay) {
		yield return new WaitForSeconds(delay);
		
		stopEffect();
		
		isSpinning = true;
		// A negative speed makes MoveTowards push items away from their targets, giving a brief
		// upward kick before they fall.
		speed = -600;
	}
	
	IEnumerator breakReel(float delay, int index) {
		yield return new WaitForSeconds(delay);

		_stop = index;
		// gap is (_stop - symbol in items[1]) mod count, the number of symbols still to pass; it
		// is sent as gap * 10 + _index, so gap 3 on reel 2 sends 32.
		int gap = (_stop - ((GameObject) items[1]).GetComponent<Item>().GetIndex() + items.Count) % items.Count;

		GameObject.Find("GameObject").SendMessage("onReelBroke", gap * 10 + _index);
	}

	/// <summary>
	/// After startAdjust(a), items[1 - a] is the item resting at y 0; for example, a = 1 moves
	/// items[0] from -90 to 0.
	/// </summary>
	public void runEffect() {
		// Check spinning is ended.
		if (isSpinning || isAdjusting)
			return;

		((GameObject) items[1 - _adjust]).GetComponent<Item>().runEffect();
	}

	public void stopEffect() {
		((GameObject) items[1 - _adjust]).GetComponent<Item>().stopEffect();
	}

	public void startAdjust(int adjust) {
		if (isSpinning)
			return;
		
		_adjust = adjust;
		
		isAdjusting = true;
	}

	void FixedUpdate () {
		float dt = Time.deltaTime;

		if (isSpinning) {
			// Check index of stop.
			int gap = _stop < 0 ? items.Count : (_stop - ((GameObject) items[1]).GetComponent<Item>().GetIndex() + items.Count) % items.Count;
			
			// 슬롯이 멈추는 단계
			if (gap == 1 || gap == 2) {
				// Near the stop, speed eases toward 180, which is still positive, so the reel
				// keeps creeping into place.
				speed = Mathf.MoveTowards(speed, 180, 6000 * dt);
				
				for(int i = 0; i < items.Count; i++) {
					GameObject item = (GameObject) items[i];
					Vector3 target = new Vector3(item.transform.localPosition.x, (i - 2) * ITEM_HEIGHT);
					item.transform.localPosition = Vector3.MoveTowards(item.transform.localPosition, target, dt * speed);
				}
			}
			// 슬롯이 멈춘상태
			else if (gap == 0) {
				for(int i = 0; i < items.Count; i++) {
					GameObject item = (GameObject) items[i];
					// Snaps each item to its rest slot (i - 1) * 90 instead of easing, which puts
					// the stop symbol at y 0.
					item.transform.localPosition = new Vector3(item.transform.localPosition.x, (i - 1) * ITEM_HEIGHT);
				}
				
				isSpinning = false;
				_stop = -1;
				_adjust = 0;
				
				GameObject.Find("GameObject").SendMessage("onReelStopped", _index);
			}
			// 슬롯이 돌아가는 단계
			else {
				// Speed ramps toward 3000 at 6000 per second; for example, from -600 it takes 0.6
				// s.
				speed = Mathf.MoveTowards(speed, 3000, 6000 * dt);
				
				for(int i = 0; i < items.Count; i++) {
					GameObject item = (GameObject) items[i];
					Vector3 target = new Vector3(item.transform.localPosition.x, (i - 2) * ITEM_HEIGHT);
					item.transform.localPosition = Vector3.MoveTowards(item.transform.localPosition, target, dt * speed);
				}
			}
			
			// 슬롯이 멈출때는 재배치하지 않는다.
			if (gap == 0)
				return;
			
			GameObject bottom = (GameObject) items[0];
			GameObject top = (GameObject) items[items.Count - 1];
			// Check items was moved or not.
			if (bottom.transform.localPosition.y <= -180) {
				items.Remove(bottom);
				items.Add(bottom);
				
				// Items move in lockstep, so when items[0] reaches -180 the others sit at (i - 2)
				// * 90; moving it above the top and to the end of the list puts every item back at
				// (i - 1) * 90.
				bottom.transform.localPosition = new Vector3(bottom.transform.localPosition.x, top.transform.localPosition.y + ITEM_HEIGHT);
			}
		}
		else if (isAdjusting) {
			// 정렬하는 단계
			for(int i = 0; i < items.Count; i++) {
				GameObject item = (GameObject) items[i];
				Vector3 target = new Vector3(item.transform.localPosition.x, (i + _adjust - 1) * ITEM_HEIGHT);
				// 90 / 0.3 is 300 units per second, so each slot of shift takes 0.3 s; MoveTowards
				// lands exactly on its target, which the equality check below depends on.
				item.transform.localPosition = Vector3.MoveTowards(item.transform.localPosition, target, dt * ITEM_HEIGHT / 0.3f);
			}
			
			// 슬롯이 정렬이 완료되었다.
			if (((GameObject) items[0]).transform.localPosition.y == (_adjust - 1) * ITEM_HEIGHT) {
				isAdjusting = false;
				
				GameObject.Find("GameObject").SendMessage("onReelAdjusted", _index);
			}
		}
	}
}
