// Stand-in for the Live SDK (Microsoft.Live): filled in where the app's cloud code joins the build.
namespace Microsoft.Live
{
    public enum LiveConnectSessionStatus { Unknown, Connected, NotConnected }
}
