/*
 * Drives the player with physics forces and returns it to its start position on death. When
 * usesManeger is set, it reports goals and tokens to a GameManeger. Touching the goal freezes time
 * before the win screen shows.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour {
	
	public GameManeger Maneger;
	 
	public float moveSpeed;
	private Vector3 input;
	
	private float maxSpeed = 5f;
	
	private Vector3 spawn;
	
	public bool usesManeger = true;
	public GameObject deathParticals;

	public AudioClip[] audioClip;
	
	void Start () {
		spawn = transform.position;
		
		if(usesManeger==true){
			Maneger = Maneger.GetComponent<GameManeger>();
		}
	}
	
	void FixedUpdate(){
		
		input = new Vector3(Input.GetAxisRaw("Horizontal"),0,Input.GetAxisRaw("Vertical"));
	
		Vector3 currentSpeed = rigidbody.velocity;
		
		// Force is added only while speed is below maxSpeed, which caps how far input alone can
		// speed up the body.
		if(currentSpeed.magnitude < maxSpeed){
			rigidbody.AddForce(input*moveSpeed);
		}if(transform.position.y <-1){
			Die();
		}
		
		if(Input.GetButton("escepe")){
			Application.LoadLevel(0);
		}
	
	}
	
	void OnCollisionEnter(Collision other){
		if(other.transform.tag == "Enemy"){
			Die();
		}
	}
	
	void OnTriggerEnter(Collider other){
		if(other.transform.tag=="Goal"){
			PlaySound(1);
			if(usesManeger==true){
				Time.timeScale = 0;
				Maneger.CompleteLavel();
			}
		}
		if(other.transform.tag=="Token"){
			PlaySound(0);
			Destroy(other.gameObject);
			if(usesManeger==true){
				Maneger.AddToken();
			}
			
		}
	}
	
	/// <summary>
	/// Index 0 is the token sound and index 1 the goal sound.
	/// </summary>
	void PlaySound(int clip){
		audio.clip = audioClip[clip];
		audio.Play();
	}
	void Die(){
		// Death spawns particles and moves the player back to the position saved in Start.
		Instantiate(deathParticals, transform.position, Quaternion.Euler(270,0,0));
		transform.position = spawn;
	}
	
	
	
	
	
	
	
	
	
}
