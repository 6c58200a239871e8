/*
 * A breakable car item. Init walks every child transform, gives each child a forwarding part
 * component, sorts the named pieces into front, back and body groups, and resets their damage.
 * Hits arrive through OnDamage, either directly or through the part components, and are charged to
 * one of three health pools: body, hood or trunk. Which pool depends on the group of the struck
 * collider. The pools feed SetArrayDamage for each group and raise break flags, which Update acts
 * on by detaching the hood, trunk or doors, or, when body health runs out, every loose piece
 * before destroying the car. PhysicRestart arms a countdown after which ProcessPhysic freezes all
 * rigidbodies, and a crane hinge suspends that countdown.
 */
using UnityEngine;
using System.Collections.Generic;

public class CItemCadillac : CItemBase
{
    /// <summary>
    /// Set by ConnectToCrane and cleared by TouchControl. While true, ProcessPhysic does nothing,
    /// and any collision except with the two back planes loses the level.
    /// </summary>
    public bool bConnected = false;

    /// <summary>
    /// Seconds left before ProcessPhysic makes every rigidbody kinematic. PhysicRestart only raises
    /// it to config.fPhysicRestartTime and never lowers it.
    /// </summary>
    public float fPhysicStopTime = 0;
    /// <summary>
    /// Body health. It is clamped to 0 when it runs out, and a value of -1 makes OnDamage ignore
    /// all damage.
    /// </summary>
    float fHp = 0;
    float fHpHood = 0;
    float fHpTrunk = 0;
    /// <summary>
    /// The hood and trunk pools each start at half of config.hp and are clamped at 0, so the damage
    /// fractions built from them stay within 0..1.
    /// </summary>
    float fHpMaxHood = 0;
    float fHpMaxTrunk = 0;

    GameObject goBody;
    GameObject goBack;
    GameObject goForward;
    GameObject goDoorLeft;
    GameObject goDoorRight;
    GameObject goHood;
    GameObject goTrunk;

    /// <summary>
    /// When true, the next collision with another item deals config.damage_max once and then clears
    /// this flag. Drop sets it from bFullPower.
    /// </summary>
    public bool bPowerDamage = true;
    public bool bPhysicProcess = true;

    /// <summary>
    /// Every transform under the car, including the root itself, filled by Init. ProcessPhysic,
    /// PhysicRestart and RestartPartPhysic walk it.
    /// </summary>
    List<GameObject> listParts = new List<GameObject>();

    /// <summary>
    /// Damage-stage pieces per region. IsBack, IsForward and IsBody use them to route damage to a
    /// pool, and the Update methods pass them to SetArrayDamage.
    /// </summary>
    List<GameObject> listBumperBack = new List<GameObject>();
    List<GameObject> listBumperForward = new List<GameObject>();
    List<GameObject> listBody = new List<GameObject>();
    List<GameObject> listForward = new List<GameObject>();
    List<GameObject> listBack = new List<GameObject>();
    List<GameObject> listDoorLeft = new List<GameObject>();
    List<GameObject> listDoorRight = new List<GameObject>();
    List<GameObject> listHood = new List<GameObject>();
    List<GameObject> listTrunk = new List<GameObject>();

    List<GameObject> listWheelFL = new List<GameObject>();
    List<GameObject> listWheelFR = new List<GameObject>();
    List<GameObject> listWheelBL = new List<GameObject>();
    List<GameObject> listWheelBR = new List<GameObject>();

    /// <summary>
    /// Raised during OnDamage, which can run inside a collision callback. The detaching itself
    /// waits for the next Update.
    /// </summary>
    bool bNeedbreakItems = false;
    bool bNeedBreakDoors = false;
    bool bNeedBreakHood = false;
    bool bNeedBreakTrunk = false;

    /// <summary>
    /// Only the first damaging collision in the car's lifetime triggers the screen tremor.
    /// </summary>
    bool bFirstDamage = true;

    /// <summary>
    /// OnDamage drops any call whose source equals the previous source, so repeated hits from one
    /// item count once until another source hits.
    /// </summary>
    CItemBase itemLastDamage;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // BreakItems destroys the whole car, so the remaining break and physics steps are skipped
        // for that frame.
        if (bNeedbreakItems) { BreakItems(); return; }

