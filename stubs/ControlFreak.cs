// Stand-in for the Control Freak touch-control asset: the sticks and zones a level's scene makes, shown or hidden.
using UnityEngine;

public static class CFInput
{
	public static TouchController ctrl;
}

public class TouchController
{
	public TouchStick[] sticks;
	public TouchZone[] zones;

	public TouchStick GetStick(string name) => System.Array.Find(sticks, s => s.name == name);

	public TouchZone GetZone(string name) => System.Array.Find(zones, z => z.name == name);
}

public class TouchableControl
{
	public string name;

	public void Hide() => Engine.Print("touch control " + name + " hidden");

	public void Show() => Engine.Print("touch control " + name + " shown");
}

public class TouchStick : TouchableControl { }

public class TouchZone : TouchableControl { }
