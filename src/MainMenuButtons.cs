/*
 * Drives the main menu. The start and shop buttons spawn a LevelLoader panel under this object to
 * load a scene, and the settings buttons slide the allPanels group sideways in a coroutine. Start
 * records where allPanels began so that closing can return it there, while opening moves it right
 * toward settingOpenPos.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuButtons : MonoBehaviour
{
    [SerializeField] GameObject LevelLoaderPanel;
	 public Transform allPanels;
    public Transform settingOpenPos;
    public Vector3 allStartPos;
    
    void Start()
    {
    	// Captured once; closeSetting slides back to this x and then snaps to the whole stored
    	// position.
    	allStartPos = allPanels.position;
    }
    public void _StartGame()
    {	
    	GameObject temp=Instantiate(LevelLoaderPanel,transform.position,Quaternion.identity,transform);
    	temp.GetComponent<LevelLoader>()._LoadLevel("Game");
    }

    public void _openShop()
    {	
    	GameObject temp=Instantiate(LevelLoaderPanel,transform.position,Quaternion.identity,transform);
    	temp.GetComponent<LevelLoader>()._LoadLevel("Shop");
    }
    
     public void _openSetting()
    {
        StartCoroutine(openSetting());
    }

    public void _closeSetting()
    {
        StartCoroutine(closeSetting());
    }

    IEnumerator openSetting()
    {
        // Moves 8 units per second; if a step reaches or passes the target x, the panels snap to
        // settingOpenPos so they never overshoot.
        while(allPanels.position.x < settingOpenPos.position.x)
        {
            allPanels.Translate(8f*Time.deltaTime,0,0);
            Debug.Log("openingSettings");
            if(allPanels.position.x >= settingOpenPos.position.x)
            {
                allPanels.position = settingOpenPos.position;
                break;
            }
            // WaitForSeconds(0) resumes the loop on a later frame, so each pass moves by that
            // frame's deltaTime.
            yield return new WaitForSeconds(0);
        }
    }

    IEnumerator closeSetting()
    {
        Debug.Log("closeing setting Ienumirator was called !");
        // This exact inequality ends the loop only because the snap below sets x equal to the
        // start.
        while(allPanels.position.x != allStartPos.x)
        {
            allPanels.Translate(-8f*Time.deltaTime,0,0);
            Debug.Log("ColsingSettings");
            if(allPanels.position.x <= allStartPos.x)
            {
                allPanels.position = allStartPos;
                break;
            }
            yield return new WaitForSeconds(0);
        }
    }

}
