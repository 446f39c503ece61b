/*
 * Builds request URLs signed with OAuth 1.0 HMAC-SHA1 from an application token and an optional
 * user token. OAuthRequestUrl adds the OAuth parameters to the caller's list and sorts them. It
 * then signs a base string made of the HTTP method, the URL and the joined parameters, and appends
 * the URL-encoded signature. ParmsRequestUrl only joins parameters, without signing.
 */
using System;
using System.Net;
using System.Security.Cryptography;
using System.Collections.Generic;

namespace Dropbox
{
    public sealed class OAuthHelper
    {
        /// <summary>
        /// Both tokens start as empty Token objects, so the parameterless and app-only constructors
        /// leave user non-null. Only an explicit null skips oauth_token and the user secret.
        /// </summary>
        private Token app = new Token();
        private Token user = new Token();

        //provide application and request token
        public OAuthHelper(Token app, Token user)
        {
            this.app = app;
            this.user = user;
        }

        public OAuthHelper()
        {
        }

        public OAuthHelper(Token app)
        {
            this.app = app;
        }

        // Generate a nonce
        public static string nonce()
        {
            byte[] bytes = new byte[8];
            RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();
            rng.GetBytes(bytes);
            // Eight random bytes read as an unsigned 64-bit number give a decimal string of up to
            // 20 digits.
            ulong randomNumber = BitConverter.ToUInt64(bytes, 0);
            return randomNumber.ToString();
        }

        //Generate a timestamp
        public static string timestamp()
        {
            TimeSpan timeSpan = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            // Whole seconds since the Unix epoch in UTC. Convert.ToInt64 rounds rather than
            // truncates, so 10.6 seconds gives "11".
            return Convert.ToInt64(timeSpan.TotalSeconds).ToString();
        }

        public string ParmsRequestUrl(string url, List<string> userParameters)
        {
            // Joins the values as given, with no encoding: url "u" with ["a=1","b=2"] gives
            // "u?a=1&b=2".
            var requestUrl = url + "?" + string.Join("&", userParameters.ToArray());
            return requestUrl;
        }

        public string OAuthRequestUrl(string url, List<string> userParameters, string mode = "GET")
        {
            // This is the caller's own list, so the OAuth parameters and the signature are added
            // to it too.
            List<string> parameters = userParameters;

            parameters.Add("oauth_consumer_key=" + HttpUtility.UrlEncode(app.token));
            parameters.Add("oauth_nonce=" + HttpUtility.UrlEncode(nonce()));
            parameters.Add("oauth_signature_method=HMAC-SHA1");
            parameters.Add("oauth_signature_method=HMAC-SHA1");
            parameters.Add("oauth_version=1.0");
            parameters.Add("oauth_timestamp=" + HttpUtility.UrlEncode(timestamp()));
            if (user != null)
            {
                parameters.Add("oauth_token=" + user.token);
            }

            // Sorted as whole "name=value" strings before they are joined into the signed base
            // string.
            parameters.Sort();
            
            string paramsUrl = string.Join("&", parameters.ToArray());
            
            
            //generate base string that will be signed
            string baseString = mode + "&" + HttpUtility.UrlEncode(url).Replace("%2f", "%252f").Replace("%3a", "%253a").Replace("+" ,"%20") + "&" + HttpUtility.UrlEncode(paramsUrl).Replace("%2f", "%252f").Replace("%3a", "%253a").Replace("+" ,"%20");
            
            //create a HMAC-SHA1 signature (B64) using the base string
            byte[] key = System.Text.Encoding.UTF8.GetBytes(app.secret);
            // The key is the app secret alone, or the app secret, "&" and the user secret when a
            // user token is present.
            if(user != null)
                key = System.Text.Encoding.UTF8.GetBytes(app.secret + "&" + user.secret);
            HMACSHA1 hmac = new HMACSHA1(key);
            
            byte[] hash = System.Text.Encoding.UTF8.GetBytes(baseString);

            byte[] hashb = hmac.ComputeHash(hash);        
            string oauthkey = Convert.ToBase64String(hashb);
            string encKey = HttpUtility.UrlEncode(oauthkey);
            
            //append signature to the request url
            parameters.Add("oauth_signature="+encKey);
            // The signature is sorted in with the rest, so the returned query holds the signed
            // parameters plus oauth_signature.
            parameters.Sort();
            var requestUrl = url + "?" + string.Join("&", parameters.ToArray());
            
            //return request url
            return requestUrl;       
        }

    }
}
