/*
 * Makes an item explode on a collision with probability config.fBombChance. The explosion goes
 * through the game's blast at this position and restores ventilator power. A failed roll makes the
 * bomb behave as an ordinary item for every later collision.
 */
using UnityEngine;

public class CItemBomb : CItem 
{
    /// <summary>
    /// Unlike CItem's release, this also plays the contact sound.
    /// </summary>
    public override void Release()
    {
        if (!bNeedKill)
        {
            PlaySoundContact(GetCenterObject().transform.position);
            PlaySoundDestroy(this.transform.position);
        }
        bNeedKill = true;
        gameObject.active = false;
    }

    bool bBombFail;
	void OnCollisionEnter(Collision _ci) 
    {
	    if (bBombFail)
	    {	// если не удалось взорватса то ведем себя как обычный объект
	        base.OnCollisionEnter(_ci);
	        return;
	    }
	    // A released bomb, or one that is not being simulated, ignores collisions and keeps its
	    // chance to explode.
	    if (bNeedKill || !bPhysicProcess)
	        return;

        float fRand = Random.Range(0, 0.999f);
	    if (fRand < config.fBombChance)
	    {
            game.AddVentilPower(config.ventilator_restore, GetCenterObject().transform.position);
            PlaySoundDestroy(this.transform.position);
            PlaySoundContact(GetCenterObject().transform.position);
	        game.Bomb(gameObject.transform.position, config.fBompRadius, config.damage, config.fBompForce);
	        Release ();
	    }
	    else
	    {
	        bBombFail = true;
	    }
	}
}
