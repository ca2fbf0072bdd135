// Stand-in for DOTween's shortcut extension methods (DG.Tweening): the DO… calls the scripts make
// on Transform, RectTransform, Rigidbody2D, SpriteRenderer, UI graphics (Image and the TMP texts),
// CanvasGroup, Camera and LineRenderer. Snapping is accepted and not applied.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    /// <summary>
    /// Each shortcut hands DOTween.Add a duration and a start function. That function reads the
    /// property at that moment and returns a setter that writes from + (end − from) × k, together
    /// with a distance: |end − from| for floats and the vector distance for vectors. Colours go
    /// through Color.Lerp, which clamps k to 0..1 and reports a distance of 0.
    /// </summary>
    public static class ShortcutExtensions
    {
        static Tween To(Func<float> get, Action<float> set, float end, float duration) =>
            DOTween.Add(duration, () => { float from = get(); return (k => set(from + (end - from) * k), Math.Abs(end - from)); });

        static Tween To(Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration) =>
            DOTween.Add(duration, () => { Vector3 from = get(); return (k => set(from + (end - from) * k), Vector3.Distance(from, end)); });

        static Tween To(Func<Color> get, Action<Color> set, Color end, float duration) =>
            DOTween.Add(duration, () => { Color from = get(); return (k => set(Color.Lerp(from, end, k)), 0); });

        public static Tween DOMove(this Transform t, Vector3 end, float duration, bool snapping = false) =>
            To(() => t.position, v => t.position = v, end, duration);
        public static Tween DOMoveX(this Transform t, float end, float duration, bool snapping = false) =>
            To(() => t.position.x, x => t.position = new Vector3(x, t.position.y, t.position.z), end, duration);
        public static Tween DOMoveY(this Transform t, float end, float duration, bool snapping = false) =>
            To(() => t.position.y, y => t.position = new Vector3(t.position.x, y, t.position.z), end, duration);
        public static Tween DOLocalMoveX(this Transform t, float end, float duration, bool snapping = false) =>
            To(() => t.localPosition.x, x => t.localPosition.x = x, end, duration);
        public static Tween DOLocalMoveY(this Transform t, float end, float duration, bool snapping = false) =>
            To(() => t.localPosition.y, y => t.localPosition.y = y, end, duration);
        public static Tween DOScale(this Transform t, Vector3 end, float duration) =>
            To(() => t.localScale, v => t.localScale = v, end, duration);
        public static Tween DOScale(this Transform t, float end, float duration) => t.DOScale(new Vector3(end, end, end), duration);
        public static Tween DOScaleX(this Transform t, float end, float duration) =>
            To(() => t.localScale.x, x => t.localScale.x = x, end, duration);

        public static Tween DOAnchorPos(this RectTransform t, Vector2 end, float duration, bool snapping = false) =>
            To(() => t.anchoredPosition, v => t.anchoredPosition = v, end, duration);
        public static Tween DOSizeDelta(this RectTransform t, Vector2 end, float duration, bool snapping = false) =>
            To(() => t.sizeDelta, v => t.sizeDelta = v, end, duration);

        // No physics here: the body moves with its transform, keeping its z.
        public static Tween DOMove(this Rigidbody2D rb, Vector2 end, float duration, bool snapping = false) =>
            rb.transform.DOMove(new Vector3(end.x, end.y, rb.transform.position.z), duration);

        public static Tween DOFade(this SpriteRenderer r, float end, float duration) =>
            To(() => r.color.a, a => r.color = new Color(r.color.r, r.color.g, r.color.b, a), end, duration);
        public static Tween DOColor(this SpriteRenderer r, Color end, float duration) =>
            To(() => r.color, c => r.color = c, end, duration);

        public static Tween DOFade(this Graphic g, float end, float duration) =>
            To(() => g.color.a, a => g.color = new Color(g.color.r, g.color.g, g.color.b, a), end, duration);
        public static Tween DOColor(this Graphic g, Color end, float duration) =>
            To(() => g.color, c => g.color = c, end, duration);

        public static Tween DOFade(this CanvasGroup g, float end, float duration) =>
            To(() => g.alpha, a => g.alpha = a, end, duration);

        public static Tween DOOrthoSize(this Camera c, float end, float duration) =>
            To(() => c.orthographicSize, s => c.orthographicSize = s, end, duration);

        public static Tween DOColor(this LineRenderer l, Color2 from, Color2 to, float duration) =>
            DOTween.Add(duration, () => (k => { l.startColor = Color.Lerp(from.ca, to.ca, k); l.endColor = Color.Lerp(from.cb, to.cb, k); }, 0));
    }
}
