namespace BraviLor.Relay.Common.Oblivion.Items;

// GENERATED FILE - DO NOT EDIT
//
// Per-category static classes for Oblivion items.
// Each entry maps an ES form ID (uint) to a BraviLor FormId.

#pragma warning disable CS0419, CS1591

public static partial class Items
{
    public static class Potions
    {
        // PotionInvisibilityS
        public static readonly FormId PotionInvisibilityS = new(623742u);

        // DLC06Nightmask1
        public static readonly FormId DLC06Nightmask1 = new(33706u);

        // PotionWaterWalkingW
        public static readonly FormId PotionWaterWalkingW = new(37670u);

        // DLC06Nightmask2
        public static readonly FormId DLC06Nightmask2 = new(33707u);

        // DLC06Nightmask3
        public static readonly FormId DLC06Nightmask3 = new(33709u);

        // PotionLightW
        public static readonly FormId PotionLightW = new(623743u);

        // PotionWaterWalkingS
        public static readonly FormId PotionWaterWalkingS = new(37671u);

        // PotionLightS
        public static readonly FormId PotionLightS = new(623744u);

        // DL9TrichoBezoarPotion
        public static readonly FormId DL9TrichoBezoarPotion = new(5267u);

        // PotionNighteyeW
        public static readonly FormId PotionNighteyeW = new(623745u);

        // SE39StealthPotion
        public static readonly FormId SE39StealthPotion = new(278342u);

        // PotionNighteyeS
        public static readonly FormId PotionNighteyeS = new(623746u);

        // TestPotionAlteration
        public static readonly FormId TestPotionAlteration = new(1607794u);

        // PotionParalyzeW
        public static readonly FormId PotionParalyzeW = new(623747u);

        // TestPotionConjuration
        public static readonly FormId TestPotionConjuration = new(1607797u);

        // PotionParalyzeS
        public static readonly FormId PotionParalyzeS = new(623748u);

        // PotionChameleon
        public static readonly FormId PotionChameleon = new(559900u);

        // PotionReflectW
        public static readonly FormId PotionReflectW = new(623749u);

        // PotionDamageAttrAgility
        public static readonly FormId PotionDamageAttrAgility = new(580696u);

        // PotionReflectS
        public static readonly FormId PotionReflectS = new(623750u);

        // PotionDamageAttrAgilityW
        public static readonly FormId PotionDamageAttrAgilityW = new(580697u);

        // PotionResistDiseaseW
        public static readonly FormId PotionResistDiseaseW = new(623751u);

        // PotionDamageAttrAgilityS
        public static readonly FormId PotionDamageAttrAgilityS = new(580698u);

        // PotionResistDiseaseS
        public static readonly FormId PotionResistDiseaseS = new(623752u);

        // PotionResistFireS
        public static readonly FormId PotionResistFireS = new(623753u);

        // PotionResistFireW
        public static readonly FormId PotionResistFireW = new(623754u);

        // PotionResistFrostW
        public static readonly FormId PotionResistFrostW = new(623755u);

        // PotionResistFrostS
        public static readonly FormId PotionResistFrostS = new(623756u);

        // PotionResistMagickaW
        public static readonly FormId PotionResistMagickaW = new(623757u);

        // PotionResistMagickaS
        public static readonly FormId PotionResistMagickaS = new(623758u);

        // PotionResistPoisonW
        public static readonly FormId PotionResistPoisonW = new(623759u);

        // PotionResistPoisonS
        public static readonly FormId PotionResistPoisonS = new(623760u);

        // PotionResistShockW
        public static readonly FormId PotionResistShockW = new(623761u);

        // PotionResistShockS
        public static readonly FormId PotionResistShockS = new(623762u);

        // PotionRestoreAgility
        public static readonly FormId PotionRestoreAgility = new(623763u);

        // PotionRestoreEndurance
        public static readonly FormId PotionRestoreEndurance = new(623764u);

        // PotionRestoreFatigue
        public static readonly FormId PotionRestoreFatigue = new(623765u);

