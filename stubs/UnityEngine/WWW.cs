// Stand-in for UnityEngine.WWW and WWWForm: the HTTP request is made at once (synchronously, HttpClient) in the constructor:
// POST form-urlencoded with a form, GET without. error is null on success, else the failure or the non-2xx status.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Web;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<string> pairs = new List<string>();
        public void AddField(string fieldName, string value, Encoding e) => pairs.Add(HttpUtility.UrlEncode(fieldName, e) + "=" + HttpUtility.UrlEncode(value ?? "", e));
    }

    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        public string text { get; private set; } = "";
        public string error { get; private set; }

        public WWW(string url, WWWForm form)
        {
            try
            {
                var req = new HttpRequestMessage(form == null ? HttpMethod.Get : HttpMethod.Post, url);
                if (form != null) req.Content = new StringContent(string.Join("&", form.pairs), Encoding.UTF8, "application/x-www-form-urlencoded");
                using var res = client.Send(req);
                text = res.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                if (!res.IsSuccessStatusCode) error = (int)res.StatusCode + " " + res.ReasonPhrase;
            }
            catch (Exception ex) { error = ex.InnerException?.Message ?? ex.Message; }
        }

        public static string EscapeURL(string s) => HttpUtility.UrlEncode(s, Encoding.UTF8);
    }
}
