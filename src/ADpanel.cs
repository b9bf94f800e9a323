/*
 * Offers a continue after death with a countdown. Start drops the offer at once when no rewarded
 * video is ready or the second hook is already used. Update drains a ten-second timer into the
 * fill image. Skipping or timing out banks the run's money into saved PlayerPrefs, destroys the
 * panel and opens the death panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class ADpanel : MonoBehaviour
{
    public float timer = 10;
    public Text disc;
    public Image img;
    private MyGameManager mgm;
    private AdManager admanager;
    private bool timerOn = true;


    // Start is called before the first frame update
    void Start()
    {
        admanager = FindObjectOfType<AdManager>();
        mgm = FindObjectOfType<MyGameManager>();
        disc.text = "Want to continue from where you lost? \n" +
            "just watch a short video! :)";
        
        // Skipping here means the offer is never seen; money is banked and the death panel opens
        // straight away.
        if (!admanager.IsRewardedVideoReady())
            _SkipTheAd();
        else
             if (!FindObjectOfType<playerController>().HasSecondHook())
            _SkipTheAd();
    }

    // Update is called once per frame
    void Update()
    {
        if (timerOn)
            timer -= Time.deltaTime;
        // Fill runs from 1 down to 0 over ten seconds; 2.5 seconds in, it is 0.75.
        img.fillAmount = timer / 10;
        if (timer <= 0)
        {
            _SkipTheAd();
            // The death panel still opens only once, because MyGameManager keeps its first panel
            // and ignores later requests.
            mgm._InstanciateDeathPanel();
        }
    }
    public void _Double_Money()
    {
        admanager.ShowRewardedAd();

    }
    public void _SkipTheAd(bool showDeathPanel =true)
    {
        PlayerPrefs.SetFloat("PlayerMoney", PlayerPrefs.GetFloat("PlayerMoney") + mgm.money);
        Destroy(gameObject);
        if(showDeathPanel)
        mgm._InstanciateDeathPanel();
    }
}