        // PotionRestoreHealth
        public static readonly FormId PotionRestoreHealth = new(623766u);

        // PotionRestoreIntelligence
        public static readonly FormId PotionRestoreIntelligence = new(623767u);

        // PotionRestoreLuck
        public static readonly FormId PotionRestoreLuck = new(623768u);

        // PotionRestoreMagicka
        public static readonly FormId PotionRestoreMagicka = new(623769u);

        // PotionRestorePersonality
        public static readonly FormId PotionRestorePersonality = new(623770u);

        // PotionRestoreSpeed
        public static readonly FormId PotionRestoreSpeed = new(623771u);

        // PotionRestoreStrength
        public static readonly FormId PotionRestoreStrength = new(623772u);

        // PotionSilenceW
        public static readonly FormId PotionSilenceW = new(623773u);

        // PotionSilenceS
        public static readonly FormId PotionSilenceS = new(623774u);

        // PotionSpellAbsorptionW
        public static readonly FormId PotionSpellAbsorptionW = new(623775u);

        // PotionSpellAbsorptionS
        public static readonly FormId PotionSpellAbsorptionS = new(623776u);

        // PotionWaterBreathing
        public static readonly FormId PotionWaterBreathing = new(623779u);

        // PotionWaterWalking
        public static readonly FormId PotionWaterWalking = new(623780u);

        // PotionBurden
        public static readonly FormId PotionBurden = new(623781u);

        // PotionDetectLife
        public static readonly FormId PotionDetectLife = new(623782u);

        // PotionDispelW
        public static readonly FormId PotionDispelW = new(623783u);

        // PotionDispelS
        public static readonly FormId PotionDispelS = new(623784u);

        // PotionDrainAgilityW
        public static readonly FormId PotionDrainAgilityW = new(623785u);

        // PotionDrainAgilityS
        public static readonly FormId PotionDrainAgilityS = new(623786u);

        // PotionDrainEnduranceW
        public static readonly FormId PotionDrainEnduranceW = new(623787u);

        // PotionDrainEnduranceS
        public static readonly FormId PotionDrainEnduranceS = new(623788u);

        // PotionDrainFatigueW
        public static readonly FormId PotionDrainFatigueW = new(623789u);

        // PotionDrainFatigueS
        public static readonly FormId PotionDrainFatigueS = new(623790u);

        // PotionDrainHealthW
        public static readonly FormId PotionDrainHealthW = new(623791u);

        // SEDrinkWine4Better
        public static readonly FormId SEDrinkWine4Better = new(582795u);

        // DrinkAle
        public static readonly FormId DrinkAle = new(725504u);

        // DrinkMead
        public static readonly FormId DrinkMead = new(725505u);

        // DrinkBeer
        public static readonly FormId DrinkBeer = new(725506u);

        // SEDrinkWine5Best
        public static readonly FormId SEDrinkWine5Best = new(582796u);

        // SEDrinkWine6Best
        public static readonly FormId SEDrinkWine6Best = new(582797u);

        // SEDrinkWine1Good
        public static readonly FormId SEDrinkWine1Good = new(582798u);

        // SEDrinkWine2Good
        public static readonly FormId SEDrinkWine2Good = new(582799u);

        // SEDrinkWine3Better
        public static readonly FormId SEDrinkWine3Better = new(582800u);

        // PotionDamageAttrEnduranceW
        public static readonly FormId PotionDamageAttrEnduranceW = new(580699u);

        // PotionDamageAttrEndurance
        public static readonly FormId PotionDamageAttrEndurance = new(580700u);

        // PotionDamageAttrEnduranceS
        public static readonly FormId PotionDamageAttrEnduranceS = new(580701u);

        // PotionDamageAttrIntelligence
        public static readonly FormId PotionDamageAttrIntelligence = new(580702u);

        // PotionDamageAttrIntelligenceW
        public static readonly FormId PotionDamageAttrIntelligenceW = new(580703u);

        // PotionDamageAttrIntelligenceS
        public static readonly FormId PotionDamageAttrIntelligenceS = new(580704u);

