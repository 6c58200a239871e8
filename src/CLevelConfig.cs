/*
 * Builds one level's settings from its name. Init switches on the strings "level_1" through
 * "level_10", writes fixed numbers into the public scalar fields and appends entries to two pairs
 * of parallel lists: ItemPool with ItemPoolChance, and ItemSpecial with ItemSpecialTime. Nothing
 * in the class reads these fields back, so a caller creates an instance, calls Init once and then
 * reads the fields directly. Any other name logs an error and leaves the fields as they were,
 * except the four movement bounds, which the code after the switch writes for every name.
 */
using UnityEngine;
using System.Collections.Generic;

//программка уровня
public class CLevelConfig
{
    /// <summary>
    /// Does no work, so a fresh instance has sCraneName null, every number 0 and four empty lists
    /// until Init runs. Reading fields before Init gives those defaults rather than any level's
    /// values.
    /// </summary>
    public CLevelConfig() {
    }

    /// <summary>
    /// Fills this instance for the level called _name. Each call overwrites the scalar fields, but
    /// the four lists are only appended to and never cleared. Calling "level_1" then "level_2" on
    /// one instance therefore leaves level_1's 24 pool entries in front of level_2's 26, and the
    /// weight and time lists grow the same way. Use a new instance per level so each list holds one
    /// level only.
    /// </summary>
    public void Init(string _name) {
        // The match is an exact, case-sensitive string comparison, so "Level_1", or "level_1" with
        // a trailing space, falls to default. A null _name also reaches default, because a switch
        // on a null string matches no case label, and the logged message then has nothing where
        // the name goes.
        switch (_name)
        {
            // Every case follows the same layout: scalar settings first, then paired Add calls.
            // Across the cases fCraneSpeed rises by exactly 10 per level, from 160 here to 250 in
            // level_10. iScore rises from 8000 to 23000 in uneven steps: 8000, 10000, 15000,
            // 17000, then +1000 for each later level.
            case "level_1":
                sCraneName = "Crane"; //имя крана - для получения его формы
                fCraneSpeed = 160f; //скорость перемещения

                // The crane range is asymmetric, from -220 to 320, a span of 540 units with 0
                // lying 220 above the low end. All ten cases write the same pair.
                fCraneMinPos = -220f; 
                fCraneMaxPos = 320f; //границы движения

                // Unlike the crane range, the item range is symmetric about 0: -140 to 140, a
                // width of 280. It is identical in all ten cases.
                fItemMoveMin = -140f;
                fItemMoveMax = 140f; //границы поворота предмета в кране

                // fVentilRestore is 0 in level_1 to level_3 and in level_10, 15 in level_4 to
                // level_6, 10 in level_7 and level_8, and 5 in level_9. A 0 is written explicitly
                // here, just like the non-zero values.
                fVentilRestore = 0f; //скорость изменения температуры
                // fTime is 100 here and 120 in most later levels; the exceptions are level_3 at
                // 125 and level_5 at 135.
                fTime = 100f; //время на уровень
                // iCar never decreases from one level to the next: 4, 4, 6, 7, 8, 8, 8, 9, 9, 10
                // for level_1 through level_10.
                iCar = 4; //количество машинок за уровень. включая барыг

                // iScore is an int, and every level sets it to a whole number of thousands.
                iScore = 8000; //на сколько баллов набрать минимум

                // Both cloud chances are 0 for level_1 to level_3 and then grow level by level,
                // from 0.5 in level_4 up to 0.82 in level_10. The two are equal everywhere except
                // level_5, where the black value is 0.65 and fChanceWhileCloud is 0.66.
                fChanceBlackCloud = 0f;
                fChanceWhileCloud = 0f; //разбросанные облака за всех (вычисляются по-разному);
                                //задизейблено (или в визуальную составляющую не переведено)

                //предметы, дропающиеся краном 
                ItemPool.Add("car_taxi_grey");
                // Each ItemPool.Add is immediately followed by one ItemPoolChance.Add, so entry i
                // of ItemPool and entry i of ItemPoolChance describe the same item. Inserting or
                // removing an item must touch both lines together, or every later weight shifts
                // onto the wrong name.
                ItemPoolChance.Add(1);
                // ItemSpecial and ItemSpecialTime form a second pair. Their entries are written
                // side by side with pool entries but indexed independently: level_1's special list
                // ends after 12 entries while its pool continues to 24. Index i in one pair says
                // nothing about index i in the other.
                ItemSpecial.Add("car_taxi");
                // Every level's first special time is 0, and later times rise strictly, here 0,
                // 15, 45, 55 and on to 155. Keep new entries in ascending order within a level to
                // preserve that pattern.
                ItemSpecialTime.Add(0);

                // ItemPoolChance values are whole-number weights, not percentages. In level_1 the
                // 24 weights total 80, so if a consumer draws in proportion to weight, this
                // entry's 4 stands for 4/80, or 5 percent.
                ItemPool.Add("wheelBelaz");
                ItemPoolChance.Add(4);
                ItemSpecial.Add("hammer");
                ItemSpecialTime.Add(15);

                ItemPool.Add("wheelBelaz2");
                ItemPoolChance.Add(4);
                // Special entries may reuse a pool name, as car_taxi_grey does here. They may also
                // use names that no ItemPool ever receives, such as car_taxi or car_policia, so
                // the two lists do not draw from one shared set of names.
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(45);

                ItemPool.Add("car_part_motorengine");
                ItemPoolChance.Add(5);
                ItemSpecial.Add("car_taxi");
                ItemSpecialTime.Add(55);

                ItemPool.Add("car_part_motorengine2");
                ItemPoolChance.Add(3);
                ItemSpecial.Add("car_taxi");
                ItemSpecialTime.Add(75);

                ItemPool.Add("car_part_axis");
                ItemPoolChance.Add(3);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(89);

                ItemPool.Add("car_part_domkrat");
                ItemPoolChance.Add(3);
                ItemSpecial.Add("car_taxi");
                ItemSpecialTime.Add(105);

                ItemPool.Add("car_part_transmission");
                ItemPoolChance.Add(3);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(115);

                ItemPool.Add("bellroad");
                ItemPoolChance.Add(3);
                ItemSpecial.Add("car_taxi");
                ItemSpecialTime.Add(125);

                ItemPool.Add("traficLight");
                ItemPoolChance.Add(3);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(135);

                ItemPool.Add("FireExtinguisher");
                ItemPoolChance.Add(4);
                ItemSpecial.Add("car_policia");
                ItemSpecialTime.Add(145);

                // wheelBelaz is added a second time in this level. The list keeps duplicates as
                // separate entries, each with its own weight at its own position in
                // ItemPoolChance, so the name carries 4 + 4 = 8 of the 80 total here.
                ItemPool.Add("wheelBelaz");
                ItemPoolChance.Add(4);
                ItemSpecial.Add("car_taxi");
                ItemSpecialTime.Add(155);

                // From here to the end of the case only pool pairs are added, which is why
                // ItemSpecial stops at 12 entries while ItemPool keeps growing.
                ItemPool.Add("car_part_door");
                ItemPoolChance.Add(4);

                ItemPool.Add("car_part_passengerseat");
                ItemPoolChance.Add(4);

                ItemPool.Add("car_part_radiator");
                ItemPoolChance.Add(4);

                ItemPool.Add("car_part_oilfilters");
                ItemPoolChance.Add(4);

                ItemPool.Add("car_part_backbumper");
                ItemPoolChance.Add(4);

                ItemPool.Add("car_part_frontbumper");
                ItemPoolChance.Add(4);

                ItemPool.Add("car_part_headlamp");
                ItemPoolChance.Add(5);

                ItemPool.Add("car_part_muffler");
                // This 7 is the largest single weight in level_1. The smallest, 1, belongs to
                // car_taxi_grey and to the four cadillac entries that close the list.
                ItemPoolChance.Add(7);
                //machinki
                ItemPool.Add("car_cadillac");
                // The cadillac entries sit in the same ItemPool as the parts, with no separate
                // list or flag; only their names and their low weights of 1 set them apart here.
                ItemPoolChance.Add(1);

                ItemPool.Add("car_cadillac2");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_cadillac3");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_cadillac4");
                ItemPoolChance.Add(1);

                // C# rejects a non-empty case that runs into the next one, so each case must end
                // with break. The shared bounds code after the switch still runs.
                break;

            // level_2 is the first case that adds car_part_airfilter, car_part_can, freezeCan and
            // gass_balloon to the pool. Its 26 weights total 76, of which car_part_can's 8 is the
            // largest.
            case "level_2":
                sCraneName = "Crane"; //имя крана - для получения его формы
                fCraneSpeed = 170f; //скорость перемещения

                fCraneMinPos = -220f;
                fCraneMaxPos = 320f; //границы движения

                fItemMoveMin = -140f;
                fItemMoveMax = 140f; //границы поворота предмета в кране

                fVentilRestore = 0f; //скорость изменения температуры
                fTime = 120f; //время на уровень
                iCar = 4; //количество машинок за уровень. включая барыг

                iScore = 10000; //на сколько баллов набрать минимум
                fChanceBlackCloud = 0f;
                fChanceWhileCloud = 0f; //разбросанные облака за всех (вычисляются по-разному);
                                //задизейблено (или в визуальную составляющую не переведено)
                ItemPool.Add("car_taxi_grey");
                ItemPoolChance.Add(1);
                // Here the first special, at time 0, is car_policia rather than level_1's
                // car_taxi. level_2's ten special entries run from 0 to 196.
                ItemSpecial.Add("car_policia");
                ItemSpecialTime.Add(0);

                ItemPool.Add("wheelBelaz");
                ItemPoolChance.Add(3);
                ItemSpecial.Add("car_taxi");
                ItemSpecialTime.Add(15);

                ItemPool.Add("wheelBelaz2");
                ItemPoolChance.Add(3);
                ItemSpecial.Add("car_policia");
                ItemSpecialTime.Add(35);

                ItemPool.Add("car_part_motorengine");
                ItemPoolChance.Add(4);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(58);

                ItemPool.Add("car_part_motorengine2");
                ItemPoolChance.Add(2);
                ItemSpecial.Add("car_taxi");
                ItemSpecialTime.Add(81);

                ItemPool.Add("car_part_axis");
                ItemPoolChance.Add(2);
                ItemSpecial.Add("car_taxi");
                ItemSpecialTime.Add(104);

                ItemPool.Add("car_part_domkrat");
                ItemPoolChance.Add(2);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(127);

                ItemPool.Add("car_part_transmission");
                ItemPoolChance.Add(2);
                ItemSpecial.Add("car_taxi");
                ItemSpecialTime.Add(150);

                ItemPool.Add("bellroad");
                ItemPoolChance.Add(2);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(173);

                ItemPool.Add("traficLight");
                ItemPoolChance.Add(2);
                ItemSpecial.Add("car_taxi");
                ItemSpecialTime.Add(196);

                // From FireExtinguisher onward level_2 adds only pool pairs, so its special list
                // holds 10 entries against 26 pool entries.
                ItemPool.Add("FireExtinguisher");
                ItemPoolChance.Add(3);

                // wheelBelaz appears twice again, with weight 3 both times, giving that name 6 of
                // the 76 total.
                ItemPool.Add("wheelBelaz");
                ItemPoolChance.Add(3);

                ItemPool.Add("car_part_door");
                ItemPoolChance.Add(2);

                ItemPool.Add("car_part_passengerseat");
                ItemPoolChance.Add(2);

                ItemPool.Add("car_part_radiator");
                ItemPoolChance.Add(2);

                ItemPool.Add("car_part_oilfilters");
                ItemPoolChance.Add(2);

                ItemPool.Add("car_part_backbumper");
                ItemPoolChance.Add(3);

                ItemPool.Add("car_part_frontbumper");
                ItemPoolChance.Add(3);

                ItemPool.Add("car_part_headlamp");
                ItemPoolChance.Add(4);

                ItemPool.Add("car_part_airfilter");
                ItemPoolChance.Add(3);

                ItemPool.Add("car_part_muffler");
                ItemPoolChance.Add(6);

                ItemPool.Add("car_part_can");
                ItemPoolChance.Add(8);

                ItemPool.Add("freezeCan");
                ItemPoolChance.Add(5);

                ItemPool.Add("gass_balloon");
                ItemPoolChance.Add(5);
                //machinki
                ItemPool.Add("car_cadillac2");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_cadillac5");
                ItemPoolChance.Add(1);


                // level_2's pool ends with only two cadillac entries, car_cadillac2 and
                // car_cadillac5, against four in level_1.
                break;

            // level_3 changes the mix: most entries weigh 1, while car_part_motorengine has 6,
            // car_part_motorengine2 5, car_part_can 12, and freezeCan and gass_balloon 5 each. Its
            // 31 weights total 61, so car_part_can alone is 12/61, about 20 percent of the sum.
            case "level_3":
                sCraneName = "Crane"; //имя крана - для получения его формы
                fCraneSpeed = 180f; //скорость перемещения

                fCraneMinPos = -220f;
                fCraneMaxPos = 320f; //границы движения

                fItemMoveMin = -140f;
                fItemMoveMax = 140f; //границы поворота предмета в кране

                fVentilRestore = 0f; //скорость изменения температуры
                fTime = 125f; //время на уровень
                // iCar jumps from 4 to 6 here, the largest step between neighbouring levels.
                iCar = 6; //количество машинок за уровень. включая барыг

                iScore = 15000; //на сколько баллов набрать минимум
                fChanceBlackCloud = 0f;
                fChanceWhileCloud = 0f; //разбросанные облака за всех (вычисляются по-разному);
                                //задизейблено (или в визуальную составляющую не переведено)
                ItemPool.Add("car_part_motorengine");
                ItemPoolChance.Add(6);
                ItemSpecial.Add("car_policia");
                ItemSpecialTime.Add(0);

                ItemPool.Add("car_part_motorengine2");
                ItemPoolChance.Add(5);
                ItemSpecial.Add("hammer");
                ItemSpecialTime.Add(12);

                ItemPool.Add("car_part_axis");
                ItemPoolChance.Add(1);
                // level_3 has 17 special entries, from 0 up to 252: after the first gap of 12 they
                // advance by 16 each time (0, 12, 28, 44 and onward).
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(28);

                ItemPool.Add("car_part_domkrat");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(44);

                ItemPool.Add("car_part_transmission");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_taxi");
                ItemSpecialTime.Add(60);

                ItemPool.Add("bellroad");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("hammer");
                ItemSpecialTime.Add(76);

                ItemPool.Add("traficLight");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(92);

                ItemPool.Add("wheelBelaz2");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_taxi");
                ItemSpecialTime.Add(108);

                ItemPool.Add("wheelBelaz");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(124);

                ItemPool.Add("Bellroad02");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_policia");
                ItemSpecialTime.Add(140);

                // The pool name "Crane" is the same string that this case assigns to sCraneName,
                // but the two live in separate fields, and changing one does not change the other.
                ItemPool.Add("Crane");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_taxi");
                ItemSpecialTime.Add(156);

                ItemPool.Add("DozerBucket");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_taxi");
                ItemSpecialTime.Add(172);

                ItemPool.Add("FireExtinguisher");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_cadillac");
                ItemSpecialTime.Add(188);

                ItemPool.Add("Moto");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(204);

                ItemPool.Add("SportSeat");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(220);

                ItemPool.Add("Trunk");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_cadillac2");
                ItemSpecialTime.Add(236);

                ItemPool.Add("car_part_capot");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(252);

                ItemPool.Add("car_part_door");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_part_passengerseat");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_part_radiator");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_part_oilfilters");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_part_backbumper");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_part_frontbumper");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_part_headlamp");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_part_airfilter");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_part_muffler");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_part_can");
                // This 12 is level_3's heaviest weight, double car_part_motorengine's 6.
                ItemPoolChance.Add(12);

                ItemPool.Add("freezeCan");
                ItemPoolChance.Add(5);

                ItemPool.Add("gass_balloon");
                ItemPoolChance.Add(5);

                //random pats
                ItemPool.Add("car_taxi_grey");
                ItemPoolChance.Add(2);

                // spec_item enters the pool for the first time in level_3 with weight 2. Every
                // later level also includes it, at 4 or more.
                ItemPool.Add("spec_item");
                ItemPoolChance.Add(2);


                break;

            // level_4 introduces the pool items firedWheel, firedWheel2 and car_part_accomuliator,
            // and the special names car_policia_easy and hammer_boss. It is also the first level
            // where fVentilRestore and the cloud chances are above 0.
            case "level_4":
                sCraneName = "Crane"; //имя крана - для получения его формы
                fCraneSpeed = 190f; //скорость перемещения

                fCraneMinPos = -220f;
                fCraneMaxPos = 320f; //границы движения

                fItemMoveMin = -140f;
                fItemMoveMax = 140f; //границы поворота предмета в кране

                fVentilRestore = 15f; //скорость изменения температуры
                fTime = 120f; //время на уровень
                iCar = 7; //количество машинок за уровень. включая барыг

                iScore = 17000; //на сколько баллов набрать минимум
                // Both clouds are 0.5 here. The two fields are set separately, so a level can give
                // them different values, as level_5 does.
                fChanceBlackCloud = 0.5f;
                fChanceWhileCloud = 0.5f; //разбросанные облака за всех (вычисляются по-разному);
                                //задизейблено (или в визуальную составляющую не переведено)
                ItemPool.Add("car_part_motorengine");
                ItemPoolChance.Add(6);
                // car_policia_easy appears here as a special and, further down this case, as a
                // pool entry with weight 1, so one name can sit in both lists within the same
                // level.
                ItemSpecial.Add("car_policia_easy");
                ItemSpecialTime.Add(0);

                ItemPool.Add("car_part_motorengine2");
                ItemPoolChance.Add(4);
                ItemSpecial.Add("hammer_boss");
                ItemSpecialTime.Add(15);

                ItemPool.Add("car_part_axis");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(40);

                ItemPool.Add("car_part_domkrat");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("hammer");
                ItemSpecialTime.Add(65);

                ItemPool.Add("car_part_transmission");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(90);

                ItemPool.Add("firedWheel");
                ItemPoolChance.Add(2);
                ItemSpecial.Add("car_policia_easy");
                ItemSpecialTime.Add(105);

                ItemPool.Add("firedWheel2");
                ItemPoolChance.Add(2);
                ItemSpecial.Add("car_cadillac");
                ItemSpecialTime.Add(135);

                ItemPool.Add("bellroad");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(165);

                ItemPool.Add("traficLight");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(190);

                ItemPool.Add("wheelBelaz2");
                ItemPoolChance.Add(3);
                // level_4's special times run from 0 to 290 across 13 entries, in uneven gaps of
                // 15, 25 or 30.
                ItemSpecial.Add("car_cadillac2");
                ItemSpecialTime.Add(215);

                ItemPool.Add("wheelBelaz");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(240);

                ItemPool.Add("Bellroad02");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_taxi");
                ItemSpecialTime.Add(265);

                ItemPool.Add("Crane");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_policia");
                ItemSpecialTime.Add(290);

                ItemPool.Add("DozerBucket");
                ItemPoolChance.Add(1);

                ItemPool.Add("FireExtinguisher");
                ItemPoolChance.Add(1);

                ItemPool.Add("Moto");
                ItemPoolChance.Add(1);

                ItemPool.Add("SportSeat");
                ItemPoolChance.Add(1);

                ItemPool.Add("Trunk");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_part_capot");
                ItemPoolChance.Add(2);

                ItemPool.Add("car_part_door");
                ItemPoolChance.Add(2);

                ItemPool.Add("car_part_passengerseat");
                ItemPoolChance.Add(2);

                ItemPool.Add("car_part_radiator");
                ItemPoolChance.Add(2);

                ItemPool.Add("car_part_oilfilters");
                ItemPoolChance.Add(2);

                ItemPool.Add("car_part_backbumper");
                ItemPoolChance.Add(2);

                ItemPool.Add("car_part_frontbumper");
                ItemPoolChance.Add(2);

                ItemPool.Add("car_part_headlamp");
                ItemPoolChance.Add(2);

                ItemPool.Add("car_part_airfilter");
                ItemPoolChance.Add(2);

                ItemPool.Add("car_part_muffler");
                ItemPoolChance.Add(5);

                ItemPool.Add("car_part_accomuliator");
                ItemPoolChance.Add(4);

                ItemPool.Add("car_part_can");
                ItemPoolChance.Add(6);

                ItemPool.Add("freezeCan");
                ItemPoolChance.Add(2);

                ItemPool.Add("gass_balloon");
                ItemPoolChance.Add(3);
                //pati

                ItemPool.Add("car_taxi_grey");
                ItemPoolChance.Add(1);

                // level_4's pati group lists car_taxi_grey, car_policia_easy and car_cadillac
                // through car_cadillac7: nine entries, each weighted 1.
                ItemPool.Add("car_policia_easy");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_cadillac");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_cadillac2");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_cadillac3");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_cadillac4");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_cadillac5");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_cadillac6");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_cadillac7");
                ItemPoolChance.Add(1);


                // spec_item weighs 4 here, level with car_part_motorengine2 and
                // car_part_accomuliator. Only car_part_motorengine and car_part_can at 6 and
                // car_part_muffler at 5 weigh more.
                ItemPool.Add("spec_item");
                ItemPoolChance.Add(4);
                break;

            // level_5 adds firedWheel3 to the pool and car_trunk to the specials. Its 17 special
            // times are 0, 25, 40, and then every 20 up to 320.
            case "level_5":
                sCraneName = "Crane"; //имя крана - для получения его формы
                fCraneSpeed = 200f; //скорость перемещения

                fCraneMinPos = -220f;
                fCraneMaxPos = 320f; //границы движения

                fItemMoveMin = -140f;
                fItemMoveMax = 140f; //границы поворота предмета в кране

                fVentilRestore = 15f; //скорость изменения температуры
                fTime = 135f; //время на уровень
                iCar = 8; //количество машинок за уровень. включая барыг

                iScore = 18000; //на сколько баллов набрать минимум
                fChanceBlackCloud = 0.65f;
                fChanceWhileCloud = 0.66f; //разбросанные облака за всех (вычисляются по-разному);
                                //задизейблено (или в визуальную составляющую не переведено)

                ItemPool.Add("car_part_motorengine");
                ItemPoolChance.Add(8);
                // car_trunk first appears as a special in level_5 and is never added to any
                // ItemPool. level_7, level_9 and level_10 open their specials with car_trunk_boss
                // instead.
                ItemSpecial.Add("car_trunk");
                ItemSpecialTime.Add(0);

                ItemPool.Add("car_part_motorengine2");
                ItemPoolChance.Add(7);
                ItemSpecial.Add("car_cadillac4");
                ItemSpecialTime.Add(25);

                ItemPool.Add("car_part_axis");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(40);

                ItemPool.Add("car_part_domkrat");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_policia_easy");
                ItemSpecialTime.Add(60);

                ItemPool.Add("car_part_transmission");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(80);

                ItemPool.Add("firedWheel");
                ItemPoolChance.Add(3);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(100);

                ItemPool.Add("firedWheel2");
                ItemPoolChance.Add(3);
                ItemSpecial.Add("car_taxi");
                ItemSpecialTime.Add(120);

                ItemPool.Add("firedWheel3");
                ItemPoolChance.Add(4);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(140);

                ItemPool.Add("bellroad");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(160);

                ItemPool.Add("traficLight");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_cadillac2");
                ItemSpecialTime.Add(180);

                ItemPool.Add("wheelBelaz2");
                ItemPoolChance.Add(3);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(200);

                ItemPool.Add("wheelBelaz");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_cadillac6");
                ItemSpecialTime.Add(220);

                ItemPool.Add("Bellroad02");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(240);

                ItemPool.Add("Crane");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_taxi");
                ItemSpecialTime.Add(260);

                ItemPool.Add("DozerBucket");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(280);

                ItemPool.Add("FireExtinguisher");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_taxi");
                ItemSpecialTime.Add(300);

                ItemPool.Add("Moto");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_policia");
                ItemSpecialTime.Add(320);

                ItemPool.Add("SportSeat");
                ItemPoolChance.Add(1);

                ItemPool.Add("Trunk");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_part_capot");
                ItemPoolChance.Add(2);

                ItemPool.Add("car_part_door");
                ItemPoolChance.Add(2);

                ItemPool.Add("car_part_passengerseat");
                ItemPoolChance.Add(2);

                ItemPool.Add("car_part_radiator");
                ItemPoolChance.Add(2);

                ItemPool.Add("car_part_oilfilters");
                ItemPoolChance.Add(2);

                ItemPool.Add("car_part_backbumper");
                ItemPoolChance.Add(2);

                ItemPool.Add("car_part_frontbumper");
                ItemPoolChance.Add(2);

                ItemPool.Add("car_part_headlamp");
                ItemPoolChance.Add(2);

                ItemPool.Add("car_part_airfilter");
                ItemPoolChance.Add(2);

                ItemPool.Add("car_part_muffler");
                ItemPoolChance.Add(5);

                ItemPool.Add("car_part_accomuliator");
                // car_part_accomuliator rises from 4 in level_4 to 8 here, joining
                // car_part_motorengine as the equal-heaviest after car_part_can's 9.
                ItemPoolChance.Add(8);

                ItemPool.Add("car_part_can");
                ItemPoolChance.Add(9);

                ItemPool.Add("freezeCan");
                ItemPoolChance.Add(5);

                ItemPool.Add("gass_balloon");
                ItemPoolChance.Add(5);
                //pati

                ItemPool.Add("car_taxi_grey");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_policia_easy");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_cadillac");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_cadillac2");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_cadillac3");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_cadillac4");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_cadillac5");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_cadillac6");
                ItemPoolChance.Add(1);


                // level_5's pati group stops at car_cadillac6, so car_cadillac7, present in
                // level_4's group, is absent from this pool.
                ItemPool.Add("spec_item");
                ItemPoolChance.Add(6);
                break;

            // level_6 drops car_policia_easy from the pati group and gives car_taxi_grey weight 2
            // there. Its 17 special times run from 0 to 155, mostly 10 apart with one gap of 5
            // between 20 and 25.
            case "level_6":
                sCraneName = "Crane"; //имя крана - для получения его формы
                fCraneSpeed = 210f; //скорость перемещения

                fCraneMinPos = -220f;
                fCraneMaxPos = 320f; //границы движения

                fItemMoveMin = -140f;
                fItemMoveMax = 140f; //границы поворота предмета в кране

                fVentilRestore = 15f; //скорость изменения температуры
                fTime = 120f; //время на уровень
                iCar = 8; //количество машинок за уровень. включая барыг

                iScore = 19000; //на сколько баллов набрать минимум
                fChanceBlackCloud = 0.72f;
                fChanceWhileCloud = 0.72f; //разбросанные облака за всех (вычисляются по-разному);
                                //задизейблено (или в визуальную составляющую не переведено)

                ItemPool.Add("car_part_motorengine");
                // car_part_motorengine weighs only 1 here, down from 8 in level_5, while
                // car_part_accomuliator's 9 is the largest weight in level_6.
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_taxi");
                ItemSpecialTime.Add(0);

                ItemPool.Add("car_part_motorengine2");
                ItemPoolChance.Add(3);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(10);

                // car_trunk appears twice among level_6's specials, at 20 and at 95. Duplicate
                // special names are kept as separate entries, just like duplicate pool names.
                ItemPool.Add("car_part_axis");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_trunk");
                ItemSpecialTime.Add(20);

                ItemPool.Add("car_part_domkrat");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_policia");
                ItemSpecialTime.Add(25);

                ItemPool.Add("car_part_transmission");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(35);

                ItemPool.Add("firedWheel");
                ItemPoolChance.Add(5);
                ItemSpecial.Add("hammer");
                ItemSpecialTime.Add(45);

                ItemPool.Add("firedWheel2");
                ItemPoolChance.Add(3);
                ItemSpecial.Add("car_taxi");
                ItemSpecialTime.Add(55);

                ItemPool.Add("firedWheel3");
                ItemPoolChance.Add(3);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(65);

                ItemPool.Add("bellroad");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(75);

                ItemPool.Add("traficLight");
                ItemPoolChance.Add(3);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(85);

                ItemPool.Add("wheelBelaz2");
                ItemPoolChance.Add(5);
                ItemSpecial.Add("car_trunk");
                ItemSpecialTime.Add(95);

                ItemPool.Add("wheelBelaz");
                ItemPoolChance.Add(4);
                ItemSpecial.Add("car_policia");
                ItemSpecialTime.Add(105);

                ItemPool.Add("Bellroad02");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(115);

                ItemPool.Add("Crane");
                ItemPoolChance.Add(5);
                ItemSpecial.Add("car_taxi");
                ItemSpecialTime.Add(125);

                ItemPool.Add("DozerBucket");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(135);

                ItemPool.Add("FireExtinguisher");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_taxi");
                ItemSpecialTime.Add(145);

                ItemPool.Add("Moto");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_policia");
                ItemSpecialTime.Add(155);

                ItemPool.Add("SportSeat");
                ItemPoolChance.Add(1);

                ItemPool.Add("Trunk");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_part_capot");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_part_door");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_part_passengerseat");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_part_radiator");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_part_oilfilters");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_part_backbumper");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_part_frontbumper");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_part_headlamp");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_part_airfilter");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_part_muffler");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_part_accomuliator");
                ItemPoolChance.Add(9);

                ItemPool.Add("car_part_can");
                ItemPoolChance.Add(3);

                ItemPool.Add("freezeCan");
                ItemPoolChance.Add(3);

                ItemPool.Add("gass_balloon");
                ItemPoolChance.Add(3);
                //pati

                ItemPool.Add("car_taxi_grey");
                ItemPoolChance.Add(2);

                ItemPool.Add("car_cadillac");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_cadillac2");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_cadillac3");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_cadillac4");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_cadillac5");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_cadillac6");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_cadillac7");
                ItemPoolChance.Add(1);


                // spec_item weighs 7 in level_6, second only to car_part_accomuliator's 9.
                ItemPool.Add("spec_item");
                ItemPoolChance.Add(7);
                break;

            // level_7 reuses level_6's special times exactly, 0 through 155, but with different
            // names, and fVentilRestore falls to 10.
            case "level_7":
                sCraneName = "Crane"; //имя крана - для получения его формы
                fCraneSpeed = 220f; //скорость перемещения

                fCraneMinPos = -220f;
                fCraneMaxPos = 320f; //границы движения

                fItemMoveMin = -140f;
                fItemMoveMax = 140f; //границы поворота предмета в кране

                fVentilRestore = 10f; //скорость изменения температуры
                fTime = 120f; //время на уровень
                iCar = 8; //количество машинок за уровень. включая барыг

                iScore = 20000; //на сколько баллов набрать минимум
                fChanceBlackCloud = 0.75f;
                fChanceWhileCloud = 0.75f; //разбросанные облака за всех (вычисляются по-разному);
                                //задизейблено (или в визуальную составляющую не переведено)

                ItemPool.Add("car_part_motorengine");
                ItemPoolChance.Add(8);
                // car_trunk_boss, like car_trunk, appears only as a special and is never added to
                // ItemPool.
                ItemSpecial.Add("car_trunk_boss");
                ItemSpecialTime.Add(0);

                ItemPool.Add("car_part_motorengine2");
                ItemPoolChance.Add(7);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(10);

                ItemPool.Add("car_part_axis");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("hammer");
                ItemSpecialTime.Add(20);

                ItemPool.Add("car_part_domkrat");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_policia");
                ItemSpecialTime.Add(25);

                ItemPool.Add("car_part_transmission");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(35);

                ItemPool.Add("firedWheel");
                ItemPoolChance.Add(2);
                ItemSpecial.Add("hammer");
                ItemSpecialTime.Add(45);

                ItemPool.Add("firedWheel2");
                ItemPoolChance.Add(2);
                ItemSpecial.Add("car_taxi");
                ItemSpecialTime.Add(55);

                ItemPool.Add("firedWheel3");
                ItemPoolChance.Add(2);
                ItemSpecial.Add("car_policia");
                ItemSpecialTime.Add(65);

                ItemPool.Add("bellroad");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(75);

                ItemPool.Add("traficLight");
                ItemPoolChance.Add(5);
                // hammer_boss sits at time 85 in level_7 while plain hammer appears at 20 and 45,
                // so one level can schedule both.
                ItemSpecial.Add("hammer_boss");
                ItemSpecialTime.Add(85);

                ItemPool.Add("wheelBelaz2");
                ItemPoolChance.Add(3);
                ItemSpecial.Add("car_taxi");
                ItemSpecialTime.Add(95);

                ItemPool.Add("wheelBelaz");
                ItemPoolChance.Add(3);
                ItemSpecial.Add("car_policia");
                ItemSpecialTime.Add(105);

                ItemPool.Add("Bellroad02");
                ItemPoolChance.Add(3);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(115);

                ItemPool.Add("Crane");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_taxi");
                ItemSpecialTime.Add(125);

                ItemPool.Add("DozerBucket");
                ItemPoolChance.Add(3);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(135);

                ItemPool.Add("FireExtinguisher");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_taxi");
                ItemSpecialTime.Add(145);

                ItemPool.Add("Moto");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_policia");
                ItemSpecialTime.Add(155);

                ItemPool.Add("SportSeat");
                ItemPoolChance.Add(1);

                ItemPool.Add("Trunk");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_part_capot");
                ItemPoolChance.Add(2);

                ItemPool.Add("car_part_door");
                ItemPoolChance.Add(2);

                ItemPool.Add("car_part_passengerseat");
                ItemPoolChance.Add(2);

                ItemPool.Add("car_part_radiator");
                ItemPoolChance.Add(2);

                ItemPool.Add("car_part_oilfilters");
                ItemPoolChance.Add(2);

                ItemPool.Add("car_part_backbumper");
                ItemPoolChance.Add(2);

                ItemPool.Add("car_part_frontbumper");
                ItemPoolChance.Add(2);

                ItemPool.Add("car_part_headlamp");
                ItemPoolChance.Add(2);

                ItemPool.Add("car_part_airfilter");
                ItemPoolChance.Add(2);

                ItemPool.Add("car_part_muffler");
                ItemPoolChance.Add(5);

                ItemPool.Add("car_part_accomuliator");
                ItemPoolChance.Add(8);

                ItemPool.Add("car_part_can");
                ItemPoolChance.Add(4);

                ItemPool.Add("freezeCan");
                ItemPoolChance.Add(5);

                ItemPool.Add("gass_balloon");
                ItemPoolChance.Add(5);
                //pati

                ItemPool.Add("car_taxi_grey");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_policia_easy");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_cadillac");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_cadillac2");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_cadillac3");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_cadillac4");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_cadillac5");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_cadillac6");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_cadillac7");
                ItemPoolChance.Add(1);


                // spec_item's 8 ties car_part_motorengine and car_part_accomuliator for the
                // heaviest weight in level_7.
                ItemPool.Add("spec_item");
                ItemPoolChance.Add(8);
                break;

            // level_8 has the most specials so far: 22 entries from 0 to 205. It keeps adding
            // specials through car_part_passengerseat, so its pool runs past the special list by
            // fewer entries than in earlier levels.
            case "level_8":
                sCraneName = "Crane"; //имя крана - для получения его формы
                fCraneSpeed = 230f; //скорость перемещения

                fCraneMinPos = -220f;
                fCraneMaxPos = 320f; //границы движения

                fItemMoveMin = -140f;
                fItemMoveMax = 140f; //границы поворота предмета в кране

                fVentilRestore = 10f; //скорость изменения температуры
                fTime = 120f; //время на уровень
                iCar = 9; //количество машинок за уровень. включая барыг

                iScore = 21000; //на сколько баллов набрать минимум
                fChanceBlackCloud = 0.78f;
                fChanceWhileCloud = 0.78f; //разбросанные облака за всех (вычисляются по-разному);
                                //задизейблено (или в визуальную составляющую не переведено)

                ItemPool.Add("car_part_motorengine");
                ItemPoolChance.Add(7);
                ItemSpecial.Add("car_cadillac2");
                ItemSpecialTime.Add(0);

                ItemPool.Add("car_part_motorengine2");
                ItemPoolChance.Add(6);
                // This second special comes only 5 after the first; level_8, level_9 and level_10
                // all start with 0 and then 5.
                ItemSpecial.Add("car_cadillac7");
                ItemSpecialTime.Add(5);

                ItemPool.Add("car_part_axis");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("hammer_boss");
                ItemSpecialTime.Add(15);

                ItemPool.Add("car_part_domkrat");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_policia_easy");
                ItemSpecialTime.Add(25);

                ItemPool.Add("car_part_transmission");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_trunk");
                ItemSpecialTime.Add(35);

                ItemPool.Add("firedWheel");
                ItemPoolChance.Add(2);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(45);

                ItemPool.Add("firedWheel2");
                ItemPoolChance.Add(2);
                ItemSpecial.Add("car_taxi");
                ItemSpecialTime.Add(55);

                ItemPool.Add("firedWheel3");
                ItemPoolChance.Add(3);
                ItemSpecial.Add("hammer_boss");
                ItemSpecialTime.Add(65);

                ItemPool.Add("bellroad");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(75);

                ItemPool.Add("traficLight");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_cadillac2");
                ItemSpecialTime.Add(85);

                ItemPool.Add("wheelBelaz2");
                ItemPoolChance.Add(4);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(95);

                ItemPool.Add("wheelBelaz");
                ItemPoolChance.Add(2);
                ItemSpecial.Add("car_cadillac5");
                ItemSpecialTime.Add(105);

                ItemPool.Add("Bellroad02");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(115);

                ItemPool.Add("Crane");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_taxi");
                ItemSpecialTime.Add(125);

                ItemPool.Add("DozerBucket");
                ItemPoolChance.Add(4);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(135);

                ItemPool.Add("FireExtinguisher");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_taxi");
                ItemSpecialTime.Add(145);

                ItemPool.Add("Moto");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_policia");
                ItemSpecialTime.Add(155);

                ItemPool.Add("SportSeat");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(165);

                ItemPool.Add("Trunk");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_taxi");
                ItemSpecialTime.Add(175);

                ItemPool.Add("car_part_capot");
                ItemPoolChance.Add(2);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(185);

                ItemPool.Add("car_part_door");
                ItemPoolChance.Add(2);
                ItemSpecial.Add("car_taxi");
                ItemSpecialTime.Add(195);

                ItemPool.Add("car_part_passengerseat");
                ItemPoolChance.Add(2);
                ItemSpecial.Add("car_policia");
                ItemSpecialTime.Add(205);

                ItemPool.Add("car_part_radiator");
                ItemPoolChance.Add(2);

                ItemPool.Add("car_part_oilfilters");
                ItemPoolChance.Add(2);

                ItemPool.Add("car_part_backbumper");
                ItemPoolChance.Add(2);

                ItemPool.Add("car_part_frontbumper");
                ItemPoolChance.Add(2);

                ItemPool.Add("car_part_headlamp");
                ItemPoolChance.Add(2);

                ItemPool.Add("car_part_airfilter");
                ItemPoolChance.Add(2);

                ItemPool.Add("car_part_muffler");
                ItemPoolChance.Add(5);

                ItemPool.Add("car_part_accomuliator");
                ItemPoolChance.Add(8);

                ItemPool.Add("car_part_can");
                ItemPoolChance.Add(9);

                ItemPool.Add("freezeCan");
                ItemPoolChance.Add(5);

                ItemPool.Add("gass_balloon");
                ItemPoolChance.Add(5);
                //pati

                ItemPool.Add("car_taxi_grey");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_cadillac");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_cadillac2");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_cadillac3");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_cadillac4");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_cadillac5");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_cadillac6");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_cadillac7");
                ItemPoolChance.Add(1);

                // level_8 is the only case that puts plain hammer into ItemPool, with weight 3; in
                // every other case hammer is only a special name.
                ItemPool.Add("hammer");
                ItemPoolChance.Add(3);

                ItemPool.Add("spec_item");
                // spec_item's 9 ties car_part_can for level_8's heaviest weight.
                ItemPoolChance.Add(9);
                break;

            // level_9 reuses level_8's special times, 22 entries from 0 to 205. Its scalars differ
            // from level_8's only in speed 240, fVentilRestore 5, iScore 22000 and cloud chances
            // of 0.8.
            case "level_9":
                sCraneName = "Crane"; //имя крана - для получения его формы
                fCraneSpeed = 240f; //скорость перемещения

                fCraneMinPos = -220f;
                fCraneMaxPos = 320f; //границы движения

                fItemMoveMin = -140f;
                fItemMoveMax = 140f; //границы поворота предмета в кране

                fVentilRestore = 5f; //скорость изменения температуры
                fTime = 120f; //время на уровень
                iCar = 9; //количество машинок за уровень. включая барыг

                iScore = 22000; //на сколько баллов набрать минимум
                fChanceBlackCloud = 0.8f;
                fChanceWhileCloud = 0.8f; //разбросанные облака за всех (вычисляются по-разному);
                                //задизейблено (или в визуальную составляющую не переведено)

                ItemPool.Add("car_part_motorengine");
                ItemPoolChance.Add(6);
                ItemSpecial.Add("car_trunk_boss");
                ItemSpecialTime.Add(0);

                ItemPool.Add("car_part_motorengine2");
                ItemPoolChance.Add(5);
                ItemSpecial.Add("car_cadillac3");
                ItemSpecialTime.Add(5);

                ItemPool.Add("car_part_axis");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("hammer_boss");
                ItemSpecialTime.Add(15);

                ItemPool.Add("car_part_domkrat");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_policia_easy");
                ItemSpecialTime.Add(25);

                ItemPool.Add("car_part_transmission");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(35);

                ItemPool.Add("firedWheel");
                ItemPoolChance.Add(2);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(45);

                ItemPool.Add("firedWheel2");
                ItemPoolChance.Add(2);
                ItemSpecial.Add("car_taxi");
                ItemSpecialTime.Add(55);

                ItemPool.Add("firedWheel3");
                ItemPoolChance.Add(2);
                ItemSpecial.Add("hammer_boss");
                ItemSpecialTime.Add(65);

                ItemPool.Add("bellroad");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(75);

                ItemPool.Add("traficLight");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_cadillac2");
                ItemSpecialTime.Add(85);

                ItemPool.Add("wheelBelaz2");
                ItemPoolChance.Add(3);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(95);

                ItemPool.Add("wheelBelaz");
                ItemPoolChance.Add(4);
                ItemSpecial.Add("car_cadillac4");
                ItemSpecialTime.Add(105);

                ItemPool.Add("Bellroad02");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(115);

                ItemPool.Add("Crane");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_taxi");
                ItemSpecialTime.Add(125);

                ItemPool.Add("DozerBucket");
                ItemPoolChance.Add(5);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(135);

                ItemPool.Add("FireExtinguisher");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_taxi");
                ItemSpecialTime.Add(145);

                ItemPool.Add("Moto");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_policia");
                ItemSpecialTime.Add(155);

                ItemPool.Add("SportSeat");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(165);

                ItemPool.Add("Trunk");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_taxi");
                ItemSpecialTime.Add(175);

                ItemPool.Add("car_part_capot");
                ItemPoolChance.Add(2);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(185);

                ItemPool.Add("car_part_door");
                ItemPoolChance.Add(2);
                ItemSpecial.Add("car_taxi");
                ItemSpecialTime.Add(195);

                ItemPool.Add("car_part_passengerseat");
                ItemPoolChance.Add(2);
                ItemSpecial.Add("car_policia");
                ItemSpecialTime.Add(205);

                ItemPool.Add("car_part_radiator");
                ItemPoolChance.Add(2);

                ItemPool.Add("car_part_oilfilters");
                ItemPoolChance.Add(2);

                ItemPool.Add("car_part_backbumper");
                ItemPoolChance.Add(2);

                ItemPool.Add("car_part_frontbumper");
                ItemPoolChance.Add(2);

                ItemPool.Add("car_part_headlamp");
                ItemPoolChance.Add(2);

                ItemPool.Add("car_part_airfilter");
                ItemPoolChance.Add(2);

                ItemPool.Add("car_part_muffler");
                ItemPoolChance.Add(5);

                ItemPool.Add("car_part_accomuliator");
                ItemPoolChance.Add(8);

                ItemPool.Add("car_part_can");
                ItemPoolChance.Add(9);

                ItemPool.Add("freezeCan");
                ItemPoolChance.Add(5);

                ItemPool.Add("gass_balloon");
                ItemPoolChance.Add(5);
                //pati

                ItemPool.Add("car_taxi_grey");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_policia_easy");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_cadillac");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_cadillac2");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_cadillac3");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_cadillac4");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_cadillac5");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_cadillac6");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_cadillac7");
                ItemPoolChance.Add(1);


                ItemPool.Add("spec_item");
                // spec_item reaches its largest weight of any level here, 10.
                ItemPoolChance.Add(10);
                break;

            // level_10 is the last named case: the fastest crane at 250, iCar 10, iScore 23000 and
            // cloud chances of 0.82, while fVentilRestore returns to 0 as in the first three
            // levels. Its 42 pool weights total 108.
            case "level_10":
                sCraneName = "Crane"; //имя крана - для получения его формы
                fCraneSpeed = 250f; //скорость перемещения

                fCraneMinPos = -220f;
                fCraneMaxPos = 320f; //границы движения

                fItemMoveMin = -140f;
                fItemMoveMax = 140f; //границы поворота предмета в кране

                fVentilRestore = 0f; //скорость изменения температуры
                fTime = 120f; //время на уровень
                iCar = 10; //количество машинок за уровень. включая барыг

                iScore = 23000; //на сколько баллов набрать минимум
                fChanceBlackCloud = 0.82f;
                fChanceWhileCloud = 0.82f; //разбросанные облака за всех (вычисляются по-разному);
                                //задизейблено (или в визуальную составляющую не переведено)

                ItemPool.Add("car_part_motorengine");
                ItemPoolChance.Add(8);
                ItemSpecial.Add("car_trunk_boss");
                ItemSpecialTime.Add(0);

                ItemPool.Add("car_part_motorengine2");
                ItemPoolChance.Add(3);
                ItemSpecial.Add("car_cadillac6");
                ItemSpecialTime.Add(5);

                ItemPool.Add("car_part_axis");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_taxi");
                ItemSpecialTime.Add(20);

                ItemPool.Add("car_part_domkrat");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_trunk");
                ItemSpecialTime.Add(35);

                ItemPool.Add("car_part_transmission");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_cadillac2");
                ItemSpecialTime.Add(45);

                ItemPool.Add("firedWheel");
                ItemPoolChance.Add(5);
                ItemSpecial.Add("car_taxi");
                ItemSpecialTime.Add(55);

                ItemPool.Add("firedWheel2");
                ItemPoolChance.Add(3);
                ItemSpecial.Add("hammer_boss");
                ItemSpecialTime.Add(75);

                ItemPool.Add("firedWheel3");
                ItemPoolChance.Add(3);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(95);

                ItemPool.Add("bellroad");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_policia");
                ItemSpecialTime.Add(105);

                ItemPool.Add("traficLight");
                ItemPoolChance.Add(3);
                ItemSpecial.Add("hammer");
                ItemSpecialTime.Add(115);

                ItemPool.Add("wheelBelaz2");
                ItemPoolChance.Add(5);
                ItemSpecial.Add("car_cadillac4");
                ItemSpecialTime.Add(125);

                ItemPool.Add("wheelBelaz");
                ItemPoolChance.Add(4);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(135);

                ItemPool.Add("Bellroad02");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_cadillac5");
                ItemSpecialTime.Add(145);

                ItemPool.Add("Crane");
                ItemPoolChance.Add(5);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(155);

                ItemPool.Add("DozerBucket");
                ItemPoolChance.Add(6);
                ItemSpecial.Add("car_taxi");
                ItemSpecialTime.Add(165);

                ItemPool.Add("FireExtinguisher");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_policia");
                ItemSpecialTime.Add(175);

                ItemPool.Add("Moto");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(185);

                ItemPool.Add("SportSeat");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_taxi");
                ItemSpecialTime.Add(195);

                ItemPool.Add("Trunk");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_taxi_grey");
                ItemSpecialTime.Add(205);

                ItemPool.Add("car_part_capot");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_taxi");
                ItemSpecialTime.Add(215);

                ItemPool.Add("car_part_door");
                ItemPoolChance.Add(1);
                ItemSpecial.Add("car_policia");
                ItemSpecialTime.Add(225);

                ItemPool.Add("car_part_passengerseat");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_part_radiator");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_part_oilfilters");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_part_backbumper");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_part_frontbumper");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_part_headlamp");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_part_airfilter");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_part_muffler");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_part_accomuliator");
                ItemPoolChance.Add(8);

                ItemPool.Add("car_part_can");
                // car_part_can's 12 is 12/108, about 11 percent of level_10's total. It had the
                // same weight in level_3, where it was about 20 percent, because the other weights
                // here are larger.
                ItemPoolChance.Add(12);

                ItemPool.Add("freezeCan");
                ItemPoolChance.Add(3);

                ItemPool.Add("gass_balloon");
                ItemPoolChance.Add(3);

                //pati

                ItemPool.Add("car_taxi_grey");
                ItemPoolChance.Add(2);

                ItemPool.Add("car_cadillac");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_cadillac2");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_cadillac3");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_cadillac4");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_cadillac5");
                ItemPoolChance.Add(1);

                // In this pati group car_policia_easy takes the place that car_cadillac6 holds in
                // level_9's group, so the group has no car_cadillac6.
                ItemPool.Add("car_policia_easy");
                ItemPoolChance.Add(1);

                ItemPool.Add("car_cadillac7");
                ItemPoolChance.Add(1);


                ItemPool.Add("spec_item");
                // spec_item drops back to 9 here after 10 in level_9, below only car_part_can's
                // 12.
                ItemPoolChance.Add(9);
                break;
            // Reached for any name other than the ten above, including null. No field except the
            // four bounds below is written, so every other field keeps what it held before: on a
            // fresh instance that means sCraneName null, fTime, iCar and iScore 0, and empty
            // lists.
            default:
                // This only logs through Unity's Debug.LogError and throws nothing, so the caller
                // returns normally and has to spot the failure itself, for example by an empty
                // ItemPool on a fresh instance.
                Debug.LogError("level config " + _name + " dont found");
                break;
        }
            // базовые для всех уровней
        fCraneMinPos = -220f;
        // This runs after every case, including default, so it overwrites the per-level bounds
        // with the same -220..320 that each case writes. To give one level different travel
        // limits, the value has to be set after this block, or this block has to be moved before
        // the switch.
        fCraneMaxPos = 320f;
        // The item range is written after every case in the same way as the crane range above. For
        // an unknown name these four assignments are the only values Init sets.
        fItemMoveMin = -140f;
        fItemMoveMax = 140f;
    }



    /// <summary>
    /// Holds the string "Crane" after any named level, and stays null after the default branch on a
    /// fresh instance.
    /// </summary>
    public string sCraneName;
    /// <summary>
    /// Set per level from 160 to 250, and left at 0 on a fresh instance when no case matched.
    /// </summary>
    public float fCraneSpeed;
    /// <summary>
    /// Equals -220 whenever Init has returned, whatever the name, because of the shared assignments
    /// after the switch; before Init it is 0.
    /// </summary>
    public float fCraneMinPos;
    /// <summary>
    /// Likewise 320 after any Init. With fCraneMinPos it gives a 540-unit span whose midpoint is
    /// 50, not 0.
    /// </summary>
    public float fCraneMaxPos;

    /// <summary>
    /// Equals -140 after any Init; together with fItemMoveMax at 140 it forms a range centred on 0.
    /// </summary>
    public float fItemMoveMin;
    public float fItemMoveMax;

    /// <summary>
    /// Takes 0, 5, 10 or 15 depending on the level; it is a float, even though every value written
    /// is a whole number.
    /// </summary>
    public float fVentilRestore;
    /// <summary>
    /// Ranges from 100 to 135 across the levels and is stored as a float, while ItemSpecialTime
    /// holds ints.
    /// </summary>
    public float fTime;
    /// <summary>
    /// An int count between 4 and 10 across the named levels.
    /// </summary>
    public int iCar;
    /// <summary>
    /// Between 8000 and 23000 for the named levels, and 0 on a fresh instance when no case matched.
    /// </summary>
    public int iScore;

    /// <summary>
    /// Item names, duplicates allowed. The list is created empty with the instance, so it is never
    /// null, and only Init appends to it.
    /// </summary>
    public List<string> ItemPool = new List<string>();
    /// <summary>
    /// Weights parallel to ItemPool by index. Every append to one list is paired with an append to
    /// the other, so after any sequence of Init calls its Count equals ItemPool.Count.
    /// </summary>
    public List<int> ItemPoolChance = new List<int>();

    /// <summary>
    /// Given as values between 0 and 1, from 0 up to 0.82 across the levels, and never written
    /// anywhere except inside the ten named cases.
    /// </summary>
    public float fChanceBlackCloud;
    public float fChanceWhileCloud;

    /// <summary>
    /// Special names, which may include names absent from ItemPool and names repeated within one
    /// level.
    /// </summary>
    public List<string> ItemSpecial = new List<string>();
    /// <summary>
    /// Time marks parallel to ItemSpecial by index and kept equal in Count with it. Within one Init
    /// call they start at 0 and rise strictly.
    /// </summary>
    public List<int> ItemSpecialTime = new List<int>();
}
