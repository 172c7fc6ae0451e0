// Stand-in for UnityEngine.UI's Graphic family and UnityEngine's CanvasRenderer: colour and alpha state, fades computed lazily from time (nothing is drawn).
namespace UnityEngine
{
    // Holds a Graphic's alpha; a running CrossFadeAlpha is evaluated when the alpha is read.
    public class CanvasRenderer
    {
        private float alpha = 1f;
        private bool fading;
        private float fadeFrom;
        private float fadeTo;
        private float fadeStart;
        private float fadeDuration;
        private bool fadeUnscaled;

        public void SetAlpha(float alpha)
        {
            this.alpha = alpha;
        }

        public float GetAlpha()
        {
            // The fade advances from time alone, even on a deactivated object; in Unity the tween
            // is a coroutine on the Graphic and stops when the object is deactivated.
            if (fading)
            {
                float t = (Now(fadeUnscaled) - fadeStart) / fadeDuration;
                if (t >= 1f)
                {
                    alpha = fadeTo;
                    fading = false;
                }
                else
                {
                    alpha = Mathf.Lerp(fadeFrom, fadeTo, t);
                }
            }
            return alpha;
        }

        internal void StartFade(float target, float duration, bool unscaled)
        {
            float current = GetAlpha();
            fading = false;
            if (duration <= 0f || current == target)
            {
                alpha = target;
                return;
            }
            fadeFrom = current;
            fadeTo = target;
            fadeStart = Now(unscaled);
            fadeDuration = duration;
            fadeUnscaled = unscaled;
            fading = true;
        }

        internal void StopFade()
        {
            GetAlpha();
            fading = false;
        }

        private static float Now(bool unscaled) => unscaled ? Time.unscaledTime : Time.time;
    }
}

namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        [System.NonSerialized] private CanvasRenderer canvasRenderer_;

        public virtual Color color { get; set; } = Color.white;

        public CanvasRenderer canvasRenderer
        {
            get
            {
                if (canvasRenderer_ == null)
                {
                    // A plain object made on first use; in Unity this is the CanvasRenderer
                    // component on the same GameObject.
                    canvasRenderer_ = new CanvasRenderer();
                }
                return canvasRenderer_;
            }
        }

        // Moves canvasRenderer's alpha linearly to `alpha` over `duration` seconds; on an inactive
        // object the fade completes at once, as Unity's tween does.
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            if (!gameObject.activeInHierarchy)
            {
                canvasRenderer.StopFade();
                canvasRenderer.SetAlpha(alpha);
                return;
            }
            canvasRenderer.StartFade(alpha, duration, ignoreTimeScale);
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    public class Text : MaskableGraphic
    {
        public string text { get; set; } = string.Empty;
    }

    public class Image : MaskableGraphic
    {
        private float fillAmount_ = 1f;

        public float fillAmount
        {
            get { return fillAmount_; }
            set { fillAmount_ = Mathf.Clamp01(value); }
        }
    }
}