        // PotionDamageAttrLuck
        public static readonly FormId PotionDamageAttrLuck = new(580705u);

        // PotionDamageAttrLuckW
        public static readonly FormId PotionDamageAttrLuckW = new(580706u);

        // PotionDamageAttrLuckS
        public static readonly FormId PotionDamageAttrLuckS = new(580707u);

        // PotionDamageAttrPersonality
        public static readonly FormId PotionDamageAttrPersonality = new(580708u);

        // PotionDamageAttrPersonalityW
        public static readonly FormId PotionDamageAttrPersonalityW = new(580709u);

        // PotionDamageAttrPersonalityS
        public static readonly FormId PotionDamageAttrPersonalityS = new(580710u);

        // PotionDamageAttrSpeed
        public static readonly FormId PotionDamageAttrSpeed = new(580711u);

        // PotionDamageAttrSpeedW
        public static readonly FormId PotionDamageAttrSpeedW = new(580712u);

        // PotionFortifyWillpowerW
        public static readonly FormId PotionFortifyWillpowerW = new(355921u);

        // PotionRestoreWillpowerW
        public static readonly FormId PotionRestoreWillpowerW = new(355922u);

        // PotionFortifyWillpower
        public static readonly FormId PotionFortifyWillpower = new(355923u);

        // DLC06LockSolvent
        public static readonly FormId DLC06LockSolvent = new(31177u);

        // DLC06LockSolvent2
        public static readonly FormId DLC06LockSolvent2 = new(31178u);

        // DLC06LockSolvent3
        public static readonly FormId DLC06LockSolvent3 = new(31180u);

        // PotionDrainWillpower
        public static readonly FormId PotionDrainWillpower = new(355924u);

        // PotionRestoreWillpower
        public static readonly FormId PotionRestoreWillpower = new(355925u);

        // PotionDrainWillpowerS
        public static readonly FormId PotionDrainWillpowerS = new(355926u);

        // PotionFortifyWillpowerS
        public static readonly FormId PotionFortifyWillpowerS = new(355927u);

        // PotionRestoreWillpowerS
        public static readonly FormId PotionRestoreWillpowerS = new(355928u);

        // PotionDrainWillpowerW
        public static readonly FormId PotionDrainWillpowerW = new(355929u);

        // PotionDamageAttrSpeedS
        public static readonly FormId PotionDamageAttrSpeedS = new(580713u);

        // PotionDamageAttrStrength
        public static readonly FormId PotionDamageAttrStrength = new(580714u);

        // SE02MaidensTearsPoison
        public static readonly FormId SE02MaidensTearsPoison = new(78341u);

        // PotionDamageAttrStrengthW
        public static readonly FormId PotionDamageAttrStrengthW = new(580715u);

        // FGC03NewheimBeer
        public static readonly FormId FGC03NewheimBeer = new(725569u);

        // TestSleepingPotion
        public static readonly FormId TestSleepingPotion = new(190236u);

        // PotionDamageAttrStrengthS
        public static readonly FormId PotionDamageAttrStrengthS = new(580716u);

        // PotionDamageAttrWillpower
        public static readonly FormId PotionDamageAttrWillpower = new(580717u);

        // PotionDamageAttrWillpowerW
        public static readonly FormId PotionDamageAttrWillpowerW = new(580718u);

        // PotionDamageAttrWillpowerS
        public static readonly FormId PotionDamageAttrWillpowerS = new(580719u);

        // PotionDamageFatigue
        public static readonly FormId PotionDamageFatigue = new(580720u);

        // PotionDamageFatigueW
        public static readonly FormId PotionDamageFatigueW = new(580721u);

        // PotionDamageFatigueS
        public static readonly FormId PotionDamageFatigueS = new(580722u);

        // PotionDamageHealth
        public static readonly FormId PotionDamageHealth = new(580723u);

        // PotionDamageHealthW
        public static readonly FormId PotionDamageHealthW = new(580724u);

        // PotionDamageHealthS
        public static readonly FormId PotionDamageHealthS = new(580725u);

        // PotionDamageMagicka
        public static readonly FormId PotionDamageMagicka = new(580726u);

