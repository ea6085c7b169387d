using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Reads R and Q each frame; R reloads scene 1 and Q quits, each playing the click sound first.
/// </summary>
public class GameOverUIManager : MonoBehaviour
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
