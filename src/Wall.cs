/*
 * Flashes a hit effect on a side wall where a ball strikes it, cycling through a pool of child
 * Animation objects that Start hides. Each hit places the next effect at the ball's height, plays
 * it, and half a second later hides it; the hides come in the order of the hits.
 */
using UnityEngine;

public class Wall : MonoBehaviour
{
    public Transform Main_Camera;
    int EffectID = 0;
    int HideID = 0;
    Animation[] Effect;

    // Use this for initialization
    void Start()
    {
        Effect = transform.GetComponentsInChildren<Animation>();
        for (int i = 0; i < Effect.Length; i++)
        {
            Effect[i].gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.transform.tag == "Ball")
        {
            int DY = -1;
            if (transform.name == "Left")
            {
                DY = 1;
            }
            Vector3 V3 = Effect[EffectID].transform.localPosition;
            // Ball y 3 with camera y 0 gives 4 on the Left wall and -4 otherwise; the check below
            // skips hits whose value lies more than 5 from 1.
            V3.y = (other.transform.localPosition.y - Main_Camera.localPosition.y + 1.0f) * DY;
            if (Mathf.Abs(V3.y - 1.0f) > 5.0f)
            {
                return;
            }
            Effect[EffectID].gameObject.SetActive(true);
            Effect[EffectID].transform.localPosition = V3;
            Effect[EffectID].Play("effects_collide");
            EffectID += 1;
            if (EffectID == Effect.Length)
            {
                EffectID = 0;
            }
            Invoke("HideEffect",0.5f);
        }
    }

    void HideEffect()
    {
        Effect[HideID].gameObject.SetActive(false);
        HideID = (HideID + 1) % Effect.Length;
    }
}
