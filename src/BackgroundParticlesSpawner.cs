/*
 * Every spawnSpeed seconds, starting after 0.1 seconds, clones zeroOne at a random offset near the
 * spawn point. The offset is up to 4 units sideways and up to 2.1 units upward, at a fixed z of 5.
 */
using UnityEngine;

public class BackgroundParticlesSpawner : MonoBehaviour
{
    public GameObject zeroOne;
    public Transform zeroOneSpawnTransform;
    public float spawnSpeed = 0.5f;
    public bool gameStarted = true;

    private void Start()
    {
        // spawnSpeed is read only here, so changing it later does not change the spawn rate.
        InvokeRepeating("zeroOneSpawner", 0.1f, spawnSpeed);
    }


    private void zeroOneSpawner()
    {

        Instantiate(zeroOne, new Vector3(zeroOneSpawnTransform.position.x + Random.Range(-4f, 4f), zeroOneSpawnTransform.position.y + Random.Range(0, 2.1f), 5), Quaternion.identity);

    }
}
