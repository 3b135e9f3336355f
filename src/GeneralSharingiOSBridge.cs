using UnityEngine;

/// <summary>
/// Empty type; nothing in these files reads or creates it.
/// </summary>
public class GeneralSharingiOSBridge
{
}
