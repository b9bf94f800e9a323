/*
 * Represents one skin slot in the shop, keyed by id in PlayerPrefs: item_{id}_purchased is 1 once
 * the item is owned, using holds the selected skin id and PlayerMoney holds the balance.
 * ShopManager creates each box and calls SetItem, then calls UpdateUI whenever anything changes.
 * Buying or picking a box goes through _BuyButton.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ShopBox : MonoBehaviour
{
    [SerializeField] Image img;
    [SerializeField] Image questionMark;
    [SerializeField] TMP_Text price_text;

     [Header(("stats"))]
    public int id=1,cost=1000;

    [SerializeField] GameObject using_ui;

    void Start()
    {
        GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("SfxVol",1f);
    }
    public void _BuyButton()
    {    
       // An owned item is just selected, without charging again.
       if (PlayerPrefs.GetInt("item_"+id+"_purchased",0)==1){
            
           SetAsUsingSkin();
           return;
        }
        
        if(cost<=PlayerPrefs.GetFloat("PlayerMoney"))
        {
            // The balance is cut to an int before subtracting: 2500.7 with a cost of 2000 stores
            // 500.
            PlayerPrefs.SetFloat("PlayerMoney",(int)PlayerPrefs.GetFloat("PlayerMoney")-cost);
           
            PlayerPrefs.SetInt("item_"+id+"_purchased",1);
           
            SetAsUsingSkin();
            
            // The popup appears only on a new purchase, not when an owned item is reselected.
            ShopManager.instance.TriggerPopup(id);
        }
        else {
            return;
        }
        
        CheckIfPurchased();
        ShopManager.instance.UIupdater();
    }

    public void SetItem(int i)
    {
        id=i;
        img.sprite=Resources.Load<Sprite>("itemImgs/"+id);
        // Price scales with id: item 3 costs 3000, and item 0 costs 0, which CheckIfPurchased
        // turns into an owned item.
        cost=i*1000;
        CheckIfPurchased();

    }

    void CheckIfPurchased()
    {
        // Free items are marked owned whenever they are checked, so they never show a price.
        if(cost==0){
            PlayerPrefs.SetInt("item_"+id+"_purchased",1);
        }
        if(PlayerPrefs.GetInt("item_"+id+"_purchased",0)==1)
        {  
           questionMark.gameObject.SetActive(false);
           img.gameObject.SetActive(true);
           price_text.gameObject.SetActive(false);
           GetComponent<Image>().color=Color.black;
        }

        else{
                questionMark.gameObject.SetActive(true);
                img.gameObject.SetActive(false);
                price_text.gameObject.SetActive(true);
                price_text.text=cost.ToString();
        }

    }

    public void UpdateUI()
    {   
        CheckIfPurchased();
        // An unset using key reads as 0, so item 0 shows as selected until another item is chosen.
        if(PlayerPrefs.GetInt("using")==id) {
            using_ui.SetActive(true);
        }

        else using_ui.SetActive(false);
    }

    void SetAsUsingSkin()
    {
        GetComponent<AudioSource>().Play();
        PlayerPrefs.SetInt("using",id);
        // Refreshes every box, so the previous selection's marker is cleared.
        ShopManager.instance.UIupdater();
    }
}
