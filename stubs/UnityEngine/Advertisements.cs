// Stand-in for Unity's ad service: no video plays and these machines reach no ad network, so no
// ad is ready until the host sets `serving` to the outcome the next shown ad should have.
// Unity's in-app purchasing is only named in a using, so its namespace stays empty.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static ShowResult? serving;

        public static bool IsReady(string placementId)
        {
            return serving != null;
        }

        public static void Show(string placementId, ShowOptions options)
        {
            options.resultCallback(serving ?? ShowResult.Failed);
        }
    }
}

namespace UnityEngine.Purchasing
{
}
