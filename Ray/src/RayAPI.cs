/*
 * Wraps the broker's REST API in one process-wide instance that owns a single HttpClient, so every
 * call shares its timeout, its TLS setting and, once set, its authentication header. Each public
 * call builds a URL from the API root plus an entry from the route table and sends either a JSON
 * body or a query string. It reads the reply body as a string, raises the matching reply event
 * with that same string for some calls, and returns it. Callers go through Instance, then a login
 * and two-factor step, then SetAuthenticationTokenAndInitializeBroadcaster with an access token;
 * only after that do the order, portfolio and alert calls carry the token. Replies are never
 * parsed here, so callers and event handlers receive raw JSON text.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Ray
{
    /// <summary>
    /// The private constructor forces callers through Instance. Every member except the static JSON
    /// and HttpWebRequest helpers works on that one object's HttpClient.
    /// </summary>
    public class RayApi
    {
        /// <summary>
        /// Holds the single object; it is created once under _lock and is never replaced or cleared
        /// afterwards.
        /// </summary>
        private static RayApi _instance;
        /// <summary>
        /// Guards both the null check and the creation in Instance, so two threads calling at the
        /// same moment cannot each build an instance.
        /// </summary>
        private static readonly object _lock = new object();
        /// <summary>
        /// Reused for every request; headers added to its DefaultRequestHeaders go out with all
        /// calls made after they are set.
        /// </summary>
        private HttpClient _httpClient;
        /// <summary>
        /// Maps logical call names to paths under the api/ root. Entries ending in '?' expect their
        /// query string to be appended directly, so Holdings becomes v2/holdings?product_code=...
        /// Several names share one path, for example PlaceOrder, ModifyOrder, Orders and
        /// OrderHistory all use v2/order, and the HTTP method or a suffix tells them apart. Looking
        /// up a name that is not in the table throws KeyNotFoundException.
        /// </summary>
        private static Dictionary<string, string> _routeMap = new Dictionary<string, string>
        {
            {"Login","v2/login" },
            {"V3Login","v3/user/login" },
            {"V3UserTOTP","v3/user/totp" },
            {"V3UserValidateTOTP","v3/user/validatetotp" },
            {"V3ResetTOTP","v3/user/resettotp" },
            {"Logout","v2/logout" },
            {"VerifyTransactionPassword","v2/verifytranspassword" },
            {"ChangePassword","v2/changepassword" },
            {"ForgotPassword","v2/forgotpassword" },
            {"Reset2FA","v2/reset2fa" },
            {"Profile","v2/profile" },
            {"SubmitTwoFa","v2/checktwofa" },
            {"V3SubmitTwoFa","v3/user/twofa" },
            {"V3Email","v3/user/email/validate_otp" },
            {"V3SetupTOTP","v3/totp" },
            {"V3TwoFaPin","v3/choose_twofa" },
            {"ResetTOTP","/v3/user/forgot_totp" },
            {"GetIndices","v2/getindices" },
            {"Contracts","v2/contracts.json?" },
            {"Holdings","v2/holdings?" },
            {"Orders","v2/order" },
            {"OrderHistory","v2/order" },
            {"Trades","v2/trade" },
            {"Positions","v2/positions?" },
            {"ConvertPositions","v2/positions?" },
            {"Cash","v2/cashposition" },
            {"Limits","v2/rmslimits?" },
            {"Scripinfo","v2/scripinfo?" },
            {"NewScripinfo","v1/contract/" },
            {"COTriggerRange","v2/cotriggerrange?" },
            // v2.2
            {"PlaceOrder","v2/order" },
            {"PlaceCoverOrder","v2/order" },
            {"PlaceAmoOrder","v2/amo" },
            {"PlaceBracketOrder","v2/bracketorder" },
            {"ModifyOrder","v2/order" },
            {"CancelOrder","v2/order?" },
            {"ExitBracketOrder","v2/bracketorder?" },
            {"ExitCoverOrder","v2/coverorder?" },
            {"Payin","/v2/payin" },
            {"Payout","/v2/payout" },
            {"Screeners","/v1/screeners" },

            {"CreateAlert","v1/alerts" },
            {"UpdateAlert","v1/alerts" },
            {"Set2fa","v2/set2fa" },

        };
        /// <summary>
        /// Null until SetAuthenticationTokenAndInitializeBroadcaster assigns it; nothing else in
        /// this class sets it.
        /// </summary>
        public Broadcaster Broadcaster;
        /// <summary>
        /// Also set only in SetAuthenticationTokenAndInitializeBroadcaster, from the token, the
        /// login id and the base URI without the api/ suffix.
        /// </summary>
        public OrderUpdate ComOrder;
        /// <summary>
        /// The base URI exactly as passed to the constructor, kept so it can be handed to
        /// OrderUpdate.Instance later.
        /// </summary>
        private Uri _comEventUrl;
        /// <summary>
        /// Root of every REST call; route entries and query strings are joined to it by plain
        /// string concatenation.
        /// </summary>
        private string _apiUrl = "";
        /// <summary>
        /// Passed on to Broadcaster.Instance; this class sends no requests to it itself.
        /// </summary>
        private string _feedUrl = "";

        /// <summary>
        /// Raised with the raw reply body after the place, modify, cancel and exit order calls.
        /// </summary>
        public event OrderResponse OrderReply;

        /// <summary>
        /// Raised only by Brokerage.
        /// </summary>
        public event BrokerageResponse BrokerageReply;

        /// <summary>
        /// Raised only by ScripinfoAsync, with the reply to the query-string form of the scrip
        /// lookup.
        /// </summary>
        public event ScripInfoResponse ScripInfoReply;
        /// <summary>
        /// Raised only by NewScripinfoAsync, with the reply to the path form of the lookup.
        /// </summary>
        public event NewScripInfoResponse NewScripInfoReply;
        /// <summary>
        /// Raised by ChangePassword, ForgotPassword, Reset2FA and ForgotTOTP.
        /// </summary>
        public event MessageResponse MessageReply;
        /// <summary>
        /// Raised only by Logout.
        /// </summary>
        public event LogoutResponse LogoutReply;
        /// <summary>
        /// Raised by CreateAlert, DeleteAlert, PauseAlert and DeleteAlertALL.
        /// </summary>
        public event AlertResponse AlertReply;

        /// <summary>
        /// When the base's AbsoluteUri ends in '/', api/ follows it directly, and the Profile route
        /// then gives .../api/v2/profile. A base that ends in a path segment without a slash gets
        /// api/ glued onto that segment, so the base must end with '/' whenever it has a path.
        /// </summary>
        private RayApi(Uri baseurl, string feedurl)
        {
            _apiUrl = baseurl.AbsoluteUri + "api/";
            _comEventUrl = baseurl;
            _feedUrl = feedurl;
            _httpClient = new HttpClient();
            //force tls 1.2
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            // The TLS setting above is a static ServicePointManager value, so it applies to every
            // connection the process opens. The 240-second timeout applies per request; when it
            // runs out, the awaited call throws TaskCanceledException instead of returning a body.
            _httpClient.Timeout = TimeSpan.FromSeconds(240);
        }


        /// <summary>
        /// Creates the instance on the first call and returns that same object on every later call;
        /// the baseurl and feedurl of later calls are not used. A null baseurl on the first call
        /// throws in the constructor and leaves _instance null, so the next call tries again.
        /// </summary>
        public static RayApi Instance(Uri baseurl, string feedurl)
        {
            lock (_lock)
            {
                if (_instance == null)
                    _instance = new RayApi(baseurl, feedurl);
                return _instance;
            }
        }

        /// <summary>
        /// Each On... method raises its event only when a handler is attached; with no handler, the
        /// null-conditional Invoke does nothing. Because they are internal virtual, a derived type
        /// in this assembly can override them and see a reply before the handlers do.
        /// </summary>
        internal virtual void OnOrderReply(string message)
        {
            OrderReply?.Invoke(message);
        }

        internal virtual void OnBrokerageReply(string message)
        {
            BrokerageReply?.Invoke(message);
        }
        internal virtual void OnAlertReply(string message)
        {
            AlertReply?.Invoke(message);
        }
        internal virtual void OnScripinfoReply(string message)
        {
            ScripInfoReply?.Invoke(message);
        }
        internal virtual void OnNewScripinfoReply(string message)
        {
            NewScripInfoReply?.Invoke(message);
        }
        internal virtual void OnMessageReply(string message)
        {
            MessageReply?.Invoke(message);
        }
        internal virtual void OnLogoutReply(string message)
        {
            LogoutReply?.Invoke(message);
        }

        /// <summary>
        /// First step of the v3 login. It posts the login id and password as JSON with device set
        /// to exe and returns the reply body whatever the HTTP status is. Network failures and the
        /// timeout surface as exceptions from the await.
        /// </summary>
        public async Task<string> LoginAsync(string loginId, string password, string device)
        {
            var jsonString = JsonSerialize(new Dictionary<string, string>
            {
                {"login_id", loginId},
                        {"password", password},
                        {"device", "exe"}
            });
            var strbuf = Encoding.UTF8.GetBytes(jsonString);
            var byteContent = new ByteArrayContent(strbuf);

            byteContent.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");
            // The header is added to this request's content headers, so it goes out with this call
            // only and not with later ones.
            byteContent.Headers.Add("x-device-type", "exe");

            var response = await _httpClient.PostAsync(_apiUrl + _routeMap["V3Login"], byteContent);
            return await response.Content.ReadAsStringAsync();
        }

        /// <summary>
        /// Blocks the calling thread on .Result until the v2 login reply arrives; any failure
        /// reaches the caller wrapped in an AggregateException.
        /// </summary>
        public string Login(string loginId, string password, string device)
        {
            var jsonString = JsonSerialize(new Dictionary<string, string>
            {
                {"login_id", loginId},
                        {"password", password},
                        {"device", "WEB"}
            });
            var strbuf = Encoding.UTF8.GetBytes(jsonString);
            var byteContent = new ByteArrayContent(strbuf);
            byteContent.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");
            var response = _httpClient.PostAsync(_apiUrl + _routeMap["Login"], byteContent).Result;

            // HttpResponseMessage.ToString describes the status code, reason phrase and headers;
            // the reply body is never read here.
            return response.ToString();
        }
        /// <summary>
        /// Sends DELETE to the logout route, raises LogoutReply with the body and then returns the
        /// same string. The authorization header added earlier stays on the shared client.
        /// </summary>
        public async Task<string> Logout()
        {
            var response = await _httpClient.DeleteAsync(_apiUrl + _routeMap["Logout"]);
            var respData = await response.Content.ReadAsStringAsync();
            OnLogoutReply(respData);
            return respData;

        }
        /// <summary>
        /// Shape of one entry in the twofa array. Json.NET writes its public fields by name, so one
        /// entry becomes an object such as {"question_id":1,"answer":"x"}.
        /// </summary>
        public struct Question_Ans
        {
            public int question_id;
            public string answer;
        }
        /// <summary>
        /// Answers the v3 two-factor questions for a login that already holds a twofa token. Any
        /// exception, including a null questions dictionary or a failed request, is caught and
        /// yields an empty string, so callers must treat an empty string as failure.
        /// </summary>
        public async Task<string> SubmitTwoFaAsync(string login_id, Dictionary<int, string> questions, string twofatoken, string type)
        {
            string responseString = string.Empty;

            try
            {
                var parmList = new List<Question_Ans>();
                // Each dictionary pair becomes one Question_Ans. For {3:"a", 7:"b"} the body
                // carries twofa:[{question_id:3,answer:"a"},{question_id:7,answer:"b"}] in the
                // dictionary's enumeration order. An empty dictionary sends an empty array.
                foreach (var question in questions)
                {
                    Question_Ans q = new Question_Ans();
                    q.question_id = question.Key;
                    q.answer = question.Value;
                    parmList.Add(q);
                }
                // The values are dynamic so that the strings and the list can share one
                // dictionary; the serializer writes each value by its runtime type.
                var dict = new Dictionary<string, dynamic> {
                    {"login_id",login_id },
                    {"twofa",parmList },
                    {"twofa_token" ,twofatoken},
                    {"type" ,type },
                };
                var jsonString = RayApi.JsonSerialize(dict);
                var strbuf = Encoding.UTF8.GetBytes(jsonString);
                var byteContent = new ByteArrayContent(strbuf);
                byteContent.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");
                byteContent.Headers.Add("x-device-type", "exe");

                var response = await _httpClient.PostAsync(_apiUrl + _routeMap["V3SubmitTwoFa"], byteContent);
                responseString = await response.Content.ReadAsStringAsync();
                return responseString;
            }
            catch (Exception)
            {
            }

            // Reached only after an exception; responseString is still empty then, because it is
            // assigned only once the body has been read.
            return responseString;

        }
        /// <summary>
        /// Email
        /// </summary>

        public async Task<string> SubmitEmailAsync(string login_id, string otp, string twofatoken)
        {
            // Sends the email one-time code with the twofa token from the login step. Like
            // SubmitTwoFaAsync, it returns an empty string on any exception instead of throwing.
            string responseString = string.Empty;

            try
            {

                var dict = new Dictionary<string, dynamic> {
                    {"login_id",login_id },
                    {"otp",otp },
                    {"twofa_token" ,twofatoken},

                };
                var jsonString = RayApi.JsonSerialize(dict);
                var strbuf = Encoding.UTF8.GetBytes(jsonString);
                var byteContent = new ByteArrayContent(strbuf);
                byteContent.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");
                byteContent.Headers.Add("x-device-type", "exe");

                var response = await _httpClient.PostAsync(_apiUrl + _routeMap["V3Email"], byteContent);
                responseString = await response.Content.ReadAsStringAsync();
                return responseString;
            }
            catch (Exception)
            {
            }

            return responseString;

        }
        /// <summary>
        /// Older v2 form in which answers and question_ids are parallel arrays matched by position.
        /// count comes from questionIds alone, so ids [2,5] with answers ["a","b"] send count 2. A
        /// null questionIds throws before any request is made; the call blocks and returns the
        /// response's ToString rather than its body.
        /// </summary>
        public string SubmitTwoFa(string[] answers, string loginId, int[] questionIds)
        {
            var submitTwoFaParameters = new Dictionary<string, dynamic>
            {
                {"answers",answers },
                {"count",questionIds.Length },
                {"login_id",loginId },
                {"question_ids",questionIds }
            };
            var jsonString = RayApi.JsonSerialize(submitTwoFaParameters);
            var strbuf = Encoding.UTF8.GetBytes(jsonString);
            var byteContent = new ByteArrayContent(strbuf);
            byteContent.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");
            var response = _httpClient.PostAsync(_apiUrl + _routeMap["SubmitTwoFa"], byteContent).Result;

            return response.ToString();
        }

        /// <summary>
        /// Must run after login and before any call that needs authentication. It adds the token as
        /// X-Authorization-Token to every later request from the shared client, then passes the
        /// same token and login id to Broadcaster.Instance with the feed URL and to
        /// OrderUpdate.Instance with the base URI. HttpHeaders.Add appends, so a second call leaves
        /// two token values on the header.
        /// </summary>
        public void SetAuthenticationTokenAndInitializeBroadcaster(string accessToken, string loginId)
        {
            _httpClient.DefaultRequestHeaders.Add("X-Authorization-Token", accessToken);
            Broadcaster = Broadcaster.Instance(accessToken, loginId, _feedUrl);
            ComOrder = OrderUpdate.Instance(accessToken, loginId, _comEventUrl);
        }


        /// <summary>
        /// Posts the transaction password to be checked and returns the body; unlike the other
        /// password calls, it raises no event.
        /// </summary>
        public async Task<string> VerifyTransactionPassword(string transPwd)
        {
            var jsonString = JsonSerialize(new Dictionary<string, string>
            {
                {"transaction_password", transPwd}
            });
            var strbuf = Encoding.UTF8.GetBytes(jsonString);
            var byteContent = new ByteArrayContent(strbuf);
            byteContent.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");

            var response = await _httpClient.PostAsync(_apiUrl + _routeMap["VerifyTransactionPassword"], byteContent);
            var strResult = await response.Content.ReadAsStringAsync();

            return strResult;
        }
        /// <summary>
        /// transflag goes out as a JSON boolean in change_transaction_flag. All four password
        /// fields are always sent, and a null argument is written as null. The reply goes to
        /// MessageReply before it is returned.
        /// </summary>
        public async Task<string> ChangePassword(string new_login_password, string new_trans_password, string old_login_password, string old_trans_password, bool transflag = false)
        {
            var jsonString = JsonSerialize(new Dictionary<string, dynamic>
            {
                {"change_transaction_flag",transflag },
                {"new_login_password", new_login_password},
                {"new_trans_password",new_trans_password },
                {"old_login_password",old_login_password },
                {"old_trans_password",old_trans_password },
            });
            var strbuf = Encoding.UTF8.GetBytes(jsonString);
            var byteContent = new ByteArrayContent(strbuf);
            byteContent.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");

            var response = await _httpClient.PostAsync(_apiUrl + _routeMap["ChangePassword"], byteContent);
            var strResult = await response.Content.ReadAsStringAsync();
            OnMessageReply(strResult);
            return strResult;
        }
        /// <summary>
        /// reset_trans_pass defaults to false and is sent as a boolean. The reply is both raised
        /// through MessageReply and returned.
        /// </summary>
        public async Task<string> ForgotPassword(string email, string login_id, string pan, bool reset_trans_pass = false)
        {
            var jsonString = JsonSerialize(new Dictionary<string, dynamic>
            {
                {"email", email},
                {"login_id",login_id },
                {"pan",pan },
                {"reset_trans_pass",reset_trans_pass},
            });
            var strbuf = Encoding.UTF8.GetBytes(jsonString);
            var byteContent = new ByteArrayContent(strbuf);
            byteContent.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");

            var response = await _httpClient.PostAsync(_apiUrl + _routeMap["ForgotPassword"], byteContent);
            var strResult = await response.Content.ReadAsStringAsync();
            OnMessageReply(strResult);
            return strResult;
        }
        /// <summary>
        /// Identifies the account by email, login id and PAN, the same fields as ForgotPassword,
        /// and posts them to the reset2fa route; the reply goes through MessageReply.
        /// </summary>
        public async Task<string> Reset2FA(string email, string login_id, string pan)
        {
            var jsonString = JsonSerialize(new Dictionary<string, dynamic>
            {
                {"email", email},
                {"login_id",login_id },
                {"pan",pan },

            });
            var strbuf = Encoding.UTF8.GetBytes(jsonString);
            var byteContent = new ByteArrayContent(strbuf);
            byteContent.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");

            var response = await _httpClient.PostAsync(_apiUrl + _routeMap["Reset2FA"], byteContent);
            var strResult = await response.Content.ReadAsStringAsync();
            OnMessageReply(strResult);
            return strResult;
        }
        /// <summary>
        /// Uses the V3ResetTOTP entry, v3/user/resettotp, and sends the login as client_id together
        /// with the twofa token from the login step; the reply goes through MessageReply.
        /// </summary>
        public async Task<string> ForgotTOTP(string Client_id, string pan, string twofaToken)
        {
            var jsonString = JsonSerialize(new Dictionary<string, dynamic>
            {
                {"client_id", Client_id},
                {"pan",pan },
                {"twofa_token",twofaToken },

            });
            var strbuf = Encoding.UTF8.GetBytes(jsonString);
            var byteContent = new ByteArrayContent(strbuf);
            byteContent.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");

            var response = await _httpClient.PostAsync(_apiUrl + _routeMap["V3ResetTOTP"], byteContent);
            var strResult = await response.Content.ReadAsStringAsync();
            OnMessageReply(strResult);
            return strResult;
        }


        /// <summary>
        /// Each dictionary in QueAns becomes one JSON object in question_and_answers, with keys
        /// exactly as the caller built them. A null QueAns throws from ToArray before the try block
        /// and so reaches the caller; failures inside the try give an empty string.
        /// </summary>
        public async Task<string> Set2FA(List<Dictionary<string, dynamic>> QueAns, string loginId)
        {
            var jsonString = JsonSerialize(new Dictionary<string, dynamic>
            {
                {"login_id",loginId },
                {"question_and_answers", QueAns.ToArray() },
            });
            var strbuf = Encoding.UTF8.GetBytes(jsonString);
            var byteContent = new ByteArrayContent(strbuf);
            byteContent.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");
            var responseString = "";
            try
            {
                var response = await _httpClient.PostAsync(_apiUrl + _routeMap["Set2fa"], byteContent);
                responseString = await response.Content.ReadAsStringAsync();
            }
            catch (Exception)
            {

            }
            return responseString;
        }

        /// <summary>
        /// Like the other GET calls, it relies on the X-Authorization-Token header set earlier and
        /// returns the body as text without checking the HTTP status.
        /// </summary>
        public async Task<string> ProfileAsync()
        {
            var response = await _httpClient.GetAsync(_apiUrl + _routeMap["Profile"]);
            return await response.Content.ReadAsStringAsync();
        }


        /// <summary>
        /// Plain GET with no parameters; the body is returned unparsed and no event is raised.
        /// </summary>
        public async Task<string> GetIndicesAsync()
        {
            var response = await _httpClient.GetAsync(_apiUrl + _routeMap["GetIndices"]);
            return await response.Content.ReadAsStringAsync();
        }

        /// <summary>
        /// Starts authenticator setup by posting the login id under the key client_id to
        /// v3/user/totp. The using block disposes the request content after the reply has been
        /// read, and any exception yields an empty string.
        /// </summary>
        public async Task<string> SetupTOTP(string login_id)
        {
            string responseString = string.Empty;

            try
            {
                var jsonString = JsonSerialize(new Dictionary<string, string>
                        {
                                {"client_id", login_id},
                });
                var strbuf = Encoding.UTF8.GetBytes(jsonString);
                using (var byteContent = new ByteArrayContent(strbuf))
                {
                    byteContent.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");

                    var response = await _httpClient.PostAsync(_apiUrl + _routeMap["V3UserTOTP"], byteContent);
                    responseString = await response.Content.ReadAsStringAsync();
                    return responseString;
                }
            }
            catch (Exception)
            {
            }

            return responseString;
        }

        /// <summary>
        /// Posts the authenticator code with the login id and the twofa token to
        /// v3/user/validatetotp. It returns the reply, or an empty string after any exception.
        /// </summary>
        public async Task<string> ActivateTotp(string loginId, string totpCode, string twfaToken)
        {
            string responseString = string.Empty;

            try
            {
                var jsonString = JsonSerialize(new Dictionary<string, string>
                        {
                                {"login_id", loginId},
                                {"totp", totpCode},
                                {"twofa_token", twfaToken},
                        });
                var strbuf = Encoding.UTF8.GetBytes(jsonString);
                using (var byteContent = new ByteArrayContent(strbuf))
                {
                    byteContent.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");

                    var response = await _httpClient.PostAsync(_apiUrl + _routeMap["V3UserValidateTOTP"], byteContent);
                    responseString = await response.Content.ReadAsStringAsync();
                    return responseString;
                }
            }
            catch (Exception)
            {
            }

            return responseString;
        }
        /// <summary>
        /// Joins the exchanges with commas into one query value, so ["A","B"] gives exchanges=A,B
        /// after the route's '?'. An empty list sends exchanges= with no value, and a null list
        /// throws ArgumentNullException from string.Join before any request.
        /// </summary>
        public async Task<string> Contracts(List<string> exchanges)
        {
            var exchangeFiler = $"exchanges={string.Join(",", exchanges)}";
            var responseMessage = await _httpClient.GetAsync(_apiUrl + _routeMap["Contracts"] + exchangeFiler);
            return await responseMessage.Content.ReadAsStringAsync();
        }

        /// <summary>
        /// GET on the bare v2/order path; OrderHistoryAsync uses the same path with /{omsOrderId}
        /// added.
        /// </summary>
        public async Task<string> OrdersAsync()
        {
            var responseMessage = await _httpClient.GetAsync(_apiUrl + _routeMap["Orders"]);
            return await responseMessage.Content.ReadAsStringAsync();
        }
        /// <summary>
        /// An empty omsOrderId leaves a trailing slash, v2/order/, which is a different URL from
        /// the one OrdersAsync calls.
        /// </summary>
        public async Task<string> OrderHistoryAsync(string omsOrderId)
        {
            var responseMessage = await _httpClient.GetAsync(_apiUrl + _routeMap["OrderHistory"] + "/" + omsOrderId);
            return await responseMessage.Content.ReadAsStringAsync();
        }

        public async Task<string> TradesAsync()
        {
            var responseMessage = await _httpClient.GetAsync(_apiUrl + _routeMap["Trades"]);
            return await responseMessage.Content.ReadAsStringAsync();
        }

        /// <summary>
        /// The argument is placed in type= exactly as given; no value is checked here.
        /// </summary>
        public async Task<string> PositionsAsync(string netwiseOrDayWise)
        {


            var filter = $"type={netwiseOrDayWise}";
            var responseMessage = await _httpClient.GetAsync(_apiUrl + _routeMap["Positions"] + filter);
            return await responseMessage.Content.ReadAsStringAsync();
        }

        /// <summary>
        /// With the default empty product_code the query becomes product_code= with no value, so
        /// the parameter is always present.
        /// </summary>
        public async Task<string> HoldingsAsync(string product_code = "")
        {
            var filter = $"product_code={product_code}";

            var responseMessage = await _httpClient.GetAsync(_apiUrl + _routeMap["Holdings"] + filter);
            return await responseMessage.Content.ReadAsStringAsync();
        }

        public async Task<string> CashAsync()
        {
            var responseMessage = await _httpClient.GetAsync(_apiUrl + _routeMap["Cash"]);
            return await responseMessage.Content.ReadAsStringAsync();
        }

        /// <summary>
        /// Query-string form of the lookup, with exchange and instrument_token. It raises
        /// ScripInfoReply before returning.
        /// </summary>
        public async Task<string> ScripinfoAsync(string exchange, string token)
        {
            var filter = $"exchange={exchange}" +
                          $"&instrument_token={token}";

            var responseMessage = await _httpClient.GetAsync(_apiUrl + _routeMap["Scripinfo"] + filter);
            var resp = await responseMessage.Content.ReadAsStringAsync();
            OnScripinfoReply(resp);
            return resp;
        }


        /// <summary>
        /// Path form of the lookup: the exchange becomes a path segment under v1/contract/,
        /// followed by info=scrip and the token as query values. For example, exchange X with token
        /// 22 gives v1/contract/X?info=scrip&amp;token=22. It raises NewScripInfoReply.
        /// </summary>
        public async Task<string> NewScripinfoAsync(string exchange, string token)
        {
            var filter = $"{exchange}" +
                         $"?info=scrip" +
                         $"&token={token}";

            var responseMessage = await _httpClient.GetAsync(_apiUrl + _routeMap["NewScripinfo"] + filter);
            var resp = await responseMessage.Content.ReadAsStringAsync();
            OnNewScripinfoReply(resp);
            return resp;
        }
        /// <summary>
        /// Sends exchange, token and transaction_type as query values to the cotriggerrange route
        /// and returns the body without raising an event.
        /// </summary>
        public async Task<string> TriggerPriceRangeAsync(string exchange, string token, string transactionType)
        {
            var filter = $"exchange={exchange}" +
                        $"&token={token}" +
                        $"&transaction_type={transactionType}";
            var responseMessage = await _httpClient.GetAsync(_apiUrl + _routeMap["COTriggerRange"] + filter);
            return await responseMessage.Content.ReadAsStringAsync();
        }
        /// <summary>
        /// GET with no parameters on the Payin entry; the body is returned as is.
        /// </summary>
        public async Task<string> PayinAsync()
        {
            var responseMessage = await _httpClient.GetAsync(_apiUrl + _routeMap["Payin"]);
            return await responseMessage.Content.ReadAsStringAsync();
        }
        /// <summary>
        /// Mirrors PayinAsync, using the Payout entry.
        /// </summary>
        public async Task<string> PayOutAsync()
        {
            var responseMessage = await _httpClient.GetAsync(_apiUrl + _routeMap["Payout"]);
            return await responseMessage.Content.ReadAsStringAsync();
        }

        /// <summary>
        /// The segment is placed in segment= as given, after the route's '?'.
        /// </summary>
        public async Task<string> LimitsAsync(string segment)
        {
            var filter = $"segment={segment}";
            var responseMessage = await _httpClient.GetAsync(_apiUrl + _routeMap["Limits"] + filter);
            return await responseMessage.Content.ReadAsStringAsync();
        }

        /// <summary>
        /// The argument becomes a path segment after the screeners route, so Gainers gives
        /// .../v1/screeners/Gainers.
        /// </summary>
        public async Task<string> ScreenersAsync(string GainerLosers)
        {
            var filter = $"/{GainerLosers}";//Gainers or Losers
            var responseMessage = await _httpClient.GetAsync(_apiUrl + _routeMap["Screeners"] + filter);
            return await responseMessage.Content.ReadAsStringAsync();
        }




        /// <summary>
        /// Reads alerts with a GET on the same v1/alerts path that CreateAlert posts to.
        /// </summary>
        public async Task<string> AlertManagerAsync()
        {
            var responseMessage = await _httpClient.GetAsync(_apiUrl + _routeMap["CreateAlert"]);
            return await responseMessage.Content.ReadAsStringAsync();
        }
        /// <summary>
        /// Sends one regular order as JSON. quantity and instrument_token are written as integers
        /// and trigger_price and price as decimal numbers, so 101.5m appears as 101.5. The reply is
        /// raised through OrderReply and returned, and the using block disposes the content after
        /// the body has been read.
        /// </summary>
        public async Task<string> PlaceOrder(string exchange, string validity, string transactionType, string orderType,
         int quantity, int disclosedQty, int instrument_token, decimal triggerPrice, string product, decimal price, string source)

        {
            var jsonString = JsonSerialize(new Dictionary<string, dynamic>
            {
                {"exchange", exchange},
                {"validity", validity},
                {"transaction_type", transactionType},
                {"order_type", orderType},
                {"quantity", quantity},
                {"disclosed_quantity", disclosedQty},
                {"instrument_token", instrument_token},
                {"trigger_price", triggerPrice},
                {"product", product},
                {"price", price},
                {"source", source}
            });
            var strbuf = Encoding.UTF8.GetBytes(jsonString);
            using (var byteContent = new ByteArrayContent(strbuf))
            {
                byteContent.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");

                var responseMessage = await _httpClient.PostAsync(_apiUrl + _routeMap["PlaceOrder"], byteContent);
                var respData = await responseMessage.Content.ReadAsStringAsync();
                OnOrderReply(respData);
                return respData;
            }
        }

        /// <summary>
        /// Bracket order body with square-off and stop-loss values, an order type and a trigger
        /// price; no product field is sent.
        /// </summary>
        public async Task<string> PlaceBracketOrder(string exchange, int instrumentToken, string transactionType, int quantity, int disclosedQty, string validity, decimal squareOffValue, decimal stoplossvalue, decimal price, string source, decimal trailingStoploss, string ordertype, decimal triggerprice)
        {
            var orderParams = new Dictionary<string, dynamic>
            {
                {"exchange",exchange },
                {"instrument_token",instrumentToken },
                {"transaction_type",transactionType },
                {"quantity",quantity },
                {"disclosed_quantity",disclosedQty },
                {"validity",validity },
                {"square_off_value",squareOffValue},
                {"stop_loss_value",stoplossvalue },
                {"price",price },
                {"source",source },
                {"order_type",ordertype },
                {"trigger_price",triggerprice }
            };

            // trailing_stop_loss is added only for a positive value. 0.5 adds the key, while 0 or
            // a negative value leaves it out of the JSON entirely.
            if (trailingStoploss > 0M)
            {
                orderParams["trailing_stop_loss"] = trailingStoploss;
            }

            string jsonString = JsonSerialize(orderParams);
            var strbuf = Encoding.UTF8.GetBytes(jsonString);
            var byteContent = new ByteArrayContent(strbuf);
            byteContent.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");

            var response = await _httpClient.PostAsync(_apiUrl + _routeMap["PlaceBracketOrder"], byteContent);
            var replyString = await response.Content.ReadAsStringAsync();
            OnOrderReply(replyString);
            return replyString;
        }

        /// <summary>
        /// The stoplossvalue argument is sent as trigger_price, and the body has no separate
        /// stop-loss field. It posts to v2/order, the same path as PlaceOrder, and raises
        /// OrderReply.
        /// </summary>
        public async Task<string> PlaceCoverOrder(string exchange, string orderType, int instrumentToken, int quantity, int disclosedQty, string validity, decimal stoplossvalue, decimal price, string source, string transactionType, string product)
        {
            var jsonString = JsonSerialize(new Dictionary<string, dynamic>
            {
                {"exchange", exchange},
                {"order_type", orderType},
                {"instrument_token", instrumentToken},
                {"quantity", quantity},
                {"disclosed_quantity", disclosedQty},
                {"price", price},
                {"transaction_type", transactionType},
                {"trigger_price", stoplossvalue},
                {"validity", validity},
                {"product", product},

                    {"source", source}
            });
            var strbuf = Encoding.UTF8.GetBytes(jsonString);
            var byteContent = new ByteArrayContent(strbuf);
            byteContent.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");

            var response = await _httpClient.PostAsync(_apiUrl + _routeMap["PlaceCoverOrder"], byteContent);
            var replyString = await response.Content.ReadAsStringAsync();
            OnOrderReply(replyString);
            return replyString;
        }

        /// <summary>
        /// Same fields as PlaceOrder, but posted to v2/amo; the reply is raised through OrderReply.
        /// </summary>
        public async Task<string> PlaceAmoOrder(string exchange, string validity, string transactionType, string orderType,
          int quantity, int disclosedQty, int instrument_token, decimal triggerPrice, string product, decimal price, string source)

        {
            var jsonString = JsonSerialize(new Dictionary<string, dynamic>
            {
                {"exchange", exchange},
                {"validity", validity},
                {"transaction_type", transactionType},
                {"order_type", orderType},
                {"quantity", quantity},
                {"disclosed_quantity", disclosedQty},
                {"instrument_token", instrument_token},
                {"trigger_price", triggerPrice},
                {"product", product},
                {"price", price},
                {"source", source}
            });
            var strbuf = Encoding.UTF8.GetBytes(jsonString);
            var byteContent = new ByteArrayContent(strbuf);
            byteContent.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");

            var responseMessage = await _httpClient.PostAsync(_apiUrl + _routeMap["PlaceAmoOrder"], byteContent);
            var respData = await responseMessage.Content.ReadAsStringAsync();
            OnOrderReply(respData);
            return respData;
        }

        /// <summary>
        /// PUT on v2/order carrying the full order plus oms_order_id, nest_request_id and
        /// order_status to identify it. Every field is sent, so values that do not change must be
        /// passed again.
        /// </summary>
        public async Task<string> ModifyOrderAsync(string exchange, string validity, string transactionType, string orderType,
         int quantity, int disclosedQty, int instrument_token, decimal triggerPrice, string product, decimal price,
            string nestrequestid, string omsorderid, string orderstatus)
        {
            var jsonString = JsonSerialize(new Dictionary<string, dynamic>
            {
                {"exchange", exchange},
                {"validity", validity},
                {"transaction_type", transactionType},
                {"order_type", orderType},
                {"quantity", quantity},
                {"disclosed_quantity", disclosedQty},
                {"instrument_token", instrument_token},
                {"trigger_price", triggerPrice},
                {"product", product},
                {"price", price},
                {"nest_request_id",nestrequestid },
                {"oms_order_id",omsorderid },
                {"order_status",orderstatus }
            });
            var strbuf = Encoding.UTF8.GetBytes(jsonString);
            var byteContent = new ByteArrayContent(strbuf);
            byteContent.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");

            var responseMessage = await _httpClient.PutAsync(_apiUrl + _routeMap["ModifyOrder"], byteContent);
            var respData = await responseMessage.Content.ReadAsStringAsync();
            OnOrderReply(respData);
            return respData;
        }


        /// <summary>
        /// PUT to v2/positions? with a JSON body and nothing after the '?'. instrument_token is a
        /// string here, unlike the integer used by the order calls, and the reply is returned
        /// without an event.
        /// </summary>
        public async Task<string> ConvertPositionAsync(string branch_id, string broker, string exchange, string instrument_token, string product, string product_to_change, int quantity, string trading_symbol, string transaction_type, string day_or_cf)
        {
            var jsonString = JsonSerialize(new Dictionary<string, dynamic>
            {
                {"branch_id", branch_id},
                {"broker", broker},
                {"exchange", exchange},
                {"instrument_token", instrument_token},
                {"product", product},
                {"product_to_change", product_to_change},
                {"quantity", quantity},
                {"trading_symbol", trading_symbol},
                {"transaction_type", transaction_type},
                {"day_or_cf", day_or_cf}
            });

            var strbuf = Encoding.UTF8.GetBytes(jsonString);
            var byteContent = new ByteArrayContent(strbuf);
            byteContent.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");

            var responseMessage = await _httpClient.PutAsync(_apiUrl + _routeMap["ConvertPositions"], byteContent);
            return await responseMessage.Content.ReadAsStringAsync();
        }

        /// <summary>
        /// DELETE with oms_order_id and order_status in the query after v2/order?; raises
        /// OrderReply.
        /// </summary>
        public async Task<string> CancelOrderAsync(string omsorderid, string orderstatus)
        {
            var query = $"oms_order_id={omsorderid}&order_status={orderstatus}";
            var responseMessage = await _httpClient.DeleteAsync(_apiUrl + _routeMap["CancelOrder"] + query);
            var resp = await responseMessage.Content.ReadAsStringAsync();
            OnOrderReply(resp);
            return resp;
        }

        /// <summary>
        /// Adds leg_order_indicator and order_status to the query on v2/bracketorder?; raises
        /// OrderReply.
        /// </summary>
        public async Task<string> ExitBracketOrderAsync(string omsorderid, string leg_order_indicator, string orderstatus)
        {
            var query = $"oms_order_id={omsorderid}&leg_order_indicator={leg_order_indicator}&order_status={orderstatus}";
            var responseMessage = await _httpClient.DeleteAsync(_apiUrl + _routeMap["ExitBracketOrder"] + query);
            var resp = await responseMessage.Content.ReadAsStringAsync();
            OnOrderReply(resp);
            return resp;
        }

        /// <summary>
        /// Same as the bracket exit, but on v2/coverorder? and without order_status.
        /// </summary>
        public async Task<string> ExitCoverOrderAsync(string omsorderid, string leg_order_indicator)
        {
            var query = $"oms_order_id={omsorderid}&leg_order_indicator={leg_order_indicator}";
            var responseMessage = await _httpClient.DeleteAsync(_apiUrl + _routeMap["ExitCoverOrder"] + query);
            var resp = await responseMessage.Content.ReadAsStringAsync();
            OnOrderReply(resp);
            return resp;
        }


        /// <summary>
        /// Builds the query from the caller's strings, which are inserted without URL encoding, so
        /// they must not contain &amp;, = or spaces. It uses a literal path rather than a route
        /// entry and raises BrokerageReply.
        /// </summary>
        public async Task<string> Brokerage(string clientId, string exchange, string product, string trading_symbol, string transaction, string quantity, string price)
        {
            // Only the exact, case-sensitive string BUY maps to B; every other value, including
            // buy, SELL or null, becomes S.
            if (transaction == "BUY")
            {
                transaction = "B";
            }
            else
            {
                transaction = "S";
            }

            var query = $"?client-id={clientId}" +
                    $"&exchange={exchange}" +
                    $"&product={product}" +
                    $"&trading-symbol={trading_symbol}" +
                    $"&buy-sell={transaction}" +
                    $"&quantity={quantity}" +
                    $"&price={price}";
            var responseMessage = await _httpClient.GetAsync(_apiUrl + "/v1/brokerage/calculate" + query);
            var responsePost = await responseMessage.Content.ReadAsStringAsync();
            OnBrokerageReply(responsePost);
            return responsePost;
        }

        #region Pair Common functions

        /// <summary>
        /// Static helper outside the HttpClient path. It writes postData as a form-urlencoded body
        /// on a new HttpWebRequest and returns the request without reading the reply, which
        /// GetResponse does later. ASCIIEncoding turns non-ASCII characters into '?', and the
        /// shared token header is not sent.
        /// </summary>
        public static HttpWebRequest SendPost(string url, string postData)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.ContentType = "application/x-www-form-urlencoded";
            var byteArray = new ASCIIEncoding().GetBytes(postData);
            request.Method = "POST";
            // ContentLength has to be set before GetRequestStream is called; it equals the ASCII
            // byte count, which is the same as the character count.
            request.ContentLength = byteArray.Length;
            using (var dataStream = request.GetRequestStream())
            {
                dataStream.Write(byteArray, 0, byteArray.Length);
            }

            return request;
        }

        /// <summary>
        /// Returns a dictionary parsed from the JSON reply, or null when the request or the
        /// response stream is null. The content type must equal application/json exactly; a value
        /// with a charset suffix throws a plain Exception, which is not a WebException and so
        /// reaches the caller.
        /// </summary>
        public static object GetResponse(HttpWebRequest request)
        {
            if (request == null)
                return null;
            WebResponse response = null;
            try
            {
                response = request.GetResponse();
                request.GetRequestStream().Close();

                using (var responseStream = response.GetResponseStream())
                {
                    if (responseStream != null)
                    {
                        var sr = new StreamReader(responseStream);
                        var strResult = sr.ReadToEnd();

                        if (response.ContentType == "application/json")
                        {
                            return JsonDeserialize<Dictionary<string, dynamic>>(strResult);
                        }
                        else
                        {
                            throw new Exception("Unexpected content type");
                        }
                    }
                    return null;
                }
            }
            catch (WebException ex)
            {
                // On an HTTP error status, the WebException carries the error reply. Its JSON body
                // is parsed, and the status key is set to ex.Status, a WebExceptionStatus such as
                // ProtocolError, replacing any status the server sent. Errors with no response,
                // such as a failed connection, give null.
                if (ex != null && ex.Response != null)
                {
                    using (var errorResponse = ex.Response)
                    {
                        using (var responseStream = errorResponse.GetResponseStream())
                        {
                            if (responseStream != null)
                            {
                                var sr = new StreamReader(responseStream);
                                var strResult = sr.ReadToEnd();

                                dynamic result = JsonDeserialize<Dictionary<string, Object>>(strResult);

                                result["status"] = ex.Status;
                                return result;
                            }
                            return null;
                        }
                    }
                }
                return null;
            }
        }

        #endregion


        #region JSON Convertors

        /// <summary>
        /// Both helpers use Json.NET's default settings. The dictionary keys built by the callers
        /// become JSON property names unchanged, and null values are written as null.
        /// </summary>
        public static T JsonDeserialize<T>(string response)
        {
            return JsonConvert.DeserializeObject<T>(response);
        }

        public static string JsonSerialize(Object response)
        {
            return JsonConvert.SerializeObject(response);
        }


        # endregion


        #region Ray Alerts API Function


        /// <summary>
        /// Creates an alert, or updates the one named by AlertId when ModifyFlag is true. Both
        /// cases send the same body, built from the exchange, condition, values and timing
        /// arguments.
        /// </summary>
        public async Task<string> CreateAlert(string Exchange, string Condition, int Expiry, string Frequency, string InstrumentToken, string StateAfterExpiry, string UserMessage, decimal[] UserSetValues, string WaitTime, string ClientId, string AlertId, string Status, string TradingSymbol, bool ModifyFlag)
        {
            var jsonString = JsonSerialize(new Dictionary<string, dynamic>
            {
                {"exchange",Exchange },
                {"condition", Condition},
                {"expiry", Expiry},
                {"frequency",Frequency },
                {"instrument_token", InstrumentToken},
                {"state_after_expiry",StateAfterExpiry },
                {"user_message", UserMessage},
                {"user_set_values", UserSetValues},
                {"wait_time", WaitTime},
            });
            var strbuf = Encoding.UTF8.GetBytes(jsonString);
            using (var byteContent = new ByteArrayContent(strbuf))
            {
                byteContent.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");
                var respData = "";
                // ModifyFlag picks both the method and the URL: true sends PUT to
                // v1/alerts/{AlertId}, false sends POST to v1/alerts, so AlertId matters only when
                // modifying.
                if (ModifyFlag)
                {
                    var responseMessage = await _httpClient.PutAsync(_apiUrl + _routeMap["UpdateAlert"] + "/" + AlertId, byteContent);
                    respData = await responseMessage.Content.ReadAsStringAsync();
                }
                else
                {
                    var responseMessage = await _httpClient.PostAsync(_apiUrl + _routeMap["CreateAlert"], byteContent);
                    respData = await responseMessage.Content.ReadAsStringAsync();
                }
                // Raised once for either branch, after the body has been read and before the
                // content is disposed.
                OnAlertReply(respData);
                return respData;
            }
        }
        /// <summary>
        /// DELETE on v1/alerts/{AlertId} for one alert; the reply goes through AlertReply.
        /// </summary>
        public async Task<string> DeleteAlert(string AlertId)
        {
            var responseMessage = await _httpClient.DeleteAsync(_apiUrl + _routeMap["UpdateAlert"] + "/" + AlertId);
            var respData = await responseMessage.Content.ReadAsStringAsync();
            OnAlertReply(respData);
            return respData;
        }
        /// <summary>
        /// PUT with only a status field, to the same URL CreateAlert uses when modifying, so the
        /// body for that alert contains nothing else.
        /// </summary>
        public async Task<string> PauseAlert(string AlertId, string Status)
        {
            var jsonString = JsonSerialize(new Dictionary<string, dynamic>
            {
                {"status", Status}
            });
            var strbuf = Encoding.UTF8.GetBytes(jsonString);
            using (var byteContent = new ByteArrayContent(strbuf))
            {
                byteContent.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");
                var responseMessage = await _httpClient.PutAsync(_apiUrl + _routeMap["UpdateAlert"] + "/" + AlertId, byteContent);
                var respData = await responseMessage.Content.ReadAsStringAsync();
                OnAlertReply(respData);
                return respData;
            }
        }
        /// <summary>
        /// DELETE on the bare v1/alerts path with no id; raises AlertReply.
        /// </summary>
        public async Task<string> DeleteAlertALL()
        {
            var responseMessage = await _httpClient.DeleteAsync(_apiUrl + _routeMap["UpdateAlert"]);
            var respData = await responseMessage.Content.ReadAsStringAsync();
            OnAlertReply(respData);
            return respData;
        }
        #endregion
    }
}
