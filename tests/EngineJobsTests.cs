using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class EngineJobsTests
{
    private static List<string> Record(StateMachineBehaviour4DotX smb)
    {
        var log = new List<string>();
        string Name(AnimatorStateInfo s) => s.IsName("Idle") ? "Idle" : s.IsName("Run") ? "Run" : s.IsName("Jump") ? "Jump" : "?";
        smb.onStateEnter += (a, s, l) => log.Add("enter:" + Name(s));
        smb.onStateEnterCompleted += (a, s, l) => log.Add("completed:" + Name(s));
        smb.onStateExit += (a, s, l) => log.Add("exit:" + Name(s));
        smb.onStateUpdate += (a, s, l) => log.Add("update:" + Name(s));
        return log;
    }

    [Fact]
    public void StateMachineBehaviourRaisesEnterCompletedExitAndUpdateAsTheAnimatorChangesState()
    {
        Host.Reset();
        var go = new GameObject("bike");
        var animator = go.AddComponent<Animator>();
        animator.Play("Idle");
        var smb = go.AddComponent<StateMachineBehaviour4DotX>();
        List<string> log = Record(smb);

        // The state active at Start raises no enter; a steady state completes every frame.
        Host.Step(1f / 30f);
        Assert.Equal(new[] { "completed:Idle", "update:Idle" }, log);
        Assert.False(animator.applyRootMotion);

        log.Clear();
        animator.Play("Run");
        Host.Step(1f / 30f);
        Assert.Equal(new[] { "enter:Run", "completed:Run", "update:Run" }, log);

        // A 0.2s transition: the transition flag counts as entering, then the recorded state completes
        // and exits as the target enters, then only updates until the target completes when it is reached.
        animator.CrossFadeInFixedTime("Jump", 0.2f);
        log.Clear();
        Host.Step(1f / 30f);
        Assert.Equal(new[] { "enter:Run", "update:Run" }, log);
        log.Clear();
        Host.Step(1f / 30f);
        Assert.Equal(new[] { "completed:Run", "exit:Run", "enter:Jump", "update:Run" }, log);
        log.Clear();
        Host.Step(1f / 30f);
        Assert.Equal(new[] { "update:Run" }, log);
        log.Clear();
        Host.Run(0.2f, 1f / 30f);
        Assert.False(animator.IsInTransition(0));
        Assert.Equal(new[] { "enter:Jump" }, log.FindAll(e => e.StartsWith("enter") || e.StartsWith("exit")));
        Assert.Equal("completed:Jump", log[log.IndexOf("enter:Jump") + 1]);
    }

    [Fact]
    public void ParticleSystemTargetSetsLifetimeFromTheDistanceToItsTargetAndLeavesAPlayingDuration()
    {
        Host.Reset();
        var parent = new GameObject("parent");
        parent.transform.position = new Vector3(0f, 0f, 4f);
        var target = new GameObject("target");
        target.transform.SetParent(parent.transform, false);
        target.transform.localPosition = new Vector3(0f, 3f, 0f);

        var go = new GameObject("sparks");
        var follow = go.AddComponent<ParticleSystemTarget>();
        var system = go.GetComponent<ParticleSystem>();
        Assert.NotNull(system);
        var main = system.main;
        main.startSpeed = 5f;
        follow.Speed = 2f;
        follow.SpeedSmoothness = 0.3f;
        follow.Target = target.transform;
        string errors = "";
        Application.LogCallback onLog = (text, stack, type) => { if (type == LogType.Error) errors += text; };
        Application.logMessageReceived += onLog;

        // World distance 5 at 5x2 units/s: 0.5s, of which 0.15s is lifetime. The system plays (on
        // awake), so its duration stays as it was, with no error.
        Host.Step(1f / 30f);
        Assert.Equal(5f, system.main.duration, 4);
        Assert.Equal(0.15f, system.main.startLifetime.constant, 4);

        // It follows the target every frame.
        parent.transform.position = new Vector3(0f, 0f, 10f);
        go.transform.position = new Vector3(0f, 3f, 0f);
        Host.Step(1f / 30f);
        Application.logMessageReceived -= onLog;
        Assert.Equal(0.3f, system.main.startLifetime.constant, 4);
        Assert.Equal("", errors);
    }
}
