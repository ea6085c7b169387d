using UnityEngine;

public class Spawnning : MonoBehaviour
{
   public Transform[]point;  // spawn points
   public GameObject[]number; // for number
   private  float timeBtwSpawns;
   public float startTimeBtwSpawns;
   public GameObject healthCheck;
    // Start is called before the first frame update
    void Start()
    {
     timeBtwSpawns = startTimeBtwSpawns;   
    }

    // Update is called once per frame
    void Update()
    {
      // Point and prefab are each picked uniformly; both arrays must be non-empty or indexing
      // fails.
      int r = Random.Range(0, point.Length);
      int rNumber = Random.Range(0, number.Length);
      // Spawning stops once health reaches zero, and the timer stays at or below zero until it
      // resumes.
      if(timeBtwSpawns<=0 && healthCheck.GetComponent<PlayerController>().health>0){
         Instantiate(number[rNumber],point[r].position,Quaternion.identity);
         // Resetting to startTimeBtwSpawns sets the interval; with a value of 2, one number
         // appears every two seconds.
         timeBtwSpawns=startTimeBtwSpawns;
         
        
        }else{
        timeBtwSpawns-=Time.deltaTime;
        
        }
    }
}
