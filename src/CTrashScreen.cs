/*
 * Holds two GameObject references, goCamera and goCroup, both null until assigned.
 */
using UnityEngine;

public class CTrashScreen {

    public GameObject goCamera = null;
    public GameObject goCroup = null;

}