        if (bNeedBreakDoors) { BreakDoors(); }
        if (bNeedBreakHood) { BreakHood(); }
        if (bNeedBreakTrunk) { BreakTrunk(); }

        ProcessPhysic();
    }

    /// <summary>
    /// Linear search. A match sends damage to the trunk pool in OnDamage.
    /// </summary>
    public bool IsBack(GameObject go)
    {
        foreach (GameObject g in listBumperBack)
        {
            if (g == go) { return true; }
        }
        foreach (GameObject g in listBack)
        {
            if (g == go) { return true; }
        }
        foreach (GameObject g in listTrunk)
        {
            if (g == go) { return true; }
        }
        foreach (GameObject g in listWheelBL)
        {
            if (g == go) { return true; }
        }
        foreach (GameObject g in listWheelBR)
        {
            if (g == go) { return true; }
        }
        return false;
    }
    /// <summary>
    /// Linear search. A match sends damage to the hood pool in OnDamage.
    /// </summary>
    public bool IsForward(GameObject go)
    {
        foreach (GameObject g in listBumperForward)
        {
            if (g == go) { return true; }
        }
        foreach (GameObject g in listForward)
        {
            if (g == go) { return true; }
        }
        foreach (GameObject g in listHood)
        {
            if (g == go) { return true; }
        }
        foreach (GameObject g in listWheelFL)
        {
            if (g == go) { return true; }
        }
        foreach (GameObject g in listWheelFR)
        {
            if (g == go) { return true; }
        }
        return false;
    }
    /// <summary>
    /// Doors count as body. OnDamage also charges the body pool for pieces found in no group at
    /// all.
    /// </summary>
    public bool IsBody(GameObject go)
    {
        foreach (GameObject g in listBody)
        {
            if (g == go) { return true; }
        }
        foreach (GameObject g in listDoorLeft)
        {
            if (g == go) { return true; }
        }
        foreach (GameObject g in listDoorRight)
        {
            if (g == go) { return true; }
        }
        return false;
    }

    public override bool Init(CItemConfig _config)
    {
        config = _config;
        // idMaterial is the target material when OnDamage looks up the damage multiplier against
        // the attacker's material.
        idMaterial = game.material.GetIDByName(config.sPhysicMaterial);


        fHp = config.hp;

        // Example: config.hp 100 gives the hood and the trunk 50 each, while the body keeps 100.
        fHpMaxHood = config.hp / 2;
        fHpMaxTrunk = config.hp / 2;
        fHpHood = fHpMaxHood;
        fHpTrunk = fHpMaxTrunk;

        name = "cadillac";

        // GetComponentsInChildren includes the root object, so the root also enters listParts.
        Transform[] at = gameObject.GetComponentsInChildren<Transform>();
        GameObject go;
        foreach (Transform t in at)
        {
            go = t.gameObject;

            //skip empty
            if (null == go) { continue; }

            //inert part list
            listParts.Add(go);

            //setup part
            if (go != gameObject)
            {
                // Every child except the root forwards damage, physics restarts and collisions
                // back here. The Break methods destroy these components so that detached pieces
                // stop forwarding.
                CItemCadillacPart cicp = go.AddComponent<CItemCadillacPart>();
                cicp.caddilac = this;
            }

            //fill arrays
            switch (go.name)
            {
                // Names not listed here end up only in listParts. Hood_Demaje pieces go to
                // listForward, which decides the hood break, while CoverHood pieces go to listHood
                // and are the ones unhooked. The Trunk and CoverTrunk pieces are split the same
                // way.
                case "Body":
                    goBody = go;
                    break;
                case "Back":
                    goBack = go;
                    break;
                case "Forward":
                    goForward = go;
                    break;
                case "Bumper_Back_demaje_1":
                case "Bumper_Back_demaje_2":
                case "Bumper_Back_demaje_3":
                    listBumperBack.Add(go);
                    break;
                case "Trunk_Demaje_1":
                case "Trunk_Demaje_2":
                case "Trunk_Demaje_3":
                case "Trunk_Demaje_4":
                    listBack.Add(go);
                    break;
                case "Wheel_Left_Back_demaj_1":
                case "Wheel_Left_Back_demaj_2":
                case "Wheel_Left_Back_demaj_3":
                    listWheelBL.Add(go);
                    break;
                case "Wheel_Riht_Back_demaj_1":
                case "Wheel_Riht_Back_demaj_2":
                case "Wheel_Riht_Back_demaj_3":
                    listWheelBR.Add(go);
                    break;
                case "Body_demaje_1":
                case "Body_demaje_2":
                case "Body_demaje_3":
                case "Body_demaje_4":
                    listBody.Add(go);
                    break;
                case "Bumper_Forvard_demaje_1":
                case "Bumper_Forvard_demaje_2":
                case "Bumper_Forvard_demaje_3":
                    listBumperForward.Add(go);
                    break;
                case "Hood_Demaje_1":
                case "Hood_Demaje_2":
                case "Hood_Demaje_3":
                case "Hood_Demaje_4":
                    listForward.Add(go);
                    break;
                case "Wheel_Left_Forvard_demaj_1":
                case "Wheel_Left_Forvard_demaj_2":
                case "Wheel_Left_Forvard_demaj_3":
                    listWheelFL.Add(go);
                    break;
                case "Wheel_Riht_Forvard_demaj_1":
                case "Wheel_Riht_Forvard_demaj_2":
                case "Wheel_Riht_Forvard_demaj_3":
                    listWheelFR.Add(go);
                    break;
                case "DoorLeft":
                    goDoorLeft = go;
                    break;
                case "DoorLeft_demaje_1":
                case "DoorLeft_demaje_2":
                case "DoorLeft_demaje_3":
                    listDoorLeft.Add(go);
                    break;
                case "DoorRight":
                    goDoorRight = go;
                    break;
                case "DoorRight_demaje_1":
                case "DoorRight_demaje_2":
                case "DoorRight_demaje_3":
                    listDoorRight.Add(go);
                    break;
                case "Hood":
                    goHood = go;
                    break;
                case "CoverHood_Demaje_1":
                case "CoverHood_Demaje_2":
                case "CoverHood_Demaje_3":
                    listHood.Add(go);
                    break;
                case "Trunk":
                    goTrunk = go;
                    break;
                case "CoverTrunk_Demaje_1":
                case "CoverTrunk_Demaje_2":
                case "CoverTrunk_Demaje_3":
                    listTrunk.Add(go);
                    break;
            }
        }

        // A missing material is only reported with print, and the loop below still runs.
        Material m = Resources.Load(config.sMatrial) as Material;
        if (m == null) { print("material " + config.sMatrial + " dont found"); }
        //set material
        for (int i=0; i<at.Length; i++)
        {
            go = at[i].gameObject;
            // The root object is skipped, so only child renderers take the material.
            if (go == gameObject) { continue; }
            if (null == go.renderer) { continue; }
            go.renderer.material = m;
        }

        //reset arrays
        SetArrayDamage(0, listBumperBack);
        SetArrayDamage(0, listBumperForward);
        SetArrayDamage(0, listBody);
        SetArrayDamage(0, listForward);
        SetArrayDamage(0, listBack);
        SetArrayDamage(0, listDoorLeft);
        SetArrayDamage(0, listDoorRight);
        SetArrayDamage(0, listHood);
        SetArrayDamage(0, listTrunk);
        SetArrayDamage(0, listWheelFL);
        SetArrayDamage(0, listWheelFR);
        SetArrayDamage(0, listWheelBL);
        SetArrayDamage(0, listWheelBR);

        return true;
    }

    /// <summary>
    /// Hinges goBody to the crane's rigidbody, swinging at most 15 degrees either way about local z
    /// around an anchor in goBody's local space. bConnected stops ProcessPhysic from freezing the
    /// car while it hangs.
    /// </summary>
    public override void ConnectToCrane(GameObject goCrane)
    {
        bConnected = true;

        HingeJoint h = goBody.AddComponent<HingeJoint>();
        h.useLimits = true;
        JointLimits l = new JointLimits();
        l.min = -15;
        l.minBounce = 0;
        l.max = 15;
        l.maxBounce = 0;
        h.limits = l;
        h.axis = new Vector3(0, 0, 1);
        Vector3 vAnchor = new Vector3(30, 110, 0);
        h.anchor = vAnchor;
        h.connectedBody = goCrane.rigidbody;
    }
    /// <summary>
    /// Returns the first Hood_Demaje piece if one exists, otherwise the root. This position is used
    /// for damage popups and the physics zone on destruction.
    /// </summary>
    public override GameObject GetCenterObject()
    {
        if (null != listForward && listForward.Count > 0) { return listForward[0]; }
        return gameObject;
    }
    /// <summary>
    /// Removes the crane hinge if there is one and freezes the body in place.
    /// </summary>
    public override void TouchControl()
    {
        bConnected = false;

        HingeJoint h = goBody.GetComponent<HingeJoint>();
        if (h) { Destroy(h); }

        goBody.rigidbody.isKinematic = true;
    }
    /// <summary>
    /// A full-power drop pushes the body down by config.force and arms damage_max for the next hit.
    /// </summary>
    public override void Drop(bool bFullPower)
    {
        bPowerDamage = bFullPower;
        PhysicRestart();
        goBody.rigidbody.isKinematic = false;
        goBody.rigidbody.useGravity = true;

        if (bFullPower)
        {
            goBody.rigidbody.AddForce(0, -config.force, 0);
        }
    }

    /// <summary>
    /// Counts down with smoothDeltaTime. On expiry it makes every part and the body kinematic and
    /// clears bPhysicProcess, so it stays idle until PhysicRestart.
    /// </summary>
    void ProcessPhysic()
    {
        if (bConnected) { return; }
        if (!bPhysicProcess) { return; }

        fPhysicStopTime -= Time.smoothDeltaTime;
        if (fPhysicStopTime <= 0)
        {
            if (null != listParts)
            {
                foreach (GameObject go in listParts)
                {
                    if (null == go) { continue; }
                    if (null == go.rigidbody) { continue; }
                    go.rigidbody.isKinematic = true;
                }
            }
            goBody.rigidbody.isKinematic = true;

            bPhysicProcess = false;
        }
    }
    public override void PhysicRestart()
    {
        // Example: with 0.5 s left and a restart time of 2, the timer becomes 2. With 3 s left it
        // stays at 3.
        if (fPhysicStopTime < config.fPhysicRestartTime)
        {
            fPhysicStopTime = config.fPhysicRestartTime;
        }
        bPhysicProcess = true;

        goBody.rigidbody.isKinematic = false;
        goBody.rigidbody.useGravity = true;
        if (null != listParts)
        {
            foreach (GameObject go in listParts)
            {
                if (null == go) { continue; }
                if (null == go.rigidbody) { continue; }
                go.rigidbody.isKinematic = false;
                go.rigidbody.useGravity = true;
            }
        }
    }
    /// <summary>
    /// listParts holds the root and the forwarding parts, so each of those PhysicRestart calls ends
    /// up in this car's PhysicRestart.
    /// </summary>
    public void RestartPartPhysic()
    {
        foreach (GameObject go in listParts)
        {
            if (null == go) { continue; }
            CItemBase item = go.GetComponent<CItemBase>();
            if (null == item) { continue; }
            item.PhysicRestart();
        }
    }

    void OnCollisionEnter(Collision _ci)
    {
        _Collision(_ci);
    }
    /// <summary>
    /// Reached from this object's own collisions and from each attached CItemCadillacPart.
    /// </summary>
    public void _Collision(Collision _ci)
    {
        if (bConnected)
        {
            // While hanging, touching anything but these planes plays the magnet effect and ends
            // the level as lost.
            if (_ci.gameObject.name == "Plane_back" || _ci.gameObject.name == "Plane_backk")
            {
                return;
            }
            game.PlayFxMagnet();

            CGame.me.LevelLost();
            return;
        }
        // Collisions with an object named "bottom" are ignored entirely.
        if ("bottom" == _ci.gameObject.name) { return; }

        // Only the item the game currently marks as flying deals or takes collision damage.
        bool isFlying = (this == game.flyItem);
        if (!isFlying) { return; }

        PlaySoundContact(_ci.contacts[0].point);

        if (bFirstDamage)
        {
            CGame.me.Tremor();
            bFirstDamage = false;
        }

        // The struck collider is passed on, so a car that is hit can route the damage to its own
        // hood, trunk or body pool.
        CItemBase cit = _ci.gameObject.GetComponent<CItemBase>();
        if (cit != null)
        {
            if (isFlying)
            {
                if (bPowerDamage)
                {
                    cit.OnDamage(config.damage_max, this, _ci.gameObject, _ci.contacts[0].otherCollider);
                    bPowerDamage = false;
                }
                else
                {
                    cit.OnDamage(config.damage, this, _ci.gameObject, _ci.contacts[0].otherCollider);
                }
            }

            // Wakes the struck item's physics even when it took no damage.
            cit.PhysicRestart();
        }

        if (isFlying)
        {
            // A null collider routes the self damage to the body pool. Because the source is this
            // car, a second self hit is ignored until another source damages it in between.
            OnDamage(config.damage_self, this, gameObject, null);
        }
    }

    void UpdateForward()
    {
        // Example: hood hp 25 of 50 gives f = 0.5.
        float f = 1 - (fHpHood / fHpMaxHood);

        // Only the count returned for listForward is checked. When it is at least 1, the hood is
        // flagged to detach on the next Update.
        SetArrayDamage(f, listBumperForward);
        int i = SetArrayDamage(f, listForward);
        SetArrayDamage(f, listHood);
        SetArrayDamage(f, listWheelFL);
        SetArrayDamage(f, listWheelFR);

        if (i >= 1)
        {
            bNeedBreakHood = true;
        }
    }
    void UpdateBack()
    {
        // Example: trunk hp 10 of 50 gives f = 0.8.
        float f = 1 - (fHpTrunk / fHpMaxTrunk);

        SetArrayDamage(f, listBumperBack);
        int i = SetArrayDamage(f, listBack);
        SetArrayDamage(f, listTrunk);
        SetArrayDamage(f, listWheelBL);
        SetArrayDamage(f, listWheelBR);

        if (i >= 1)
        {
            bNeedBreakTrunk = true;
        }
    }
    void UpdateBody()
    {
        // Example: body hp 30 of config.hp 100 gives f = 0.7. The doors break only when listBody
        // returns at least 2.
        float f = 1 - (fHp / config.hp);

        int i = SetArrayDamage(f, listBody);
        SetArrayDamage(f, listDoorLeft);
        SetArrayDamage(f, listDoorRight);

        if (i >= 2)
        {
            bNeedBreakDoors = true;
        }
    }

    /// <summary>
    /// Clears the flag first. An empty left-door list means the doors are already gone. The
    /// damage-stage pieces lose their hinges and forwarding components, both door roots are
    /// unparented and handed to PushCarObject, and the lists are cleared so that later calls return
    /// early.
    /// </summary>
    void BreakDoors()
    {
        bNeedBreakDoors = false;
        if (listDoorLeft.Count == 0) { return; }

        CItemCadillacPart cicp;
        foreach (GameObject go in listDoorLeft)
        {
            if (null != go.hingeJoint)
            {
                Destroy(go.hingeJoint);
            }
            cicp = go.GetComponent<CItemCadillacPart>();
            Destroy(cicp);
        }
        foreach (GameObject go in listDoorRight)
        {
            if (null != go.hingeJoint)
            {
                Destroy(go.hingeJoint);
            }
            cicp = go.GetComponent<CItemCadillacPart>();
            Destroy(cicp);
        }

        goDoorLeft.transform.parent = null;
        Destroy(goDoorLeft.hingeJoint);
        Destroy(goDoorLeft.GetComponent<CItemCadillacPart>());
        game.PushCarObject(goDoorLeft);
        goDoorLeft = null;

        goDoorRight.transform.parent = null;
        Destroy(goDoorRight.hingeJoint);
        Destroy(goDoorRight.GetComponent<CItemCadillacPart>());
        game.PushCarObject(goDoorRight);
        goDoorRight = null;

        listDoorLeft.Clear();
        listDoorRight.Clear();
    }
    /// <summary>
    /// An empty listHood means the hood already came off. Clearing it at the end keeps this from
    /// running twice.
    /// </summary>
    void BreakHood()
    {
        bNeedBreakHood = false;
        if (listHood.Count == 0) { return; }

        CItemCadillacPart cicp;
        foreach (GameObject go in listHood)
        {
            if (null == go) { continue; }
            cicp = go.GetComponent<CItemCadillacPart>();
            if (null != cicp)
            {
                Destroy(cicp);
            }
        }

        goHood.transform.parent = null;
        Destroy(goHood.hingeJoint);
        Destroy(goHood.GetComponent<CItemCadillacPart>());
        game.PushCarObject(goHood);

        listHood.Clear();
    }
    /// <summary>
    /// Mirrors BreakHood for the trunk pieces and the trunk root.
    /// </summary>
    void BreakTrunk()
    {
        bNeedBreakTrunk = false;
        if (listTrunk.Count == 0) { return; }

        CItemCadillacPart cicp;
        foreach (GameObject go in listTrunk)
        {
            if (null == go) { continue; }
            cicp = go.GetComponent<CItemCadillacPart>();
            if (null != cicp)
            {
                Destroy(cicp);
            }
        }

        goTrunk.transform.parent = null;
        Destroy(goTrunk.hingeJoint);
        Destroy(goTrunk.GetComponent<CItemCadillacPart>());
        game.PushCarObject(goTrunk);

        listTrunk.Clear();
    }
    /// <summary>
    /// Only active pieces are unparented and handed over. The list itself is left as it is.
    /// </summary>
    void BreakArray(List<GameObject> _list)
    {
        CItemCadillacPart cicp;
        foreach (GameObject go in _list)
        {
            if (go.active)
            {
                cicp = go.GetComponent<CItemCadillacPart>();
                Destroy(cicp);
                go.transform.parent = null;
                game.PushCarObject(go);
            }
        }
    }
    /// <summary>
    /// Unhooks the hood, trunk and doors, then the bumpers and wheels. It then reports the kill,
    /// restarts physics in a band 100 units either side of the centre object, and destroys the car
    /// root.
    /// </summary>
    void BreakItems()
    {
        BreakHood();
        BreakTrunk();
        BreakDoors();

        //wings
        BreakArray(listBumperBack);
        BreakArray(listBumperForward);

        //wheels
        BreakArray(listWheelBL);
        BreakArray(listWheelBR);
        BreakArray(listWheelFL);
        BreakArray(listWheelFR);

        CGame.me.OnKillCar();
        game.PhysicZoneRestart(
            GetCenterObject().transform.position.x - 100,
            GetCenterObject().transform.position.x + 100,
            GetCenterObject().transform.position.y);
        DestroyObject(gameObject);
    }

    public override void OnDamage(float fDamage, CItemBase _from, GameObject _to, Collider _toco)
    {
        if (fHp == -1) { return; }

        // Example: item A hits, then A hits again, and the second hit is ignored. After a hit from
        // B, A counts again.
        if (null != _from && _from == itemLastDamage) { return; }

        if (null != _from && _from != this)
        {
            // Self damage skips the material multiplier.
            fDamage *= game.material.GetDamage(_from.idMaterial, idMaterial);
        }
        itemLastDamage = _from;

        //общий урон
        if (_toco == null)
        {
            // Damage with no collider hits the body pool and shows a popup with the damage
            // truncated to an int.
            fHp -= fDamage;
            if (fDamage > 0)
            {
                CGame.me.PlayDamage((int)fDamage, GetCenterObject().transform.position);
            }
        }
        else
        //урон тела
        if (IsBody(_toco.gameObject))
        {
            fHp -= fDamage;
            if (fDamage > 0)
            {
                CGame.me.PlayDamage((int)fDamage, GetCenterObject().transform.position);
            }
        }
        //урон хода
        else
        if (IsForward(_toco.gameObject))
        {
            // Hood and trunk damage show no popup, and only these two pools are clamped below.
            fHpHood -= fDamage;
        }
        //урон багажника
        else
        if (IsBack(_toco.gameObject))
        {
            fHpTrunk -= fDamage;
        }
        else
        {
            fHp -= fDamage;
            if (fDamage > 0)
            {
                CGame.me.PlayDamage((int)fDamage, GetCenterObject().transform.position);
            }
        }

        if (fHpHood < 0) { fHpHood = 0; }
        if (fHpTrunk < 0) { fHpTrunk = 0; }

        // When the body runs out, the full break is flagged and the group visuals are not
        // refreshed. Otherwise all three groups are refreshed, even though only one pool changed.
        if (fHp <= 0)
        {
            bNeedbreakItems = true;
            fHp = 0;
        }
        else
        {
            UpdateBack();
            UpdateBody();
            UpdateForward();
        }
    }
    
}
