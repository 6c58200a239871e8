/*
 * Builds a square damage table for five materials. CMaterialConfig fills hardcoded rows, and
 * CMaterialTable.Init copies them into CMaterial entries indexed by id. GetDamage then reads
 * materials[from].damage[to], and GetIDByName maps a name to its row index. Init must run before
 * either lookup, because the array is only created there.
 */
using UnityEngine;

public class CMInfo
{
	public string name;
	public float [] damage;
}

/// <summary>
/// Row i gives the damage a material with id i deals to each target id. Values rise down each
/// column and never rise along a row; for example, stone (4) hitting wood (1) gives 2.5.
/// </summary>
public class CMaterialConfig
{
	public int iNum;
	public CMInfo [] materials;
	public void Init()
	{
		iNum = 5; // 5 элементов
		materials = new CMInfo [iNum];
		materials[0] = new CMInfo();
		materials[0].damage = new float [iNum];
		materials[0].name = "papper";
		materials[0].damage[0] = 1f;
		materials[0].damage[1] = 0f;
		materials[0].damage[2] = 0f;
		materials[0].damage[3] = 0f;
		materials[0].damage[4] = 0f;
		materials[1] = new CMInfo();
		materials[1].damage = new float [iNum];
		materials[1].name = "wood";
		materials[1].damage[0] = 1.5f;
		materials[1].damage[1] = 1f;
		materials[1].damage[2] = 0.5f;
		materials[1].damage[3] = 0f;
		materials[1].damage[4] = 0f;
		materials[2] = new CMInfo();
		materials[2].damage = new float [iNum];
		materials[2].name = "metall1";
		materials[2].damage[0] = 2f;
		materials[2].damage[1] = 1.5f;
		materials[2].damage[2] = 1f;
		materials[2].damage[3] = 0.5f;
		materials[2].damage[4] = 0f;
		materials[3] = new CMInfo();
		materials[3].damage = new float [iNum];
		materials[3].name = "metall2";
		materials[3].damage[0] = 2.5f;
		materials[3].damage[1] = 2f;
		materials[3].damage[2] = 1.5f;
		materials[3].damage[3] = 1f;
		materials[3].damage[4] = 0f;
		materials[4] = new CMInfo();
		materials[4].damage = new float [iNum];
		materials[4].name = "stone";
		materials[4].damage[0] = 3f;
		materials[4].damage[1] = 2.5f;
		materials[4].damage[2] = 2f;
		materials[4].damage[3] = 1.5f;
		materials[4].damage[4] = 1f;
		
	}
}

class CMaterial
{
	public string sName = "";
	public int id = -1;
	public float [] damage;
}

public class CMaterialTable 
{
	int iNum = 0;
	CMaterial [] materials;
	public void Init() 
	{
		CMaterialConfig mc = new CMaterialConfig();
		mc.Init();
		// An empty config leaves iNum at 0 and the materials array unset.
		if (mc.iNum == 0) return;
		iNum = mc.iNum;
		
		int i = 0;
		int j = 0;
		materials = new CMaterial [iNum];
		for (i=0; i < iNum; i++)
		{
			CMaterial m = new CMaterial();
			materials[i] = m;
			m.id = i;
			// Each row holds iNum entries, so the config must supply as many damage values per
			// material as there are materials.
			m.damage = new float [iNum];
			m.sName = "" + mc.materials[i].name;
			for (j=0; j < iNum; j++) m.damage[j] = mc.materials[i].damage[j];
		}
	}
	
	public float GetDamage(int _from, int _to) 
	{
		// Out-of-range indices are only reported through the log; the indexing below still runs
		// with the given values.
		if (_from >= iNum) Debug.LogError("error from " + _from);
		if (_from < 0)Debug.LogError("error from " + _from);
		if (_to < 0)Debug.LogError("error to " + _to);
		if (_to >= iNum) Debug.LogError("error to " + _to);
		
		return materials[_from].damage[_to];
	}
	/// <summary>
	/// Uses a linear search with an exact, case-sensitive string match, and the first match wins. A
	/// return of -1, together with a logged error, means no name matched.
	/// </summary>
	public int GetIDByName(string _name)
	{
		foreach (CMaterial o in materials)
		{
			if (o.sName == _name) return o.id;
		}
		Debug.LogError("material " + _name + " dont found");
		return -1;
	}
}
