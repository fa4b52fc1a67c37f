// Stand-in for DOTween's shortcut tweens. They run each frame on scaled time and stop when their
// target is destroyed.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        // Moves the colour to the target over the duration.
        public static void DOColor(this SpriteRenderer target, Color endValue, float duration)
        {
            var start = target.color;
            float elapsed = 0;
            Engine.tweens.Add(() =>
            {
                if (target == null) return true;
                elapsed += Time.deltaTime;
                target.color = Color.Lerp(start, endValue, elapsed / duration);
                return elapsed >= duration;
            });
        }

        // Moves the camera at random within the strength for the duration, then puts it back.
        public static void DOShakePosition(this Camera target, float duration, float strength)
        {
            var home = target.transform.position;
            float elapsed = 0;
            Engine.tweens.Add(() =>
            {
                if (target == null) return true;
                elapsed += Time.deltaTime;
                var offset = new Vector3(Random.Range(-strength, strength), Random.Range(-strength, strength), 0);
                target.transform.position = elapsed >= duration ? home : home + offset;
                return elapsed >= duration;
            });
        }
    }
}
