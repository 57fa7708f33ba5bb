using ModernHttpClient;
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace GalreNix
{
    /// <summary>
    /// The senders of the sync engine: each sends the request that a state machine left in
    /// UpdateDataCommon.mg_trRequest (see UpdateDataCommon.SendInternetRequest) and fills the
    /// shared response, which the machine's poll-for-read state waits for. HTTP_GET_BYTES, the
    /// download sender, is in HttpClientController.Transfers.cs.
    /// </summary>
    public partial class HttpClientController
    {
        static readonly string S_TAG = "HttpClientController";

        /// <summary>
        /// A 401 means the bearer token has expired or was refused: it is dropped, so the next
        /// sync asks for a new one.
        /// </summary>
        public static void ResetToken()
        {
            Logger.LogInfo(S_TAG, "ResetToken: the security token was refused and is cleared.");
            Radius360XGlobal.SaveSecurityTokenLogin("");
        }

        public static async void HTTP_GET_DATA()
        {
            try
            {
                HttpClient client = getCommonsClient();
                setIfModifiedSince(client);
                HttpResponseMessage response = await client.GetAsync(getCommonsGetRequestUri(), HttpCompletionOption.ResponseHeadersRead).ConfigureAwait(false);
                await readCommonsResponse(response).ConfigureAwait(false);
                return;
            }
            catch (Exception e)
            {
                setTryTokenFail("HTTP_GET_DATA", e.Message);
            }
            finalizeCommonsRequest();
        }

        public static async void HTTP_PUT_DATA()
        {
            try
            {
                HttpClient client = getCommonsClient();
                HttpContent content = new StringContent(getCommonsContentData(), Encoding.UTF8, getCommonsContentType());
                HttpResponseMessage response = await client.PutAsync(getCommonsPutRequestUri(), content).ConfigureAwait(false);
                await readCommonsResponse(response).ConfigureAwait(false);
                return;
            }
            catch (Exception e)
            {
                setTryTokenFail("HTTP_PUT_DATA", e.Message);
            }
            finalizeCommonsRequest();
        }

        public static async void HTTP_POST_DATA()
        {
            try
            {
                HttpClient client = getCommonsClient();
                HttpContent content = new StringContent(getCommonsContentData(), Encoding.UTF8, getCommonsContentType());
                HttpResponseMessage response = await client.PostAsync(getCommonsPostRequestUri(), content).ConfigureAwait(false);
                await readCommonsResponse(response).ConfigureAwait(false);
                return;
            }
            catch (Exception e)
            {
                setTryTokenFail("HTTP_POST_DATA", e.Message);
            }
            finalizeCommonsRequest();
        }

        /// <summary>
        /// The form post to the login service.
        /// </summary>
        public static async void HTTPS_POST_DATA()
        {
            try
            {
                HttpClient client = getCommonsClient();
                HttpContent content = new StringContent(getCommonsContentData(), Encoding.UTF8, getCommonsContentType());
                HttpResponseMessage response = await client.PostAsync(getCommonsHttpsPostRequestUri(), content).ConfigureAwait(false);
                await readCommonsResponse(response).ConfigureAwait(false);
                return;
            }
            catch (Exception e)
            {
                setTryTokenFail("HTTPS_POST_DATA", e.Message);
            }
            finalizeCommonsRequest();
        }

        /*
        * a client on the server with the request's accept and authorization headers
        * */
        static HttpClient getCommonsClient()
        {
            HttpClient client = new HttpClient(new NativeMessageHandler())
            {
                BaseAddress = new Uri(Radius360XGlobal.GetServerAddress())
            };
            client.Timeout = new TimeSpan(0, 0, 0, 0, 200000);
            setAccept(client);
            setAuthorization(client);
            return client;
        }

        /*
        * read the response into the request commons, whatever its status and length
        * */
        static async Task readCommonsResponse(HttpResponseMessage response)
        {
            UpdateDataCommon.ClearWaitingForServer();
            clearCommonsContent();
            string sContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            addCommonsContent(sContent);
            setCommonsStatusCode(response.StatusCode);
            setCommonStaticContentLength((int)(response.Content.Headers.ContentLength ?? getCommonsContentLength()));
            if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
            {
                ResetToken();
            }
            clearTryToken();
            // fillRequestCommons needs at least two characters; an empty 400 or 401 must reach
            // the machine too.
            fillBytesRequestCommons();
        }
    }
}
