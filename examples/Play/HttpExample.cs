// The HTTP example (`http [HOST]` in the example program): the caller's part of ALVOFEN's HttpManager - a
// LitJson convertor, a responser, the header - and a post to HOST (default: the stand-in server started here
// on 127.0.0.1) whose answer's fields are printed, a post to a closed port that reaches the failure callback, and a
// post whose session is killed in flight, which calls neither.
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using ALVOFEN;
using LitJson;
using TestServer;
using UnityEngine;

public static class HttpExample
{
    class ScoreSendPackage : HttpSendPackage
    {
        public string name;
        public int score;
    }

    class ScoreRevPackage : HttpRevPackage
    {
        public string name;
        public int score;
    }

    /// <summary>The package's own fields as a JSON object out; the answer's JSON into the package it fills.</summary>
    class JsonConvertor : IHttpDataConvertor
    {
        public byte[] ConvertSendNetDataToBytes(HttpSendPackage package, Dictionary<string, string> header)
        {
            var send = (ScoreSendPackage)package;
            var fields = new JsonData();
            fields["name"] = send.name;
            fields["score"] = send.score;
            return Encoding.UTF8.GetBytes(fields.ToJson());
        }

        public HttpRevPackage FillRevNetData(HttpRevPackage revPackage, string json, Dictionary<string, string> header)
            => (HttpRevPackage)JsonMapper.ToObject(json, revPackage.GetType());
    }

    class LogResponser : IHttpResponser
    {
        public override HttpResponseResult OnNotifyBeforePost(HttpSendPackage sendPackage)
        {
            Console.WriteLine("http: posting " + sendPackage.NetMsg + " to " + HttpManager.HTTP_HOST_IP + sendPackage.Path);
            return HttpResponseResult.CONTINUE;
        }

        public override HttpResponseResult OnNotifyResponseSucceed(HttpSession session) => HttpResponseResult.CONTINUE;

        public override HttpResponseResult OnNotifyResponseFailed(string e, HttpSendPackage sendPackage) => HttpResponseResult.CONTINUE;
    }

    public static void Run(string host)
    {
        using var server = host == null ? new StandInHttpServer() : null;
        HttpManager.HTTP_HOST_IP = host ?? server.Address;
        HttpManager.HTTPHeader = new Dictionary<string, string> { { "Content-Type", "application/json" } };
        HttpManager.DataConvertor = new JsonConvertor();
        HttpManager.HttpResponser = new LogResponser();
        Post(false);
        Post(true);

        HttpManager.HTTP_HOST_IP = "http://127.0.0.1:" + StandInHttpServer.FreePort();
        Post(false);
    }

    private static void Post(bool kill)
    {
        bool done = false;
        var package = new ScoreSendPackage { NetMsg = "score", Path = "/score", name = "rider", score = 12, RevPackage = new ScoreRevPackage() };
        HttpManager.POST(package,
            rev =>
            {
                var answer = (ScoreRevPackage)rev;
                Console.WriteLine("http: answer name=" + answer.name + " score=" + answer.score);
                done = true;
            },
            error =>
            {
                Console.WriteLine("http: failed: " + error);
                done = true;
            });
        if (kill)
        {
            Host.Step(1f / 30f);
            HttpManager.KillSession(package.NetMsg);
        }
        // Frames go on while the answer travels.
        DateTime end = DateTime.UtcNow.AddSeconds(kill ? 1 : 10);
        while (!done && DateTime.UtcNow < end)
        {
            Host.Step(1f / 30f);
            Thread.Sleep(5);
        }
        if (kill) Console.WriteLine("http: killed session: " + (done ? "called back" : "no callback"));
    }
}
