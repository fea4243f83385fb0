// Stand-in for DOTween's text tween (DG.Tweening): DOText types the text over its duration, one
// step a frame, run by a hidden [DOTween] object as the real package does.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum ScrambleMode
    {
        None
    }

    public static class DOTweenModuleUI
    {
        class Tween
        {
            public Text Target;
            public string EndValue;
            public float Duration;
            public float Elapsed;
        }

        class Runner : MonoBehaviour
        {
            void Update()
            {
                foreach (var tween in _tweens.ToArray())
                {
                    tween.Elapsed += Time.deltaTime;
                    Step(tween);
                }
            }
        }

        static readonly List<Tween> _tweens = new List<Tween>();
        static Runner _runner;

        /// <summary>
        /// DOText here returns nothing and ignores richTextEnabled, scrambleMode and scrambleChars,
        /// and it types at a steady rate. DOTween's DOText returns its tweener, honours those
        /// arguments and eases with OutQuad by default.
        /// </summary>
        public static void DOText(this Text target, string endValue, float duration, bool richTextEnabled = true, ScrambleMode scrambleMode = ScrambleMode.None, string scrambleChars = null)
        {
            if (_runner == null)
            {
                _tweens.Clear();
                _runner = new GameObject("[DOTween]").AddComponent<Runner>();
            }
            var tween = new Tween { Target = target, EndValue = endValue ?? "", Duration = duration };
            _tweens.Add(tween);
            Step(tween);
        }

        static void Step(Tween tween)
        {
            float done = tween.Duration <= 0f ? 1f : Math.Clamp(tween.Elapsed / tween.Duration, 0f, 1f);
            if (tween.Target != null)
                tween.Target.text = tween.EndValue.Substring(0, (int)(tween.EndValue.Length * done));
            if (done >= 1f || tween.Target == null) _tweens.Remove(tween);
        }
    }
}
