/*
 * Periodically spawns a spore projectile at the fire point while fireOn is set. Each spore gets
 * the shooter's tag, a material picked by that tag, a random yaw spread around the shooter's
 * heading and a forward impulse. A per-frame timer counts seconds, fires once it reaches fireRate,
 * then restarts from zero. autoRotate toggles fireOn and boostCell rescales fireRate and fireSpeed
 * at runtime, so these fields are live values.
 */
using UnityEngine;

public class Fire : MonoBehaviour {


	public GameObject spore;
	public GameObject firePoint;
	private GameObject sporeClone;
	private float fireCounter;
	public float fireRate;
	public float fireSpread;
	public float fireSpeed;
	public bool fireOn = true;

	private Vector3 fireSpreadVec;

	public Material whiteSporeMaterial;
	public Material greenSporeMaterial;
	public Material greySporeMaterial;
	public Material orangeSporeMaterial;
	public Material yellowSporeMaterial;
	public Material blackSporeMaterial;

	private AudioSource myAudio;
	private float pitchRandom;

	// Use this for initialization
	void Start () 
	{
		myAudio = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(fireOn)
		{
			// Seconds accumulate here; with fireRate 0.5 at 60 fps, about 30 frames pass between
			// shots.
			fireCounter = fireCounter + 1 * Time.deltaTime;
			if (fireCounter >= fireRate)
			{
				sporeClone = Instantiate(spore, firePoint.transform.position, new Quaternion(0,0,0,0)) as GameObject;
				fireCounter = 0;

				// Only y is set, so x and z stay at their default zero and spores fly level; a
				// spread of 10 gives a heading within ±10 degrees of the shooter's yaw.
				fireSpreadVec.y = transform.eulerAngles.y + Random.Range(-fireSpread, fireSpread);
				sporeClone.transform.eulerAngles = fireSpreadVec;

				// Copying the tag lets autoRotate tell friendly spores from hostile ones, since
				// its trigger only tracks objects whose tag differs from its own.
				sporeClone.tag = gameObject.tag;
				sporeClone.GetComponent<Rigidbody>().AddForce(sporeClone.transform.forward * fireSpeed);

				// Without this the new spore, spawned at the shooter, would collide with the
				// shooter's own collider.
				Physics.IgnoreCollision(sporeClone.GetComponent<Collider>(), GetComponent<Collider>());

				if(gameObject.tag == "White")
				{
					sporeClone.GetComponent<Renderer>().material = whiteSporeMaterial;
				}
				if(gameObject.tag == "Green")
				{
					sporeClone.GetComponent<Renderer>().material = greenSporeMaterial;
				}
				if(gameObject.tag == "Grey")
				{
					sporeClone.GetComponent<Renderer>().material = greySporeMaterial;
				}
				if(gameObject.tag == "Orange")
				{
					sporeClone.GetComponent<Renderer>().material = orangeSporeMaterial;
				}
				if(gameObject.tag == "Yellow")
				{
					sporeClone.GetComponent<Renderer>().material = yellowSporeMaterial;
				}
				if(gameObject.tag == "Black")
				{
					sporeClone.GetComponent<Renderer>().material = blackSporeMaterial;
				}

				if(PlayerPrefs.GetInt("sound") == 1)
				{
					// Integer Random.Range excludes its upper bound, so pitchRandom runs from -0.2
					// to 0.18 and pitch from 0.5 to 0.88.
					pitchRandom = Random.Range(-10,10) * 0.02F;
					myAudio.pitch = 0.7F + pitchRandom;
					myAudio.Play();
				}
				
			}
		}
	}
}
