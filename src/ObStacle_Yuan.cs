/*
 * Plays the obstacle's effects_obstacle animation each time an object tagged Ball collides with
 * it.
 */
using UnityEngine;

public class ObStacle_Yuan : MonoBehaviour
{
    public Animation Obj_Ani;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.transform.tag == "Ball")
        {
            Obj_Ani.Play("effects_obstacle");
        }
    }
}
