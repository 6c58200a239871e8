/*
 * Drives a physical level item through its life. Init copies health and timers from its config,
 * adds a rigidbody if one is missing, and collects the child effect groups named Idle and Fire.
 * ConnectToCrane hangs the item from the crane body on a limited hinge. Drop frees it and starts
 * physics, and each Update counts fPhysicStopTime down and makes the body kinematic once the time
 * runs out. When the item is the game's flying item, its collisions damage whatever it hits and
 * also damage itself. Health at or below zero queues a break through the game, and fire burns for
 * a fixed time before the item is released.
 */
using UnityEngine;

public class CItem : CItemBase
{
    public bool bPowerDamage = true;

    protected float fHp = 0;
    public float fPhysicStopTime;
    public bool bPhysicProcess;
    /// <summary>
    /// Seconds an item keeps burning after OnFire before it is released.
    /// </summary>
    private float fTimeFiery = 3;

    private CItemBase itemLastDamage;
    private bool bCanFire;
    private GameObject goFxIdle;
    private GameObject goFxFire;
    private bool bConnected;
    private bool bFirstDamage = true;
    private bool bNeedBreak;
    private bool bFire;
    private bool bRespSmoke;

    public override bool Init(CItemConfig _config)
    {
        fPhysicStopTime = _config.fPhysicDropTime;
        fHp = _config.hp;
        config = _config;
        idMaterial = game.material.GetIDByName(config.sPhysicMaterial);

        // A rigidbody already on the object keeps its own settings; only a newly added one takes
        // the config mass.
        if (gameObject.rigidbody == null)
        {
            Rigidbody rb = gameObject.AddComponent<Rigidbody>();
            rb.mass = _config.mass;
            rb.useGravity = true;
        }
        if (config.sMatrial != string.Empty)
        {
            Material mat = Resources.Load(config.sMatrial) as Material;
            if (mat == null)
            {
                print("material " + config.sMatrial + " dont found");
            }
            if (renderer != null)
                renderer.material = mat;
        }
        SetupFx();
        return true;
    }
    /// <summary>
    /// Children are matched by exact name. Only a Fire child enables burning. The fire effects
    /// start hidden while the idle effects stay as authored.
    /// </summary>
    private void SetupFx()
    {
        Transform[] all = gameObject.GetComponentsInChildren<Transform>(true);
        foreach (Transform t in all)
        {
            if (null == t.gameObject)
            {
                continue;
            }
            switch (t.gameObject.name)
            {
                case "Idle":
                    goFxIdle = t.gameObject;
                    break;
                case "Fire":
                    goFxFire = t.gameObject;
                    bCanFire = true;
                    break;
            }
        }
        HideFxFire();
    }

    private void HideFxIdle()
    {
        if (null == goFxIdle)
            return;
        Transform[] all = goFxIdle.GetComponentsInChildren<Transform>(true);
        foreach (Transform t in all)
        {
            if (null == t.gameObject)
            {
                continue;
            }
            t.gameObject.active = false;
        }
    }
    private void HideFxFire()
    {
        if (null == goFxFire)
            return;
        Transform[] all = goFxFire.GetComponentsInChildren<Transform>(true);
        foreach (Transform t in all)
        {
            if (null == t.gameObject)
            {
                continue;
            }
            t.gameObject.active = false;
        }
    }
    private void ShowFxIdle()
    {
        if (null == goFxIdle)
            return;
        Transform[] all = goFxIdle.GetComponentsInChildren<Transform>(true);
        foreach (Transform t in all)
        {
            if (null == t.gameObject)
            {
                continue;
            }
            t.gameObject.active = true;
        }
    }
    private void ShowFxFire()
    {
        if (null == goFxFire)
            return;
        Transform[] all = goFxFire.GetComponentsInChildren<Transform>(true);
        foreach (Transform t in all)
        {
            if (null == t.gameObject)
            {
                continue;
            }
            t.gameObject.active = true;
        }
    }

    /// <summary>
    /// The destroy sound plays only on the first release; later calls just keep the object
    /// inactive.
    /// </summary>
    public override void Release()
    {
        if (!bNeedKill)
        {
            PlaySoundDestroy(this.transform.position);
        }
        bNeedKill = true;
        gameObject.active = false;
    }

