// Stand-in for the LeanTween package (not its code): each tween goes from the current value to the
// target over the given seconds of game time, one step a frame, and ends exactly on the target.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class LeanTween
{
    class Tween
    {
        public GameObject target;
        public float time, elapsed;
        public Action<float> apply;
    }

    static readonly List<Tween> tweens = new List<Tween>();

    static LeanTween() => Engine.endOfFrame += Update;

    // The alpha of the Image's colour on that object.
    public static void alpha(RectTransform rectTransform, float to, float time)
    {
        Image image = rectTransform.GetComponent<Image>();
        float from = image.color.a;
        Add(rectTransform.gameObject, time, t => image.color = new Color(image.color.r, image.color.g, image.color.b, t >= 1 ? to : from + (to - from) * t));
    }

    public static void scale(GameObject gameObject, Vector3 to, float time)
    {
        Vector3 from = gameObject.transform.localScale;
        Add(gameObject, time, t => gameObject.transform.localScale = Lerp(from, to, t));
    }

    public static void move(GameObject gameObject, Vector3 to, float time)
    {
        Vector3 from = gameObject.transform.position;
        Add(gameObject, time, t => gameObject.transform.position = Lerp(from, to, t));
    }

    // Turns through the Euler angles, from the current ones to the target's.
    public static void rotate(GameObject gameObject, Vector3 to, float time)
    {
        Vector3 from = gameObject.transform.rotation.eulerAngles;
        Add(gameObject, time, t => gameObject.transform.rotation = Quaternion.Euler(Lerp(from, to, t)));
    }

    static Vector3 Lerp(Vector3 from, Vector3 to, float t) => t >= 1 ? to : from + (to - from) * t;

    static void Add(GameObject target, float time, Action<float> apply) => tweens.Add(new Tween { target = target, time = time, apply = apply });

    static void Update()
    {
        foreach (Tween tween in tweens.ToArray())
        {
            tween.elapsed += Time.deltaTime;
            float t = tween.time <= 0 ? 1 : Math.Min(1, tween.elapsed / tween.time);
            if (tween.target) tween.apply(t);
            if (t >= 1 || !tween.target) tweens.Remove(tween);
        }
    }
}
