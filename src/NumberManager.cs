using UnityEngine;

public class NumberManager : MonoBehaviour
{
    public AudioSource missesSound; // for Misses
    public AudioSource grabbedSound; // for grab
    public int value=0; // score added when this number is grabbed
    public GameObject forhealth;
    /// <summary>
    /// Must hold the PlayerController whose score is checked against the target.
    /// </summary>
    public GameObject forScore;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        
    }
  
   
   /// <summary>
   /// Any collision destroys the number: a Player hit adds value to score, anything else costs one
   /// health.
   /// </summary>
   private void OnCollisionEnter2D(Collision2D collision) {
       if(collision.gameObject.tag=="Player"){
        grabbedSound.Play(); // sound on
        Destroy(gameObject); // Destroy
           // The component is still reachable here because Destroy only takes effect at the end of
           // the frame.
           forScore.GetComponent<PlayerController>().score += value;
        }
        else{
        missesSound.Play(); 
        Destroy(gameObject);
          // decrease health
          forhealth.GetComponent<PlayerController>().health--;
        
        
        }
        
    }
}
