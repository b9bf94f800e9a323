/*
 * Turns a target into a payout. Start picks a random nickname from AccountStats and an amount
 * scaled by score. The first player touch shows a typed label, adds the amount to the run's money,
 * refreshes the UI and may spawn a hacker. The collider is disabled on that touch, so the payout
 * happens once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MoneyContAnim : MonoBehaviour
{
    public string[] AccountType;
    public string AccountName = "Name";
    public float money;
    public float min_Money = 0.01f;
    public float Max_Money =5;

    public Text text;
    public GameObject moneyCont_Left;
    public GameObject moneyCont_Right;
    private MyGameManager mgm;
    
    // Start is called before the first frame update
    void Start()
    {
        mgm = FindObjectOfType<MyGameManager>();
        // score is an int, so score/2 truncates; score 7 gives 3.
        Max_Money = mgm.score/2;
        int length = GetComponent<AccountStats>().NickNames.Length;
       AccountName = GetComponent< AccountStats>().NickNames [Random.Range( 0, length)];
        
       money = Random.Range(min_Money, Max_Money);
       // With score 10, Max_Money is 5 and money lands between 0.07 and 35.
       money *= 7;
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (!(other.tag == "Player"))
            return;
        if(transform.position.x >=0)
        {
            GameObject container = Instantiate(moneyCont_Right, transform.position, Quaternion.Euler(0, 0, 45), transform);
            text = container.GetComponentInChildren<Text>();
        }
        else if (transform.position.x < 0)
        {
            GameObject container = Instantiate(moneyCont_Left, transform.position, Quaternion.Euler(0, 0, 45), transform);
            text = container.GetComponentInChildren<Text>();
        }
        StartCoroutine(writetext());
        GetComponent<BoxCollider2D>().enabled = false;
        mgm.money += money;
        FindObjectOfType<MyGameManager>().UIUpdater();
        GetComponent<EnotherHacker>().SpawnEnotherHacker();
    }

    IEnumerator writetext()
    {
        string str = AccountType[Random.Range(0,AccountType.Length)]+"/" + AccountName + " " + (int)money + " $ ";
        for (int i = 0; i < str.Length; i++)
        {
            text.text += str[i];
            yield return new WaitForSeconds(0.02f);
        }
        // Typing takes about length*0.02 seconds, then this waits that long again plus 5; a
        // 30-character label stays about 6.2 seconds before its container two levels up is
        // destroyed.
        yield return new WaitForSeconds(str.Length * 0.02f + 5f);
        Destroy(text.transform.parent.parent.gameObject);
        
    }
}
