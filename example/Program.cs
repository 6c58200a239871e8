using System;
using UnityEngine;

/// <summary>
/// The host's part for the game level: makes the Player as the menu leaves it, opens the blank
/// level, runs it at 30 frames a second, taps through the tutorial, grabs the hanging item and
/// drops it once, and prints the HUD once a second.
/// Usage: Example [level 1-10, default 1] [seconds, default 20]
/// </summary>
public static class CProgram
{
	static string Hud(string name)
	{
		GameObject go = GameObject.Find(name);
		return go ? go.guiText.text : "-";
	}

	public static int Main(string[] args)
	{
		int iLevel = args.Length > 0 ? int.Parse(args[0]) : 1;
		float fSeconds = args.Length > 1 ? float.Parse(args[1]) : 20;
		CBlankLevel.MakePlayer(iLevel);
		CGame game = CBlankLevel.Open();
		int iFrames = (int)(fSeconds * 30);
		for (int i = 1; i <= iFrames; i++)
		{
			bool bTutorial = GameObject.Find("guiTutorials") != null && game.fTime == 0;
			Input.mousePosition = new Vector3(320, i % 30 < 15 ? 300 : 420, 0);
			if (bTutorial && i % 2 == 0) Input.ReleaseMouse(0);
			// Once a second, until the drop: a press on the hanging item, released half a second
			// later 120 pixels higher (a full-power drop).
			if (!bTutorial && game.iDrop == 0 && i % 30 == 0) Input.PressMouse(0);
			if (!bTutorial && game.iDrop == 0 && i % 30 == 15) Input.ReleaseMouse(0);
			int iDrops = game.iDrop;
			int iLoad = Engine.Frame(1.0f / 30);
			if (game.iDrop > iDrops) Console.WriteLine("dropped " + game.flyItem.config.pref + " (full power: " + (game.flyItem.GetComponent<Rigidbody>().force.y < 0) + ")");
			if (i % 30 == 0)
			{
				Console.WriteLine("HUD t=" + (i / 30) + "s score " + Hud("guiScore") + " time " + Hud("guiTimeLeft") + " cars " + Hud("guiCarLeft") + " crane x " + (int)GameObject.Find("Magnet").transform.position.x);
			}
			if (iLoad >= 0)
			{
				Console.WriteLine("level to load: " + iLoad);
				break;
			}
		}
		return 0;
	}
}
