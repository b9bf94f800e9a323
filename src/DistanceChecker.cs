/*
 * Destroys its object once it is at least maxDistance from the player, checking one second after
 * Start and then every five seconds rather than every frame.
 */
using UnityEngine;

public class DistanceChecker : MonoBehaviour
{
   private Transform player;
   [SerializeField] private float maxDistance;
    // Start is called before the first frame update
    void Start()
    {
        player = FindObjectOfType<playerController>().transform;
       InvokeRepeating("CheckForDistance",1,5);
    }
        

    private void CheckForDistance()
    {
        float distance = Vector3.Distance(transform.position,player.position);
        if (distance >= maxDistance) {
           Destroy (gameObject);
       }
    }
}
