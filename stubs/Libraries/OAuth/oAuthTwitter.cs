/*
 * Stands in for oAuth.oAuthTwitter, the OAuth 1.0a client GALNOTIA posts tweets with. Twitter cannot be
 * reached from here, so oAuthWebRequest always fails (the caller reports the tweet as not sent);
 * UrlEncode does the real RFC 3986 encoding.
 */
using System;

namespace oAuth
{
    public class oAuthTwitter
    {
        public enum Method { GET, POST }

        public string Token { get; set; }
        public string TokenSecret { get; set; }

        public string UrlEncode(string value) => Uri.EscapeDataString(value ?? "");

        public string oAuthWebRequest(Method method, string url, string postData)
        {
            throw new InvalidOperationException("Twitter cannot be reached: " + method + " " + url + " not sent.");
        }
    }
}
