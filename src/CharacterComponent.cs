/*
 * Holds a character's sprite renderers: clothing slots, filled by index in FileManager's category
 * order, plus body, hand and eye. It also makes the character blink by showing the eye renderer
 * for 0.2 seconds every 5 to 10 seconds. In the scene with build index 3, it turns to face the
 * main camera every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CharacterComponent : MonoBehaviour
{
    // Start is called before the first frame update
    [Header ("Place the images of the character in a set ORDER here")]
    public List<SpriteRenderer> Components;
    [Header("Place the Static images of the character here")]
    public SpriteRenderer Body, Hand, Eye;

    void Start()
    {
        StartCoroutine(Clipire());
    }

  

    void LateUpdate()
    {

        if (SceneManager.GetActiveScene().buildIndex == 3)
        {
            transform.LookAt(Camera.main.transform.position, Vector3.up);
        }
    }


    IEnumerator Clipire()
    {
        float delayBetweenClipit = Random.Range(5f, 10f);
        yield return new WaitForSeconds(delayBetweenClipit);
        Eye.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        Eye.gameObject.SetActive(false);
        // Starts a fresh copy of itself, so blinking continues for as long as the object stays
        // active.
        StartCoroutine(Clipire());
    }
}
