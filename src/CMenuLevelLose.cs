/*
 * Drives the level-lost screen. Start finds the two clickable text items and fills the score label
 * from the persistent Player's CPlayerData. Each frame, ProcessControl raycasts the mouse into the
 * scene. While the button is held, the item under the cursor is enlarged and rotated to zero
 * angles. On release all items are reset, and a hit on play-again or main-menu loads scene 2 or 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class CMenuLevelLose : MonoBehaviour 
{
	GameObject goMainMenu;
	GameObject goPlayAgain;
	GameObject clickObject;
	bool bMouseDown = false;
	List<GameObject> menus = new List<GameObject>();
	void Start()
	{
		goMainMenu = GameObject.Find("txtMainMenu");
		goPlayAgain = GameObject.Find("txtPlayAgain");
		menus.Add(goMainMenu);
		menus.Add(goPlayAgain);
		
		
		GameObject go = GameObject.Find("Player");
		// Needs a Player object carrying CPlayerData whose currentLevel is already set.
		CPlayerData pd = go.GetComponent<CPlayerData>();
		GameObject goText1 = GameObject.Find("txtScore");
		GameObject goText2 = GameObject.Find("txtBestScore");
		TextMesh txt;
		
		txt = goText1.GetComponent<TextMesh>();
		txt.text = "Score: " + pd.currentLevel.iLevelScore;
		txt = goText2.GetComponent<TextMesh>();
		txt.text = "Best Score: TODO";
		
	}
	void Update()
	{
		ProcessControl();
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
				// Every item returns to its resting pose before the release is tested, so no
				// highlight outlasts the press.
				go.transform.eulerAngles = new Vector3(0, 344, 0);
				go.transform.localScale = new Vector3(1f, 1f, 1f);
			}
			
			clickObject = RayTestMenu(Input.mousePosition);
			if (clickObject == goPlayAgain) 
			{
				Application.LoadLevel(2);
				return;
			}
			if (clickObject == goMainMenu) 
			{
				Application.LoadLevel(0);
				return;
			}
		}
		// This block also runs on the frame the button goes down, because that branch does not
		// return.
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
		// Only hits within 3000 units count. A miss returns null.
		bool b = (Physics.Raycast(r, out hit, 3000));
		if (b) return hit.collider.gameObject;
		return null;
	}
}
