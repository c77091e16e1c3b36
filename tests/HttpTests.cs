/*
 * Exercises HttpManager against a local HTTP server from StandInHttpServer. A ScoreSendPackage is
 * turned into a JSON body by JsonConvertor and posted, and the answer is mapped back into a
 * ScoreRevPackage that the test expects to carry the sent name and score. Responser counts posts
 * and can stop them, while Numbers exposes the HttpPublicPackage converters. Setup must come
 * before each POST because it sets HttpManager's static host, headers, convertor and responser.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using ALVOFEN;
using LitJson;
using TestServer;
using UnityEngine;
using Xunit;

public class HttpTests
{
	public class ScoreSendPackage : HttpSendPackage
	{
		public string name;
		public int score;
	}

	public class ScoreRevPackage : HttpRevPackage
	{
		public string name;
		public int score;
	}

	class JsonConvertor : IHttpDataConvertor
	{
		/// <summary>
		/// Only the two score fields go into the body; NetMsg and Path are not written by the
		/// convertor.
		/// </summary>
		public byte[] ConvertSendNetDataToBytes(HttpSendPackage package, Dictionary<string, string> header)
		{
			var fields = new JsonData();
			fields["name"] = ((ScoreSendPackage)package).name;
			fields["score"] = ((ScoreSendPackage)package).score;
			return Encoding.UTF8.GetBytes(fields.ToJson());
		}

		public HttpRevPackage FillRevNetData(HttpRevPackage revPackage, string json, Dictionary<string, string> header)
		{
			// LitJson builds a new object of revPackage's runtime type, and that new object is
			// what is returned.
			return (HttpRevPackage)JsonMapper.ToObject(json, revPackage.GetType());
		}
	}

	class Responser : IHttpResponser
	{
		public HttpResponseResult BeforePost = HttpResponseResult.CONTINUE;
		public int Posts;
		/// <summary>
		/// Posts counts every post that reaches the responser, including the ones it breaks.
		/// </summary>
		public override HttpResponseResult OnNotifyBeforePost(HttpSendPackage sendPackage) { Posts++; return BeforePost; }
		public override HttpResponseResult OnNotifyResponseSucceed(HttpSession session) { return HttpResponseResult.CONTINUE; }
		public override HttpResponseResult OnNotifyResponseFailed(string e, HttpSendPackage sendPackage) { return HttpResponseResult.CONTINUE; }
	}

	class Numbers : HttpPublicPackage
	{
		public object[] Read(string text)
		{
			// The slots come in a fixed order (string, double, float, bool, byte, long, int), and
			// the asserts below index into them.
			return new object[] { To_string(text), To_double(text), To_float(text), To_bool(text), To_byte(text), To_long(text), To_int(text) };
		}
	}

	static Responser Setup(string host)
	{
		Host.Reset();
		var responser = new Responser();
		HttpManager.HTTP_HOST_IP = host;
		HttpManager.HTTPHeader = new Dictionary<string, string> { { "Content-Type", "application/json" } };
		HttpManager.DataConvertor = new JsonConvertor();
		HttpManager.HttpResponser = responser;
		return responser;
	}

	static ScoreSendPackage Package(string netMsg)
	{
		return new ScoreSendPackage { NetMsg = netMsg, Path = "/score", name = "rider", score = 12, RevPackage = new ScoreRevPackage() };
	}

	// Frames go on while the answer travels (real HTTP).
	static void StepUntil(Func<bool> done)
	{
		// A 10-second wall-clock limit ends the loop if no answer comes, leaving the assert to
		// report it.
		DateTime end = DateTime.UtcNow.AddSeconds(10);
		while (!done() && DateTime.UtcNow < end)
		{
			Host.Step(1f / 30f);
			// The sleep gives the network answer time to arrive between frames.
			Thread.Sleep(5);
		}
	}

	[Fact]
	public void PostReachesTheServerAndTheAnswerFillsTheReceivedPackage()
	{
		using (var server = new StandInHttpServer())
		{
			Setup(server.Address);
			ScoreRevPackage answer = null;
			HttpManager.POST(Package("score"), rev => answer = (ScoreRevPackage)rev, error => throw new Exception(error));
			StepUntil(() => answer != null);
			Assert.NotNull(answer);
			Assert.Equal("rider", answer.name);
			Assert.Equal(12, answer.score);
		}
	}

	[Fact]
	public void BreakBeforePostClosedPortAndKilledSessions()
	{
		string failed = null;
		int successes = 0;
		HttpSession.EventResponseSuccessed onSuccess = rev => successes++;

		// A closed port reaches the failure callback.
		Setup("http://127.0.0.1:" + StandInHttpServer.FreePort());
		// FreePort gives a port with nothing listening on it, so the post fails.
		HttpManager.POST(Package("score"), onSuccess, error => failed = error);
		StepUntil(() => failed != null);
		Assert.NotNull(failed);

		using (var server = new StandInHttpServer())
		{
			// The responser stops the post: neither callback.
			Responser responser = Setup(server.Address);
			responser.BeforePost = IHttpResponser.HttpResponseResult.BREAK;
			failed = null;
			HttpManager.POST(Package("score"), onSuccess, error => failed = error);
			// Posts is 1 here: the post reached OnNotifyBeforePost and went no further.
			Host.Run(0.5f);
			Assert.Equal(1, responser.Posts);

			// A session killed in flight, and one killed before it starts, call neither.
			responser.BeforePost = IHttpResponser.HttpResponseResult.CONTINUE;
			HttpManager.POST(Package("score"), onSuccess, error => failed = error);
			Host.Step(1f / 30f);
			// Sessions are killed by NetMsg, which is "score" here.
			HttpManager.KillSession("score");
			HttpManager.POST(Package("other"), onSuccess, error => failed = error);
			HttpManager.KillAllSession();
			// The sleep gives any late answer time to land before the frames that would deliver
			// callbacks.
			Thread.Sleep(300);
			Host.Run(0.5f);
			// Only one more post reached the responser, so the session killed before it started
			// never called OnNotifyBeforePost.
			Assert.Equal(2, responser.Posts);
			Assert.Equal(0, successes);
			Assert.Null(failed);
		}
	}

	[Fact]
	public void ConvertersGiveDefaultsForEmptyAndBadText()
	{
		var numbers = new Numbers();
		// Empty text and unparsable "1,5x" give each type's default, and the string slot keeps the
		// text as it was.
		Assert.Equal(new object[] { "", 0d, 0f, false, (byte)0, 0L, 0 }, numbers.Read(""));
		Assert.Equal(new object[] { "1,5x", 0d, 0f, false, (byte)0, 0L, 0 }, numbers.Read("1,5x"));
		// 300 is out of byte range and gives 0, while To_bool reads 300 as true.
		Assert.Equal(new object[] { "300", 300d, 300f, true, (byte)0, 300L, 300 }, numbers.Read("300"));
		Assert.Equal(2.5d, numbers.Read("2.5")[1]);
		Assert.Equal(true, numbers.Read("True")[3]);
		// Null text gives a null string.
		Assert.Null(numbers.Read(null)[0]);
	}
}
