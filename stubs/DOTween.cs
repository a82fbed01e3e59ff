// A small replacement for DOTween (DG.Tweening), not DOTween itself: the shortcuts that the
// scripts call. Each tween goes from the value it finds to the target over the duration in
// scaled time, easing out (OutQuad, DOTween's default), and ends exactly on the target. A new
// tween changes nothing until the next frame; tweens on one value all run, the newest last.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum RotateMode { Fast }

    public class Tween
    {
        internal Transform target;
        internal double start;
        internal float duration;
        internal int frame;
        internal Action<float> apply;
    }

    public class Tweener : Tween
    {
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();
        internal static void Step()
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (t.target.gameObject.destroyed) tweens.Remove(t);
                else if (t.frame < Engine.frame)
                {
                    float p = t.duration <= 0 ? 1 : Math.Min(1, (float)((Engine.now - t.start) / t.duration));
                    t.apply(p >= 1 ? 1 : 1 - (1 - p) * (1 - p));
                    if (p >= 1) tweens.Remove(t);
                }
            }
        }

        internal static Tweener Add(Transform target, float duration, Action<float> apply)
        {
            Tweener t = new Tweener { target = target, start = Engine.now, duration = duration, frame = Engine.frame, apply = apply };
            tweens.Add(t);
            return t;
        }

        internal static float To(float from, float to, float e) => e >= 1 ? to : from + (to - from) * e;
        internal static Vector3 To(Vector3 from, Vector3 to, float e) => new Vector3(To(from.x, to.x, e), To(from.y, to.y, e), To(from.z, to.z, e));
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration)
        {
            Vector3 from = t.position;
            return DOTween.Add(t, duration, e => t.position = DOTween.To(from, endValue, e));
        }

        public static Tweener DOMoveX(this Transform t, float endValue, float duration) => Axis(t, 0, endValue, duration);
        public static Tweener DOMoveY(this Transform t, float endValue, float duration) => Axis(t, 1, endValue, duration);
        public static Tweener DOMoveZ(this Transform t, float endValue, float duration) => Axis(t, 2, endValue, duration);

        static Tweener Axis(Transform t, int axis, float endValue, float duration)
        {
            float from = t.position[axis];
            return DOTween.Add(t, duration, e =>
            {
                Vector3 p = t.position;
                float v = DOTween.To(from, endValue, e);
                t.position = new Vector3(axis == 0 ? v : p.x, axis == 1 ? v : p.y, axis == 2 ? v : p.z);
            });
        }

        /// <summary>Moves to the end, rising by the jump power half way.</summary>
        public static Tweener DOJump(this Transform t, Vector3 endValue, float jumpPower, int numJumps, float duration)
        {
            Vector3 from = t.position;
            // numJumps is ignored here: the object always rises in one arc, peaking at jumpPower
            // when the eased progress is 0.5. DOTween splits the move into that many jumps.
            return DOTween.Add(t, duration, e => t.position = DOTween.To(from, endValue, e) + Vector3.up * (e >= 1 ? 0 : jumpPower * 4 * e * (1 - e)));
        }

        /// <summary>Turns each angle the short way round.</summary>
        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode)
        {
            Vector3 from = t.eulerAngles;
            Vector3 to = from + new Vector3(Mathf.DeltaAngle(from.x, endValue.x), Mathf.DeltaAngle(from.y, endValue.y), Mathf.DeltaAngle(from.z, endValue.z));
            // The mode is ignored, and RotateMode has only Fast here. DOTween's RotateMode also
            // offers FastBeyond360 and the axis-add modes.
            return DOTween.Add(t, duration, e => t.rotation = Quaternion.Euler(e >= 1 ? endValue : DOTween.To(from, to, e)));
        }

        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration)
        {
            Vector3 from = t.localScale;
            return DOTween.Add(t, duration, e => t.localScale = DOTween.To(from, endValue, e));
        }

        public static Tweener DOScaleX(this Transform t, float endValue, float duration)
        {
            float from = t.localScale.x;
            return DOTween.Add(t, duration, e => t.localScale = new Vector3(DOTween.To(from, endValue, e), t.localScale.y, t.localScale.z));
        }

        public static Tweener DOScaleY(this Transform t, float endValue, float duration)
        {
            float from = t.localScale.y;
            return DOTween.Add(t, duration, e => t.localScale = new Vector3(t.localScale.x, DOTween.To(from, endValue, e), t.localScale.z));
        }

        public static Tweener DOAnchorPos(this RectTransform t, Vector2 endValue, float duration)
        {
            Vector2 from = t.anchoredPosition;
            return DOTween.Add(t, duration, e => t.anchoredPosition = new Vector2(DOTween.To(from.x, endValue.x, e), DOTween.To(from.y, endValue.y, e)));
        }
    }
}
