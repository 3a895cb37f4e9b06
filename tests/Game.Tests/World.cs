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

    /// <summary>A trigger collider of the given tag, as another object touching a script would be.</summary>
    protected static Collider2D Touching(string tag, string name = "other")
    {
        var g = new GameObject(name) { tag = tag };
        return g.AddComponent<BoxCollider2D>();
    }
}
