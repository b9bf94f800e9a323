/*
 * Follows the tagged player vertically, and turns two post-processing behaviours on or off from
 * the saved post_processing key, which ppCheck writes.
 */
using UnityEngine;

public class FollowerCamera : MonoBehaviour
{
    public float followSpeed = 1;
    public float offset;
    public Transform target;

    [SerializeField] private MonoBehaviour pp1;
    [SerializeField] private MonoBehaviour pp2;
    // Start is called before the first frame update
    void Start()
    {
        if (GameObject.FindGameObjectWithTag("Player")) {
            target = GameObject.FindGameObjectWithTag("Player").transform; 
        }
       
        if (PlayerPrefs.GetInt("post_processing") == 1) {
            pp1.enabled = true;
            pp2.enabled = true;
        }
        else {
            pp1.enabled = false;
            pp2.enabled = false;
        }
    }

    private void LateUpdate()
    {
        if (target != null) {
            // The factor followSpeed*deltaTime closes a share of the gap each frame, about 1.7% at
            // speed 1 and 60 fps; x stays 0 and z stays -10, so only height tracks.
            transform.position = Vector3.Lerp(transform.position, new Vector3(0, target.position.y + offset, -10), followSpeed * Time.deltaTime) ;
        }
    }
}
