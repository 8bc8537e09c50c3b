/*
 * Serializable key/value pairs, one subclass per value type, that can be listed in the inspector.
 * PublishEventButton reads them to set an event's properties by name.
 */
using System;

using UnityEngine;

[Serializable]
public abstract class EventPropertyDescriptor
{

    public string Key;
}
[Serializable]
public class BooleanPropertyDescriptor : EventPropertyDescriptor
{

    public bool Value;
}
[Serializable]
public class FloatPropertyDescriptor : EventPropertyDescriptor
{

    public float Value;
}
[Serializable]
public class StringPropertyDescriptor : EventPropertyDescriptor
{

    public string Value;
}
[Serializable]
public class IntegerPropertyDescriptor : EventPropertyDescriptor
{

    public int Value;
}
