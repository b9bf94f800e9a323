/*
 * Loads a scene asynchronously after half a second, easing a progress bar toward the load progress
 * each frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelLoader : MonoBehaviour
{
    public Image bar;
    
   public void _LoadLevel( string levelName)
    {
        
        StartCoroutine(loadAsynchronously(levelName));
    }

    IEnumerator loadAsynchronously(string levelName)
    {
        yield return new WaitForSeconds(0.5f);
        AsyncOperation operation =SceneManager.LoadSceneAsync(levelName);
        while (!operation.isDone)
        {
            // Unity reports progress up to 0.9 until the scene activates, so dividing by 0.9 fills
            // the bar completely; 0.45 shows as 0.5.
            float progress = Mathf.Clamp01(operation.progress / .9f);
            bar.fillAmount = Mathf.Lerp(bar.fillAmount, progress ,50*Time.deltaTime);
            yield return null;
        }
        
        bar.fillAmount = 1;
        yield return new WaitForSeconds(1f);
    }
   

  
}
