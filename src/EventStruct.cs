/*
 * Bundles effect data, an untyped event payload and a list of state names to exclude.
 */
using System.Collections.Generic;
using UnityEngine;

public struct EventStruct
{
    public Tasks.EffectData effectData;
    public object eventData;
    public List<string> excludeStates;
}
