/*
 * Runs a chasing hacker. Start announces it, finds the player and shows the manager's pointer.
 * Each physics step puts the pointer at the hacker's x with the whole-number distance, then picks
 * one of three outcomes. Within catchDistance the hacker takes all of the run's money; within
 * chaseDistance it turns toward the player and moves, leaving when DesTimer runs out; further away
 * it leaves at once. Every ending hides the pointer and destroys the hacker.
 */
using UnityEngine;
using UnityEngine.UI;

public class Inveader_Controller : MonoBehaviour
{
    public Transform Target_player;
    public float distance;
    public float speed = 1.2f;
    public float DesTimer =30;
    public GameObject pointerCanvase;
    public Text pointerText;
    public Transform pointer;
    [SerializeField] private AudioSource source;
    
    private MyGameManager mgm;
    [SerializeField] private float chaseDistance = 20;
    [SerializeField] private float catchDistance = 0.1f;

    // Start is called before the first frame update
    void Start()
    {
        // Sound is a fifth of the saved effects volume, so 0.2 with the default of 1.
        source.volume = PlayerPrefs.GetFloat("SfxVol", 1) * 0.2f;
        mgm = FindObjectOfType<MyGameManager>();
        mgm.InvokeNotfication("Someone Hacked u ! He will lose u after 30 sec");
        Target_player = GameObject.FindGameObjectWithTag("Player").transform;
        pointerCanvase = GameObject.FindGameObjectWithTag("Pointer");
        pointerCanvase = mgm.pointer;
        pointer = pointerCanvase.transform;
        pointer.gameObject.SetActive(true);
        pointerText = pointerCanvase.GetComponentInChildren<Text>();

    }
    private void FixedUpdate() 
    {
        distance = Vector2.Distance(transform.position, Target_player.position);
        if (pointer != null)
        {
            pointer.position =  new Vector2(transform.position.x,pointer.position.y);
            pointerText.text = string.Empty + (int)distance;


        }

        if (distance <= catchDistance) {
            // Destroy takes effect at the end of the frame, so the lines below still run.
            Destroy(gameObject);
            enabled = false;
            Debug.Log("catched the player");
            FindObjectOfType<MyGameManager>().InvokeNotfication("you have lost "+(int)mgm.money+" $");
            mgm.money = 0f;
            mgm.UIUpdater();
            pointer.gameObject.SetActive(false);
        }else if(distance < chaseDistance)
        {
            Vector3 difference =Target_player.position - transform.position;
            // Gives the angle from the x axis to the player in degrees; a difference of (3, 3)
            // gives 45, so local right points at the player and Translate, which works in local
            // space, moves along it.
            float rotationZ = Mathf.Atan2(difference.y,difference.x) * Mathf.Rad2Deg;
            transform.rotation = Quaternion.AngleAxis(rotationZ,Vector3.forward);
            transform.Translate(Vector2.right * speed * Time.deltaTime);
            // The timer runs only while chasing; MyGameManager.Lose sets it to 0, so the hacker
            // leaves on its next chasing step.
            DesTimer -= Time.deltaTime;
            if(DesTimer <= 0)
            {
                Destroy(gameObject);
                pointer.gameObject.SetActive(false);
                FindObjectOfType<MyGameManager>().InvokeNotfication("Hacker lost u");
            }
        }
        else if(distance >= chaseDistance)
        {
            Destroy(gameObject);
            pointer.gameObject.SetActive(false);
            FindObjectOfType<MyGameManager>().InvokeNotfication("Hacker lost u");
        }
    }
}
