/*
 * Freezes game time, shows the pause objects, hides the optional text object, then hides its own
 * object.
 */
using UnityEngine;
using UnityEngine.UI;

public class pauseGame : MonoBehaviour {
    
    public GameObject pauseObjects;
    public GameObject textObject;

    public void PauseGame()
    {
        Time.timeScale = 0;
        pauseObjects.SetActive(true);

        if (textObject != null)
        {
            textObject.SetActive(false);
        }

        gameObject.SetActive(false);
    }
}
