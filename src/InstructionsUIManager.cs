using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// M returns to scene 0, the scene whose Space key starts the game.
/// </summary>
public class InstructionsUIManager : MonoBehaviour
{
    public AudioSource clickSound ;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
         if(Input.GetKey(KeyCode.M)){
               clickSound.Play();
            SceneManager.LoadScene(0);
        }
    }
}
