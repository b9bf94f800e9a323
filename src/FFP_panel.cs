/*
 * A panel shown until _done sets the PlayerPrefs flag; afterwards it destroys itself as soon as it
 * loads.
 */
using UnityEngine;

public class FFP_panel : MonoBehaviour
{
    private void Awake()
    {
        if(PlayerPrefs.GetInt("FTP_new") == 0)
        {

        }
        else
        {
            Destroy(this.gameObject);
        }
    }

    public void _done()
    {
        Destroy(this.gameObject);
        PlayerPrefs.SetInt("FTP_new", 1);
    }


}
