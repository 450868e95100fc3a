// Plays the Unity engine's part for the scripts in src/: builds each scene in code and runs its frames with
// the input and clicks typed on standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host {
	public static GameObject ball;
	static GUISkin skin = new GUISkin();
	// Objects already started, and the objects that the ball touches now.
	static HashSet<GameObject> started = new HashSet<GameObject>(), touching = new HashSet<GameObject>();

	static void Main(){
		Load(0);
		string line;
		while(!Application.quit && (line = Console.ReadLine()) != null){
			Console.WriteLine(Play(line));
		}
	}

	/// <summary>
	/// Each ';'-separated part is one of three things: a name=value input held through every frame
	/// of this call, a bare integer giving the frame count (default 1), or other text naming the
	/// button clicked. Inputs are cleared first, so they never carry into the next call. For
	/// example, "Horizontal=1;50" runs 50 frames with Horizontal at 1.
	/// </summary>
	public static string Play(string line){
		int frames = 1, n;
		Input.values.Clear();
		foreach(string part in line.Split(';')){
			string[] pair = part.Split('=');
			if(pair.Length == 2){
				Input.values[pair[0]] = float.Parse(pair[1], CultureInfo.InvariantCulture);
			}else if(int.TryParse(part, out n)){
				frames = n;
			}else if(part != ""){
				GUI.clicked = part;
			}
		}
		for(int i = 0; i < frames; i++){
			Frame();
			// A click counts in the first frame only.
			GUI.clicked = null;
		}
		// Only the last frame's GUI lines remain, because Frame clears them before Update.
		return string.Join(" | ", ball == null ? GUI.lines : GUI.lines.Append("ball " + ball.transform.position));
	}

	/// <summary>
	/// Clears the scene and the per-scene sets before building. 0 or "Main_menu" builds the menu.
	/// "Select Level" builds a ball and loaders at x = 3, 6, 9, 12 and 15. Any other level builds
	/// tokens at x 2 and 4, the goal at 6, and an enemy patrolling z = 2.
	/// </summary>
	public static void Load(object level){
		GameObject.all.Clear();
		GameObject.destroyed.Clear();
		started.Clear();
		touching.Clear();
		ball = null;
		Application.level = null;
		if(level.Equals(0) || level.Equals("Main_menu")){
			new GameObject("Menu").AddComponent(new MainMenu{ skins = skin });
		}else if(level.Equals("Select Level")){
			Ball().usesManeger = false;
			for(int i = 1; i <= 5; i++){
				Thing("Loader", 3 * i, 0).AddComponent(new LavelLoader{ lavelToLoad = i, skin = skin });
			}
		}else{
			GameObject tokens = new GameObject("Tokens");
			Thing("Token", 2, 0).transform.parent = tokens.transform;
			Thing("Token", 4, 0).transform.parent = tokens.transform;
			Thing("Goal", 6, 0);
			Transform[] points = { new Transform{ position = new Vector3(0, 0, 2) }, new Transform{ position = new Vector3(6, 0, 2) } };
			Thing("Enemy", 6, 2).AddComponent(new Patrol{ patrolPoints = points, moveSpeed = 1 });
			Ball().Maneger = new GameObject("Maneger").AddComponent(new GameManeger{ levelNo = (int)level, startTime = 30, skins = skin,
				tokenParent = tokens, WarringColorTimer = new Color(1, 0, 0), DefaultColorTimer = new Color(1, 1, 1) });
		}
	}

	// An object that the ball touches, tagged with its name.
	public static GameObject Thing(string tag, float x, float z){
		GameObject thing = new GameObject(tag, tag);
		thing.transform.position = new Vector3(x, 0, z);
		thing.AddComponent(new Collider());
		return thing;
	}

	static PlayerMovement Ball(){
		ball = new GameObject("Ball");
		ball.AddComponent(new Rigidbody());
		ball.AddComponent(new AudioSource());
		// A prefab: kept out of the open scene.
		GameObject particles = new GameObject("Death Particles");
		particles.AddComponent(new Destroy{ lifetime = 1 });
		// While out of the list, the object gets no messages and no search finds it; Instantiate
		// copies it into the scene.
		GameObject.all.Remove(particles);
		AudioClip[] clips = { new AudioClip{ name = "Token" }, new AudioClip{ name = "Goal" } };
		return ball.AddComponent(new PlayerMovement{ moveSpeed = 10, audioClip = clips, deathParticals = particles });
	}

	/// <summary>
	/// Iterates a copy, so handlers may add or destroy objects; objects added meanwhile are reached
	/// on the next pass. With onlyNew, started.Add is true once per object, so each object gets
	/// Start once.
	/// </summary>
	static void Send(string methodName, bool onlyNew = false){
		foreach(GameObject g in GameObject.all.ToList()){
			if(!onlyNew || started.Add(g)){
				g.SendMessage(methodName);
			}
		}
	}

	/// <summary>
	/// The steps run in this order: pending load, Start, then FixedUpdate, movement and contacts
	/// unless paused or without a ball, then Update, OnGUI, the clock and removals.
	/// </summary>
	static void Frame(){
		if(Application.level != null){
			Load(Application.level);
		}
		Send("Start", true);
		if(Time.timeScale > 0 && ball != null){
			Send("FixedUpdate");
			ball.transform.position = ball.transform.position + ball.GetComponent<Rigidbody>().velocity * Time.deltaTime;
			foreach(GameObject g in GameObject.all.Where(g => g.GetComponent<Collider>() != null).ToList()){
				// Contact means a distance of at most 1.
				if((g.transform.position - ball.transform.position).magnitude > 1){
					if(touching.Remove(g)){
						g.SendMessage("OnTriggerExit");
					}
					continue;
				}
				// Enter fires only on the first frame of contact, while OnTriggerStay reaches the
				// other object on every frame of contact.
				if(touching.Add(g)){
					if(g.tag == "Enemy"){
						ball.SendMessage("OnCollisionEnter", new Collision{ transform = g.transform });
					}else{
						ball.SendMessage("OnTriggerEnter", g.GetComponent<Collider>());
					}
				}
				g.SendMessage("OnTriggerStay");
			}
		}
		GUI.lines.Clear();
		Send("Update");
		Send("OnGUI");
		// deltaTime is 0 while timeScale is 0, so the clock stops during a pause.
		Time.time += Time.deltaTime;
		// An object given Destroy(x, 1) at time 2 stays until a frame ends with time at least 3.
		GameObject.all.RemoveAll(g => GameObject.destroyed.TryGetValue(g, out float t) && t <= Time.time);
	}
}
