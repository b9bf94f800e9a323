/*
 * Holds the run's score and money, redraws their labels, and handles losing: it either offers the
 * ad continue or banks money into saved PlayerPrefs and opens the death panel. It also types
 * notifications into a label one character at a time and clears them later.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;

public class MyGameManager : MonoBehaviour
{
    [Header("StartProperties")]
    [Header("Stats")]
    public int score;
    public float money;
    [Header("Applyers")]
    public GameObject pointer;
    [SerializeField] private Text ScoreText;
    [SerializeField] private Text MoneyText;
    [SerializeField] private GameObject LoseMenu;
    [SerializeField] private GameObject ADpanel;
    [SerializeField] private Text Notfication;
    public Transform canvas;
    private GameObject losePan;
    // Start is called before the first frame update
    void Start()
    {
        UIUpdater();
    }

    public void GainScore(int sco)
    {
        score += sco;
        UIUpdater();
    }
    public void UIUpdater()
    {
        MoneyText.text = (int)money + " $";
        ScoreText.text = score + string.Empty;
    }
    public void Lose()
    {
        AdManager adManager = FindObjectOfType<AdManager>();
        // The continue is offered only when a rewarded video is ready, the second hook is unused
        // and score is above 5; if the player skips it, ADpanel banks the money itself.
        if (adManager.IsRewardedVideoReady() && FindObjectOfType<playerController>().HasSecondHook() && score > 5)
            Instantiate(ADpanel, canvas.position, Quaternion.identity, canvas);
        else
        {
            PlayerPrefs.SetFloat("PlayerMoney", PlayerPrefs.GetFloat("PlayerMoney") + money);
            _InstanciateDeathPanel();
        }
        if(FindObjectOfType<Inveader_Controller>())
        {
            // Makes a chasing hacker leave on its next chasing step instead of catching the player
            // after death.
            FindObjectOfType<Inveader_Controller>().DesTimer = 0;
        }
    }

    public void _InstanciateDeathPanel()
    {
        // Keeps a single death panel when ADpanel and Lose both ask for one.
        if (losePan == null)
            losePan = Instantiate(LoseMenu, canvas.position, Quaternion.identity, canvas);
    }

    public void InvokeNotfication(String note)
    {
        // An earlier note still typing or waiting to clear is stopped first. Cleared here because
        // the coroutine appends characters.
        StopAllCoroutines();
        Notfication.text = string.Empty;
        StartCoroutine(writeNotfication(note, Notfication));

    }
    IEnumerator writeNotfication(string note,Text label)
    {
        for (int i = 0; i < note.Length; i++)
        {
            label.text += note[i];
            yield return new WaitForSeconds(0.01f);
        }
        // A 20-character note types in about 0.2 seconds, then waits 5.4 seconds before clearing.
        yield return new WaitForSeconds(note.Length * 0.02f + 5f);
        label.text = string.Empty;
    }
}
