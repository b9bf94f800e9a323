/*
 * Runs the end-of-round screen. On Start it reads the finished round's score and money from
 * MyGameManager, reports them to Google Play when an account manager is present, updates the
 * stored best score and fills the labels with a random fact. Its buttons restart the Game scene
 * directly, or hand Menu and Shop loads to a LevelLoader prefab placed on the parent canvas. With
 * InShop set, Start does nothing and the menu object is kept when leaving.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;

public class LoseMenu : MonoBehaviour
{   
    [SerializeField]
    Text BestScore,LastScore,FactsText;
    [SerializeField] GameObject LevelLoader;
    [SerializeField] Text money_text;
    [SerializeField] string[] facts;
    public Transform can;
    public bool InShop = false;

    void Start()
    {   
        // InShop skips all setup, so can is not filled from the parent canvas here.
        if(InShop) return;
        can = GetComponentInParent<Canvas>().transform; 
        MyGameManager manager = FindObjectOfType<MyGameManager>();
        if (FindObjectOfType<GooglePlayAccountManager>())
        {
            FindObjectOfType<GooglePlayAccountManager>().ReportScore((int)manager.score);
            // Each threshold is checked on its own, so one score unlocks every lower tier too: a
            // score of 60 unlocks the 10, 20 and 50 achievements.
            if (manager.score >= 10)
                FindObjectOfType<GooglePlayAccountManager>().UnlockAchivement(GPGSIds.achievement_first_10_points);
            if (manager.score >= 20)
                FindObjectOfType<GooglePlayAccountManager>().UnlockAchivement(GPGSIds.achievement_first_20_points);
            if (manager.score >= 50)
                FindObjectOfType<GooglePlayAccountManager>().UnlockAchivement(GPGSIds.achievement_first_50_points);
            if (manager.score >= 75)
                FindObjectOfType<GooglePlayAccountManager>().UnlockAchivement(GPGSIds.achievement_first_75_points);
            if (manager.score >= 100)
                FindObjectOfType<GooglePlayAccountManager>().UnlockAchivement(GPGSIds.achievement_first_100_points);
        }

        LastScore.text = "Current:" + manager.score + string.Empty;

        // GetInt returns 0 when no best score is stored, so the first positive score becomes the
        // best.
        if (manager.score > PlayerPrefs.GetInt("BestScore"))
            PlayerPrefs.SetInt("BestScore", manager.score);

        // Range with ints excludes the upper bound, giving an index from 0 to Length-1, so facts
        // needs at least one entry.
        int random = UnityEngine.Random.Range(0, facts.Length);
        FactsText.text = string.Empty + facts[random];
        BestScore.text = "Best:" + PlayerPrefs.GetInt("BestScore") + string.Empty;
        money_text.text = "Earned:" + (int)manager.money + "$";
    }

    public void Retry_button()
    {
        SceneManager.LoadScene("Game");
    }

    public void _GoToMenu()
    {   
        if(!InShop)Destroy(gameObject);
        // The loader is parented to the canvas and moved last so it draws above the other canvas
        // children.
        GameObject t=Instantiate(LevelLoader,can.position,Quaternion.identity,can);
        t.transform.SetAsLastSibling();
        t.GetComponent<LevelLoader>()._LoadLevel("Menu");
    }

    public void _GoToShop()
    {   
        if(!InShop)Destroy(gameObject);
        GameObject temp=Instantiate(LevelLoader,can.position,Quaternion.identity, can);
        temp.transform.SetAsLastSibling();
        temp.GetComponent<LevelLoader>()._LoadLevel("Shop");
    }
 

    void Update()
    {   
        // The Escape key, which is the Android back button, acts the same as the menu button.
        if (Input.GetKeyDown(KeyCode.Escape)){
            this._GoToMenu();
        }

    }
}
