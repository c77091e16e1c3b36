/*
 * Sends HTTP POST requests through a hidden component that stays alive across scenes. The static
 * POST creates the component on first use and queues a session. Each Update drops finished or
 * killed sessions and starts the waiting ones as coroutines. Each coroutine has the converter
 * build the body, posts it, then passes the answer through the responser before the caller's
 * callback runs. The host, header, converter and responser fields are shared by every session and
 * must be set before the first one starts.
 */
using System.Collections;
using System.Collections.Generic;
using Il2CppDummyDll;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;

namespace ALVOFEN
{
    public class HttpManager : MonoBehaviour
    {
        /// <summary>
        /// Every session whose package has this message name delivers nothing from now on, waiting
        /// or in flight.
        /// </summary>
        public static void KillSession(string netMsg)
        {
            // The list is created only when the first POST adds the component, so a kill before
            // then does nothing.
            if (HttpSessions == null)
                return;
            foreach (HttpSession session in HttpSessions)
            {
                if (session.SendPackage.NetMsg == netMsg)
                    session.IsKilled = true;
            }
        }

        public static void KillAllSession()
        {
            if (HttpSessions == null)
                return;
            foreach (HttpSession session in HttpSessions)
                session.IsKilled = true;
        }

        /// <summary>
        /// Every request URL is this prefix with package.Path appended by plain concatenation, so
        /// any separator must be in one of the two strings.
        /// </summary>
        public static string HTTP_HOST_IP;
        /// <summary>
        /// These are sent as request headers and also passed to the converter for the body and the
        /// answer. The list is iterated, so it must not be null once a session starts.
        /// </summary>
        public static Dictionary<string, string> HTTPHeader;
        public static IHttpDataConvertor DataConvertor;
        public static IHttpResponser HttpResponser;

        private static HttpManager HttpManagerInstance;

        private static List<HttpSession> HttpSessions;

        public static void POST(HttpSendPackage sendPackage, HttpSession.EventResponseSuccessed onResponseSuccessed = null,
            HttpSession.EventResponseFailed onResponseFailed = null)
        {
            if (HttpManagerInstance == null)
            {
                var node = new GameObject("HttpManager");
                // This keeps the component alive across scene loads, along with its queue and
                // running coroutines.
                DontDestroyOnLoad(node);
                // AddComponent runs Awake at once, which sets HttpManagerInstance before the call
                // below.
                node.AddComponent<HttpManager>();
            }
            HttpManagerInstance.Post(sendPackage, onResponseSuccessed, onResponseFailed);
        }

        private void Awake()
        {
            HttpManagerInstance = this;
            HttpSessions = new List<HttpSession>();
        }

        /// <summary>
        /// Queues the session; the next Update starts it.
        /// </summary>
        public void Post(HttpSendPackage package, HttpSession.EventResponseSuccessed onResponseSuccessed,
            HttpSession.EventResponseFailed onResponseFailed)
        {
            var session = new HttpSession();
            session.SendPackage = package;
            session.OnResponseSuccessed = onResponseSuccessed;
            session.OnResponseFailed = onResponseFailed;
            HttpSessions.Add(session);
        }

        /// <summary>
        /// The responser may stop a session before its post (BREAK) and keep its callback from
        /// hearing the answer. A session killed while it waits for the answer hears nothing.
        /// </summary>
        private IEnumerator WWWRequest(HttpSession session)
        {
            HttpSendPackage package = session.SendPackage;
            if (HttpResponser.OnNotifyBeforePost(package) == IHttpResponser.HttpResponseResult.BREAK)
            {
                // The session is marked Completed so the next Update removes it; no callback runs.
                session.State = HttpSession.SessionState.Completed;
                yield break;
            }

            byte[] body = DataConvertor.ConvertSendNetDataToBytes(package, HTTPHeader);
            var request = new UnityWebRequest(HTTP_HOST_IP + package.Path, UnityWebRequest.kHttpVerbPOST,
                new DownloadHandlerBuffer(), new UploadHandlerRaw(body));
            foreach (KeyValuePair<string, string> header in HTTPHeader)
                request.SetRequestHeader(header.Key, header.Value);
            yield return request.SendWebRequest();

            // Completed is set before the kill check, so a killed session is still removed by
            // Update.
            session.State = HttpSession.SessionState.Completed;
            if (session.IsKilled)
                yield break;

            if (request.result == UnityWebRequest.Result.Success)
            {
                package.RevPackage = DataConvertor.FillRevNetData(package.RevPackage, request.downloadHandler.text, HTTPHeader);
                if (HttpResponser.OnNotifyResponseSucceed(session) == IHttpResponser.HttpResponseResult.CONTINUE
                    && session.OnResponseSuccessed != null)
                    session.OnResponseSuccessed(package.RevPackage);
            }
            else
            {
                // The failure callback gets only the request's error text.
                if (HttpResponser.OnNotifyResponseFailed(request.error, package) == IHttpResponser.HttpResponseResult.CONTINUE
                    && session.OnResponseFailed != null)
                    session.OnResponseFailed(request.error);
            }
        }

        /// <summary>
        /// Starts the waiting sessions and forgets the completed ones; a killed session that has not
        /// started never starts.
        /// </summary>
        private void Update()
        {
            HttpSessions.RemoveAll(session => session.State == HttpSession.SessionState.Completed
                || (session.IsKilled && session.State == HttpSession.SessionState.Wait));
            foreach (HttpSession session in HttpSessions)
            {
                if (session.State == HttpSession.SessionState.Wait)
                {
                    // Processing is set before starting, so later Updates skip this session.
                    // StartCoroutine runs WWWRequest up to its first yield right away, so a BREAK
                    // session is already Completed when this loop moves on.
                    session.State = HttpSession.SessionState.Processing;
                    StartCoroutine(WWWRequest(session));
                }
            }
        }
    }
}
