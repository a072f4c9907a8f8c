using UnityEngine;

/// <summary>
/// The host's part for one level: builds the objects its scene would hold, with the inspector
/// values set in code, and sends the player's mouse events. Art is blank placeholders.
/// </summary>
public static class Level
{
	public static readonly string[] Tags = { "White", "Grey", "Green", "Orange", "Yellow", "Black" };

	static Material Placeholder(string name) => new Material(Shader.Find(name));

	static GameObject Child(GameObject parent, string name, Vector3 localPosition, params System.Type[] components)
	{
		var child = new GameObject(name, components);
		child.transform.SetParent(parent.transform, false);
		child.transform.localPosition = localPosition;
		return child;
	}

	/// <summary>A camera tagged MainCamera 40 above the ground, looking straight down.</summary>
	public static GameObject Camera()
	{
		var camera = new GameObject("Main Camera", typeof(Camera), typeof(moveCamera), typeof(cameraZoom)) { tag = "MainCamera" };
		camera.transform.position = new Vector3(0, 40, 0);
		camera.transform.rotation = Quaternion.Euler(90, 0, 0);
		camera.GetComponent<moveCamera>().cameraLimitX = 20;
		camera.GetComponent<moveCamera>().cameraLimitY = 20;
		return camera;
	}

	/// <summary>The spore prefab, with its flash prefab.</summary>
	public static GameObject Spore()
	{
		var flashPrefab = new GameObject("flash", typeof(flash)) { isPrefab = true };
		var spore = new GameObject("spore", typeof(Rigidbody), typeof(SphereCollider), typeof(Renderer), typeof(AudioSource),
			typeof(collision), typeof(moveSpore), typeof(isSpore)) { isPrefab = true };
		spore.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		spore.GetComponent<isSpore>().spore = true;
		spore.GetComponent<collision>().flash = flashPrefab;
		spore.GetComponent<collision>().deadColor = Placeholder("dead");
		spore.GetComponent<moveSpore>().flash = flashPrefab;
		return spore;
	}

	/// <summary>The cilia prefab: the cilia script, four joints (the second with a Rigidbody) and a mesh.</summary>
	static GameObject Cilia()
	{
		var cilia = new GameObject("cilia", typeof(cilia)) { isPrefab = true };
		var script = cilia.GetComponent<cilia>();
		script.joint0 = Child(cilia, "joint0", new Vector3(0, 0, 0));
		script.joint1 = Child(cilia, "joint1", new Vector3(0, 0, 0.05f), typeof(Rigidbody));
		script.joint2 = Child(cilia, "joint2", new Vector3(0, 0, 0.1f));
		script.joint3 = Child(cilia, "joint3", new Vector3(0, 0, 0.15f));
		script.ciliaMesh = Child(cilia, "mesh", Vector3.zero, typeof(Renderer));
		return cilia;
	}

	/// <summary>A cell of the given tag with every script a level cell carries.</summary>
	public static GameObject Cell(string tag, Vector3 position, GameObject spore)
	{
		var cell = new GameObject(tag + " cell", typeof(SphereCollider), typeof(SphereCollider), typeof(AudioSource), typeof(LineRenderer),
			typeof(isSpore), typeof(strengthManager), typeof(material), typeof(boostCell), typeof(Fire), typeof(rotation),
			typeof(autoRotate), typeof(initiate), typeof(ciliaManager)) { tag = tag };
		cell.transform.position = position;
		cell.transform.localScale = new Vector3(4, 4, 4);
		SphereCollider[] colliders = cell.GetComponents<SphereCollider>();
		colliders[0].radius = 0.15f;
		colliders[1].isTrigger = true;
		colliders[1].enabled = false;
		cell.GetComponent<strengthManager>().colorMax = 7;
		cell.GetComponent<rotation>().rotationSpeed = 5;

		var look = cell.GetComponent<material>();
		look.cellShader = Shader.Find("cell");
		look.whiteCellNormal = look.greenCellNormal = look.greyCellNormal = look.orangeCellNormal = look.yellowCellNormal = new Texture2D(1, 1);
		look.meshObj = Child(cell, "mesh", Vector3.zero, typeof(Renderer));

		var boost = cell.GetComponent<boostCell>();
		boost.soundObj = Child(cell, "boost sound", Vector3.zero, typeof(AudioSource));
		boost.centerJoint = Child(cell, "centre joint", Vector3.zero);
		boost.centerJoint2 = Child(cell, "centre joint 2", Vector3.zero);

		var fire = cell.GetComponent<Fire>();
		fire.spore = spore;
		fire.firePoint = Child(cell, "fire point", new Vector3(0, 0, 0.2f));
		fire.fireRate = 0.5f;
		fire.fireSpread = 5;
		fire.fireSpeed = 300;
		var cilia = cell.GetComponent<ciliaManager>();
		cilia.cilia = Cilia();
		// One spore and one cilia material a colour, set by field name as the inspector does.
		foreach (string colour in Tags)
		{
			typeof(Fire).GetField(colour.ToLower() + "SporeMaterial").SetValue(fire, Placeholder(colour + " spore"));
			typeof(ciliaManager).GetField(colour.ToLower()).SetValue(cilia, Placeholder(colour + " cilia"));
		}
		cilia.subJoints = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			float angle = i * 36 * Mathf.Deg2Rad;
			cilia.subJoints[i] = Child(cell, "sub-joint " + i, new Vector3(System.MathF.Sin(angle), 0, System.MathF.Cos(angle)) * 0.15f);
		}
		return cell;
	}

	/// <summary>The level's winLevel, with its win, lose and pause objects hidden until the outcome.</summary>
	public static winLevel Outcome(string level)
	{
		var win = new GameObject("win level", typeof(winLevel)).GetComponent<winLevel>();
		win.winStuff = new GameObject("win");
		win.loseStuff = new GameObject("lose");
		win.pauseStuff = new GameObject("pause button");
		win.winStuff.SetActive(false);
		win.loseStuff.SetActive(false);
		win.level = level;
		return win;
	}

	/// <summary>A player's drag: press on the object, drag to the screen point, release, one frame each.</summary>
	public static void Drag(GameObject target, Vector3 from, Vector3 to)
	{
		Input.PressMouse(from);
		target.SendMessage("OnMouseDown");
		Engine.Step(1 / 60f);
		Input.mousePosition = to;
		target.SendMessage("OnMouseDrag");
		Engine.Step(1 / 60f);
		Input.ReleaseMouse(to);
		target.SendMessage("OnMouseUp");
		Engine.Step(1 / 60f);
	}

	public static Vector3 ScreenPoint(GameObject target) => UnityEngine.Camera.main.WorldToScreenPoint(target.transform.position);
}
