/*
 * Shows a bought item's image, sets its AudioSource to the stored effects volume, and removes
 * itself after six seconds or on Cool_btn.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopPopUp : MonoBehaviour
{
    [SerializeField] Image img;
    void Awake()
    {
        GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("SfxVol",1f);
    }

    public void PopUp(int id)
    {
        img.sprite=Resources.Load<Sprite>("itemImgs/"+id);
        Destroy(gameObject,6f);
    }

    public void Cool_btn()
    {
        Destroy(gameObject);
    }
    
}
