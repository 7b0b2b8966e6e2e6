// Stand-in for Unity's ad service (UnityEngine.Advertisements): no ad is shown here. A video is always
// ready; on the frame after Show, the caller's callback gets `result`: Finished unless a test sets another.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static ShowResult result = ShowResult.Finished;

        public static bool IsReady(string placementId) => true;

        public static void Show(string placementId, ShowOptions options)
        {
            new GameObject(placementId).AddComponent<Video>().options = options;
        }

        class Video : MonoBehaviour
        {
            internal ShowOptions options;

            void Start()
            {
                options.resultCallback(result);
                Destroy(gameObject);
            }
        }
    }
}
