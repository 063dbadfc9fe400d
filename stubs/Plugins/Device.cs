// Stand-ins for the device plug-ins in the global namespace: the phone's battery
// (BatteryLevelPlugin), notifications (LocalNotification), native dialogs (MobileNativeMessage)
// and share sheet (NativeShare). Each answers from what the console player set.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class BatteryLevelPlugin
{
    internal static bool charging;

    public static bool ischarging()
    {
        return charging;
    }
}

public class LocalNotification
{
    public enum NotificationExecuteMode
    {
        Inexact = 0
    }

    /// <summary>The ids of the notifications the phone holds.</summary>
    internal static readonly HashSet<int> scheduled = new HashSet<int>();

    public static void SendNotification(int id, long delay, string title, string message, Color32 bgColor, bool sound = true, bool vibrate = true, bool lights = true, string bigIcon = "", NotificationExecuteMode executeMode = NotificationExecuteMode.Inexact)
    {
        scheduled.Add(id);
        Debug.Log("[notification] " + id + " scheduled in " + delay + " s: " + title + " /" + message);
    }

    public static void CancelNotification(int id)
    {
        bool had = scheduled.Remove(id);
        Debug.Log("[notification] " + id + (had ? " cancelled" : " was not scheduled"));
    }
}

public class MobileNativeMessage
{
    public MobileNativeMessage(string title, string message)
    {
        Debug.Log("[dialog] " + title + ": " + message);
    }
}

public class NativeShare : MonoBehaviour
{
    public static NativeShare instance;

    void Awake()
    {
        instance = this;
    }

    /// <summary>Hands the file to the share sheet; a missing file fails in the log, as the sheet would.</summary>
    public void ShareIconWithText(string iconPath)
    {
        if (string.IsNullOrEmpty(iconPath) || !File.Exists(iconPath))
        {
            Debug.Log("[share] failed: no file at " + (iconPath ?? "(null)"));
            return;
        }
        Debug.Log("[share] shared " + iconPath);
    }
}
