/*
 * An attribute that takes a Type argument, which its constructor ignores and stores nowhere.
 */
using System;

public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
    public MonoPInvokeCallbackAttribute(System.Type type) { }
}
