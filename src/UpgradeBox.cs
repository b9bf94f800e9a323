/*
 * Handles one upgrade with up to 10 levels, stored in PlayerPrefs under UpgradeName plus
 * upgradedCount and paid from PlayerMoney. UIupdate reloads the level, price and money, colors the
 * reached levels green and enables the buy button only when the upgrade is affordable.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeBox : MonoBehaviour
{
    public int upgradedCount;
     [Header(("playerStats"))]
    public int playerMoney;

     [Header(("Applyers"))]
    [SerializeField] Image[] UpgradeImages;
    [SerializeField] int[] costs;
    [SerializeField] Text _cost_text;
    [SerializeField] Button _buy_button;
    ShopManager sm;

     [Header(("Info"))]
    public string UpgradeName="HackerUpgrade";
    public int cost=50;



    void Start()
    {   
        UIupdate();
    }

    public void _Upgrade_Button()
    {
        // The level cap is 10, and a purchase charges both the local copy and the stored balance.
        if(playerMoney>=cost && upgradedCount < 10)
        {   
            playerMoney-=cost;
            PlayerPrefs.SetFloat("PlayerMoney",PlayerPrefs.GetFloat("PlayerMoney")-cost);
            upgradedCount++;
            PlayerPrefs.SetInt(UpgradeName+"upgradedCount",upgradedCount);
            // The next price is the costs entry at the new level, so costs needs 11 entries
            // because level 10 is read.
            cost=costs[upgradedCount];
            // sm is filled by UIupdate, which Start runs first.
            sm.UIupdater();
        }

        UIupdate();
    }

    public void UIupdate()
    {   
        sm=FindObjectOfType<ShopManager>();
        
        playerMoney=(int)PlayerPrefs.GetFloat("PlayerMoney");
        
        upgradedCount = PlayerPrefs.GetInt(UpgradeName+"upgradedCount");
        cost=costs[upgradedCount];
       
        // Level 3 colors images 0 to 2, so UpgradeImages needs 10 entries.
        for (int i = 0; i < upgradedCount; i++)
        {
            UpgradeImages[i].color=Color.green;
        }
        
        if(upgradedCount < 10){
             _cost_text.text=cost+" $";
        }
        else if (upgradedCount >= 10 ){
            // At the cap the button hides and the price label clears.
            _buy_button.gameObject.SetActive(false);
            _cost_text.text=string.Empty;
        }
        if(playerMoney<cost)
        {
            _buy_button.interactable=false;
        }

        else if(playerMoney>=cost)
        {
            _buy_button.interactable=true;
        }

    }
}
