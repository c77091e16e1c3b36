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
        public static void KillSession(string netMsg)
        {
        }

        public static void KillAllSession()
        {
        }

        /// <summary>
        /// These statics are shared by every caller and every session in the process.
        /// </summary>
        public static string HTTP_HOST_IP;
        public static Dictionary<string, string> HTTPHeader;
        public static IHttpDataConvertor DataConvertor;
        public static IHttpResponser HttpResponser;

        private static HttpManager HttpManagerInstance;

        private static List<HttpSession> HttpSessions;

        /// <summary>
        /// Static entry for sending. Both callbacks default to null, so a request can be sent with
        /// no response handlers.
        /// </summary>
        public static void POST(HttpSendPackage sendPackage, HttpSession.EventResponseSuccessed onResponseSuccessed = null,
            HttpSession.EventResponseFailed onResponseFailed = null)
        {
        }

        private void Awake()
        {
        }

        public void Post(HttpSendPackage package, HttpSession.EventResponseSuccessed onResponseSuccessed,
            HttpSession.EventResponseFailed onResponseFailed)
        {
        }

        private IEnumerator WWWRequest(HttpSession session)
        {
            return null;
        }

        private void Update()
        {
        }
    }
}
