/*
 * Shows a sequence of texts on a UI Text one at a time, and can remove itself on a click.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TitleAnim : MonoBehaviour
{   public float[] deleyBetween;
    public string[] textForLags;
    public Text title;

    public bool isStartInstructions, hasComponternOnit=true;
    
    
    void Start()
    {
        if(hasComponternOnit)
        {
            title = GetComponent<Text>();
        }
        
        StartCoroutine("WrightText");
    }

    IEnumerator WrightText()
    {
        for (int i = 0; i < textForLags.Length ; i++)
        {
            // The waits add up: delays of 1 and 2 show the first text at 1 second and the second
            // at 3, and deleyBetween needs one entry per text.
            yield return new WaitForSeconds(deleyBetween[i]);
            title.text = textForLags[i];
        }

        
    }

    void LateUpdate()
    {
        if(isStartInstructions && Input.GetMouseButtonDown(0))
        {
            
            // When isStartInstructions is set, a click destroys this object half a second later.
            Destroy(gameObject,0.5f);
        }
    }
}
