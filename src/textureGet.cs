/*
 * Drifts the object around its start position using a texture as a path. Every frequency frames it
 * steps one pixel along x, wrapping at the width, and turns that pixel's red and green channels
 * into an offset, adding blue when useY is set. Each frame it moves toward that target at speed. A
 * parent picks a random start pixel and hands its children nearby rows.
 */
using UnityEngine;

public class textureGet : MonoBehaviour {
	public Texture2D heightMap;
	public int x;
	public int y;
	public int frequency;
	Vector3 move = new Vector3(0,0,0);
	public float speed;
	public bool useY;
	public float movementScale;
	int counter;
	private Vector3 startPos;
	public GameObject[] moveObjects;
	public bool parent;
	private int startX;
	private int startY;
	int yCounter;
	// Use this for initialization
	void Start () {
		startPos = this.transform.localPosition;
		move = startPos;

		if (parent) {
			startX = Random.Range (0,1024);
			startY = Random.Range (0,1024);
			x = startX;
			y = startY;
			yCounter = startY;
			for (int i = 0; i < moveObjects.Length; i++) {
				// Index 0 is skipped; child 1 shares the start row, children 2 to 13 take rows
				// startY+1 to startY+12, and from index 14 the rows count back down from
				// startY+13.
				if (i == 1) {
					moveObjects[i].GetComponent<textureGet>().x = startX;
					moveObjects[i].GetComponent<textureGet>().y = startY;
					yCounter++;
				}
				if (i > 1 && i < 14) {
					moveObjects[i].GetComponent<textureGet>().x = startX;
					moveObjects[i].GetComponent<textureGet>().y = yCounter;
					yCounter++;
				}
				if (i >= 14) {
					moveObjects[i].GetComponent<textureGet>().x = startX;
					moveObjects[i].GetComponent<textureGet>().y = yCounter;
					yCounter--;
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		counter += 1;
		if (counter == frequency) {
			x+=1;
			if (x >= heightMap.width) {
				x = 0;
			}
			counter = 0;
			// A channel value of 0.5 gives no offset, while 0 and 1 give -0.5 and +0.5 times
			// movementScale.
			move.x = (-0.5f + heightMap.GetPixel (x,y).r) * movementScale;
			move.z = (-0.5f + heightMap.GetPixel (x,y).g) * movementScale;
			if (useY) {
				move.y = -0.5f + heightMap.GetPixel (x,y).b;
				move.y *= movementScale * 0.1f;
			}
			move = startPos + move;
			if (!useY) {
				move.y = startPos.y;
			}
		}
		this.transform.localPosition = Vector3.MoveTowards (this.transform.localPosition,
                                                     move,Time.deltaTime * speed);
	}
}
