/*
 * Runs the main menu. On first entry it creates the Player object from the prefPoint resource and
 * attaches CPlayerData, then finds the play and credits text items. Each frame, a held press
 * highlights the item under the cursor, releasing over play loads scene 2, and holding Escape
 * quits the application.
 */
using UnityEngine;
using System.Collections.Generic;

public class CMenuMain : MonoBehaviour 
{
	GameObject goPlayGame;
	GameObject goCredits;
	GameObject clickObject;
	bool bMouseDown = false;
	List<GameObject> menus = new List<GameObject>();
	void Start()
	{
		// This check keeps a single Player when the menu is reached again, because CPlayerData
		// keeps its object alive across scene loads.
		if (GameObject.Find ("Player") == null) 
		{
			GameObject pref = Resources.Load("prefPoint") as GameObject;
			if (pref == null) 
			{
				// Without the prefab, Start returns before the menu items are found.
				print ("prefPoint dot found");
				return;
			}
			Vector3 v3 = transform.position;
			Quaternion q = transform.rotation;
			// The player is placed at this menu object's position and rotation.
			GameObject goPlayer = Instantiate(pref, v3, q) as GameObject;			
			goPlayer.name = "Player";
			goPlayer.AddComponent<CPlayerData>();                         
		}
		
		goPlayGame = GameObject.Find("txtPlayGame");
		goCredits = GameObject.Find("txtCredits");
		menus.Add(goPlayGame);
		menus.Add(goCredits);
	}
	void Update()
	{
		ProcessControl();
		EscapeKeyProcess();
	}
	void ProcessControl()
	{
		if (Input.GetMouseButtonDown(0)) 
		{
			bMouseDown = true;
		}
		else if (Input.GetMouseButtonUp(0)) 
		{
			bMouseDown = false;
			
			foreach (GameObject go in menus) 
			{
				go.transform.eulerAngles = new Vector3(0, 344, 0);
				go.transform.localScale = new Vector3(1f, 1f, 1f);
			}
			
			clickObject = RayTestMenu(Input.mousePosition);
			// Credits gets highlighted while pressed, but releasing on it loads nothing.
			if (clickObject == goPlayGame) 
			{
				Application.LoadLevel(2);
				return;
			}
		}
		if (bMouseDown) 
		{
			clickObject = RayTestMenu(Input.mousePosition);
			bool isMenu = false;
			foreach (GameObject go in menus) 
			{
				if (clickObject == go) 
				{
					isMenu = true;
				}
				else 
				{
					go.transform.eulerAngles = new Vector3(0, 344, 0);
					go.transform.localScale = new Vector3(1f, 1f, 1f);
				}
				
			}
			if (isMenu)
			{
				clickObject.transform.eulerAngles = new Vector3(0, 0, 0);
				clickObject.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			}
		}
	}
	GameObject RayTestMenu(Vector2 _v2)
	{
		Ray r = Camera.main.ScreenPointToRay(_v2);
		RaycastHit hit = new RaycastHit();
		bool b = (Physics.Raycast(r, out hit, 3000));
		if (b) return hit.collider.gameObject;
		return null;
	}
	void EscapeKeyProcess()
	{
		// GetKey is true on every frame the key is held, so the quit call can repeat until the
		// application closes.
		if (Input.GetKey(KeyCode.Escape))
			Application.Quit();
	}
}
