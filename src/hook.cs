/*
 * Handles what the flying hook hits. A Ball target scores a point, moves the player onto it,
 * returns the hook to the spinner for the next aim, stops the target and spawns the next one
 * above. An End collider calls Lose and destroys the hook. When ShopManager.instance exists, the
 * trail is switched off.
 */
using UnityEngine;
using TMPro;


public class hook : MonoBehaviour
{
    public playerController pc;


    public GameObject wave;

    private MyGameManager mgm;
    private AudioSource As;
    private GameObject hackingParticle;

    public AudioClip[] Ac;

    [Header("MapGeneratorStuff")]
    public GameObject aim;
    public float xRange = 2;
    public float YRange = 3;

    private void OnEnable()
    {
        
        if (ShopManager.instance != null) {
            GetComponent<TrailRenderer>().enabled = false;
        }
    }

    private void Start()
    {
        hackingParticle = Resources.Load("hack_explosion") as GameObject;
        As = GetComponent<AudioSource>();
        mgm = FindObjectOfType<MyGameManager>();
    }

    private void MapGenerator(Transform t)
    {
        // The next target lands within ±xRange horizontally.
        float X = Random.Range(-xRange, xRange);
        // With YRange 3, Range(3, 3) returns 3, so the next target sits exactly 3 units higher.
        float Y = Random.Range(3, YRange);
        Instantiate(aim, new Vector3(X,t.position.y+Y, 0),Quaternion.Euler(0,0,45));
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        
        if (other.tag == "Ball")
        {
            PlaySound();
            
            pc.IsAiming = true;
            pc.gameObject.transform.position = other.transform.position;
            transform.position = pc.spiner.position;
            // Trail time 0 clears the trail drawn during flight; playerController sets it back to
            // hookTimer on the next tap.
            transform.GetComponent<TrailRenderer>().time= 0;
            MapGenerator(other.transform);
            
            if (!wave.active)
            {
                 wave.SetActive(true);
            }
            mgm.GainScore(1);
            other.GetComponent<TargetMovement>().move = false;
            other.GetComponent<TargetMovement>().enabled = false;

            GameObject explosion = Instantiate(hackingParticle,transform.position,Quaternion.identity);
            // The explosion effect is removed after one second.
            Destroy(explosion,1f);

        }
        else if(other.tag == "End")
        {
            Debug.Log("Lost");
            mgm.Lose();
            Destroy(gameObject);
        }
    }
    private void PlaySound()
    {
        // A random clip and a pitch between 0.9 and 1.2 vary repeated hits.
        As.clip = Ac[Random.Range(0, Ac.Length)];
        As.pitch = Random.Range(0.9f,1.2f);
        As.Play();
    }

}
