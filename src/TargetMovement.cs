/*
 * Once score passes 14, moves a target side to side between x -2 and 2, with a random direction
 * and a speed range that rises past score 24. The hook stops it when hit.
 */
using UnityEngine;

public class TargetMovement : MonoBehaviour
{
    [SerializeField] private float speed;
   public bool move;
   private bool MovingRight = false;

    // Start is called before the first frame update
    void Start()
    {
        if(FindObjectOfType<MyGameManager>().score >14)
        {
            move = true;
        }
        if (!move)
            return;
        // The integer Range excludes its upper bound, so c is 0 or 1.
        int c =Random.Range(0,2);
        if (c == 1)
            MovingRight = true;
        else if (c == 0)
            MovingRight = false;
        speed = Random.Range(0.1f,0.9f);
        if (FindObjectOfType<MyGameManager>().score > 24)
            speed = Random.Range(0.5f, 2f);
    }

    void FixedUpdate()
    {
        if (!move)
            return;
        // Direction flips only past the bounds, so a target can overshoot slightly before turning.
        if (transform.position.x < -2)
        {
            MovingRight = true;
        }
        else if (transform.position.x > 2)
        {
            MovingRight = false;
        }
        if (MovingRight)
        {
            transform.Translate(new Vector2(speed, 0) * Time.deltaTime);
        }
        else if (!MovingRight)
        {
            transform.Translate(new Vector2(-speed, 0) * Time.deltaTime);
        }

       


    }
}