        // PotionDamageMagickaW
        public static readonly FormId PotionDamageMagickaW = new(580727u);

        // PotionDamageMagickaS
        public static readonly FormId PotionDamageMagickaS = new(580728u);

        // PotionChameleonW
        public static readonly FormId PotionChameleonW = new(559901u);

        // PotionDispel
        public static readonly FormId PotionDispel = new(37499u);

        // PotionDrainAgility
        public static readonly FormId PotionDrainAgility = new(37500u);

        // PotionChameleonS
        public static readonly FormId PotionChameleonS = new(559902u);

        // PotionDrainEndurance
        public static readonly FormId PotionDrainEndurance = new(37501u);

        // MS39NirnrootPotionA
        public static readonly FormId MS39NirnrootPotionA = new(321847u);

        // SE39DrinkMead
        public static readonly FormId SE39DrinkMead = new(523279u);

        // MS39NirnrootPotionB
        public static readonly FormId MS39NirnrootPotionB = new(321848u);

        // MS39NirnrootPotionC
        public static readonly FormId MS39NirnrootPotionC = new(321849u);

        // MS39NirnrootPotionD
        public static readonly FormId MS39NirnrootPotionD = new(321850u);

        // TestPotionDestruction
        public static readonly FormId TestPotionDestruction = new(1607800u);

        // PotionDrainFatigue
        public static readonly FormId PotionDrainFatigue = new(37502u);

        // PotionCureParlaysis
        public static readonly FormId PotionCureParlaysis = new(37422u);

        // PotionDrainHealth
        public static readonly FormId PotionDrainHealth = new(37503u);

        // TestPotionIllusion
        public static readonly FormId TestPotionIllusion = new(1607802u);

        // PotionDrainIntelligence
        public static readonly FormId PotionDrainIntelligence = new(37504u);

        // PotionDetectLifeW
        public static readonly FormId PotionDetectLifeW = new(37423u);

        // HumanBlood
        public static readonly FormId HumanBlood = new(623369u);

        // PotionDrainLuck
        public static readonly FormId PotionDrainLuck = new(37505u);

        // PotionFeather
        public static readonly FormId PotionFeather = new(37606u);

        // DaedricLavaWhiskey01
        public static readonly FormId DaedricLavaWhiskey01 = new(35895u);

        // TestPotionMysticism
        public static readonly FormId TestPotionMysticism = new(1607804u);

        // PotionFireShield
        public static readonly FormId PotionFireShield = new(37607u);

        // PotionShockShieldW
        public static readonly FormId PotionShockShieldW = new(39648u);

        // PotionShockShield
        public static readonly FormId PotionShockShield = new(39651u);

        // PotionShockShieldS
        public static readonly FormId PotionShockShieldS = new(39652u);

        // PotionFortifyAgilityW
        public static readonly FormId PotionFortifyAgilityW = new(37608u);

        // PotionFortifyAgilityS
        public static readonly FormId PotionFortifyAgilityS = new(37609u);

        // PotionFortifyEnduranceW
        public static readonly FormId PotionFortifyEnduranceW = new(37610u);

        // PotionFortifyEnduranceS
        public static readonly FormId PotionFortifyEnduranceS = new(37611u);

        // PotionFortifyFatigueW
        public static readonly FormId PotionFortifyFatigueW = new(37612u);

        // PotionDrainPersonality
        public static readonly FormId PotionDrainPersonality = new(37506u);

        // PotionFortifyFatigueS
        public static readonly FormId PotionFortifyFatigueS = new(37613u);

        // TestQAPoison
        public static readonly FormId TestQAPoison = new(210214u);

        // PotionFortifyHealthW
        public static readonly FormId PotionFortifyHealthW = new(37614u);

        // PotionFortifyHealthS
        public static readonly FormId PotionFortifyHealthS = new(37615u);

        // PotionFortifyIntelligenceW
        public static readonly FormId PotionFortifyIntelligenceW = new(37616u);

        // PotionFortifyIntelligenceS
        public static readonly FormId PotionFortifyIntelligenceS = new(37617u);

