/*
 * Empty component: its Start and Update methods contain no code.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

 
public class ChangeSceneScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
