/*
 * Shows unlocked achievements as banners that slide up into a stack and disappear after three
 * seconds. onTakeAchieve queues an entry and saves the player. Update ages the entries, drops
 * expired ones, and adds elapsed minutes to the current profile's total time. OnGUI moves each
 * banner toward its slot. Start must have found the Player object before the other methods run.
 */
using UnityEngine;
using System.Collections.Generic;

class CVisualAch
{
    public const float constViewTime = 3.0f;
    public CAchieve ach;
    public float fTime;
    public float y;
}

public class CGuiAchieve : MonoBehaviour 
{
	public GUISkin mySkin;
    private List<CVisualAch> achs = new List<CVisualAch>();

    private Texture fon;
    private CPlayerData player;

    public void TestAchieve()
    {
    }

    void onTakeAchieve(CAchieve a)
    {
        CVisualAch v = new CVisualAch();
        v.ach = a;
        v.fTime = CVisualAch.constViewTime;
        v.y = 1000;
        achs.Add(v);
        Debug.Log("Achieve: " + a.sName);
        player.Save();
    }

    void Start ()
	{
		GameObject go = GameObject.Find("Player");
		if(player != null) 
			return;
		if(go)
		{
            player = go.GetComponent<CPlayerData>();
		}
		else
		{
			Debug.LogError("dont found player");
		}

		mySkin = Resources.Load("Gui/skinAch") as GUISkin;
		fon = Resources.Load ("Gui/ach_fon") as Texture;
	}

    void Update()
    {
        if (player.currentProfile == null)
            return;
        player.currentProfile.fTotalTime += Time.smoothDeltaTime / 60;

        List<CVisualAch> achs2 = new List<CVisualAch>();
        foreach (CVisualAch v in achs)
        {
            v.fTime -= Time.smoothDeltaTime;
            if(v.fTime > 0)
                achs2.Add(v);
        }
        achs = achs2;
    }

	void OnGUI()
	{
        GUI.skin = mySkin;
        float speed = 200.0f * Time.smoothDeltaTime;

        // Slots are 110 pixels apart and the last one ends at 800. With three banners the first
        // settles at 800 - 330 = 470, then 580, then 690. Each banner starts at y 1000 and rises
        // until it is clamped to its slot.
        int by = 800 - achs.Count * 110;
        foreach (CVisualAch v in achs)
        {
            v.y -= speed;
            if (v.y < by)
                v.y = by;

            GUI.DrawTexture(new Rect(0, v.y, 640,100), fon);
            GUI.DrawTexture(new Rect(20, v.y + 10, 80, 80), fon);
            GUI.Label(new Rect(130,v.y + 14,640,30), v.ach.sName);
            GUI.Label(new Rect(130,v.y + 50,640,30), v.ach.sDesc);
            by += 110;
        }
	}
}
