/*
 * Serializable record pairing a device name with a device ID, both set in the inspector and
 * read-only in code.
 */
using System;
using UnityEngine;

[Serializable]
public class DebugConsoleAllowedDevice
{
    [SerializeField] private string deviceName;
    [SerializeField] private string deviceID;

    public string DeviceName { get { return deviceName; } }
    public string DeviceID { get { return deviceID; } }
}
