using UnityEngine;
using DG.Tweening; //Using DOTween.

public class Basics : MonoBehaviour
{
    public Transform cubeA; //The cube used for the basic tutorial
    public Transform cubeB; //The cube used for the advanced tutorial

    void Start()
    {
        DOTween.Init(false, true, LogBehaviour.ErrorsOnly); //Initializes DOTween globally: no recycling, safe mode, only errors are logged.

        // Current Method: Extension Method
        // Loop Type: 
        // ----- Yoyo: From A->B, after completing, B->A.
        // ----- Restart: From A->B, after completing, restart from A and from A->B.
        cubeA.DOMove(new Vector3(-2, 2, 0), 1).SetRelative().SetLoops(-1, LoopType.Yoyo);

        // Current Method: DOTween's static method, used for custom values

        /* 
         * Format: DOTween.To(getter, setter, to, time);
         * --- getter: The instruction for get the element (for example: () => cubeB.position).
         * --- setter: The instruction for setting the element (for example: x => cubeB.position = x).
         * --- to: The value you want it to be after tweening the element.
         * --- time: The time spent on doing this tween action, unit: s
         */
        DOTween.To(() => cubeB.position, x => cubeB.position = x, new Vector3(-2, 2, 0), 1)
            .SetRelative()
            .SetLoops(-1, LoopType.Yoyo);
    }
}
