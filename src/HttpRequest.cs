/*
 * Runs a download as a background task on a shared HttpClient, bounded by a timeout. Update polls
 * that task each frame. Once the task has completed, Update copies the data, error kind and
 * message into the public properties, clears the task and raises OnRequestFinished. The properties
 * keep the last result until the next download completes.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

/// <summary>
/// Downloads one file at a time. When a download ends, its result is set and OnRequestFinished is
/// raised on the main thread, in a later frame.
/// </summary>
public class HttpRequest : MonoBehaviour
{
    public enum RequestError
    {
        NONE,
        TIMEOUT,
        HTTP_ERROR,
        NETWORK_ERROR
    }

    private static readonly HttpClient client = new HttpClient();

    private Task<(byte[] data, RequestError error, string message)> download;

    public event Action OnRequestFinished;

    public byte[] p_fileData { get; private set; }
    public RequestError p_error { get; private set; }
    public string p_errorMessage { get; private set; }

    public void SendRequest(string url, int timeoutSeconds)
    {
        // Calling this again before the previous download finishes replaces the stored task. Only
        // the latest download's result is then delivered.
        download = Download(url, timeoutSeconds);
    }

    private static async Task<(byte[], RequestError, string)> Download(string url, int timeoutSeconds)
    {
        // The token cancels after timeoutSeconds and covers both the response and the body read.
        // Cancellation surfaces as OperationCanceledException and is reported as TIMEOUT.
        using (CancellationTokenSource timeout = new CancellationTokenSource(TimeSpan.FromSeconds(timeoutSeconds)))
        {
            try
            {
                using (HttpResponseMessage response = await client.GetAsync(url, timeout.Token))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        // A non-success status returns no data and a message such as "404 Not
                        // Found".
                        return (null, RequestError.HTTP_ERROR, (int)response.StatusCode + " " + response.ReasonPhrase);
                    }
                    return (await response.Content.ReadAsByteArrayAsync(timeout.Token), RequestError.NONE, string.Empty);
                }
            }
            catch (OperationCanceledException)
            {
                return (null, RequestError.TIMEOUT, "no answer in " + timeoutSeconds + " s");
            }
            catch (Exception e) when (e is HttpRequestException || e is InvalidOperationException)
            {
                return (null, RequestError.NETWORK_ERROR, e.Message);
            }
        }
    }

    private void Update()
    {
        // Also returns when no request is pending. Past this check the task has completed, so
        // reading Result does not block the main thread.
        if (download == null || !download.IsCompleted)
        {
            return;
        }
        (p_fileData, p_error, p_errorMessage) = download.Result;
        download = null;
        OnRequestFinished?.Invoke();
    }
}
