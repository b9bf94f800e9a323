/*
 * Settings toggle for post-processing. Start shows the saved post_processing value, and ppToggle
 * saves the new value and turns two behaviours on or off to match. FollowerCamera reads the same
 * key in its Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class ppCheck : MonoBehaviour
{
   [SerializeField]private Toggle toggle;

    [SerializeField] private MonoBehaviour pp1;
    [SerializeField] private MonoBehaviour pp2;
    void Awake()
    {
    }
    // Start is called before the first frame update
    void Start()
    {
        if(PlayerPrefs.GetInt("post_processing") == 1)
        {
            toggle.isOn = true;
        }
        else
            toggle.isOn = false;
    }

    void LateUpdate()
    {
        
    }

    public void ppToggle( bool isOn)
    {
        if (isOn)
        {
            PlayerPrefs.SetInt("post_processing", 1);
        }
        else
            PlayerPrefs.SetInt("post_processing", 0);

        SetPostProcessing();
    }

    public void SetPostProcessing()
    {
        // Reads back the saved key, so the behaviours follow what ppToggle just wrote; any value
        // but 1 counts as off.
        if(PlayerPrefs.GetInt("post_processing") == 1)
        {
            pp1.enabled = true;
            pp2.enabled = true;
        }
        else
        {
            pp1.enabled = false;
            pp2.enabled = false;
        }
    }
}
