using UnityEngine;
using UnityEngine.UI;

public class InShopAd : MonoBehaviour
{
    public Text text;


    // Start is called before the first frame update
    void Start()
    {
        // The object removes itself on its first frame.
        Destroy(gameObject);
    }
    
    public void _Open_AD()
    {
  
    }

}
