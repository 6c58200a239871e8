/*
 * Builds the tuning record for one game object from a fixed table keyed by name. Init switches on
 * the name it is given, writes that entry's scale, physics, damage, score, effect, sound, prefab
 * and material values into the public fields, and returns true; for an unknown name it logs an
 * error and returns false. Callers create an instance and call Init before reading any field.
 * Nothing here resets fields or clears the sound lists first, so values an entry leaves out, and
 * sounds added earlier, carry over from any previous call on the same instance. Some entries name
 * another key of this same table in debrisItem.
 */
using UnityEngine;
using System.Diagnostics;
using System.Collections.Generic;
/// <summary>
/// A plain class that derives from no Unity type, so it is created with new rather than attached to
/// a GameObject. All of its state is public instance fields that Init writes and other code reads.
/// </summary>
public class CItemConfig {
///////////////////////////////////////////////////////////////////////////////////////////////
	public string type;
	/// <summary>
	/// Entries set values between 0.5 and 3. Most use 1; wheelBelaz2 and wheelBelazDerbis2 use 0.5,
	/// firedWheel3 and car_part_headlamp use 3, and car_part_motorengine2 uses 2.1.
	/// </summary>
	public float scale;
	/// <summary>
	/// True only for the fifteen vehicle entries (the taxi, trunk, cadillac, policia and hammer
	/// families) and for spec_item. Every part, explosive and debris entry sets it false.
	/// </summary>
	public bool boss;
	/// <summary>
	/// The table uses five strings here: "wood", "metall1", "metall2", "stone" and "papper". They
	/// are compared as written, so any new entry should copy the spelling exactly.
	/// </summary>
	public string sPhysicMaterial;
	/// <summary>
	/// Explosive entries score 0, ordinary parts 425 to 720, debris 135 to 294, and vehicles and
	/// spec_item 1020 to 1200. For example, car_part_can scores 0 and its debris entry
	/// car_part_can_derbis scores 294.
	/// </summary>
	public int score;
	/// <summary>
	/// Positive for almost every entry. Every debris entry and car_fragment share 17, while the
	/// largest part values are 18 for car_part_motorengine2 and 15 for DozerBucket.
	/// </summary>
	public float hp;
	/// <summary>
	/// 1 for most parts and all debris. Vehicles and spec_item use 20, and the two trunk trucks use
	/// 50. The extremes among the parts are firedWheel at 0.3 and car_part_motorengine2 and
	/// gass_balloon at 5.
	/// </summary>
	public float mass;
	/// <summary>
	/// Parts and debris mostly use 100000 and vehicles 500000, but several entries set their own
	/// value. car_taxi_grey uses 5000, car_policia_easy 20000, firedWheel 200000, firedWheel3
	/// 150000 and test_fiery_derbis 500000.
	/// </summary>
	public float force;
	/// <summary>
	/// Every entry sets damage no greater than damage_max. For example, car_trunk_boss uses 9 and
	/// 13, each debris entry uses 1 and 2, and car_fragment uses 0 and 0.
	/// </summary>
	public float damage;
	public float damage_max;
	/// <summary>
	/// Ranges from 0 to 5 across the table. Both trunk trucks use 5. The accumulator, gass_balloon,
	/// car_part_oilfilters, car_part_headlamp, car_part_airfilter and car_fragment use 0.
	/// </summary>
	public float damage_self;
	public float fPhysicDropTime;
	/// <summary>
	/// Every entry writes 2. Unlike fPhysicDropTime, nothing after the switch replaces it, so the
	/// per-entry value is what callers read.
	/// </summary>
	public float fPhysicRestartTime;
	/// <summary>
	/// Only five entries write this: the four explosives (100000 each) and car_part_muffler
	/// (200000). Every other entry leaves it as it was, which is 0 on a fresh instance and the
	/// earlier value on a reused one.
	/// </summary>
	public float fBompForce;
	/// <summary>
	/// Written by the same five entries as fBompForce: 30 for the accumulator, 60 for the can, 50
	/// for freezeCan and the muffler, and 100 for gass_balloon. Other entries leave it unchanged.
	/// </summary>
	public float fBompRadius;
	/// <summary>
	/// Written only by the five entries that set fBompForce. The can and freezeCan use 1, the
	/// accumulator 0.7, gass_balloon 0.4, and car_part_muffler 0, even though the muffler still
	/// gets a force and a radius.
	/// </summary>
	public float fBombChance;
	/// <summary>
	/// No entry of Init assigns this. It keeps whatever it held before the call, which is 0 on a
	/// fresh instance.
	/// </summary>
	public int iDeformNum;
	/// <summary>
	/// The car_fragment case does not assign this, so it keeps its previous value, false on a
	/// fresh instance; it also skips bRandomRotate and miss_score.
	/// </summary>
	public bool bRestartPhysicOnDie;
	/// <summary>
	/// Set false for every vehicle, for spec_item, car_part_can, car_part_muffler and
	/// car_part_transmission_derbis. Every other entry that assigns it sets true.
	/// </summary>
	public bool bRandomRotate;
	/// <summary>
	/// Paths under "FX/". Vehicles, spec_item, car_fragment, test_fiery_derbis and
	/// car_part_backbumper_derbis use "FX/Dust", and freezeCan is the only entry with
	/// "FX/freezeExplosion". The rest use a Hit_Light or Hit_Dark path.
	/// </summary>
	public string sFxContact;
	/// <summary>
	/// "FX/Explosion" for vehicles, the three firedWheel entries, test_fiery_derbis, car_fragment
	/// and spec_item. Every other entry uses a Destroy_Light or Destroy_Dark path.
	/// </summary>
	public string sFxDie;
	/// <summary>
	/// Entry by entry, this is true exactly where boss is true (the vehicles and spec_item) and
	/// false everywhere else. An entry that changes one flag therefore breaks that pairing unless
	/// it changes both.
	/// </summary>
	public bool bBombImmune;
	
	public bool bStopFx;			// выключить на контакт дым у деталей
	/// <summary>
	/// Init only appends here and never clears. Calling Init("car_part_can") and then
	/// Init("car_part_axis") on one instance leaves three keys: two from the can and one from the
	/// axis.
	/// </summary>
	public List<string>  SoundContact			= new List<string>();		// саунд при ударе
	/// <summary>
	/// Only the vehicles, car_fragment and spec_item add to this list. Parts, explosives and debris
	/// add nothing, so on a fresh instance their list stays empty. As with SoundContact, repeated
	/// Init calls keep appending.
	/// </summary>
	public List<string>  SoundDestroy			= new List<string>();		// саунд при разрушении
	/// <summary>
	/// Parts use paths under "car_parts/Prefs/" or "car_parts/news/", while vehicles use bare names
	/// such as "prefCarTaxi". The part "Trunk" loads "car_parts/news/prefTrunk", but the vehicle
	/// car_trunk loads the bare "prefTrunk". car_fragment sets string.Empty.
	/// </summary>
	public string  pref			= null;		// префаб
	/// <summary>
	/// Every entry assigns this, either to a path under "Materials/" or to string.Empty. The null
	/// initializer therefore survives only until the first successful Init.
	/// </summary>
	public string  sMatrial = null;
	
	/// <summary>
	/// Holds either string.Empty or another key of this same switch. Every non-empty value has its
	/// own entry, and each of those debris entries sets debrisItem back to string.Empty, so the
	/// link goes at most one level deep. For example, car_part_can gives "car_part_can_derbis",
	/// whose own debrisItem is empty.
	/// </summary>
	public string debrisItem;
	/// <summary>
	/// Every entry that assigns this sets 0.
	/// </summary>
	public int miss_score;
	
	/// <summary>
	/// 0 in every entry except car_part_accomuliator.
	/// </summary>
	public int ventilator_restore;


