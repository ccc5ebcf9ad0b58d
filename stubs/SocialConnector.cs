// Stand-in for the SocialConnector plug-in (the phone's share sheet): writes what would be shared
// to the log.
namespace SocialConnector
{
    public class SocialConnector
    {
        public static void Share(string text, string url, string textureUrl) =>
            UnityEngine.Debug.Log("Share: " + text + url + "\r\n" + textureUrl);
    }
}
