using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// R replays from scene 1 and Q quits the application.
/// </summary>
public class WinUIManager : MonoBehaviour
{
    public AudioSource clickSound ;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.R)){
            clickSound.Play();
            SceneManager.LoadScene(1);
        }
        if(Input.GetKey(KeyCode.Q)){
            clickSound.Play();
            Application.Quit();
        }
    }
}
