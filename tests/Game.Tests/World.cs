using System;
using UnityEngine;
using UnityStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty world.</summary>
public abstract class World : IDisposable
{
    protected World() => Host.Reset();
    public void Dispose() => Host.Reset();

    /// <summary>
    /// A tap whose press lands on a frame with no physics step: physics runs every second frame,
    /// the key is held for the first (stepless) frame and released on the next, which has the step.
    /// </summary>
    protected static void TapBetweenSteps(string key)
    {
        Time.fixedDeltaTime = 0.04f;
        HeroMovementTests.Tap(key);
        Time.fixedDeltaTime = 0.02f;
    }

    /// <summary>A trigger collider of the given tag, as another object touching a script would be.</summary>
    protected static Collider2D Touching(string tag, string name = "other")
    {
        var g = new GameObject(name) { tag = tag };
        return g.AddComponent<BoxCollider2D>();
    }
}
