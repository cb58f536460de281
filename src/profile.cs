using System;

/// <summary>
/// A character profile on the computer: one thumb state per slot, 0 for none, 1 for up and 2 for
/// down.
/// </summary>
[Serializable]
public class profile
{
    public int[] thumbStates = new int[2];
}
