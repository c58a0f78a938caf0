/*
 * Briefly shows an effect object when a ball enters this obstacle's trigger: Start hides it, a hit
 * activates it, and HideEffect turns it off 0.3 seconds later.
 */
using UnityEngine;
using DG.Tweening;


public class ObStacle_HighBasket : MonoBehaviour
{
    public GameObject Effect;

    // Use this for initialization
    void Start()
    {
        Effect.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.tag == "Ball")
        {
            Effect.SetActive(true);
            Invoke("HideEffect", 0.3f);
        }
    }

    void HideEffect()
    {
        Effect.SetActive(false);
    }
}
