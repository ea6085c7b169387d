/*
 * Each physics step reads horizontal input to move, animate and face the player, writes health and
 * score into the UI texts, and loads a scene when the game ends. Health and score are changed from
 * outside by the falling numbers; this script only reads and shows them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour
{
   private Rigidbody2D rb;        
	public float moveSpeed = 5f;
  public Animator running;
  public float hAxis;
  public AudioSource runSound;
	
	public int health = 5;
  
  public int score = 0;
  
   public int totalScore = 0;
  
  public Text healthDisplay;
  public Text scoreDisplay;
	                         
	void Start () {         	
	 rb=GetComponent<Rigidbody2D>();
	}
	
	void FixedUpdate ()
  {
  
  totalScore = score;
		hAxis = Input.GetAxis("Horizontal");
	  if(hAxis!=0){
	  playRunSound();
	  }
		if (hAxis>0)
		{
		  // Velocity is in units per second, so full input runs at the move speed.
		  rb.velocity= new Vector2(hAxis * moveSpeed, 0);
		  running.SetBool("Run",true);
		  transform.localScale = new Vector3  (1f, 1f, 1f);
		}
    else if (hAxis<0)
		{
		  rb.velocity= new Vector2(hAxis * moveSpeed, 0);
		  running.SetBool("Run",true);
		  // A negative x scale mirrors the sprite so it faces left.
		  transform.localScale = new Vector3  (-1f, 1f, 1f);
		}
		else { running.SetBool("Run",false);}
     
     
     healthDisplay.text = health.ToString();
     scoreDisplay.text = score.ToString();
     
     // A score above 60 ends the game the same way as losing all health or falling below y = -3.
     if(health<=0 || transform.position.y<-3 || score>60){
     SceneManager.LoadScene(2);
     }
     // Only a score of exactly 60 reaches scene 3.
     if (score==60){
     SceneManager.LoadScene(3);
     }
	}
	
	
    void playRunSound(){
    // The isPlaying check keeps the sound from restarting on every step.
    if(!runSound.isPlaying) runSound.Play();
    }
}
