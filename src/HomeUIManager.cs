using UnityEngine;
using UnityEngine.SceneManagement;

public class HomeUIManager : MonoBehaviour
{
    public AudioSource clickSound ;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.Space)){
          clickSound.Play();
         SceneManager.LoadScene(1);
       }
       // Scene 4 is the scene the instructions screen's M key leaves from.
       if (Input.GetKey(KeyCode.I)){
          clickSound.Play();
         SceneManager.LoadScene(4);
       }
        
    }
}