        // PotionDetectLifeS
        public static readonly FormId PotionDetectLifeS = new(37424u);

        // PotionFortifyLuckW
        public static readonly FormId PotionFortifyLuckW = new(37618u);

        // PotionCyrodiilicBrandy
        public static readonly FormId PotionCyrodiilicBrandy = new(210281u);

        // FGD08HistSap01
        public static readonly FormId FGD08HistSap01 = new(210282u);

        // PotionFortifyLuckS
        public static readonly FormId PotionFortifyLuckS = new(37619u);

        // PotionFortifyPersonalityW
        public static readonly FormId PotionFortifyPersonalityW = new(37620u);

        // PotionFortifyPersonalityS
        public static readonly FormId PotionFortifyPersonalityS = new(37621u);

        // PotionFortifySpeedW
        public static readonly FormId PotionFortifySpeedW = new(37622u);

        // PotionFortifySpeedS
        public static readonly FormId PotionFortifySpeedS = new(37623u);

        // HouseServantMead
        public static readonly FormId HouseServantMead = new(759786u);

        // DrinkFrostdewBlanc
        public static readonly FormId DrinkFrostdewBlanc = new(42658u);

        // DrinkColovianBattleCry
        public static readonly FormId DrinkColovianBattleCry = new(42661u);

        // DrinkArgonianBloodwine
        public static readonly FormId DrinkArgonianBloodwine = new(42664u);

        // DrinkNumbskinMead
        public static readonly FormId DrinkNumbskinMead = new(42665u);

        // MS37PhilterofFrostward
        public static readonly FormId MS37PhilterofFrostward = new(507081u);

        // DrinkJulianosFirebelly
        public static readonly FormId DrinkJulianosFirebelly = new(42667u);

        // DrinkSparklingHoneydew
        public static readonly FormId DrinkSparklingHoneydew = new(42669u);

        // DrinkStumblefootsReserve
        public static readonly FormId DrinkStumblefootsReserve = new(42671u);

        // PotionFortifyMagickaW
        public static readonly FormId PotionFortifyMagickaW = new(37624u);

        // PotionFortifyMagickaS
        public static readonly FormId PotionFortifyMagickaS = new(37625u);

        // PotionFortifyStrengthW
        public static readonly FormId PotionFortifyStrengthW = new(37626u);

        // PotionFortifyStrengthS
        public static readonly FormId PotionFortifyStrengthS = new(37627u);

        // PotionDrainSpeed
        public static readonly FormId PotionDrainSpeed = new(37507u);

        // MS40VampireCurePotion
        public static readonly FormId MS40VampireCurePotion = new(620516u);

        // PotionFrostShield
        public static readonly FormId PotionFrostShield = new(37630u);

        // PotionInvisibility
        public static readonly FormId PotionInvisibility = new(37631u);

        // DrinkWine6TamikaBest
        public static readonly FormId DrinkWine6TamikaBest = new(229246u);

        // DrinkWine0Cheap
        public static readonly FormId DrinkWine0Cheap = new(229247u);

        // DrinkWine1SurilieGood
        public static readonly FormId DrinkWine1SurilieGood = new(229248u);

        // DrinkWine2TamikaGood
        public static readonly FormId DrinkWine2TamikaGood = new(229249u);

        // DrinkWine3SurilieBetter
        public static readonly FormId DrinkWine3SurilieBetter = new(229250u);

        // DrinkWine4TamikaBetter
        public static readonly FormId DrinkWine4TamikaBetter = new(229251u);

        // TestPotionRestoration
        public static readonly FormId TestPotionRestoration = new(1607806u);

        // DrinkWine5SurilieBest
        public static readonly FormId DrinkWine5SurilieBest = new(229252u);

        // PotionLight
        public static readonly FormId PotionLight = new(37632u);

        // PotionDrainMagicka
        public static readonly FormId PotionDrainMagicka = new(37508u);

        // PotionNighteye
        public static readonly FormId PotionNighteye = new(37633u);

