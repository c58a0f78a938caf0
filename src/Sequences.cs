using UnityEngine;
using DG.Tweening;

public class Sequences : MonoBehaviour
{
    public Transform target; //the example object which will be tweened

    void Start()
    {
        Sequence mySequence = DOTween.Sequence();
        mySequence.Append(target.DOMoveY(2, 1));
        /*
         * Join mean that the joined animation is played at the same time as the previous animation.
         */
        mySequence.Join(target.DORotate(new Vector3(0, 135, 0), 1));
        mySequence.Append(target.DOScaleY(.2f, 1));
        /*
         * Insert just like Join, but you can custom the time of playing it.
         */
        mySequence.Insert(0, target.DOMoveX(4, mySequence.Duration()).SetRelative());
        mySequence.SetLoops(4, LoopType.Yoyo);
    }
}
