/*
 * Part of the DOTween replacement (see Tween.cs): the tweens that src/ starts on a Transform, and
 * DOKill, which ends that transform's tweens.
 */
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Each shortcut starts a Tweener whose target is the transform, so DOKill on that transform
    /// finds it. The position and scale shortcuts read their start value when the tween first runs.
    /// </summary>
    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration)
        {
            return Tweener.Of(t, () => t.position, v => t.position = v, endValue, duration);
        }

        public static Tweener DOMoveX(this Transform t, float endValue, float duration)
        {
            return Tweener.Of(t, () => t.position.x, x => t.position = new Vector3(x, t.position.y, t.position.z), endValue, duration);
        }

        public static Tweener DOMoveY(this Transform t, float endValue, float duration)
        {
            return Tweener.Of(t, () => t.position.y, y => t.position = new Vector3(t.position.x, y, t.position.z), endValue, duration);
        }

        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration)
        {
            return Tweener.Of(t, () => t.localPosition, v => t.localPosition = v, endValue, duration);
        }

        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration)
        {
            return Tweener.Of(t, () => t.localPosition.x, x => t.localPosition.x = x, endValue, duration);
        }

        public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration)
        {
            return Tweener.Of(t, () => t.localPosition.y, y => t.localPosition.y = y, endValue, duration);
        }

        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration)
        {
            return Tweener.Turn(t, () => t.rotation, q => t.rotation = q, endValue, duration);
        }

        public static Tweener DOLocalRotate(this Transform t, Vector3 endValue, float duration)
        {
            return Tweener.Turn(t, () => t.localRotation, q => t.localRotation = q, endValue, duration);
        }

        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration)
        {
            return Tweener.Of(t, () => t.localScale, v => t.localScale = v, endValue, duration);
        }

        public static Tweener DOScaleY(this Transform t, float endValue, float duration)
        {
            return Tweener.Of(t, () => t.localScale.y, y => t.localScale.y = y, endValue, duration);
        }

        /// <summary>
        /// Ends the tweens running on this transform, first putting them at their end when complete
        /// is true; gives how many there were.
        /// </summary>
        public static int DOKill(this Transform t, bool complete = false)
        {
            return DOTween.Kill(t, complete);
        }
    }
}
