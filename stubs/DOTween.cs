// Stand-in for DOTween (DG.Tweening): only the DOTweenAnimation component that the game's scripts
// play. It holds no tween set in an inspector here, so playing it forward is only recorded.
using UnityEngine;

namespace DG.Tweening
{
    public class DOTweenAnimation : MonoBehaviour
    {
        public bool playedForward;
        public void DOPlayForward() => playedForward = true;
    }
}
