using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;

namespace GALRINEX.Tests
{
    /// <summary>
    /// One visitor of the running site: keeps its cookies and posts each page back with that page's
    /// own hidden fields, as a browser does.
    /// </summary>
    public class Browser
    {
        private readonly HttpClient http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() })
        {
            BaseAddress = new Uri("http://127.0.0.1:8080/")
        };

        public string Html { get; private set; }
        public Uri Url { get; private set; }
        public HttpStatusCode Status { get; private set; }

        public string Get(string url) => Send(new HttpRequestMessage(HttpMethod.Get, url));

        /// <summary>
        /// Clicks the submit button or link whose text or control name is <paramref name="button"/>,
        /// with the given (control ID, value) pairs typed into the form.
        /// </summary>
        public string Post(string button, params string[] fields) => PostState(Html, button, fields);

        /// <summary>The same click, but carrying the hidden fields of <paramref name="page"/>.</summary>
        public string PostState(string page, string button, params string[] fields)
        {
            var form = Regex.Matches(page, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\"").Cast<Match>()
                .ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
            for (int i = 0; i < fields.Length; i += 2)
                form[Regex.Match(Html, "[\\w$]+\\$" + fields[i] + "(?=\")").Value] = fields[i + 1];
            var submit = Regex.Matches(Html, "type=\"submit\" name=\"([^\"]+)\" value=\"([^\"]+)\"").Cast<Match>()
                .FirstOrDefault(m => m.Groups[1].Value == button || m.Groups[2].Value == button);
            if (submit != null)
                form[submit.Groups[1].Value] = submit.Groups[2].Value;
            else
                form["__EVENTTARGET"] = Regex.Matches(Html, "__doPostBack\\(&#39;([^&]+)&#39;,&#39;&#39;\\)\">([^<]+)<").Cast<Match>()
                    .First(m => m.Groups[1].Value == button || m.Groups[2].Value == button).Groups[1].Value;
            var action = WebUtility.HtmlDecode(Regex.Match(Html, "<form method=\"post\" action=\"([^\"]*)\"").Groups[1].Value);
            return Send(new HttpRequestMessage(HttpMethod.Post, new Uri(Url, action)) { Content = new FormUrlEncodedContent(form) });
        }

        private string Send(HttpRequestMessage request)
        {
            var response = http.SendAsync(request).Result;
            Status = response.StatusCode;
            Url = response.RequestMessage.RequestUri;
            Html = response.Content.ReadAsStringAsync().Result;
            return Html;
        }
    }
}