	///////////////////////////////////////////////////////////////////////////////////////////////
	static private Dictionary<string, int> configIndex = null;

	
	/// <summary>
	/// Compares _name against the case labels with ordinal, case-sensitive string matching, so
	/// "Bellroad02" and "bellroad" are separate entries. On a match it writes that entry's values,
	/// leaves the switch, sets the shared drop time and returns true. A null or unknown name
	/// reaches the default branch, logs, and returns false with no field touched.
	/// </summary>
	public bool Init( string _name)
	{
		// Every matched entry ends in break, so control always continues to the shared tail after
		// the switch. Only the default branch returns from inside.
		switch (_name) {
			
		/// взрывоопасные детали
		case "car_part_accomuliator":
			// The four entries from here through gass_balloon are the explosive group. Three have
			// type "bomb" and freezeCan has "lighter". All four score 0 and set fBompForce,
			// fBompRadius and fBombChance, which the ordinary parts below do not.
			type=  "bomb";
			scale =2;
			boss =  false;
			sPhysicMaterial =  "wood";
			score =0;
			hp =  2;
			mass =  1;
			force = 100000;
			damage = 1;
			damage_max = 2;
			damage_self =0;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			fBompForce =100000;
			fBompRadius = 30;
			fBombChance = 0.7f;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/Hit_Light";
			sFxDie = "FX/Destroy_Light";
			// Four contact sound keys are appended in order, the most of any part entry. Only
			// test_fiery_derbis adds more, with eleven.
			SoundContact.Add("sound_car_part_accomuliator_1");
			SoundContact.Add("sound_car_part_accomuliator_2");
			SoundContact.Add("sound_car_part_accomuliator_3");
			SoundContact.Add("sound_car_part_accomuliator_4");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/Prefs/prefAccomuliator";
			sMatrial = "Materials/matCarParts";
			// This explosive has no debris entry. Among the four explosives, only car_part_can
			// links to one.
			debrisItem = string.Empty;
		
			miss_score = 0;
			// The only non-zero ventilator_restore in the whole table.
			ventilator_restore =11;
			break;

		case "car_part_can":
			type=  "bomb";
			scale =1;
			boss =  false;
			sPhysicMaterial =  "metall1";
			score =0;
			hp =  3;
			mass =  1;
			force = 100000;
			damage = 1;
			damage_max = 2;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			fBompForce =100000;		
			fBompRadius = 60;
			fBombChance = 1;
			bRestartPhysicOnDie = false;
			bRandomRotate = false;
			sFxContact = "FX/Hit_Dark";
			sFxDie = "FX/Destroy_Dark";
			SoundContact.Add("sound_car_part_can_1");
			SoundContact.Add("sound_car_part_can_1");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/Prefs/prefCan";
			sMatrial = "Materials/matCarParts";
			// Links to the "car_part_can_derbis" entry further down, which is an ordinary item
			// with hp 17 and no bomb values of its own.
			debrisItem = "car_part_can_derbis";
		
			miss_score = 0;
			ventilator_restore =0;
			break;
		
			case "freezeCan":
			// Type "lighter" appears on this entry alone. It uses the same prefab as the
			// "FireExtinguisher" entry but its own contact effect, and both its sMatrial and
			// debrisItem are empty.
			type=  "lighter";
			scale =1;
			boss =  false;
			sPhysicMaterial =  "metall1";
			score =0;
			hp =  3;
			mass =  1;
			force = 100000;
			damage = 1;
			damage_max = 2;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			fBompForce =100000;
			fBompRadius = 50;
			fBombChance = 1;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/freezeExplosion";
			sFxDie = "FX/Destroy_Dark";
			SoundContact.Add("sound_freezeCan");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/news/prefFireExtinguisher";
			sMatrial = string.Empty;
			debrisItem = string.Empty;
		
			miss_score = 0;
			ventilator_restore =0;
			break;
		
			case "gass_balloon":
			type=  "bomb";
			// Compared with the other explosives it is larger and sturdier: hp 9, mass 5, damage 3
			// to 4, and the widest blast radius at 100. Its bomb chance of 0.4 is the lowest of
			// the three bomb entries with a non-zero chance.
			scale =1.5f;
			boss =  false;
			sPhysicMaterial =  "metall1";
			score =0;
			hp =  9;
			mass =  5;
			force = 100000;
			damage = 3;
			damage_max = 4;
			damage_self =0;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			fBompForce =100000;		
			fBompRadius = 100;		
			fBombChance = 0.4f;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/Hit_Light";
			sFxDie = "FX/Destroy_Light";
			SoundContact.Add("sound_gass_balloon");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/news/prefGasBaloon";
			sMatrial = string.Empty;
			debrisItem = string.Empty;
		
			miss_score = 0;
			ventilator_restore =0;
			break;

		/// ОБЫЧНЫЕ ДЕТАЛИ ФОРМВУ ДЛЯ ВЫВОЗА
		case "car_part_motorengine":
			// From here through car_part_muffler the entries have type "item". Apart from the
			// muffler, none of them writes fBompForce, fBompRadius or fBombChance, so a reused
			// instance keeps the bomb values of whatever entry it held before.
			type=  "item";
			scale =1;
			boss =  false;
			sPhysicMaterial =  "stone";
			score =460;
			hp = 14;
			mass =  1;
			force = 100000;
			damage = 2;
			damage_max =4;
			damage_self =3;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/Hit_Dark";
			sFxDie = "FX/Destroy_Dark";
			SoundContact.Add("sound_car_part_motorengine");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/Prefs/prefMotorEngine";
			sMatrial = "Materials/matCarParts";
			// Both motor engine entries link to this same debris key, so either one leads to the
			// single car_part_motorengine_derbis entry.
			debrisItem = "car_part_motorengine_derbis";
		
			miss_score = 0;
			ventilator_restore =0;
			break;
			
			case "car_part_motorengine2":
			type=  "item";
			// Shares its prefab, sound and debris key with car_part_motorengine. It differs by
			// scale 2.1, mass 5, hp 18, damage 4 to 7 and score 720, the highest score of any
			// part.
			scale =2.1f;
			boss =  false;
			sPhysicMaterial =  "stone";
			score =720;
			hp = 18;
			mass =  5;
			force = 100000;
			damage = 4;
			damage_max = 7;
			damage_self =3;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/Hit_Dark";
			sFxDie = "FX/Destroy_Dark";
			SoundContact.Add("sound_car_part_motorengine");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/Prefs/prefMotorEngine";
			sMatrial = "Materials/matCarParts";
			debrisItem = "car_part_motorengine_derbis";
		
			miss_score = 0;
			ventilator_restore =0;
			break;
		case "car_part_axis":
			type=  "item";
			scale =1;
			boss =  false;
			sPhysicMaterial =  "metall2";
			score =450;
			hp =  4;
			mass =  1;
			force = 100000;
			damage = 1;
			damage_max = 2;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/Hit_Dark";
			sFxDie = "FX/Destroy_Dark";
			SoundContact.Add("sound_car_part_axis");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/Prefs/prefAxis";
			sMatrial = "Materials/matCarParts";
			debrisItem = "car_part_axis_derbis";
		
			miss_score = 0;
			ventilator_restore =0;
			break;
			
		case "car_part_domkrat":
			type=  "item";
			scale =1;
			boss =  false;
			sPhysicMaterial =  "metall2";
			score =480;
			hp =  10;
			mass =  1;
			force = 100000;
			damage = 2;
			damage_max = 3;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/Hit_Light";
			sFxDie = "FX/Destroy_Light";
			SoundContact.Add("sound_car_part_domkrat");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/Prefs/prefDomkrat";
			sMatrial = "Materials/matCarParts";
			debrisItem = "car_part_domkrat_derbis";
			
			miss_score = 0;
			ventilator_restore =0;
			break;
			
		case "car_part_transmission":
			type=  "item";
			scale =1;
			boss =  false;
			sPhysicMaterial =  "metall2";
			score =475;
			hp =  9;
			mass =  1;
			force = 100000;
			damage = 2;
			damage_max =4;
			damage_self =2;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/Hit_Dark";
			sFxDie = "FX/Destroy_Dark";
			SoundContact.Add("sound_car_part_transmission");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/Prefs/prefTransmission";
			sMatrial = "Materials/matCarParts";
			debrisItem = "car_part_transmission_derbis";
			
			miss_score = 0;
			ventilator_restore =0;
			break;
			
			case "firedWheel":
			// The three firedWheel entries share one prefab and one sound, and none has debris.
			// They grow in scale from 1 to 3. This smallest one is the lightest part, with mass
			// 0.3, yet it uses the highest force among them at 200000.
			type=  "item";
			scale =1;
			boss =  false;
			sPhysicMaterial =  "metall2";
			score =450;
			hp =  3;
			mass = 0.3f;
			force = 200000;
			damage = 2;
			damage_max =3;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/Hit_Dark";
			sFxDie = "FX/Explosion";
			SoundContact.Add("sound_firedWheel");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/news/prefFiredWheel";
			sMatrial = string.Empty;
			debrisItem = string.Empty;
			
			miss_score = 0;
			ventilator_restore =0;
			break;
			
			case "firedWheel2":
			type=  "item";
			// The middle firedWheel entry uses scale 2, hp 6, mass 1 and force 100000.
			scale =2;
			boss =  false;
			sPhysicMaterial =  "metall2";
			score =440;
			hp =  6;
			mass = 1;
			force = 100000;
			damage = 2;
			damage_max =4;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/Hit_Dark";
			sFxDie = "FX/Explosion";
			SoundContact.Add("sound_firedWheel");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/news/prefFiredWheel";
			sMatrial = string.Empty;
			debrisItem = string.Empty;
			
			miss_score = 0;
			ventilator_restore =0;
			break;
			
			case "firedWheel3":
			type=  "item";
			// The largest firedWheel entry uses scale 3, hp 8, mass 3, force 150000 and damage 3
			// to 6.
			scale =3;
			boss =  false;
			sPhysicMaterial =  "metall2";
			score =450;
			hp =  8;
			mass = 3;
			force = 150000;
			damage = 3;
			damage_max =6;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/Hit_Dark";
			sFxDie = "FX/Explosion";
			SoundContact.Add("sound_firedWheel");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/news/prefFiredWheel";
			sMatrial = string.Empty;
			debrisItem = string.Empty;
			
			miss_score = 0;
			ventilator_restore =0;
			break;
			
			case "bellroad":
			type=  "item";
			scale =1;
			boss =  false;
			sPhysicMaterial =  "metall1";
			score =425;
			hp =  3;
			mass = 1;
			force = 100000;
			damage = 2;
			damage_max =3;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/Hit_Light";
			sFxDie = "FX/Destroy_Dark";
			SoundContact.Add("sound_bellroad");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/news/prefBellroad01";
			sMatrial = string.Empty;
			// Links to "bellroad_derbis". The lowercase key differs from "Bellroad02" further
			// down, and because matching is case-sensitive the two never collide.
			debrisItem = "bellroad_derbis";
			
			miss_score = 0;
			ventilator_restore =0;
			break;
			
			case "traficLight":
			type=  "item";
			scale =2;
			boss =  false;
			sPhysicMaterial =  "metall2";
			score =460;
			hp =  3;
			mass = 1;
			force = 100000;
			damage = 2;
			damage_max =4;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/Hit_Light";
			sFxDie = "FX/Destroy_Light";
			SoundContact.Add("sound_traficLight");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/news/prefTraficLight";
			sMatrial = string.Empty;
			debrisItem = "traficLight_derbis";
			
			miss_score = 0;
			ventilator_restore =0;
			break;
			
			case "wheelBelaz2":
			type=  "item";
			// A half-scale variant of "wheelBelaz" that uses the same prefab. Its debris key,
			// wheelBelazDerbis2, is also set to scale 0.5.
			scale =0.5f;
			boss =  false;
			sPhysicMaterial =  "metall2";
			score =475;
			hp =  1;
			mass = 1;
			force = 100000;
			damage = 2;
			damage_max =4;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/Hit_Light";
			sFxDie = "FX/Destroy_Light";
			SoundContact.Add("sound_wheelbelaz");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/news/prefWheelCAT";
			sMatrial = string.Empty;
			debrisItem = "wheelBelazDerbis2";
			
			miss_score = 0;
			ventilator_restore =0;
			break;
			
			case "wheelBelaz":
			type=  "item";
			scale =1;
			boss =  false;
			sPhysicMaterial =  "metall2";
			score =485;
			hp =  1;
			mass = 1;
			force = 100000;
			damage = 2;
			damage_max =4;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/Hit_Light";
			sFxDie = "FX/Destroy_Light";
			SoundContact.Add("sound_wheelbelaz");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/news/prefWheelCAT";
			sMatrial = string.Empty;
			debrisItem = "wheelBelazDerbis";
			
			miss_score = 0;
			ventilator_restore =0;
			break;
			
			case "Bellroad02":
			// A separate entry from the lowercase "bellroad", with its own prefab, sound and
			// debris key "Bellroad02Derbis".
			type=  "item";
			scale =1;
			boss =  false;
			sPhysicMaterial =  "metall1";
			score =495;
			hp =  3;
			mass = 1;
			force = 100000;
			damage = 2;
			damage_max =4;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/Hit_Light";
			sFxDie = "FX/Destroy_Dark";
			SoundContact.Add("sound_bellroad02");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/news/prefBellroad02";
			sMatrial = string.Empty;
			debrisItem = "Bellroad02Derbis";
			
			miss_score = 0;
			ventilator_restore =0;
			break;
			
			case "Crane":
			type=  "item";
			scale =1.2f;
			boss =  false;
			sPhysicMaterial =  "stone";
			score =480;
			hp =  10;
			mass = 1;
			force = 100000;
			damage = 3;
			damage_max =5;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/Hit_Light";
			sFxDie = "FX/Destroy_Light";
			SoundContact.Add("sound_Crane");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/news/prefCrane";
			sMatrial = string.Empty;
			debrisItem = "CraneDerbis";
			
			miss_score = 0;
			ventilator_restore =0;
			break;
			
			case "DozerBucket":
			type=  "item";
			scale =1;
			boss =  false;
			sPhysicMaterial =  "stone";
			score =460;
			hp =  15;
			mass = 1;
			force = 100000;
			damage = 5;
			damage_max =8;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/Hit_Light";
			sFxDie = "FX/Destroy_Light";
			SoundContact.Add("sound_DozerBucket");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/news/prefDozerBucket";
			sMatrial = string.Empty;
			// The key is spelled "DozerBuckeDerbis", and the case label below uses the same
			// spelling. Both must change together, or the debris lookup would reach the default
			// branch.
			debrisItem = "DozerBuckeDerbis";
			
			miss_score = 0;
			ventilator_restore =0;
			break;
			
			case "FireExtinguisher":
			type=  "item";
			scale =2;
			boss =  false;
			sPhysicMaterial =  "metall2";
			score =460;
			hp =  3;
			mass = 1;
			force = 100000;
			damage = 2;
			damage_max =4;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/Hit_Light";
			sFxDie = "FX/Destroy_Light";
			SoundContact.Add("sound_FireExtinguisher");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/news/prefFireExtinguisher";
			sMatrial = string.Empty;
			debrisItem = "FireExtinguisherDerbis";
			
			miss_score = 0;
			ventilator_restore =0;
			break;
			
			case "Moto":
			type=  "item";
			scale =1;
			boss =  false;
			sPhysicMaterial =  "metall2";
			score =480;
			hp =  3;
			mass = 1;
			force = 100000;
			damage = 2;
			damage_max =4;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/Hit_Light";
			sFxDie = "FX/Destroy_Light";
			SoundContact.Add("sound_Moto");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/news/prefMoto";
			sMatrial = string.Empty;
			debrisItem = "MotoDerbis";
			
			miss_score = 0;
			ventilator_restore =0;
			break;
			
			case "SportSeat":
			type=  "item";
			scale =1;
			boss =  false;
			sPhysicMaterial =  "metall2";
			score =435;
			hp =  3;
			mass = 1;
			force = 100000;
			damage = 2;
			damage_max =3;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/Hit_Light";
			sFxDie = "FX/Destroy_Light";
			SoundContact.Add("sound_SportSeat_2");

			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/news/prefSportSeat";
			sMatrial = string.Empty;
			debrisItem = "SportSeatDerbis";
			
			miss_score = 0;
			ventilator_restore =0;
			break;

		case "Trunk":
			// A part entry, not the truck: "Trunk" has type "item" and mass 1, while "car_trunk"
			// further down is a vehicle with type "trunk" and mass 50.
			type=  "item";
			scale =1;
			boss =  false;
			sPhysicMaterial =  "metall2";
			score =490;
			hp = 3;
			mass = 1;
			force = 100000;
			damage = 2;
			damage_max =3;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/Hit_Light";
			sFxDie = "FX/Destroy_Light";
			SoundContact.Add("sound_Trunk");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/news/prefTrunk";
			sMatrial = string.Empty;
			debrisItem = "TrunkDerbis";
			
			miss_score = 0;
			ventilator_restore =0;
			break;

		case "car_part_capot":
			type=  "item";
			scale =1;
			boss =  false;
			sPhysicMaterial =  "metall1";
			score =495;
			// One of only three entries with hp below zero, together with car_part_door and
			// car_part_headlamp, and all three use -1. None of the three has debris.
			hp = -1;
			mass = 1;
			force = 100000;
			damage = 1;
			damage_max = 2;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/Hit_Light";
			sFxDie = "FX/Destroy_Light";
			SoundContact.Add("sound_car_part_capot");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/Prefs/prefCapot";
			sMatrial = "Materials/matCarParts";
			debrisItem = string.Empty;
			
			miss_score = 0;
			ventilator_restore =0;
			break;
			
			
		case "car_part_door":
			type=  "item";
			scale =1;
			boss =  false;
			sPhysicMaterial =  "metall1";
			score =480;
			hp = -1;
			mass = 1;
			force = 100000;
			damage = 1;
			damage_max = 2;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/Hit_Light";
			sFxDie = "FX/Destroy_Light";
			SoundContact.Add("sound_car_part_door_1");
			SoundContact.Add("sound_car_part_door_1");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/Prefs/prefDoor";
			sMatrial = "Materials/matCarParts";
			debrisItem = string.Empty;
			
			miss_score = 0;
			ventilator_restore =0;
			break;
			
			
		case "car_part_passengerseat":
			type=  "item";
			scale =1;
			boss =  false;
			sPhysicMaterial =  "metall1";
			score =460;
			hp = 8;
			mass = 1;
			force = 100000;
			damage = 2;
			damage_max = 4;
			damage_self =2;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/Hit_Light";
			sFxDie = "FX/Destroy_Light";
			SoundContact.Add("sound_car_part_passengerseat");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/Prefs/prefPassengerSeat";
			sMatrial = "Materials/matCarParts";
			debrisItem = "car_part_passengerseat_derbis";
			
			miss_score = 0;
			ventilator_restore =0;
			break;
			
			
		case "car_part_radiator":
			type=  "item";
			scale =1;
			boss =  false;
			sPhysicMaterial =  "metall1";
			score =485;
			hp = 4;
			mass = 1;
			force = 100000;
			damage = 2;
			damage_max = 4;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/Hit_Light";
			sFxDie = "FX/Destroy_Light";
			SoundContact.Add("sound_car_part_radiator");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/Prefs/prefRadiator";
			sMatrial = "Materials/matCarParts";
			debrisItem = "car_part_radiator_derbis";
			
			miss_score = 0;
			ventilator_restore =0;
			break;
			
			
		case "car_part_oilfilters":
			type=  "item";
			scale =2;
			boss =  false;
			sPhysicMaterial =  "wood";
			score =465;
			hp = 3;
			mass = 1;
			force = 100000;
			damage = 1;
			damage_max = 2;
			damage_self =0;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/Hit_Dark";
			sFxDie = "FX/Destroy_Dark";
			SoundContact.Add("sound_car_part_oilfilters");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/Prefs/prefOilFilters";
			sMatrial = "Materials/matCarParts";
			debrisItem = "car_part_oilfilters_derbis";
			
			miss_score = 0;
			ventilator_restore =0;
			break;
			
			
		case "car_part_backbumper":
			type=  "item";
			scale =1;
			boss =  false;
			sPhysicMaterial =  "wood";
			score =435;
			hp = 3;
			mass = 1;
			force = 100000;
			damage = 1;
			damage_max = 2;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/Hit_Light";
			sFxDie = "FX/Destroy_Light";
			SoundContact.Add("sound_car_part_backbumper");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/Prefs/prefBackBumper";
			sMatrial = "Materials/matCarParts";
			debrisItem = "car_part_backbumper_derbis";
			
			miss_score = 0;
			ventilator_restore =0;
			break;
			
			
		case "car_part_frontbumper":
			type=  "item";
			scale =1;
			boss =  false;
			sPhysicMaterial =  "wood";
			score =445;
			hp = 3;
			mass = 1;
			force = 100000;
			damage = 1;
			damage_max = 2;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/Hit_Light";
			sFxDie = "FX/Destroy_Light";
			SoundContact.Add("sound_car_part_frontbumper");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/Prefs/prefFrontBumper";
			sMatrial = "Materials/matCarParts";
			debrisItem = "car_part_frontbumper_derbis";
			
			miss_score = 0;
			ventilator_restore =0;
			break;
			
			
		case "car_part_headlamp":
			type=  "item";
			scale =3;
			boss =  false;
			sPhysicMaterial =  "wood";
			score =500;
			hp = -1;
			mass = 1;
			force = 100000;
			damage = 1;
			damage_max = 2;
			damage_self =0;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/Hit_Light";
			sFxDie = "FX/Destroy_Light";
			SoundContact.Add("sound_car_part_headlamp");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/Prefs/prefHeadlamp";
			sMatrial = "Materials/matCarParts";
			debrisItem = string.Empty;
			
			miss_score = 0;
			ventilator_restore =0;
			break;
			
			
		case "car_part_airfilter":
			type=  "item";
			scale =2;
			boss =  false;
			sPhysicMaterial =  "papper";
			score = 440;
			hp = 3;
			mass = 1;
			force = 100000;
			damage = 1;
			damage_max = 2;
			damage_self =0;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/Hit_Light";
			sFxDie = "FX/Destroy_Light";
			SoundContact.Add("sound_car_part_airfilter");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/Prefs/prefAirFilter";
			sMatrial = "Materials/matCarParts";
			debrisItem = "car_part_airfilter_derbis";
			
			miss_score = 0;
			ventilator_restore =0;
			break;
			
			
		case "car_part_muffler":
			type=  "item";
			scale =1;
			boss =  false;
			sPhysicMaterial =  "papper";
			score =470;
			hp = 1;
			mass = 1;
			force = 100000;
			damage = 1;
			damage_max = 2;
			damage_self =1;

			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			// The only ordinary part that writes bomb values. It sets force 200000 and radius 50
			// but a chance of 0, so its bomb fields are defined and the chance is zero.
			fBompForce =200000;
			fBompRadius = 50;
			fBombChance = 0;

			bRestartPhysicOnDie = false;
			bRandomRotate = false;
			sFxContact = "FX/Hit_Light";
			sFxDie = "FX/Destroy_Light";
			SoundContact.Add("sound_car_part_muffler");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/Prefs/prefMuffler";
			sMatrial = "Materials/matCarParts";
			debrisItem = "car_part_muffler_derbis";
			
			miss_score = 0;
			ventilator_restore =0;
			break;
			
			
		/// Машины и фуфтелки - ХАРАКТЕРИСТИКИ
		case "car_taxi":
			// The fifteen vehicle entries from here through hammer_boss share boss true,
			// bBombImmune true, bRandomRotate false, "FX/Dust" on contact and "FX/Explosion" on
			// death. They add a destroy sound and have no debris. The type string names the
			// family: "car", "trunk", "cadillac", "policia" or "hammer".
			type=  "car";
			scale =1;
			boss =  true;
			sPhysicMaterial =  "metall1";
			score =1020;
			hp =  15;
			mass = 20;
			force = 500000;
			damage = 7;
			damage_max = 11;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			// Each vehicle restarts physics on death.
			bRestartPhysicOnDie = true;
			bRandomRotate = false;
			sFxContact = "FX/Dust";
			sFxDie = "FX/Explosion";
			SoundContact.Add("sound_car_taxi");
			SoundDestroy.Add("sound_Distruction_car");
			bBombImmune = true;
			bStopFx=false;
			pref = "prefCarTaxi";
			sMatrial = "Materials/matTaxiDiffuse";
			debrisItem = string.Empty;
			
			miss_score = 0;
			ventilator_restore =0;
			break;
				
		case "car_taxi_grey":
			type=  "car";
			scale =1;
			boss =  true;
			sPhysicMaterial =  "metall1";
			score =1152;
			hp = 12;
			mass = 20;
			// Uses the same prefab as car_taxi with a grey material, and its force is 5000 rather
			// than 500000. Its hp and damage are also lower, at 12 and 6 to 8, while its score is
			// higher.
			force = 5000;
			damage = 6;
			damage_max = 8;
			damage_self =3;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = true;
			bRandomRotate = false;
			sFxContact = "FX/Dust";
			sFxDie = "FX/Explosion";
			SoundContact.Add("sound_car_taxi");
			SoundDestroy.Add("sound_Distruction_car");
			bBombImmune = true;
			bStopFx=false;
			pref = "prefCarTaxi";
			sMatrial = "Materials/matTaxiGrey";
			debrisItem = string.Empty;
			
			miss_score = 0;
			ventilator_restore =0;
			break;
		
		
		case "car_trunk":
			// Both trunk entries use mass 50, two contact sounds and their own destroy sound.
			// car_trunk_boss differs only by hp 33, damage_max 13, score 1044 and its material.
			type=  "trunk";
			scale =1;
			boss =  true;
			sPhysicMaterial =  "metall1";
			score =1020;
			hp = 27;
			mass = 50;
			force = 500000;
			damage = 9;
			damage_max = 12;
			damage_self =5;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = true;
			bRandomRotate = false;
			sFxContact = "FX/Dust";
			sFxDie = "FX/Explosion";
			SoundContact.Add("sound_car_trunk");
			SoundContact.Add("sound_car_trunk_2");
			SoundDestroy.Add("sound_Distruction_trunk");
			bBombImmune = true;
			bStopFx=false;
			pref = "prefTrunk";
			sMatrial = "Materials/matFreightliner";
			debrisItem = string.Empty;
			
			miss_score = 0;
			ventilator_restore =0;
			break;
			
		case "car_trunk_boss":
			type=  "trunk";
			scale =1;
			boss =  true;
			sPhysicMaterial =  "metall1";
			score =1044;
			hp = 33;
			mass = 50;
			force = 500000;
			damage = 9;
			damage_max = 13;
			damage_self =5;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = true;
			bRandomRotate = false;
			sFxContact = "FX/Dust";
			sFxDie = "FX/Explosion";
			SoundContact.Add("sound_car_trunk");
			SoundContact.Add("sound_car_trunk_2");
			SoundDestroy.Add("sound_Distruction_trunk");
			bBombImmune = true;
			bStopFx=false;
			pref = "prefTrunk";
			sMatrial = "Materials/matFreightlinerBoss";
			debrisItem = string.Empty;
			
			miss_score = 0;
			ventilator_restore =0;
			break;
		
		
		case "car_cadillac":
			// The seven cadillac entries share the prefab "prefCadillac" and differ only by
			// material path Materials/Cadillac/1 to 7, score, damage_max 7 or 8, and hp, which
			// car_cadillac7 raises to 11.
			type=  "cadillac";
			scale =1;
			boss =  true;
			sPhysicMaterial =  "metall1";                       
			score =1152;
			hp = 10;
			mass = 20;
			force = 500000;
			damage = 5;
			damage_max = 7;
			damage_self =3;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = true;
			bRandomRotate = false;
			sFxContact = "FX/Dust";
			sFxDie = "FX/Explosion";
			SoundContact.Add("sound_car_cadillac");
			SoundDestroy.Add("sound_Distruction_car");
			bBombImmune = true;
			bStopFx=false;
			pref = "prefCadillac";
			sMatrial = "Materials/Cadillac/1";
			debrisItem = string.Empty;
			
			miss_score = 0;
			ventilator_restore =0;
			break;
			
		case "car_cadillac2":
			type=  "cadillac";
			scale =1;
			boss =  true;
			sPhysicMaterial =  "metall1";                       
			score =1068;
			hp = 10;
			mass = 20;
			force = 500000;
			damage = 5;
			damage_max = 8;
			damage_self =3;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = true;
			bRandomRotate = false;
			sFxContact = "FX/Dust";
			sFxDie = "FX/Explosion";
			SoundContact.Add("sound_car_cadillac");
			SoundDestroy.Add("sound_Distruction_car");
			bBombImmune = true;
			bStopFx=false;
			pref = "prefCadillac";
			sMatrial = "Materials/Cadillac/2";
			debrisItem = string.Empty;
			
			miss_score = 0;
			ventilator_restore =0;
			break;
			
		case "car_cadillac3":
			type=  "cadillac";
			scale =1;
			boss =  true;
			sPhysicMaterial =  "metall1";                       
			score =1044;
			hp = 10;
			mass = 20;
			force = 500000;
			damage = 5;
			damage_max = 8;
			damage_self =3;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = true;
			bRandomRotate = false;
			sFxContact = "FX/Dust";
			sFxDie = "FX/Explosion";
			SoundContact.Add("sound_car_cadillac");
			SoundDestroy.Add("sound_Distruction_car");
			bBombImmune = true;
			bStopFx=false;
			pref = "prefCadillac";
			sMatrial = "Materials/Cadillac/3";
			debrisItem = string.Empty;
			
			miss_score = 0;
			ventilator_restore =0;
			break;
		
		case "car_cadillac4":
			type=  "cadillac";
			scale =1;
			boss =  true;
			sPhysicMaterial =  "metall1";                       
			score =1020;
			hp = 10;
			mass = 20;
			force = 500000;
			damage = 5;
			damage_max = 7;
			damage_self =3;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = true;
			bRandomRotate = false;
			sFxContact = "FX/Dust";
			sFxDie = "FX/Explosion";
			SoundContact.Add("sound_car_cadillac");
			SoundDestroy.Add("sound_Distruction_car");
			bBombImmune = true;
			bStopFx=false;
			pref = "prefCadillac";
			sMatrial = "Materials/Cadillac/4";
			debrisItem = string.Empty;
			
			miss_score = 0;
			ventilator_restore =0;
			break;
		
		case "car_cadillac5":
			type=  "cadillac";
			scale =1;
			boss =  true;
			sPhysicMaterial =  "metall1";                       
			score =1092;
			hp = 10;
			mass = 20;
			force = 500000;
			damage = 5;
			damage_max = 8;
			damage_self =3;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = true;
			bRandomRotate = false;
			sFxContact = "FX/Dust";
			sFxDie = "FX/Explosion";
			SoundContact.Add("sound_car_cadillac");
			SoundDestroy.Add("sound_Distruction_car");
			bBombImmune = true;
			bStopFx=false;
			pref = "prefCadillac";
			sMatrial = "Materials/Cadillac/5";
			debrisItem = string.Empty;
			
			miss_score = 0;
			ventilator_restore =0;
			break;
		
		
		case "car_cadillac6":
			type=  "cadillac";
			scale =1;
			boss =  true;
			sPhysicMaterial =  "metall1";                       
			score =1044;
			hp = 10;
			mass = 20;
			force = 500000;
			damage = 5;
			damage_max = 7;
			damage_self =3;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = true;
			bRandomRotate = false;
			sFxContact = "FX/Dust";
			sFxDie = "FX/Explosion";
			SoundContact.Add("sound_car_cadillac");
			SoundDestroy.Add("sound_Distruction_car");
			bBombImmune = true;
			bStopFx=false;
			pref = "prefCadillac";
			sMatrial = "Materials/Cadillac/6";
			debrisItem = string.Empty;
			miss_score = 0;
			ventilator_restore =0;
			break;
			
		case "car_cadillac7":
			type=  "cadillac";
			scale =1;
			boss =  true;
			sPhysicMaterial =  "metall1";                       
			score =1020;
			hp = 11;
			mass = 20;
			force = 500000;
			damage = 5;
			damage_max = 8;
			damage_self =3;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = true;
			bRandomRotate = false;
			sFxContact = "FX/Dust";
			sFxDie = "FX/Explosion";
			SoundContact.Add("sound_car_cadillac");
			SoundDestroy.Add("sound_Distruction_car");
			bBombImmune = true;
			bStopFx=false;
			pref = "prefCadillac";
			sMatrial = "Materials/Cadillac/7";
			debrisItem = string.Empty;
			miss_score = 0;
			ventilator_restore =0;
			break;
			
			
		case "car_policia":
			// Both policia entries use the prefab "prefPolicia" and leave sMatrial empty.
			type=  "policia";
			scale =1;
			boss =  true;
			sPhysicMaterial =  "metall1";
			score =1188;
			hp = 17;
			mass = 20;
			force = 500000;
			damage = 7;
			damage_max = 10;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = true;
			bRandomRotate = false;
			sFxContact = "FX/Dust";
			sFxDie = "FX/Explosion";
			SoundContact.Add("sound_car_policia");
			SoundDestroy.Add("sound_Distruction_car");
			bBombImmune = true;
			bStopFx=false;
			pref = "prefPolicia";
			sMatrial = string.Empty;
			debrisItem = string.Empty;
			miss_score = 0;
			ventilator_restore =0;
			break;
			
			
		case "car_policia_easy":
			type=  "policia";
			scale =1;
			boss =  true;
			sPhysicMaterial =  "metall1";
			score =1200;
			hp = 12;
			mass = 20;
			// The easy variant lowers force from 500000 to 20000, hp from 17 to 12 and damage to 6
			// to 9, while its score rises to 1200, the highest in the table.
			force = 20000;
			damage = 6;
			damage_max = 9;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = true;
			bRandomRotate = false;
			sFxContact = "FX/Dust";
			sFxDie = "FX/Explosion";
			SoundContact.Add("sound_car_policia");
			SoundDestroy.Add("sound_Distruction_car");
			bBombImmune = true;
			bStopFx=false;
			pref = "prefPolicia";
			sMatrial = string.Empty;
			debrisItem = string.Empty;
			miss_score = 0;
			ventilator_restore =0;
			break;
			
			
		case "hammer":
			// Both hammer entries use the prefab "prefHammer" and the destroy sound
			// "sound_Distruction_hammer". hammer_boss raises hp from 22 to 26 and score to 1140,
			// and uses its own material.
			type=  "hammer";
			scale =1;
			boss =  true;
			sPhysicMaterial =  "metall1";
			score =1020;
			hp = 22;
			mass = 20;
			force = 500000;
			damage = 7;
			damage_max = 10;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = true;
			bRandomRotate = false;
			sFxContact = "FX/Dust";
			sFxDie = "FX/Explosion";
			SoundContact.Add("sound_hammer");
			SoundDestroy.Add("sound_Distruction_hammer");
			bBombImmune = true;
			bStopFx=false;
			pref = "prefHammer";
			sMatrial = "Materials/matHammer";
			debrisItem = string.Empty;
			
			miss_score = 0;
			ventilator_restore =0;
			break;
			
			
		case "hammer_boss":
			type=  "hammer";
			scale =1;
			boss =  true;
			sPhysicMaterial =  "metall1";
			score =1140;
			hp = 26;
			mass = 20;
			force = 500000;
			damage = 7;
			damage_max = 10;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = true;
			bRandomRotate = false;
			sFxContact = "FX/Dust";
			sFxDie = "FX/Explosion";
			SoundContact.Add("sound_hammer");
			SoundDestroy.Add("sound_Distruction_hammer");
			bBombImmune = true;
			bStopFx=false;
			pref = "prefHammer";
			sMatrial = "Materials/matHamerBoss";
			debrisItem = string.Empty;
			
			miss_score = 0;
			ventilator_restore =0;
			break;
			
		////////////////////////////////////           ДЕРЕВНЯ         /////////////////////////////////////////////
		case "car_part_airfilter_derbis":
			// From here through TrunkDerbis are the debris entries that the parts above name in
			// debrisItem. Each uses hp 17, damage 1 to 2, damage_self 1, and an empty debrisItem,
			// which ends the chain.
			type=  "item";
			scale =1;
			boss =  false;
			sPhysicMaterial =  "papper";
			score = 231;
			hp = 17;
			mass =  1;
			force = 100000;
			damage = 1;
			damage_max = 2;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/Hit_Light";
			sFxDie = "FX/Destroy_Light";
			SoundContact.Add("sound_car_part_airfilter");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/Prefs/prefAirFilterDerbis";
			sMatrial = "Materials/matCarParts";
			debrisItem = string.Empty;
		
			miss_score = 0;
			ventilator_restore =0;
			break;

		case "car_part_axis_derbis":
			type=  "item";
			scale =1;
			boss =  false;
			sPhysicMaterial =  "metall1";
			score =279;
			hp =  17;
			mass =  1;
			force = 100000;
			damage = 1;
			damage_max = 2;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/Hit_Dark";
			sFxDie = "FX/Destroy_Dark";
			SoundContact.Add("sound_car_part_axis");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/Prefs/prefAxisDerbis";
			sMatrial = "Materials/matCarParts";
			debrisItem = string.Empty;
		
			miss_score = 0;
			ventilator_restore =0;
			break;
			
		case "car_part_backbumper_derbis":
			type=  "item";
			scale =1;
			boss =  false;
			sPhysicMaterial =  "wood";
			score = 150;
			hp = 17;
			mass =  1;
			force = 100000;
			damage = 1;
			damage_max = 2;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			// Unlike the other debris entries, this one takes "FX/Dust" as its contact effect.
			sFxContact = "FX/Dust";
			sFxDie = "FX/Destroy_Light";
			SoundContact.Add("sound_car_part_backbumper");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/Prefs/prefBackBumperDerbis";
			sMatrial = "Materials/matCarParts";
			debrisItem = string.Empty;
		
			miss_score = 0;
			ventilator_restore =0;
			break;
		
		case "car_part_can_derbis":
			type=  "item";
			scale =1;
			boss =  false;
			sPhysicMaterial =  "metall1";
			score = 294;
			hp = 17;
			mass =  1;
			force = 100000;
			damage = 1;
			damage_max = 2;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/Hit_Dark";
			sFxDie = "FX/Destroy_Dark";
			SoundContact.Add("sound_car_part_can_1");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/Prefs/prefCanDerbis";
			sMatrial = "Materials/matCarParts";
			debrisItem = string.Empty;
		
			miss_score = 0;
			ventilator_restore =0;
			break;
		
		case "car_part_domkrat_derbis":
			type=  "item";
			scale =1;
			boss =  false;
			sPhysicMaterial =  "metall1";
			score = 267;
			hp = 17;
			mass =  1;
			force = 100000;
			damage = 1;
			damage_max = 2;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/Hit_Light";
			sFxDie = "FX/Destroy_Light";
			SoundContact.Add("sound_car_part_domkrat");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/Prefs/prefDomkratDerbis";
			sMatrial = "Materials/matCarParts";
			debrisItem = string.Empty;
		
			miss_score = 0;
			ventilator_restore =0;
			break;
			
		case "car_part_frontbumper_derbis":
			type=  "item";
			scale =1;
			boss =  false;
			sPhysicMaterial =  "wood";
			score =225;
			hp = 17;
			mass =  1;
			force = 100000;
			damage = 1;
			damage_max = 2;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/Hit_Light";
			sFxDie = "FX/Destroy_Light";
			SoundContact.Add("sound_car_part_frontbumper");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/Prefs/prefFrontBumperDerbis";
			sMatrial = "Materials/matCarParts";
			debrisItem = string.Empty;
		
			miss_score = 0;
			ventilator_restore =0;
			break;
		
		case "car_part_motorengine_derbis":
			type=  "item";
			scale =1;
			boss =  false;
			sPhysicMaterial =  "metall2";
			score =222;
			hp = 17;
			mass =  1;
			force = 100000;
			damage = 1;
			damage_max = 2;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/Hit_Dark";
			sFxDie = "FX/Destroy_Dark";
			SoundContact.Add("sound_car_part_motorengine");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/Prefs/prefMotorEngineDerbis";
			sMatrial = "Materials/matCarParts";
			debrisItem = string.Empty;
		
			miss_score = 0;
			ventilator_restore =0;
			break;
		
		case "car_part_muffler_derbis":
			type=  "item";
			scale =1;
			boss =  false;
			sPhysicMaterial =  "papper";
			score = 282;
			hp = 17;
			mass =  1;
			force = 100000;
			damage = 1;
			damage_max = 2;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/Hit_Light";
			sFxDie = "FX/Destroy_Light";
			SoundContact.Add("sound_car_part_muffler");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/Prefs/prefMufflerDerbis";
			sMatrial = "Materials/matCarParts";
			debrisItem = string.Empty;
		
			miss_score = 0;
			ventilator_restore =0;
			break;
		
		case "car_part_oilfilters_derbis":
			type=  "item";
			scale =1;
			boss =  false;
			sPhysicMaterial =  "wood";
			score = 249;
			hp = 17;
			mass =  1;
			force = 100000;
			damage = 1;
			damage_max = 2;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/Hit_Dark";
			sFxDie = "FX/Destroy_Dark";
			SoundContact.Add("sound_car_part_oilfilters");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/Prefs/prefOilFiltersDerbis";
			sMatrial = "Materials/matCarParts";
			debrisItem = string.Empty;
		
			miss_score = 0;
			ventilator_restore =0;
			break;
		
		case "car_part_passengerseat_derbis":
			type=  "item";
			scale =1;
			boss =  false;
			sPhysicMaterial =  "metall1";
			score =234;
			hp = 17;
			mass =  1;
			force = 100000;
			damage = 1;
			damage_max = 2;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/Hit_Light";
			sFxDie = "FX/Destroy_Light";
			SoundContact.Add("sound_car_part_passengerseat");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/Prefs/prefPassengerSeatDerbis";
			sMatrial = "Materials/matCarParts";
			debrisItem = string.Empty;
		
			miss_score = 0;
			ventilator_restore =0;
			break;
		
		case "car_part_radiator_derbis":
			type=  "item";
			scale =1;
			boss =  false;
			sPhysicMaterial =  "wood";
			score = 213;
			hp = 17;
			mass =  1;
			force = 100000;
			damage = 1;
			damage_max = 2;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/Hit_Light";
			sFxDie = "FX/Destroy_Light";
			SoundContact.Add("sound_car_part_radiator");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/Prefs/prefRadiatorDerbis";
			sMatrial = "Materials/matCarParts";
			debrisItem = string.Empty;
		
			miss_score = 0;
			ventilator_restore =0;
			break;
		
		case "car_part_transmission_derbis":
			type=  "item";
			scale =1;
			boss =  false;
			sPhysicMaterial =  "metall2";
			score =207;
			hp = 17;
			mass =  1;
			force = 100000;
			damage = 1;
			damage_max = 2;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = false;
			// The only debris entry with random rotation turned off.
			bRandomRotate = false;
			sFxContact = "FX/Hit_Dark";
			sFxDie = "FX/Destroy_Dark";
			SoundContact.Add("sound_car_part_transmission");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/Prefs/prefTransmissionDerbis";
			sMatrial = "Materials/matCarParts";
			debrisItem = string.Empty;
		
			miss_score = 0;
			ventilator_restore =0;
			break;
			
			
			case "test_fiery_derbis":
			// No part in this table names this key in debrisItem. It uses force 500000, eleven
			// contact sound keys without the "sound_" prefix, and the bare prefab name
			// "prefTestFieryDerbis".
			type=  "item";
			scale =1;
			boss =  false;
			sPhysicMaterial =  "metall1";
			score = 135;
			hp = 17;
			mass =  1;
			force = 500000;
			damage = 1;
			damage_max = 2;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/Dust";
			sFxDie = "FX/Explosion";
			SoundContact.Add("acc_1");
			SoundContact.Add("acc_2");
			SoundContact.Add("acc_3");
			SoundContact.Add("acc_4");
			SoundContact.Add("can_1");
			SoundContact.Add("can_2");
			SoundContact.Add("clac");
			SoundContact.Add("crash_1");
			SoundContact.Add("crash_2");
			SoundContact.Add("glass_1");
			SoundContact.Add("glass_2");
			bBombImmune = false;
			bStopFx=false;
			pref = "prefTestFieryDerbis";
			sMatrial = "Materials/matCarParts";
			debrisItem = string.Empty;
		
			miss_score = 0;
			ventilator_restore =0;
			break;
			
			
			case "bellroad_derbis":
			type=  "item";
			scale =1;
			boss =  false;
			sPhysicMaterial =  "metall1";
			score = 225;
			hp = 17;
			mass =  1;
			force = 100000;
			damage = 1;
			damage_max = 2;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/Hit_Light";
			sFxDie = "FX/Destroy_Dark";
			SoundContact.Add("sound_bellroad");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/news/prefBellroad01Derbis";
			sMatrial = string.Empty;
			debrisItem = string.Empty;
		
			miss_score = 0;
			ventilator_restore =0;
			break;
			
			
			case "traficLight_derbis":
			type=  "item";
			scale =1;
			boss =  false;
			sPhysicMaterial =  "metall1";
			score = 162;
			hp = 17;
			mass =  1;
			force = 100000;
			damage = 1;
			damage_max = 2;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/Hit_Light";
			sFxDie = "FX/Destroy_Light";
			SoundContact.Add("sound_traficLight");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/news/prefTraficLightDerbis";
			sMatrial = string.Empty;
			debrisItem = string.Empty;
		
			miss_score = 0;
			ventilator_restore =0;
			break;
			
			case "wheelBelazDerbis":
			type=  "item";
			scale =1;
			boss =  false;
			sPhysicMaterial =  "metall1";
			score = 213;
			hp = 17;
			mass =  1;
			force = 100000;
			damage = 1;
			damage_max = 2;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/Hit_Light";
			sFxDie = "FX/Destroy_Light";
			SoundContact.Add("sound_wheelbelaz");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/news/prefWheelCATDerbis";
			sMatrial = string.Empty;
			debrisItem = string.Empty;
		
			miss_score = 0;
			ventilator_restore =0;
			break;
			
			case "wheelBelazDerbis2":
			type=  "item";
			// Matches the 0.5 scale of wheelBelaz2, which links here, and shares its prefab with
			// wheelBelazDerbis.
			scale =0.5f;
			boss =  false;
			sPhysicMaterial =  "metall1";
			score = 294;
			hp = 17;
			mass =  1;
			force = 100000;
			damage = 1;
			damage_max = 2;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/Hit_Light";
			sFxDie = "FX/Destroy_Light";
			SoundContact.Add("sound_wheelbelaz");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/news/prefWheelCATDerbis";
			sMatrial = string.Empty;
			debrisItem = string.Empty;
		
			miss_score = 0;
			ventilator_restore =0;
			break;
			
			case "Bellroad02Derbis":
			type=  "item";
			scale =1;
			boss =  false;
			sPhysicMaterial =  "metall1";
			score = 279;
			hp = 17;
			mass =  1;
			force = 100000;
			damage = 1;
			damage_max = 2;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/Hit_Light";
			sFxDie = "FX/Destroy_Dark";
			SoundContact.Add("sound_bellroad02");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/news/prefBellroad02Derbis";
			sMatrial = string.Empty;
			debrisItem = string.Empty;
		
			miss_score = 0;
			ventilator_restore =0;
			break;
			
			case "CraneDerbis":
			type=  "item";
			scale =1;
			boss =  false;
			sPhysicMaterial =  "metall1";
			score = 195;
			hp = 17;
			mass =  1;
			force = 100000;
			damage = 1;
			damage_max = 2;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/Hit_Light";
			sFxDie = "FX/Destroy_Light";
			SoundContact.Add("sound_Crane");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/news/prefCraneDerbis";
			sMatrial = string.Empty;
			debrisItem = string.Empty;
		
			miss_score = 0;
			ventilator_restore =0;
			break;
			
			case "DozerBuckeDerbis":
			type=  "item";
			scale =1;
			boss =  false;
			sPhysicMaterial =  "metall1";
			score = 156;
			hp = 17;
			mass =  1;
			force = 100000;
			damage = 1;
			damage_max = 2;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/Hit_Light";
			sFxDie = "FX/Destroy_Light";
			SoundContact.Add("sound_DozerBucket");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/news/prefDozerBucketDerbis";
			sMatrial = string.Empty;
			debrisItem = string.Empty;
		
			miss_score = 0;
			ventilator_restore =0;
			break;
			
			case "FireExtinguisherDerbis":
			type=  "item";
			scale =1;
			boss =  false;
			sPhysicMaterial =  "metall1";
			score = 171;
			hp = 17;
			mass =  1;
			force = 100000;
			damage = 1;
			damage_max = 2;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/Hit_Light";
			sFxDie = "FX/Destroy_Light";
			SoundContact.Add("sound_FireExtinguisher");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/news/prefFireExtinguisherDerbis";
			sMatrial = string.Empty;
			debrisItem = string.Empty;
		
			miss_score = 0;
			ventilator_restore =0;
			break;
			
			
			case "MotoDerbis":
			type=  "item";
			scale =1;
			boss =  false;
			sPhysicMaterial =  "metall1";
			score = 222;
			hp = 17;
			mass =  1;
			force = 100000;
			damage = 1;
			damage_max = 2;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/Hit_Light";
			sFxDie = "FX/Destroy_Light";
			SoundContact.Add("sound_Moto");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/news/prefMotoDerbis";
			sMatrial = string.Empty;
			debrisItem = string.Empty;
		
			miss_score = 0;
			ventilator_restore =0;
			break;
			
			
			case "SportSeatDerbis":
			type=  "item";
			scale =1;
			boss =  false;
			sPhysicMaterial =  "metall1";
			score = 255;
			hp = 17;
			mass =  1;
			force = 100000;
			damage = 1;
			damage_max = 2;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/Hit_Light";
			sFxDie = "FX/Destroy_Light";
			SoundContact.Add("sound_SportSeat_2");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/news/prefSportSeatDerbis";
			sMatrial = string.Empty;
			debrisItem = string.Empty;
		
			miss_score = 0;
			ventilator_restore =0;
			break;
		
		case "TrunkDerbis":
			type=  "item";
			scale =1;
			boss =  false;
			sPhysicMaterial =  "metall1";
			score = 255;
			hp = 17;
			mass =  1;
			force = 100000;
			damage = 1;
			damage_max = 2;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = false;
			bRandomRotate = true;
			sFxContact = "FX/Hit_Light";
			sFxDie = "FX/Destroy_Light";
			SoundContact.Add("sound_Trunk");
			bBombImmune = false;
			bStopFx=false;
			pref = "car_parts/news/prefTrunkDerbis";
			sMatrial = string.Empty;
			debrisItem = string.Empty;
		
			miss_score = 0;
			ventilator_restore =0;
			break;
			
		////////////////////////////////////           ЯЩИК         /////////////////////////////////////////////
		
		
		case "car_fragment":
			// The only entry with all three damage values at 0 and an empty prefab path. It
			// borrows the vehicle sounds of car_taxi, a contact sound plus a destroy sound, while
			// keeping the debris-style hp 17 and score 165.
			type= "item";
			scale = 1;
			boss = false;
			sPhysicMaterial = "metall1";
			score = 165;
			hp = 17;
			mass = 1;
			force = 100000;
			damage = 0;
			damage_max = 0;
			damage_self = 0;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			sFxContact = "FX/Dust";
			sFxDie = "FX/Explosion";
			SoundContact.Add("sound_car_taxi");
			SoundDestroy.Add("sound_Distruction_car");
		
			bBombImmune = false;
			bStopFx=false;
			pref = string.Empty;
			sMatrial = string.Empty;
			debrisItem = string.Empty;
		
			ventilator_restore =0;
			break;
		
		case "spec_item":
			// The only entry of type "untouched". It copies the vehicle flags (boss, bBombImmune,
			// restart on death, no random rotation) but loads its prefab from "car_parts/news/"
			// with the shared car parts material.
			type=  "untouched";
			scale =1;
			boss =  false;
			sPhysicMaterial =  "metall1";
			score =1020;
			hp = 15;
			mass = 20;
			force = 500000;
			damage = 7;
			damage_max = 12;
			damage_self =1;
			fPhysicDropTime = 2;
			fPhysicRestartTime = 2;
			bRestartPhysicOnDie = true;
			bRandomRotate = false;
			sFxContact = "FX/Dust";
			sFxDie = "FX/Explosion";
			SoundContact.Add("sound_car_taxi");
			SoundDestroy.Add("sound_Distruction_car");
			bBombImmune = true;
			bStopFx=false;
			pref = "car_parts/news/prefUntoched";
			sMatrial = "Materials/matCarParts";
			debrisItem = string.Empty;
			
			miss_score = 0;
			ventilator_restore =0;
			break;
		default:
			// UnityEngine and System.Diagnostics, both imported at the top, each define a Debug
			// class, so the name is written in full; an unqualified Debug would not compile. A
			// null _name matches no case and lands here, and the concatenation prints it as an
			// empty string.
			UnityEngine.Debug.LogError("Item config " + _name + " dont found ");
			// Returning here skips the tail below. A failed call therefore leaves every field,
			// including fPhysicDropTime, exactly as it was before the call.
			return false;
		}
		
		// Reached only through a matched entry's break. It replaces the 2 that every entry wrote,
		// so each successfully initialised instance ends with a drop time of 3.5, and changing
		// that value inside one entry has no effect on the result.
		fPhysicDropTime = 3.5f;
		// True means a matching entry was found and applied. It does not mean every field was
		// written, because some entries skip the bomb fields, bRandomRotate or miss_score.
		return true;
	}
}
