/*
 * Builds and refreshes the shop screen. Awake publishes this object as the static instance that
 * ShopBox calls back into. Start creates skinCount boxes with ids 0 to skinCount-1 from the
 * Resources prefab item, then refreshes the money label and every box. TriggerPopup shows the
 * purchase popup for an item.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopManager : MonoBehaviour
{
    public static ShopManager instance;
   

    [SerializeField] Text Money_Text;
    [SerializeField] ShopBox[] ShopBoxes;
    [SerializeField] UpgradeBox upgradeBox; 
    [SerializeField] Transform shop_container;
    [SerializeField] Canvas canv;
    [SerializeField] GameObject shopPopup;
    public Transform content;

    public GameObject ShopAd;

    public int skinCount=9;

    void Awake()
    {
        // Set in Awake so the instance is ready before any ShopBox Start or button handler uses
        // it.
        instance=this;
    }
    void Start()
    {
       DropItemsIntoTheShop();
        UIupdater();
        ShopBoxes=FindObjectsOfType<ShopBox>();
    }

    
    public void UIupdater()
    {
        Money_Text.text="$ "+(int)PlayerPrefs.GetFloat("PlayerMoney");
        ShopBox[] shopBoxes;
        // Looks up all ShopBox objects on each call, so boxes created at runtime are included.
        shopBoxes=FindObjectsOfType<ShopBox>();
        for (int i = 0; i < shopBoxes.Length; i++)
        {
           shopBoxes[i].UpdateUI(); 
        }
    }

    //intsantoate some box objects inside the shop and give there props 
    public void DropItemsIntoTheShop()
    {   
        GameObject box_prefab =Resources.Load("item") as GameObject;
        
        for (int i = 0; i < skinCount; i++)
        {
            ShopBox box=Instantiate(box_prefab,shop_container).GetComponent<ShopBox>();
            // SetItem fixes each box's id, image and cost from the loop index.
            box.SetItem(i);
            
        }
    }

    public void TriggerPopup(int id)
    {
        // The popup is parented to the canvas and removes itself after 6 seconds or when its
        // button is pressed.
        ShopPopUp popup=Instantiate(shopPopup,canv.transform).GetComponent<ShopPopUp>();
        popup.PopUp(id);
        
    }


}
