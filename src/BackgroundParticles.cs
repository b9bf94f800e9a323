/*
 * Moves its object down by speed units per second and destroys it after Destimer seconds.
 */
using UnityEngine;

public class BackgroundParticles : MonoBehaviour
{
    public float speed  =1;
    public float Destimer = 30;

    private void Start()
    {
        Destroy(this.gameObject, Destimer);
    }

    

    private void LateUpdate()
    {
        transform.Translate(Vector3.down * speed * Time.deltaTime);
    }
}
