// Stand-in for the game engine's scene loading and tweens.
using UnityEngine;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Loads the scene at the end of the frame, as the engine does.</summary>
        public static void LoadScene(string sceneName) => PlayerLoop.pendingScene = sceneName;
    }
}

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tween
    {
        internal Transform target;
        internal double end;
        internal float scaleX;
        private TweenCallback onComplete;

        public Tween OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        internal void Finish()
        {
            Vector3 scale = target.localScale;
            target.localScale = new Vector3(scaleX, scale.y, scale.z);
            onComplete?.Invoke();
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOScaleX(this Transform target, float endValue, float duration)
        {
            var tween = new Tween { target = target, end = PlayerLoop.time + duration, scaleX = endValue };
            PlayerLoop.tweens.Add(tween);
            return tween;
        }
    }
}
