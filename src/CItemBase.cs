/*
 * Base class of all level items. It holds the game and config references, the material id and the
 * kill flag. It declares the virtual hooks that the game calls for crane hookup, dropping, damage,
 * fire and physics restarts, with empty or negative defaults. It also provides helpers that pick
 * one damage-state object from a list and play contact and destroy sounds at most once per item.
 */
using UnityEngine;
using System.Collections.Generic;

public class CItemBase : MonoBehaviour
{
    public CGame game;
    public CItemConfig config;
    public int idMaterial = -1;
    public bool bNeedKill = false;

    protected bool bFrizedDamage;
    protected bool bBottomColision;
    private bool bFirstContact = true;
    private bool bDestroyPlayed = false;

    /// <summary>
    /// Returns false here; CItem's override returns true once set up.
    /// </summary>
    public virtual bool Init(CItemConfig _config)
    {
        config = _config;
        return false;
    }

    public virtual void Release()
    {
        bNeedKill = true;
        gameObject.active = false;
    }

    public virtual void ConnectToCrane(GameObject goCrane)
    {
    }
    public virtual void TouchControl()
    {
    }

    public virtual void Drop(bool bFullPower)
    {
    }

    // функция для определения пообъектное соответсвие регдоллов и геймобжектов
    public virtual bool isMyChild(GameObject go)
    {
        return false;
    }

    public virtual void OnDamage(float fDamage, CItemBase _from, GameObject _to, Collider _toco)
    {
    }
    public virtual void OnFire()
    {
    }

    public virtual void PhysicRestart()
    {
    }

    public virtual void AddForce(Vector3 _force)
    {
    }

    public virtual GameObject GetCenterObject() {
        return gameObject;
    }
    public virtual bool CanSink() { return false; }
    public virtual void onBottomColision() 
    {
        bBottomColision = false; 
    }

    /// <summary>
    /// Maps a 0 to 1 fraction to a single active object and hides the rest. With f 0.6 and five
    /// objects, am is (int)(0.6 * 4) = 2, so only the third object is active. Returns that index,
    /// or 0 for an empty list.
    /// </summary>
    protected int SetArrayDamage(float f, List<GameObject> _list)
    {
        if (_list.Count == 0)
            return 0;
        int am = (int)(f * (_list.Count - 1));
        int count = 0;
        foreach (GameObject go in _list)
        {
            go.active = (am == count);
            count++;
        }
        return am;
    }

    public void PlaySoundContact(Vector3 _pos)
    {
        if (!bFirstContact)
            return;
        bFirstContact = false;
        // Random.Range with ints excludes the upper bound, so the result is always a valid index.
        int ic = Random.Range(0, config.SoundContact.Count);
        game.PlaySound(config.SoundContact[ic], _pos);
    }

    public void PlaySoundDestroy(Vector3 _pos)
    {
        if (bDestroyPlayed)
            return;
        bDestroyPlayed = true;
        if (config.SoundDestroy.Count == 0)
            return;
        int ic = Random.Range(0, config.SoundDestroy.Count);
        game.PlaySound(config.SoundDestroy[ic], _pos);
    }
}
