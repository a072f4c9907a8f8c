/*
 * Holds only a public boolean flag named spore.
 */
using UnityEngine;

public class isSpore : MonoBehaviour {

	public bool spore;
}
