/// <summary>
/// Sends JSON bodies by HTTP POST through CI.HttpClient and reports the outcome to an optional
/// callback as an error string and a response string. The three overloads all end in the
/// four-argument Post, which fills in the default timeout or a null handler. On the first https
/// call it registers a certificate validation callback and loads one certificate from disk into a
/// static collection. Later calls reuse that collection and hand it to each client. The response
/// callback turns every failure into a non-empty error text, so an empty error string means
/// success.
/// </summary>
public static class MyHttpClient
{
    /// <summary>
    /// Filled once on the first https call, then read both by the validation callback and by every
    /// later https client; null means that setup has not yet run.
    /// </summary>
    private static System.Security.Cryptography.X509Certificates.X509CertificateCollection certificates;

    /// <summary>
    /// Timeout used by the overload that takes only a handler.
    /// </summary>
    private static int DEFAULT_TIMEOUT = 100000;

    public static void Post(string url, string jsStr, int timeout)
    {
        // Passes a null handler, so the response is discarded.
        MyHttpClient.Post(url, jsStr, timeout, null);
    }
    public static void Post(string url, string jsStr, System.Action<string, string> hander)
    {
        MyHttpClient.Post(url, jsStr, DEFAULT_TIMEOUT, hander);
    }
    public static void Post(string url, string jsStr, int timeout, System.Action<string, string> hander)
    {
        url = System.Text.Encoding.UTF8.GetString(System.Text.Encoding.UTF8.GetBytes(url));
        jsStr = System.Text.Encoding.UTF8.GetString(System.Text.Encoding.UTF8.GetBytes(jsStr));

        CI.HttpClient.HttpClient client = new CI.HttpClient.HttpClient();
        client.Timeout = timeout;

        if (url.StartsWith("https", System.StringComparison.OrdinalIgnoreCase))
        {
            if (MyHttpClient.certificates == null)
            {
                // Registered on ServicePointManager, which is process-wide, and only once, because
                // the null check above passes only until certificates is assigned below.
                System.Net.ServicePointManager.ServerCertificateValidationCallback =
                 new System.Net.Security.RemoteCertificateValidationCallback
                 (
                    delegate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors errors)
                    {
                        if (errors == System.Net.Security.SslPolicyErrors.None)
                        {
                            return true;
                        }

                        // Reached only when the platform reported policy errors; without a
                        // certificate or a loaded collection there is nothing to compare against.
                        if (certificate == null || MyHttpClient.certificates == null)
                        {
                            return false;
                        }

                        // Hash strings are compared ignoring case, so a certificate with policy
                        // errors is accepted only when its hash equals that of one loaded below.
                        string presentedHash = certificate.GetCertHashString();
                        foreach (System.Security.Cryptography.X509Certificates.X509Certificate trusted in MyHttpClient.certificates)
                        {
                            if (trusted != null && string.Equals(trusted.GetCertHashString(), presentedHash, System.StringComparison.OrdinalIgnoreCase))
                            {
                                return true;
                            }
                        }

                        return false;
                    }
                 );

                MyHttpClient.certificates = new System.Security.Cryptography.X509Certificates.X509CertificateCollection();

                string path = LuaFramework.AppConst.PersistentDataPath + "/X509.cer";
                // Development builds read the certificate from streaming assets instead of the
                // persistent data folder.
                if (LuaFramework.AppConst.DevelopMode)
                {
                    path = UnityEngine.Application.streamingAssetsPath + "/X509.cer";
                }

                System.Security.Cryptography.X509Certificates.X509Certificate x509 = new System.Security.Cryptography.X509Certificates.X509Certificate(path);
                certificates.Add(x509);
            }

            client.Certificates = MyHttpClient.certificates;
        }

        var content = new CI.HttpClient.StringContent(jsStr, System.Text.Encoding.UTF8, "application/json");
        content.Headers.Add("Accept", "application/json");
        client.Post(new System.Uri(url), content, CI.HttpClient.HttpCompletionOption.AllResponseContent, (CI.HttpClient.HttpResponseMessage<byte[]> resp)=>
        {
            string errorInfo = string.Empty;
            string responseData = "{}";
            if (!resp.IsSuccessStatusCode)
            {
                if (resp.Exception != null)
                {
                    errorInfo = resp.Exception.Message;
                }

                // A 500 with a body is the only case where the server's JSON is parsed for a
                // message field; if parsing throws, the body is dropped and responseData returns
                // to "{}".
                if (errorInfo.Length == 0 && (int)resp.StatusCode == 500 && resp.Data != null)
                {
                    responseData = System.Text.Encoding.UTF8.GetString(resp.Data);

                    try
                    {
                        MyError err = LitJson.JsonMapper.ToObject<MyError>(responseData);
                        errorInfo = err.message;
                    }
                    catch (System.Exception)
                    {
                        responseData = "{}";
                    }
                }

                // Error text falls back in order: exception message, then the 500 body message,
                // then the reason phrase, then a fixed text. Example: a 404 with no exception and
                // reason phrase "Not Found" gives errorInfo "Not Found" and responseData "{}".
                if (errorInfo.Length == 0 && resp.ReasonPhrase != null)
                {
                    errorInfo = resp.ReasonPhrase;
                }

                if (errorInfo.Length == 0)
                {
                    errorInfo = "my unknown error";
                }
            }
            else
            {
                responseData = System.Text.Encoding.UTF8.GetString(resp.Data);
            }

            // On success errorInfo stays empty and responseData holds the decoded body.
            if (hander != null)
            {
                hander(errorInfo, responseData);
            }
        });
    }

    private class MyError
    {
        public string message = string.Empty;
    }
}
