/*
 * Holds the player's progress across scenes and writes it to a versioned binary file. Profiles own
 * chapters and chapters own levels; NewProfile and the Create methods build that tree.
 * currentProfile, currentChapter and currentLevel point into the tree for the running game. Save
 * and Load walk the tree in the same field order, so a field added to one must be added to the
 * other at the same spot.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class CPlayerData : MonoBehaviour 
{
	public bool bBuildForIphone = true;
	
	public int iCurrentLevel = 0;
	public List<CPlayerProfile> Profiles = new List<CPlayerProfile>();
	
	public CPlayerProfile currentProfile;
	public CPlayerChapter currentChapter;
	public CPlayerLevel  currentLevel;
	
	public string toMenu = "";
	public string sProfileName = "EnterName";
	
	public float fPressLevel = 0f;
	public int iItemDrop = 0;
	public bool bSoundOff = false;
	public bool bMusicOff = false;
	public bool isFirstOpen = false;
	
	private string sSaveName;
	private string sSaveVer = "0006";
	
	void InitFileName()
	{
		String sAppDataPath = Application.persistentDataPath;
		// Changing sSaveVer changes the file name, so a save written under another version is
		// simply not found rather than misread.
		sSaveName = sAppDataPath + "/save_ver" + sSaveVer + ".data";
	}
	
	/// <summary>
	/// Assumes currentProfile is set and i is a valid chapter index.
	/// </summary>
	public void SetChapter(int i)
	{
		currentChapter = currentProfile.Chapters[i];
	}
	
	public void Save()
	{
		InitFileName();
		FileStream fs = new FileStream(sSaveName, FileMode.Create, FileAccess.Write);
		BinaryWriter w = new BinaryWriter(fs);
		
		// The header holds the profile count, the current profile id (or -1 when there is none),
		// then the two sound flags.
		w.Write(Profiles.Count);
		if (currentProfile != null)
		{
			w.Write(currentProfile.iProfile);
		}
		else
		{
			w.Write(-1);
		}
		w.Write(bSoundOff);
		w.Write(bMusicOff);
		
		foreach(CPlayerProfile pp in Profiles)
		{
			w.Write(pp.name);
			w.Write(pp.iProfile);
			w.Write(pp.iBestScore);
			w.Write(pp.iTotalStar);
			// Time is written as a double and read back as one, then narrowed to float.
			w.Write((double)pp.fTotalTime);
			w.Write (pp.ulTotalItems);
			w.Write (pp.ulTotalScore);
			
			w.Write(pp.Chapters.Count);
			foreach(CPlayerChapter c in pp.Chapters)
			{
				w.Write(c.iCompleteLevels);
				w.Write(c.iBestScore);

				w.Write(c.Levels.Count);
				foreach(CPlayerLevel l in c.Levels)
				{
					w.Write(l.iBestScore);
					w.Write(l.iStar);
				}
			}
		}
		w.Close();
		fs.Close();
	}
	public void ClearCurrentProfile()
	{
		// Resets the profile in place. It keeps its position and id in Profiles but gets one fresh
		// chapter.
		currentProfile.Create(sProfileName);
	}
	public bool NewProfile()
	{
		currentProfile = new CPlayerProfile();
		currentProfile.name = sProfileName;
		currentProfile.Create(sProfileName);
		// Ids follow list position: the first profile gets 0 and the second gets 1.
		currentProfile.iProfile = Profiles.Count;
		Profiles.Add(currentProfile);
		return true;
	}
	public void Load()
	{
		InitFileName();
		if (!File.Exists(sSaveName)) return;
		FileStream fs = new FileStream(sSaveName, FileMode.Open, FileAccess.Read);
		if (fs == null) return;
		BinaryReader r = new BinaryReader(fs);
		
		int pc = r.ReadInt32();
		// When the saved id is -1 or matches no profile, currentProfile keeps whatever it held
		// before.
		int iCurrentProfile = r.ReadInt32();
		bSoundOff = r.ReadBoolean();
		bMusicOff = r.ReadBoolean();
		// Loading replaces every profile held in memory.
		Profiles.Clear();
		for (int i = 0; i < pc; i++)
		{
			CPlayerProfile pp = new CPlayerProfile();
			Profiles.Add(pp);
			pp.name = r.ReadString();
			pp.iProfile = r.ReadInt32();
			pp.iBestScore = r.ReadInt32();
			pp.iTotalStar = r.ReadInt32();
			pp.fTotalTime = (float)r.ReadDouble();
			pp.ulTotalItems = r.ReadUInt64();
			pp.ulTotalScore = r.ReadUInt64();
			// Reading these totals above advances past them in the stream; their values are then
			// reset to zero.
			pp.iTotalStar = 0;
			pp.fTotalTime = 0;
			pp.ulTotalItems = 0;
			pp.ulTotalScore = 0;
			
			int cc = r.ReadInt32();
			if (pp.iProfile == iCurrentProfile) currentProfile = pp;
			for (int ii = 0; ii < cc; ii++)
			{
				CPlayerChapter c = new CPlayerChapter();
				pp.Chapters.Add(c);
				c.iCompleteLevels = r.ReadInt32();
				c.iBestScore = r.ReadInt32();
				
				int lc = r.ReadInt32();
				// A new chapter starts with an empty level list, so its levels come only from the
				// lc entries in the file.
				c.Levels.Clear();
				for (int iii = 0; iii < lc; iii++)
				{
					CPlayerLevel l = new CPlayerLevel();
					c.Levels.Add(l);
					l.iBestScore = r.ReadInt32();
					l.iStar = r.ReadInt32();
				}
			}
		}
		
		r.Close();
		fs.Close();
		
	}
	public void NextLevel()
	{
		// The index stops at 9, which is the last of a chapter's ten levels: from 8 it moves to 9,
		// and from 9 it stays at 9.
		iCurrentLevel++;
		if (iCurrentLevel > 9) iCurrentLevel = 9;
		currentLevel = currentChapter.Levels[iCurrentLevel];
	}
	
	// Use this for initialization
	void Start () 
	{
		// Unity applies this to the whole GameObject, so the Player survives scene loads.
		DontDestroyOnLoad(this);
	}

	// Update is called once per frame
	void Update () 
	{
	}
}

/// <summary>
/// iLevelScore holds the score of the current run. Create leaves bLock and iLevelStar unchanged.
/// </summary>
public class CPlayerLevel
{
	public int iLevelScore = 0;
	public int iBestScore = 0;
	public int iLevelStar = 0;
	public int iStar = 0;
	public bool bLock;
	
	public void Create()
	{
		iLevelScore = 0;
		iBestScore = 0;
		iStar = 0;
	}
}

public class CPlayerChapter
{
	public int iCompleteLevels = 0;
	public int iBestScore = 0;
	public List<CPlayerLevel> Levels = new List<CPlayerLevel>();
	
	/// <summary>
	/// A chapter holds ten levels: the menu shows Levels[0..9] and NextLevel stops at index 9.
	/// </summary>
	public void Create()
	{
		iCompleteLevels = 0;
		iBestScore = 0;
		Levels.Clear();
		for (int i = 0; i < 10; i++)
		{
			CPlayerLevel l = new CPlayerLevel();
			l.Create();
			Levels.Add(l);
		}
	}
}

public class CPlayerProfile
{
	public int iProfile = 0;
	public int iBestScore = 0;
	public int iTotalStar = 0;
	public float fTotalTime = 0f;
	public UInt64 ulTotalScore;
	public UInt64 ulTotalItems;
	public string name;
	public List<CPlayerChapter>Chapters = new List<CPlayerChapter>();
	public List<CAchieve>Achieves = new List<CAchieve>();
	
	/// <summary>
	/// Starts the profile with a single fresh chapter of ten levels. Counters other than iBestScore
	/// are not reset here.
	/// </summary>
	public void Create(string _name)
	{
		name = _name;
		iBestScore = 0;
		Chapters.Clear();
		CPlayerChapter c = new CPlayerChapter();
		c.Create();
		Chapters.Add(c);
	}
	/// <summary>
	/// Sums the stars of every level in every chapter into iTotalStar.
	/// </summary>
	public void CalculateAllStar()
	{
		iTotalStar = 0;
		foreach (CPlayerChapter c in Chapters)
		{
			foreach (CPlayerLevel l in c.Levels)
			{
				iTotalStar += l.iStar;
			}
		}
	}
}
