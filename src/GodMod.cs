/*
 * Debug keys work while godmod is true: G sets saved money to 20000, and X erases every saved
 * PlayerPrefs key, settings included.
 */
using UnityEngine;

public class GodMod : MonoBehaviour
{
    public bool godmod = true;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void LateUpdate()
    {
        if (!godmod)
            return;
        if (Input.GetKeyDown(KeyCode.G))
        {
            PlayerPrefs.SetFloat("PlayerMoney", 20000);
        }
        if(Input.GetKeyDown(KeyCode.X))
        {
            PlayerPrefs.DeleteAll();
        }
    }
}