        // PotionDrainStrength
        public static readonly FormId PotionDrainStrength = new(37509u);

        // PotionBurdenW
        public static readonly FormId PotionBurdenW = new(37388u);

        // PotionParalyze
        public static readonly FormId PotionParalyze = new(37634u);

        // PotionReflect
        public static readonly FormId PotionReflect = new(37635u);

        // PotionResistDisease
        public static readonly FormId PotionResistDisease = new(37636u);

        // PotionResistFire
        public static readonly FormId PotionResistFire = new(37637u);

        // PotionResistFrost
        public static readonly FormId PotionResistFrost = new(37638u);

        // PotionResistMagicka
        public static readonly FormId PotionResistMagicka = new(37639u);

        // MS14PotionTurpentine04
        public static readonly FormId MS14PotionTurpentine04 = new(840411u);

        // PotionBurdenS
        public static readonly FormId PotionBurdenS = new(37389u);

        // MS14PotionTurpentine08
        public static readonly FormId MS14PotionTurpentine08 = new(840412u);

        // PotionResistPoison
        public static readonly FormId PotionResistPoison = new(37640u);

        // MS14PotionTurpentine12
        public static readonly FormId MS14PotionTurpentine12 = new(840413u);

        // PotionResistShock
        public static readonly FormId PotionResistShock = new(37641u);

        // MS14PotionTurpentine16
        public static readonly FormId MS14PotionTurpentine16 = new(840414u);

        // PotionCureDisease
        public static readonly FormId PotionCureDisease = new(37390u);

        // MS14PotionTurpentine20
        public static readonly FormId MS14PotionTurpentine20 = new(840415u);

        // PotionRestoreAgilityW
        public static readonly FormId PotionRestoreAgilityW = new(37642u);

        // PotionCurePoison
        public static readonly FormId PotionCurePoison = new(37391u);

        // PotionRestoreAgilityS
        public static readonly FormId PotionRestoreAgilityS = new(37643u);

        // TestPoison
        public static readonly FormId TestPoison = new(2220u);

        // PotionRestoreEnduranceW
        public static readonly FormId PotionRestoreEnduranceW = new(37644u);

        // PotionRestoreEnduranceS
        public static readonly FormId PotionRestoreEnduranceS = new(37645u);

        // PotionRestoreFatigueW
        public static readonly FormId PotionRestoreFatigueW = new(37646u);

        // PotionRestoreFatigueS
        public static readonly FormId PotionRestoreFatigueS = new(37647u);

        // PotionRestoreHealthW
        public static readonly FormId PotionRestoreHealthW = new(37648u);

        // PotionRestoreHealthS
        public static readonly FormId PotionRestoreHealthS = new(37649u);

        // PotionRestoreIntelligenceW
        public static readonly FormId PotionRestoreIntelligenceW = new(37650u);

        // TestSummonPotion
        public static readonly FormId TestSummonPotion = new(623045u);

        // PotionRestoreIntelligenceS
        public static readonly FormId PotionRestoreIntelligenceS = new(37651u);

        // PotionRestoreLuckW
        public static readonly FormId PotionRestoreLuckW = new(37652u);

        // PotionRestoreLuckS
        public static readonly FormId PotionRestoreLuckS = new(37653u);

        // PotionRestorePersonalityW
        public static readonly FormId PotionRestorePersonalityW = new(37654u);

        // PotionRestorePersonalityS
        public static readonly FormId PotionRestorePersonalityS = new(37655u);

        // PotionRestoreSpeedW
        public static readonly FormId PotionRestoreSpeedW = new(37656u);

        // PotionSkooma
        public static readonly FormId PotionSkooma = new(319657u);

        // PotionRestoreSpeedS
        public static readonly FormId PotionRestoreSpeedS = new(37657u);

        // PotionRestoreMagickaW
        public static readonly FormId PotionRestoreMagickaW = new(37658u);

        // PotionRestoreMagickaS
        public static readonly FormId PotionRestoreMagickaS = new(37659u);

        // PotionRestoreStrengthW
        public static readonly FormId PotionRestoreStrengthW = new(37660u);

