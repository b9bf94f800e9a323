/*
 * In Awake, loads the prefab players/Player_{id} from Resources, with the saved using id (default
 * 0), and places it here.
 */
using UnityEngine;

public class PlayerSpawner : MonoBehaviour
{


    void Awake()
    {
        int id = PlayerPrefs.GetInt("using",0);
        GameObject prefab = Resources.Load($"players/Player_{id}") as GameObject;

        Instantiate(prefab,transform.position,Quaternion.identity);
    }
}
