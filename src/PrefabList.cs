/*
 * Declares a table of prefab paths and a dictionary from strings to GameObjects. Both are static,
 * so every PrefabList component and any other code share one copy. The class has no methods, so
 * the dictionary starts empty and the array is plain data.
 */
using UnityEngine;
using System.Collections.Generic;

public class PrefabList : MonoBehaviour {

    /// <summary>
    /// Being static, the dictionary outlives any single component. Keys are compared as exact
    /// strings, so different spellings of the same path become separate entries.
    /// </summary>
    public static Dictionary<string, GameObject> prefabDictionary = new Dictionary<string, GameObject>();
    /// <summary>
    /// Paths use forward slashes. Some sit under car_parts/Prefs or car_parts/news, and some are
    /// bare names such as prefCarTaxi. After the blank line, most entries repeat earlier names with
    /// a Derbis suffix.
    /// </summary>
    public static string[] prefabList = new string[]{
        "car_parts/Prefs/prefAccomuliator",
        "car_parts/Prefs/prefCan",
        "car_parts/news/prefFireExtinguisher",
        "car_parts/news/prefGasBaloon",
        "car_parts/Prefs/prefMotorEngine",
        "car_parts/Prefs/prefAxis",
        "car_parts/Prefs/prefDomkrat",
        "car_parts/Prefs/prefTransmission",
        "car_parts/news/prefFiredWheel",
        "car_parts/news/prefBellroad01",
        "car_parts/news/prefTraficLight",
        "car_parts/news/prefWheelCAT",
        "car_parts/news/prefBellroad02",
        "car_parts/news/prefCrane",
        "car_parts/news/prefDozerBucket",
        "car_parts/news/prefMoto",
        "car_parts/news/prefSportSeat",
        "car_parts/news/prefTrunk",
        "car_parts/Prefs/prefCapot",
        "car_parts/Prefs/prefDoor",
        "car_parts/Prefs/prefPassengerSeat",
        "car_parts/Prefs/prefRadiator",
        "car_parts/Prefs/prefOilFilters",
        "car_parts/Prefs/prefBackBumper",
        "car_parts/Prefs/prefFrontBumper",
        "car_parts/Prefs/prefHeadlamp",
        "car_parts/Prefs/prefAirFilter",
        "car_parts/Prefs/prefMuffler",
        "prefCarTaxi",
        "prefTrunk",
        "prefCadillac",
        "prefPolicia",
        "prefHammer",

        "car_parts/Prefs/prefAirFilterDerbis",
        "car_parts/Prefs/prefAxisDerbis",
        "car_parts/Prefs/prefBackBumperDerbis",
        "car_parts/Prefs/prefCanDerbis",
        "car_parts/Prefs/prefDomkratDerbis",
        "car_parts/Prefs/prefFrontBumperDerbis",
        "car_parts/Prefs/prefMotorEngineDerbis",
        "car_parts/Prefs/prefMufflerDerbis",
        "car_parts/Prefs/prefOilFiltersDerbis",
        "car_parts/Prefs/prefPassengerSeatDerbis",
        "car_parts/Prefs/prefRadiatorDerbis",
        "car_parts/Prefs/prefTransmissionDerbis",
        "prefTestFieryDerbis",
        "car_parts/news/prefBellroad01Derbis",
        "car_parts/news/prefTraficLightDerbis",
        "car_parts/news/prefWheelCATDerbis",
        "car_parts/news/prefBellroad02Derbis",
        "car_parts/news/prefCraneDerbis",
        "car_parts/news/prefDozerBucketDerbis",
        "car_parts/news/prefFireExtinguisherDerbis",
        "car_parts/news/prefMotoDerbis",
        "car_parts/news/prefSportSeatDerbis",
        "car_parts/news/prefTrunkDerbis",
        "car_parts/news/prefUntoched",
    }
    ;
}