        // DL9FortifBlade
        public static readonly FormId DL9FortifBlade = new(22100u);

        // PotionRestoreStrengthS
        public static readonly FormId PotionRestoreStrengthS = new(37661u);

        // SQ08ShadowbanishWine
        public static readonly FormId SQ08ShadowbanishWine = new(1596877u);

        // PotionDrainHealthS
        public static readonly FormId PotionDrainHealthS = new(623712u);

        // PotionDrainIntelligenceW
        public static readonly FormId PotionDrainIntelligenceW = new(623713u);

        // PotionDrainIntelligenceS
        public static readonly FormId PotionDrainIntelligenceS = new(623714u);

        // PotionDrainLuckW
        public static readonly FormId PotionDrainLuckW = new(623715u);

        // PotionDrainLuckS
        public static readonly FormId PotionDrainLuckS = new(623716u);

        // PotionDrainMagickaW
        public static readonly FormId PotionDrainMagickaW = new(623717u);

        // PotionDrainMagickaS
        public static readonly FormId PotionDrainMagickaS = new(623718u);

        // PotionDrainPersonalityW
        public static readonly FormId PotionDrainPersonalityW = new(623719u);

        // PotionDrainPersonalityS
        public static readonly FormId PotionDrainPersonalityS = new(623720u);

        // PotionDrainSpeedW
        public static readonly FormId PotionDrainSpeedW = new(623721u);

        // PotionDrainSpeedS
        public static readonly FormId PotionDrainSpeedS = new(623722u);

        // PotionDrainStrengthW
        public static readonly FormId PotionDrainStrengthW = new(623723u);

        // PotionDrainStrengthS
        public static readonly FormId PotionDrainStrengthS = new(623724u);

        // PotionFeatherW
        public static readonly FormId PotionFeatherW = new(623725u);

        // PotionFeatherS
        public static readonly FormId PotionFeatherS = new(623726u);

        // PotionFireShieldW
        public static readonly FormId PotionFireShieldW = new(623727u);

        // PotionFireShieldS
        public static readonly FormId PotionFireShieldS = new(623728u);

        // PotionFortifyAgility
        public static readonly FormId PotionFortifyAgility = new(623729u);

        // PotionFortifyEndurance
        public static readonly FormId PotionFortifyEndurance = new(623730u);

        // PotionFortifyFatigue
        public static readonly FormId PotionFortifyFatigue = new(623731u);

        // PotionFortifyHealth
        public static readonly FormId PotionFortifyHealth = new(623732u);

        // PotionFortifyIntelligence
        public static readonly FormId PotionFortifyIntelligence = new(623733u);

        // PotionFortifyLuck
        public static readonly FormId PotionFortifyLuck = new(623734u);

        // PotionFortifyMagicka
        public static readonly FormId PotionFortifyMagicka = new(623735u);

        // PotionFortifyPersonality
        public static readonly FormId PotionFortifyPersonality = new(623736u);

        // TestMeep
        public static readonly FormId TestMeep = new(6342u);

        // PotionFortifySpeed
        public static readonly FormId PotionFortifySpeed = new(623737u);

        // MS14PotionTurpentine
        public static readonly FormId MS14PotionTurpentine = new(1621338u);

        // PotionFortifyStrength
        public static readonly FormId PotionFortifyStrength = new(623738u);

        // PotionSilence
        public static readonly FormId PotionSilence = new(37664u);

        // PotionFrostShieldW
        public static readonly FormId PotionFrostShieldW = new(623739u);

        // PotionSpellAbsorption
        public static readonly FormId PotionSpellAbsorption = new(37665u);

        // PotionFrostShieldS
        public static readonly FormId PotionFrostShieldS = new(623740u);

        // PotionWaterBreathingW
        public static readonly FormId PotionWaterBreathingW = new(37668u);

        // PotionInvisibilityW
        public static readonly FormId PotionInvisibilityW = new(623741u);

        // PotionWaterBreathingS
        public static readonly FormId PotionWaterBreathingS = new(37669u);
    }
}
