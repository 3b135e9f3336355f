using UnityEngine;

/// <summary>
/// Empty type; nothing reads or creates it.
/// </summary>
public class GeneralSharingiOSBridge
{
}
