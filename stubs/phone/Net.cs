// Stand-in for Silverlight's System.Net.HttpUtility, handing on to .NET's System.Web.HttpUtility. Called members only.
namespace System.Net
{
    public static class HttpUtility
    {
        public static string UrlEncode(string url) { return System.Web.HttpUtility.UrlEncode(url); }
    }
}
