/*
 * Decides, when a target is collected, whether a hacker appears below it.
 */
using UnityEngine;

public class EnotherHacker : MonoBehaviour
{
    public GameObject inveaderGO;
    private MyGameManager mgm;
    // Start is called before the first frame update
    void Start()
    {
        mgm = FindObjectOfType<MyGameManager>();
    }

    public void SpawnEnotherHacker ()
    {
        // Allows only one hacker at a time, and none before score 10.
        if (FindObjectOfType<Inveader_Controller>() != null || mgm.score < 10)
            return;
        // Range(0, 10) gives 0 to 9, so three of ten values, or 30%, spawn the hacker six units
        // down.
        int i = Random.Range(0, 10);
        if (i == 5 || i == 6 || i == 7)
            Instantiate(inveaderGO, transform.position - new Vector3(0, 6, 0), Quaternion.identity);
    }
}