    /// <summary>
    /// Limits of ±25 degrees with no bounce let the item swing but not spin freely. The axis and
    /// anchor are given in local space, so world vectors are turned through the inverse of the
    /// item's rotation.
    /// </summary>
    public override void ConnectToCrane(GameObject goCrane)
    {
        bConnected = true;
        bPhysicProcess = false;
        HingeJoint wj = gameObject.AddComponent<HingeJoint>();
        wj.useLimits = true;
        JointLimits l = new JointLimits();
        l.min = -25;
        l.minBounce = 0;
        l.max = 25;
        l.maxBounce = 0;

        // передвигаем так как модели не соответствуют позициям геймобжектов
        Matrix4x4 inverse = Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one);
        inverse = inverse.inverse;

        wj.limits = l;
        wj.axis = inverse.MultiplyVector(new Vector3(0, 0, 1));
        Vector3 pos;

        // The anchor sits 5 units above the origin, divided by config.scale to balance the
        // scale-up applied below. With scale 2 the anchor is 2.5 local units.
        pos = new Vector3(0, 5f / config.scale, 0);
        pos = inverse.MultiplyVector(pos);

        wj.anchor = pos;
        wj.connectedBody = goCrane.rigidbody;

        if (config.scale != 1)
        {
            Vector3 localScale;
            localScale = new Vector3();
            localScale.x = gameObject.transform.localScale.x * config.scale;
            localScale.y = gameObject.transform.localScale.y * config.scale;
            localScale.z = gameObject.transform.localScale.z * config.scale;

            gameObject.transform.localScale = localScale;
        }
    }
    /// <summary>
    /// Removing the hinge and switching physics off leaves the item kinematic where it hangs.
    /// </summary>
    public override void TouchControl()
    {
        bConnected = false;
        HingeJoint wj = gameObject.GetComponent<HingeJoint>();
        if (wj)
        {
            Destroy(wj);
        }
        SetPhysicProcess(false);
    }

    /// <summary>
    /// An item can sink only while it is neither simulated nor hanging from the crane.
    /// </summary>
    public override bool CanSink()
    {
        if (bPhysicProcess)
            return false;
        if (bConnected)
            return false;

        return true;
    }

    /// <summary>
    /// isKinematic is always the inverse of the flag, so the rigidbody is simulated exactly while
    /// bPhysicProcess is true.
    /// </summary>
    private void SetPhysicProcess(bool _b)
    {
        bPhysicProcess = _b;
        this.gameObject.rigidbody.isKinematic = !_b;
    }

    /// <summary>
    /// The drop counter sets the name, for example obj_4. Only a full-power drop pushes the item
    /// down by config.force and arms bPowerDamage, which makes its first hit deal damage_max.
    /// </summary>
    public override void Drop(bool bFullPower)
    {
        bConnected = false;
        bPowerDamage = bFullPower;
        SetPhysicProcess(true);
        gameObject.rigidbody.useGravity = true;
        name = "obj_" + game.iDrop;
        fPhysicStopTime = config.fPhysicRestartTime;
        if (bFullPower)
        {
            gameObject.rigidbody.AddForce(0f, -config.force, 0f);
        }
    }

    public override bool isMyChild(GameObject go)
    {
        if (go == gameObject)
            return true;

        return false;
    }

    protected void ProcessBreak()
    {
        if (bNeedBreak)
        {
            game.BreakItem(this);
        }
    }

    public override void OnFire()
    {
        if (bFire)
            return;
        if (bCanFire)
        {
            bFire = true;
            ShowFxFire();
        }

    }
    /// <summary>
    /// A config hp of -1 makes the item indestructible. A hit from the same source as the previous
    /// hit is ignored until a different source hits. Damage from other items is scaled by the
    /// material-pair factor. For example, with 10 hp, a hit of 4 at factor 1.5 leaves 4 hp,
    /// restarts physics and updates the model.
    /// </summary>
    public override void OnDamage(float fDamage, CItemBase _from, GameObject _to, Collider _toco)
    {
        if (config.hp == -1)
            return;

        if (null != _from && _from == itemLastDamage)
        {
            return;
        }
        itemLastDamage = _from;

        if (null != _from && _from != this)
        {
            fDamage *= game.material.GetDamage(_from.idMaterial, idMaterial);
        }
        fHp -= fDamage;
        // The break waits for the next Update through bNeedBreak. The black smoke spawns only
        // once, even if more damage arrives.
        if (fHp <= 0)
        {
            bNeedBreak = true;
            if (!bRespSmoke)
            {
                CGame.me.PushSmoke(transform.position, CSmoke.TYPE_BLACK);
                bRespSmoke = true;
            }
        }
        else
        {
            PhysicRestart();
            SetModelByHp();
        }
    }

    /// <summary>
    /// When config.bRestartPhysicOnDie is set, nothing happens here. Otherwise a living or
    /// indestructible item gets at least fPhysicRestartTime seconds of simulation, and a longer
    /// remaining time is kept.
    /// </summary>
    public override void PhysicRestart()
    {
        if (config.bRestartPhysicOnDie)
            return;
        if (fHp > 0 || config.hp == -1)
        {
            if (fPhysicStopTime < config.fPhysicRestartTime)
            {
                fPhysicStopTime = config.fPhysicRestartTime;
            }
            this.rigidbody.useGravity = true;
            SetPhysicProcess(true);
            bConnected = false;
        }
    }

    /// <summary>
    /// While the item hangs from the crane, the first hit on anything other than the back planes is
    /// remembered. A hit on a second, different object loses the level, and repeated hits on the
    /// remembered object are ignored.
    /// </summary>
    public void OnCollisionEnter(Collision _ci)
    {
        if (bConnected)
        {
            if (_ci.gameObject.name == "Plane_back" || _ci.gameObject.name == "Plane_backk")
            {
                return;
            }
            if (goLastConnectDamage == _ci.gameObject)
            {
                return;
            }
            game.PlayFxMagnet();
            if (goLastConnectDamage == null)
            {
                goLastConnectDamage = _ci.gameObject;
            }
            else
            {
                game.LevelLost();
            }
        }
        else
        {
            if ("bottom" == _ci.gameObject.name)
            {
                onBottomColision();
            }
            // A free item deals and takes collision damage only while it is the game's current
            // flying item.
            if (this == game.flyItem)
            {
                HideFxIdle();
                if (bFirstDamage)
                {
                    bFirstDamage = false;
                    // The contact effect and sound play only on the flying item's first collision.
                    game.PlayFx(config.sFxContact, _ci.contacts[0].point);
                    PlaySoundContact(_ci.contacts[0].point);
                }

                CItemBase item = _ci.gameObject.GetComponent<CItemBase>();
                if (item != null)
                {
                    if (bPowerDamage)
                    {
                        item.OnDamage(config.damage_max, this, _ci.gameObject, _ci.contacts[0].otherCollider);
                        bPowerDamage = false;
                    }
                    else
                    {
                        item.OnDamage(config.damage, this, _ci.gameObject, _ci.contacts[0].otherCollider);
                    }
                }

                // Self-damage passes this as the source, so the material factor is skipped, and
                // the item also becomes itemLastDamage.
                OnDamage(config.damage_self, this, gameObject, null);
            }
        }
    }

    private GameObject goLastConnectDamage;

    void Update()
    {
        ProcessBreak();
        ProcessPhysic();
        ProcessFire();
    }

    private void ProcessFire()
    {
        if (!bFire)
            return;

        // When fTimeFiery goes below zero it is set to exactly 0. That stops the countdown and
        // lets the release branch run once.
        if (fTimeFiery != 0)
            fTimeFiery -= Time.smoothDeltaTime;

        if (fTimeFiery < 0)
        {
            Vector3 pos = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z);
            fTimeFiery = 0;
            Release();
            bNeedKill = true;
            CGame.me.PlayFx(config.sFxDie, pos);
            CGame.me.PushSmoke(pos, CSmoke.TYPE_WHILE);
        }
    }

    /// <summary>
    /// An item that is neither simulated nor hooked is forced kinematic every frame. Otherwise the
    /// timer decides. With a 2-second restart time, the body is simulated for 2 seconds after the
    /// last restart and then switched off.
    /// </summary>
    protected void ProcessPhysic()
    {
        if (!bPhysicProcess && !bConnected)
        {	// если объект не физический (статический) и не прицеплен магнитом то выходим
            rigidbody.isKinematic = true;
            return;
        }

        fPhysicStopTime -= Time.smoothDeltaTime;
        if (fPhysicStopTime <= 0)
        {
            SetPhysicProcess(false);
        }
        else
        {
            SetPhysicProcess(true);
        }
    }

    /// <summary>
    /// Empty hook called after non-lethal damage, for subclasses that show damage states.
    /// </summary>
    protected virtual void SetModelByHp()
    {
    }
    public override void AddForce(Vector3 _force)
    {
        if (gameObject.rigidbody)
        {
            gameObject.rigidbody.AddForce(_force);
        }
    }
}
