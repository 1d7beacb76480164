/*
 * Looks up the machine's public IP address and location on the thread pool and raises OnMyIpEvent
 * at most once for each WhatIsMyIp call. Each call cancels and replaces the previous cancellation
 * source and starts a new attempt loop; Cancel signals the current source, which stops its request
 * and its wait. The loop makes up to ten attempts 30 seconds apart. Missing fields are passed on as
 * empty strings, so subscribers never receive null.
 */
using System;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading;
using System.Threading.Tasks;

using ZaltaVan.Connect.Service.Nlog;

namespace ZaltaVan.Connect.Service.ExternalIp
{
    /// <summary>
    /// Carries the lookup result with null fields already replaced by empty strings.
    /// </summary>
    public class MyIpEventArgs(string ip, string country, string country_code, string city) : EventArgs
    {
        public string Ip { get; } = ip;
        public string Country { get; } = country;
        public string CountryCode { get; } = country_code;
        public string City { get; } = city;
    }

    public class MyIpManager
    {
        static string ApiEndpoint => Properties.Settings.Default.ExternalIpLookupUrl;
        /// <summary>
        /// Holds the source for the current lookup: Cancel signals it and WhatIsMyIp replaces it.
        /// </summary>
        private CancellationTokenSource? _cancellationTokenSource = null;

        public void Cancel()
        {
            _cancellationTokenSource?.Cancel();
        }

        public event MyIpEventHandler? OnMyIpEvent;

        public void WhatIsMyIp()
        {
            CommonLoggers.LogInfo("[MyIpManager] start getting external ip information");
            // Any previous source is cancelled, disposed and dropped before a new one is created, so
            // its loop stops; failures are swallowed so a new lookup can always start.
            if (_cancellationTokenSource != null)
            {
                try
                {
                    _cancellationTokenSource.Cancel();
                    _cancellationTokenSource.Dispose();
                }
                catch (Exception)
                {
                }
                _cancellationTokenSource = null;
            }

            _cancellationTokenSource = new CancellationTokenSource();

            var token = _cancellationTokenSource.Token;    // Get the token outside the closure. Throws an exception if the source has been disposed. 

            _ = Task.Run(async () =>
            {
                // Counts attempts, capped at 10. Ten failures take about 10 × 30 s, roughly five
                // minutes, before the loop gives up.
                int i = 0;

                do
                {
                    try
                    {
                        using HttpClient httpClient = new();
                        // A fresh HttpClient is created for each attempt and disposed at the end
                        // of that iteration.
                        var data = await GetJsonHttpClientAsync(httpClient, ApiEndpoint, token);
                        if (data != null)
                        {
                            CommonLoggers.LogInfo($"[MyIpManager] Result: {data.ip} {data.country} {data.country_code} {data.city}");
                            // Null JSON fields become empty strings before the event is raised.
                            string ip = data.ip ?? string.Empty;
                            string country = data.country ?? string.Empty;
                            string country_code = data.country_code ?? string.Empty;
                            string city = data.city ?? string.Empty;
                            NotifyMyIpEvent(ip, country, country_code, city);
                            // Success ends the loop at once, with no delay after it.
                            break;
                        }
                        // A null result means the request failed or the body was JSON null; the
                        // loop retries after the delay.
                        CommonLoggers.LogInfo("[MyIpManager] GetJsonHttpClient failed");
                    }
                    catch (OperationCanceledException)
                    {
                        // Cancellation is only logged here. The delay that follows returns at once
                        // without throwing because of SuppressThrowing, and the while check then
                        // ends the loop.
                        CommonLoggers.LogInfo("[MyIpManager] operation cancelled");
                    }
                    catch (Exception e)
                    {
                        CommonLoggers.LogError("[MyIpManager] exception: " + e.Message);
                    }

                    // Wait with cancellation support; 30s delay between attempts
                    await Task.Delay(30000, token).ConfigureAwait(ConfigureAwaitOptions.SuppressThrowing);
                    i++;
                }
                while (i < 10 && !token.IsCancellationRequested);
            }, token);
        }


        private async Task<MyIpJson?> GetJsonHttpClientAsync(HttpClient httpClient, string uri, CancellationToken cancellationToken)
        {
            try
            {
                // GetFromJsonAsync throws on a non-success status code, which lands in the
                // HttpRequestException handler below.
                return await httpClient.GetFromJsonAsync<MyIpJson>(uri, cancellationToken);
            }
            catch (HttpRequestException e)
            {
                CommonLoggers.LogError($"[MyIpManager.GetJsonHttpClient] exception  url={uri} type={e.GetType()} e.HttpRequestError={e.HttpRequestError} e.StatusCode={e.StatusCode} error={e.Message} ");
            }
            catch (Exception e) when (e is not OperationCanceledException)
            {
                // The filter lets cancellation reach the attempt loop, which logs it; every other
                // error is logged and turned into a null result.
                CommonLoggers.LogError($"[MyIpManager.GetJsonHttpClient] exception  url={uri} type={e.GetType()} error={e.Message} ");
            }
            return null;
        }

        /// <summary>
        /// It is virtual so a subclass can change how the result is raised. It runs on the
        /// thread-pool thread that executes the loop, so handlers must not assume the caller's
        /// thread.
        /// </summary>
        protected virtual void NotifyMyIpEvent(string ip, string country, string country_code, string city)
        {
            OnMyIpEvent?.Invoke(this, new MyIpEventArgs(ip, country, country_code, city));
        }
    }
}
