// Stand-in for unity-webview's WebViewObject: no web view exists here, so it prints and keeps
// what a native view would load, where it would sit and whether it would show.
using System;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
    public string Url { get; private set; }
    public bool Visible { get; private set; }
    public int[] Margins { get; private set; }
    Action<string> callback;

    public void Init(Action<string> cb = null) { callback = cb; }

    public void LoadURL(string url)
    {
        Url = url;
        Engine.Report("[webview] " + name + " loads " + url);
    }

    public void SetMargins(int left, int top, int right, int bottom)
    {
        Margins = new[] { left, top, right, bottom };
        Engine.Report("[webview] " + name + " margins " + left + ", " + top + ", " + right + ", " + bottom);
    }

    public void SetVisibility(bool v)
    {
        Visible = v;
        Engine.Report("[webview] " + name + (v ? " shown" : " hidden"));
    }
}
