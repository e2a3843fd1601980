using UnityEngine;
using System;

namespace DTDEditor
{
    [Serializable]
    public enum DTDPlatform
    {
        Android,
        iOS,
        MacOS,
        Windows,
        WebGL,
        WinStore
    }

    [Serializable]
    public enum DTDEditorWindow
    {
        Choise,
        Analytics,
        Notifications
    }
}
