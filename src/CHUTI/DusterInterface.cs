/*
 * Makes the duster pulse while it is highlighted. Start stores the starting scale.
 * ShowAnimation(true) starts an endless ping-pong scale tween to 1.3 times that scale.
 * ShowAnimation(false) restores the scale and cancels the tween.
 */
using UnityEngine;

namespace CHUTI
{
    public class DusterInterface : EventInterface
    {
        private Vector3 fromScale;
        public int brushSize = 15;
        private LTDescr ltDescr;
        void Start()
        {
            fromScale = this.transform.localScale;
        }

        public void ShowAnimation(bool show)
        {
            if (show)
            {
                // Because ltDescr doubles as the "running" flag, repeated show calls do not stack
                // tweens.
                if (ltDescr == null)
                {
                    this.transform.localScale = fromScale;
                    // For example, a fromScale of (1,1,1) gives (1.3,1.3,1.3).
                    Vector3 toScale = fromScale + fromScale * 0.3f;
                    ltDescr = LeanTween.scale(this.gameObject, toScale, 0.5f);
                    ltDescr.setLoopPingPong(int.MaxValue);
                }
            }
            else
            {
                if (ltDescr != null)
                {
                    this.transform.localScale = fromScale;
                    LeanTween.cancel(ltDescr.id);
                    ltDescr = null;
                }
            }
        }
    }
}
