/*
 * Gives clothing and jewelry items fixed FormId values, each built once from an unsigned integer
 * literal. Other code can then name an item, such as Items.Clothes.JailShirt, instead of repeating
 * its number. Every entry is a public static readonly field of the nested static class Clothes.
 * There are no methods, and no field is reassigned after initialization. Reading any one field
 * makes the runtime run the initializers for the whole list. Declaration order does not follow
 * numeric order, and one numbered series is often declared in scattered places, so an entry's
 * neighbours in the source tell nothing about its neighbours in value.
 */
using BraviLor.Native;

namespace BraviLor.Relay.Common.Oblivion.Items;

public static partial class Items
{
    /// <summary>
    /// Clothes has no static constructor. Under C# rules, its field initializers may therefore run
    /// at any time before the first field is read, not exactly at that read. No initializer reads
    /// another field, so their textual order does not change any value.
    /// </summary>
    public static class Clothes
    {
        /// <summary>
        /// These are static readonly rather than const because C# allows const only for primitive,
        /// string and enum types. As a result, none of them can be a switch case label, an
        /// attribute argument or a default parameter value. This run opens at 600753 with the Pearl
        /// and Topaz Security rings. The plain Copper Security ring just below them in value,
        /// 600752, is declared second to last in Clothes.
        /// </summary>
        public static readonly FormId EnchRingFortifySecurityCopperPearl = new(600753u);

        public static readonly FormId EnchRingFortifySecurityCopperTopaz = new(600754u);

        /// <summary>
        /// The Sneak rings take the next three values, 600755 to 600757, in the same order as the
        /// Security set: plain Copper, then CopperPearl, then CopperTopaz.
        /// </summary>
        public static readonly FormId EnchRingFortifySneakCopper = new(600755u);

        public static readonly FormId EnchRingFortifySneakCopperPearl = new(600756u);

        public static readonly FormId EnchRingFortifySneakCopperTopaz = new(600757u);

        /// <summary>
        /// The Speechcraft necklaces continue at 600758, 600759 and 600760 for Bronze, Copper and
        /// Jade. From the Marksman rings near the bottom of Clothes up to here, the values 600746
        /// to 600760 follow each other with no gap.
        /// </summary>
        public static readonly FormId EnchNecklaceFortifySpeechcraftBronze = new(600758u);

        public static readonly FormId EnchNecklaceFortifySpeechcraftCopper = new(600759u);

        public static readonly FormId EnchNecklaceFortifySpeechcraftJade = new(600760u);

        /// <summary>
        /// The Alchemy rings use 600761 to 600763, pairing Gold with Sapphire and then Emerald. The
        /// same Gold, GoldSapphire, GoldEmerald order returns for Conjuration and Mysticism below.
        /// </summary>
        public static readonly FormId EnchRingFortifyAlchemyGold = new(600761u);

        public static readonly FormId EnchRingFortifyAlchemyGoldSapphire = new(600762u);

        public static readonly FormId EnchRingFortifyAlchemyGoldEmerald = new(600763u);

        /// <summary>
        /// SE44CalmingPants01 holds 493351, far from the 6007xx values around it. Source position
        /// carries no numeric meaning here, and the Alteration rings resume at 600764 on the next
        /// entry.
        /// </summary>
        public static readonly FormId SE44CalmingPants01 = new(493351u);

        public static readonly FormId EnchRingFortifyAlterationJade = new(600764u);

        public static readonly FormId EnchRingFortifyAlterationJadeTopaz = new(600765u);

        public static readonly FormId EnchRingFortifyAlterationJadeRuby = new(600766u);

        /// <summary>
        /// Conjuration Gold is 600767 and its Sapphire and Emerald variants are 600768 and 600769,
        /// yet SE44WaterRing, 493356, is declared between the plain ring and its variants.
        /// </summary>
        public static readonly FormId EnchRingFortifyConjurationGold = new(600767u);

        public static readonly FormId SE44WaterRing = new(493356u);

        public static readonly FormId EnchRingFortifyConjurationGoldSapphire = new(600768u);

        public static readonly FormId EnchRingFortifyConjurationGoldEmerald = new(600769u);

        public static readonly FormId SE44DisintegrateAmulet = new(493358u);

        /// <summary>
        /// The Destruction set here starts at its Topaz variant, 600771, then JadeRuby at 600772.
        /// The plain Jade Destruction ring is declared much later with 646867, so this set does not
        /// form three consecutive values like its neighbours.
        /// </summary>
        public static readonly FormId EnchRingFortifyDestructionJadeTopaz = new(600771u);

        public static readonly FormId EnchRingFortifyDestructionJadeRuby = new(600772u);

        /// <summary>
        /// The Illusion amulets use Bronze, Copper and Jade at 600773 to 600775. This is the same
        /// material order as the Speechcraft necklaces at 600758 to 600760.
        /// </summary>
        public static readonly FormId EnchAmuletFortifyIllusionBronze = new(600773u);

        public static readonly FormId EnchAmuletFortifyIllusionCopper = new(600774u);

        public static readonly FormId EnchAmuletFortifyIllusionJade = new(600775u);

        /// <summary>
        /// The Mysticism rings, 600776 to 600778, and the Restoration rings, 600779 to 600781,
        /// close this run. Each is a base ring followed by its two gem variants in the next two
        /// values.
        /// </summary>
        public static readonly FormId EnchRingFortifyMysticismGold = new(600776u);

        public static readonly FormId EnchRingFortifyMysticismGoldSapphire = new(600777u);

        public static readonly FormId EnchRingFortifyMysticismGoldEmerald = new(600778u);

        public static readonly FormId EnchRingFortifyRestorationJade = new(600779u);

        public static readonly FormId EnchRingFortifyRestorationJadeTopaz = new(600780u);

        public static readonly FormId EnchRingFortifyRestorationJadeRuby = new(600781u);

        /// <summary>
        /// DL9TongHood01 to 05 are declared in scattered places, but their values rise with the
        /// suffix: 6978, 7058, 8334, 8344 and 8354.
        /// </summary>
        public static readonly FormId DL9TongHood01 = new(6978u);

        /// <summary>
        /// MS29ThoronirsRing01 is 1616013, while its 05 to 25 siblings are the consecutive 441713
        /// to 441717. A series' 01 entry therefore cannot be taken to sit just below its 05 entry.
        /// </summary>
        public static readonly FormId MS29ThoronirsRing01 = new(1616013u);

        /// <summary>
        /// The ForgeMaster amulets and aprons interleave in value: Amulet01 10038, Apron01 10040,
        /// Amulet02 10050, Amulet03 10052, Apron02 10053, Apron03 10054.
        /// </summary>
        public static readonly FormId DL9ForgeMasterAmulet01 = new(10038u);

        public static readonly FormId DARingNamira = new(114954u);

        /// <summary>
        /// MythicDawnRobe is 151010, while MythicDawnRobeHood, declared much later, is 579413. A
        /// robe and its hood are not necessarily adjacent values, even though several robe and hood
        /// pairs below are.
        /// </summary>
        public static readonly FormId MythicDawnRobe = new(151010u);

        public static readonly FormId DL9ForgeMasterApron01 = new(10040u);

        /// <summary>
        /// MQUpperEmperorRobe is 146739 and MQUpperEmperorShoes, declared a few lines on, is
        /// 146771, so even a matching set can have a gap of 32 between pieces.
        /// </summary>
        public static readonly FormId MQUpperEmperorRobe = new(146739u);

        /// <summary>
        /// The MQ09AnseiAmulet suffixes do not follow value order: 01 is 1604541, 15 is 1604542 and
        /// 10 is 1604543. Sorting by value gives 01, 15, 10.
        /// </summary>
        public static readonly FormId MQ09AnseiAmulet01 = new(1604541u);

        /// <summary>
        /// LowerShirt09 and LowerShirt10 are consecutive at 191660 and 191661, but LowerShirt11
        /// jumps to 191664.
        /// </summary>
        public static readonly FormId LowerShirt09 = new(191660u);

        public static readonly FormId LowerShirt10 = new(191661u);

        public static readonly FormId LowerShirt11 = new(191664u);

        public static readonly FormId MQ09AnseiAmulet15 = new(1604542u);

        public static readonly FormId MQ09AnseiAmulet10 = new(1604543u);

        public static readonly FormId MQUpperEmperorShoes = new(146771u);

        public static readonly FormId DL9ForgeMasterAmulet02 = new(10050u);

        public static readonly FormId DL9ForgeMasterAmulet03 = new(10052u);

        /// <summary>
        /// MS12Madstone is 115058 and MS12MadstoneAfter is 471117, so the two related names are far
        /// apart in value.
        /// </summary>
        public static readonly FormId MS12Madstone = new(115058u);

        public static readonly FormId DL9ForgeMasterApron02 = new(10053u);

        public static readonly FormId HouseSkingradRing = new(52424u);

        /// <summary>
        /// From LowerRobe03 to UpperRobe03hood, each robe is followed by its hood at the next
        /// value: 462873 and 462874 for LowerRobe03, up to 462881 and 462882 for UpperRobe03. Only
        /// LowerRobe04hood, 462876, is declared away from its robe, after the first two Charity
        /// amulets.
        /// </summary>
        public static readonly FormId LowerRobe03 = new(462873u);

        public static readonly FormId LowerRobe03hood = new(462874u);

        public static readonly FormId LowerRobe04 = new(462875u);

        public static readonly FormId ColovianSignetRing = new(208288u);

        /// <summary>
        /// SE02EnchAmuletCharity1 to 4 take 350031 to 350034 in suffix order, with robe and hood
        /// fields declared between them.
        /// </summary>
        public static readonly FormId SE02EnchAmuletCharity1 = new(350031u);

        public static readonly FormId SE02EnchAmuletCharity2 = new(350032u);

        public static readonly FormId LowerRobe04hood = new(462876u);

        public static readonly FormId SE02EnchAmuletCharity3 = new(350033u);

        public static readonly FormId SE02EnchAmuletCharity4 = new(350034u);

        public static readonly FormId LowerRobe05 = new(462877u);

        public static readonly FormId LowerRobe05hood = new(462878u);

        public static readonly FormId UpperRobe02 = new(462879u);

        public static readonly FormId UpperRobe02hood = new(462880u);

        public static readonly FormId UpperRobe03 = new(462881u);

        public static readonly FormId UpperRobe03hood = new(462882u);

        public static readonly FormId MS12MadstoneAfter = new(471117u);

        /// <summary>
        /// LowerRobe01white is 462919, next to the Lower and Upper robe run above. The plain
        /// LowerRobe01, declared much further down, is 124927.
        /// </summary>
        public static readonly FormId LowerRobe01white = new(462919u);

        public static readonly FormId DL9ForgeMasterApron03 = new(10054u);

        /// <summary>
        /// UpperPants04 and UpperShirt04 are 14995 and 14996. UpperShirt05, UpperRobe01 and
        /// UpperShoes04 form a separate run at 674190, 674191 and 674192.
        /// </summary>
        public static readonly FormId UpperPants04 = new(14995u);

        public static readonly FormId UpperShirt04 = new(14996u);

        public static readonly FormId UpperShirt05 = new(674190u);

        /// <summary>
        /// The SEManiaLower 02 set is Pants 350337, Shirt 350338 and Shoes 350339. The 01 set near
        /// the end of Clothes is Shirt 338202, Pants 338204 and Shoes 338205, so the two sets
        /// differ in which piece has the lowest value.
        /// </summary>
        public static readonly FormId SEManiaLowerPants02 = new(350337u);

        public static readonly FormId SEManiaLowerShirt02 = new(350338u);

        public static readonly FormId SEManiaLowerShoes02 = new(350339u);

        public static readonly FormId UpperRobe01 = new(674191u);

        /// <summary>
        /// MG12Amulet5 to 30 are 612971 to 612976, and MG12Amulet1 follows at 612977, so the lowest
        /// suffix carries the highest value.
        /// </summary>
        public static readonly FormId MG12Amulet5 = new(612971u);

        public static readonly FormId MG12Amulet10 = new(612972u);

        public static readonly FormId MG12Amulet15 = new(612973u);

        public static readonly FormId MG12Amulet20 = new(612974u);

        public static readonly FormId MG12Amulet25 = new(612975u);

        public static readonly FormId MG12Amulet30 = new(612976u);

        public static readonly FormId MG12Amulet1 = new(612977u);

        public static readonly FormId UpperShoes04 = new(674192u);

        /// <summary>
        /// LowerShoes02 through UpperShoes01 hold 141740 to 141746. This is the top of a run that
        /// begins with LowerShirt01 at 141734 and whose other members are spread through the rest
        /// of Clothes.
        /// </summary>
        public static readonly FormId LowerShoes02 = new(141740u);

        public static readonly FormId MiddleShirt01 = new(141741u);

        public static readonly FormId MiddlePants01 = new(141742u);

        public static readonly FormId MiddleShoes01 = new(141743u);

        /// <summary>
        /// MS05DreamworldAmulet is 183750, while MS05DreamworldAmuletDupe, declared later, is
        /// 561160.
        /// </summary>
        public static readonly FormId MS05DreamworldAmulet = new(183750u);

        public static readonly FormId UpperShirt01 = new(141744u);

        public static readonly FormId DL9TongHood03 = new(8334u);

        /// <summary>
        /// The SE34KnightsThornMed series rises with gaps: 01 is 421673, 10 is 421677 and 20 is
        /// 421814. The MS13KnightsThornMed series with the same suffixes is 210345 for 10, then
        /// 439926 and 439927 for 01 and 20.
        /// </summary>
        public static readonly FormId SE34KnightsThornMed01 = new(421673u);

        /// <summary>
        /// FGD04ShieldRing10 is 192116, while its 20 and 30 siblings are 505765 and 505766.
        /// </summary>
        public static readonly FormId FGD04ShieldRing10 = new(192116u);

        public static readonly FormId SE34KnightsThornMed10 = new(421677u);

        public static readonly FormId UpperPants01 = new(141745u);

        public static readonly FormId DL9TongHood02 = new(7058u);

        /// <summary>
        /// The entries from here to MageRobe hold 413558 to 413567 in declaration order. The only
        /// exception is SE34KnightsThornMed20, 421814, which is declared inside the run.
        /// </summary>
        public static readonly FormId ErnestShirt = new(413558u);

        public static readonly FormId MiddleShirt08 = new(413559u);

        public static readonly FormId MiddleShirt09 = new(413560u);

        public static readonly FormId SE34KnightsThornMed20 = new(421814u);

        public static readonly FormId MiddleShirt10 = new(413561u);

        public static readonly FormId MiddlePants05 = new(413562u);

        public static readonly FormId MiddlePants06 = new(413563u);

        public static readonly FormId MiddlePants07 = new(413564u);

        public static readonly FormId MiddleShirt06 = new(413565u);

        public static readonly FormId LowerShirt16 = new(413566u);

        public static readonly FormId MageRobe = new(413567u);

        public static readonly FormId UpperShoes01 = new(141746u);

        /// <summary>
        /// LowerPants08, LowerShirt08 and LowerShoes08 are the consecutive values 178443, 178444
        /// and 178445.
        /// </summary>
        public static readonly FormId LowerPants08 = new(178443u);

        public static readonly FormId LowerShirt08 = new(178444u);

        public static readonly FormId LowerShoes08 = new(178445u);

        /// <summary>
        /// ArchMageRobe opens another run, 413663 to 413670, that ends at UpperShirt07. Unrelated
        /// MS04, TG04, SQ02, SE09, MS12 and enchanted-shirt entries break it up in the source.
        /// </summary>
        public static readonly FormId ArchMageRobe = new(413663u);

        public static readonly FormId ArchMageHood = new(413664u);

        /// <summary>
        /// The MS04 entries rise in declaration order from 834867 to 834899 but skip values along
        /// the way. For example, the first three are 834867, 834871 and 834873.
        /// </summary>
        public static readonly FormId MS04StolenShirt = new(834867u);

        public static readonly FormId MS04StolenPants01 = new(834871u);

        public static readonly FormId TG04AhdarjisRing = new(220821u);

        public static readonly FormId MS04StolenShoesErnest = new(834873u);

        public static readonly FormId MS04StolenPantsHeirich = new(834877u);

        public static readonly FormId MS04StolenShirtHeinrich = new(834879u);

        public static readonly FormId MS04HeirichShoes = new(834887u);

        public static readonly FormId MageHood = new(413665u);

        public static readonly FormId MS04InventiusShirt = new(834897u);

        public static readonly FormId MS04AstiaNecklace = new(834899u);

        public static readonly FormId BlackRobe = new(413666u);

        public static readonly FormId BlackHood = new(413667u);

        public static readonly FormId SQ02LonavoRingSilver = new(1610113u);

        public static readonly FormId UpperPants06 = new(413668u);

        public static readonly FormId UpperShirt06 = new(413669u);

        public static readonly FormId SE09Manacles = new(578299u);

        /// <summary>
        /// MS12RingVipereye01 is 115930, while Vipereye05 to 25, declared much later, are the
        /// consecutive 439892 to 439896.
        /// </summary>
        public static readonly FormId MS12RingVipereye01 = new(115930u);

        public static readonly FormId EnchClothingShirtGlibTongues = new(293029u);

        public static readonly FormId UpperShirt07 = new(413670u);

        /// <summary>
        /// MS43RingofEidolonsEdge05 to 25 are 441707 to 441711, and its 01 entry is 326117. The
        /// Thoronirs 05 series begins two values on, at 441713.
        /// </summary>
        public static readonly FormId MS43RingofEidolonsEdge05 = new(441707u);

        public static readonly FormId MS43RingofEidolonsEdge10 = new(441708u);

        public static readonly FormId MS43RingofEidolonsEdge15 = new(441709u);

        public static readonly FormId MS43RingofEidolonsEdge20 = new(441710u);

        public static readonly FormId MS43RingofEidolonsEdge25 = new(441711u);

        public static readonly FormId MS29ThoronirsRing05 = new(441713u);

        public static readonly FormId DarkEye = new(536032u);

        public static readonly FormId MS29ThoronirsRing10 = new(441714u);

        /// <summary>
        /// MS09ArnorasAmuletFake is 603473, higher than MS09ArnorasAmulet at 341895.
        /// </summary>
        public static readonly FormId MS09ArnorasAmuletFake = new(603473u);

        public static readonly FormId TestErikGauntlets = new(821706u);

        public static readonly FormId MS29ThoronirsRing15 = new(441715u);

        public static readonly FormId MS29ThoronirsRing20 = new(441716u);

        public static readonly FormId MS29ThoronirsRing25 = new(441717u);

        public static readonly FormId DL9TongHood04 = new(8344u);

        /// <summary>
        /// SQ09RingReward is 821707, while SQ09AmuletReward, declared later, is 546543.
        /// </summary>
        public static readonly FormId SQ09RingReward = new(821707u);

        public static readonly FormId MGRobeHood = new(436269u);

        /// <summary>
        /// The Lower, Middle and Upper pieces from LowerShoes03 to UpperShoes02 are in ascending
        /// order. They jump from 116785 at MiddleShirt02 to 116867 at MiddleShoes02.
        /// </summary>
        public static readonly FormId LowerShoes03 = new(116779u);

        public static readonly FormId LowerPants04 = new(116780u);

        public static readonly FormId LowerShirt04 = new(116782u);

        public static readonly FormId LowerShoes04 = new(116783u);

        public static readonly FormId MiddlePants02 = new(116784u);

        public static readonly FormId MiddleShirt02 = new(116785u);

        public static readonly FormId MiddleShoes02 = new(116867u);

        public static readonly FormId MiddleShirt03 = new(116868u);

        public static readonly FormId MiddleShoes03 = new(116870u);

        public static readonly FormId UpperShirt02 = new(116871u);

        public static readonly FormId UpperShoes02 = new(116872u);

        public static readonly FormId AltarAdamusPhillidaMissingFingerHands = new(67354u);

        public static readonly FormId ND01RedDiamondRing = new(3807u);

        public static readonly FormId ApostleRobe = new(307326u);

        /// <summary>
        /// LowerPants03 and LowerShirt03 are 2135 and 2179, far below the 116xxx values of the 04
        /// pieces.
        /// </summary>
        public static readonly FormId LowerPants03 = new(2135u);

        public static readonly FormId MS13IndarysSignetRing = new(210344u);

        public static readonly FormId MS13KnightsThornMed10 = new(210345u);

        public static readonly FormId LowerShirt03 = new(2179u);

        /// <summary>
        /// SE03AdventurersAmulet05 is 79165, while its 01, 10, 15, 20, 25 and 30 siblings are the
        /// consecutive 521177 to 521182.
        /// </summary>
        public static readonly FormId SE03AdventurersAmulet05 = new(79165u);

        public static readonly FormId SE38MuseumItemC = new(533528u);

        public static readonly FormId MQMartinEmperorRobe = new(48173u);

        public static readonly FormId DL9TongHood05 = new(8354u);

        public static readonly FormId MS43RingofEidolonsEdge01 = new(326117u);

        /// <summary>
        /// FGD07InterrogationAmulet1 to 3 are the consecutive values 787669 to 787671, in suffix
        /// order.
        /// </summary>
        public static readonly FormId FGD07InterrogationAmulet1 = new(787669u);

        public static readonly FormId FGD07InterrogationAmulet2 = new(787670u);

        public static readonly FormId FGD07InterrogationAmulet3 = new(787671u);

        /// <summary>
        /// JailShirt, JailPants and JailShoes are 23, 21 and 22. These are three adjacent values
        /// declared in three separate places.
        /// </summary>
        public static readonly FormId JailShirt = new(23u);

        /// <summary>
        /// The frost shield, light, Nighteye and reflect-damage rings run from 604143 to 604153.
        /// EnchAmuletReflectSpellBronze closes the run at 604154, and its Jade and Gold amulets are
        /// much later at 623707 and 623708.
        /// </summary>
        public static readonly FormId EnchRingFrostShieldSilver = new(604143u);

        public static readonly FormId EnchRingFrostShieldSilverRuby = new(604144u);

        public static readonly FormId EnchRingFrostShieldSilverSapphire = new(604145u);

        public static readonly FormId EnchRingLightCopper = new(604146u);

        public static readonly FormId EnchRingLightCopperPearl = new(604147u);

        public static readonly FormId EnchRingLightCopperTopaz = new(604148u);

        /// <summary>
        /// All three Nighteye rings carry Topaz and differ only in the first material word: Brass
        /// 604149, Copper 604150, Jade 604151.
        /// </summary>
        public static readonly FormId EnchRingNighteyeBrassTopaz = new(604149u);

        public static readonly FormId EnchRingNighteyeCopperTopaz = new(604150u);

        public static readonly FormId EnchRingNighteyeJadeTopaz = new(604151u);

        /// <summary>
        /// ReflectDamage covers only the Sapphire and Emerald variants here, 604152 and 604153.
        /// EnchRingReflectDamageGold itself is 596655, inside the Chameleon run.
        /// </summary>
        public static readonly FormId EnchRingReflectDamageGoldSapphire = new(604152u);

        public static readonly FormId EnchRingReflectDamageGoldEmerald = new(604153u);

        public static readonly FormId EnchAmuletReflectSpellBronze = new(604154u);

        /// <summary>
        /// SE38Item11 and SE38MuseumItem11 are 532072 and 532073, while SE38MuseumItemC is 533528.
        /// </summary>
        public static readonly FormId SE38Item11 = new(532072u);

        public static readonly FormId SE38MuseumItem11 = new(532073u);

        public static readonly FormId JailPants = new(21u);

        public static readonly FormId DARingKhajiiti = new(160016u);

        public static readonly FormId MSFinOmnipotenceRing = new(561133u);

        public static readonly FormId MS09ArnorasAmulet = new(341895u);

        public static readonly FormId MS11Mundane = new(232199u);

        public static readonly FormId MS05DreamworldAmuletDupe = new(561160u);

        public static readonly FormId SEFargothRing = new(525688u);

        /// <summary>
        /// MiddleShirt04, MiddleShoes04 and MiddlePants04 are 2950, 3050 and 66684, so one numbered
        /// set can span very different values.
        /// </summary>
        public static readonly FormId MiddleShirt04 = new(2950u);

        /// <summary>
        /// The SEDementiaLower 02 set is 533883 to 533885. The 01 set is Pants 473353, Shirt 473354
        /// and Shoes 473380.
        /// </summary>
        public static readonly FormId SEDementiaLowerPants02 = new(533883u);

        public static readonly FormId SEDementiaLowerShirt02 = new(533884u);

        public static readonly FormId SEDementiaLowerShoes02 = new(533885u);

        public static readonly FormId SQ09AmuletReward = new(546543u);

        /// <summary>
        /// The DL9DrothmeriTunic Recruit, Soldier and Veteran entries are 5322, 5323 and 5324, in
        /// declaration order.
        /// </summary>
        public static readonly FormId DL9DrothmeriTunicRecruit = new(5322u);

        public static readonly FormId DL9DrothmeriTunicSoldier = new(5323u);

        public static readonly FormId DL9DrothmeriTunicVeteran = new(5324u);

        /// <summary>
        /// The 30 tier of SE06DementiaReward and SE06ManiaReward, 562647 and 562648, sits next to
        /// the 30 tier of the SE07 Lordship rings, 562649 and 562650. The lower tiers of these
        /// series are far away, at 524105 to 524117 and 499029 to 499054.
        /// </summary>
        public static readonly FormId SE06DementiaReward30 = new(562647u);

        public static readonly FormId SE06ManiaReward30 = new(562648u);

        public static readonly FormId SEThadonsRobe = new(473348u);

        public static readonly FormId SEDementiaLowerPants01 = new(473353u);

        public static readonly FormId SEDementiaLowerShirt01 = new(473354u);

        public static readonly FormId SEDementiaLowerShoes01 = new(473380u);

        public static readonly FormId SQ03JadeNecklace = new(1613054u);

        public static readonly FormId SE07ARingofLordshipDementia30 = new(562649u);

        /// <summary>
        /// SEManiaUpperFinery01 is 473402, while 02 and 03 are 533973 and 533974.
        /// SEDementiaUpperFinery01 is 346509, while 03 and 04 are 383644 and 383645.
        /// </summary>
        public static readonly FormId SEManiaUpperFinery01 = new(473402u);

        public static readonly FormId SEDementiaUpperFinery03 = new(383644u);

        public static readonly FormId SEDementiaUpperFinery04 = new(383645u);

        public static readonly FormId SESylsDress = new(473404u);

        /// <summary>
        /// FGC10HarlunRing10, 20 and 30 are the consecutive values 222911 to 222913.
        /// </summary>
        public static readonly FormId FGC10HarlunRing10 = new(222911u);

        public static readonly FormId FGC10HarlunRing20 = new(222912u);

        public static readonly FormId FGC10HarlunRing30 = new(222913u);

        /// <summary>
        /// SEOrderPriestHood is 457781, above SEOrderPriestRobe at 281669.
        /// </summary>
        public static readonly FormId SEOrderPriestHood = new(457781u);

        public static readonly FormId SE07BRingofLordshipMania30 = new(562650u);

        public static readonly FormId MiddleShoes04 = new(3050u);

        public static readonly FormId MythicDawnRobeHood = new(579413u);

        public static readonly FormId AmuletofKings = new(151712u);

        public static readonly FormId JailShoes = new(22u);

        public static readonly FormId LowerPants06 = new(165681u);

        public static readonly FormId LowerShirt06 = new(165682u);

        public static readonly FormId LowerShoes06 = new(165683u);

        /// <summary>
        /// DBBlackHandRobe and DBBlackHandHood follow the robe-then-hood pattern at 414162 and
        /// 414163.
        /// </summary>
        public static readonly FormId DBBlackHandRobe = new(414162u);

        public static readonly FormId DBBlackHandHood = new(414163u);

        /// <summary>
        /// Dark01BlackBand rises with its suffix but with gaps: 01 196059, 05 196060, 10 196061, 15
        /// 196081, 20 196088, then 25 196403 and 30 196404.
        /// </summary>
        public static readonly FormId Dark01BlackBand01 = new(196059u);

        public static readonly FormId Dark01BlackBand05 = new(196060u);

        public static readonly FormId Dark01BlackBand10 = new(196061u);

        public static readonly FormId Dark01BlackBand15 = new(196081u);

        public static readonly FormId Dark01BlackBand20 = new(196088u);

        /// <summary>
        /// LowerPants05, LowerShirt05 and LowerShoes05 are 160536 to 160538, with three unrelated
        /// entries declared among them.
        /// </summary>
        public static readonly FormId LowerPants05 = new(160536u);

        public static readonly FormId SE11ApostleRobe = new(93020u);

        public static readonly FormId LowerShirt05 = new(160537u);

        public static readonly FormId ChildOveralls = new(830113u);

        public static readonly FormId FrostcragRing = new(24118u);

        public static readonly FormId LowerShoes05 = new(160538u);

        /// <summary>
        /// LowerShirt12 to 15 step by two: 180468, 180470, 180472, 180474.
        /// </summary>
        public static readonly FormId LowerShirt12 = new(180468u);

        public static readonly FormId Dark01BlackBand25 = new(196403u);

        public static readonly FormId Dark01BlackBand30 = new(196404u);

        public static readonly FormId LowerShirt13 = new(180470u);

        public static readonly FormId LowerShirt14 = new(180472u);

        public static readonly FormId LowerShirt15 = new(180474u);

        /// <summary>
        /// The plain Chameleon Gold ring is 596654. The next value, 596655, is the ReflectDamage
        /// Gold ring declared right after it, and the Sapphire and Emerald Chameleon variants
        /// resume at 596657 and 596658.
        /// </summary>
        public static readonly FormId EnchRingChameleonGold = new(596654u);

        public static readonly FormId EnchRingReflectDamageGold = new(596655u);

        public static readonly FormId EnchRingChameleonGoldSapphire = new(596657u);

        public static readonly FormId EnchRingChameleonGoldEmerald = new(596658u);

        /// <summary>
        /// The DetectLife rings vary the metal as well as the gem: SilverEmerald 596662,
        /// GoldEmerald 596663, EbonyDiamond 596664. The plain Jade Destruction ring sits between
        /// them at 646867, far from its 600771 and 600772 variants.
        /// </summary>
        public static readonly FormId EnchRingDetectLifeSilverEmerald = new(596662u);

        public static readonly FormId EnchRingFortifyDestructionJade = new(646867u);

        public static readonly FormId EnchRingDetectLifeGoldEmerald = new(596663u);

        public static readonly FormId EnchRingDetectLifeEbonyDiamond = new(596664u);

        /// <summary>
        /// The Feather rings go plain, Pearl, Topaz at 596665 to 596667. The FireShield set instead
        /// puts BrassPearl first at 596668, then plain Brass at 596669 and BrassTopaz at 596670.
        /// </summary>
        public static readonly FormId EnchRingFeatherBrass = new(596665u);

        public static readonly FormId EnchRingFeatherBrassPearl = new(596666u);

        public static readonly FormId EnchRingFeatherBrassTopaz = new(596667u);

        public static readonly FormId EnchRingFireShieldBrassPearl = new(596668u);

        public static readonly FormId EnchRingFireShieldBrass = new(596669u);

        public static readonly FormId EnchRingFireShieldBrassTopaz = new(596670u);

        /// <summary>
        /// From here to the Luck amulets, each attribute set takes three consecutive values:
        /// Strength Ebony to 596673, Intelligence Gold to 596676, Willpower Jade to 596679, Agility
        /// Copper to 596682, Speed Silver to 596685, Endurance Brass to 596688, Personality
        /// necklaces to 596691, Luck amulets to 596694.
        /// </summary>
        public static readonly FormId EnchRingFortifyAttrStrengthEbony = new(596671u);

        public static readonly FormId EnchRingFortifyAttrStrengthEbonyEmerald = new(596672u);

        public static readonly FormId EnchRingFortifyAttrStrengthEbonyDiamond = new(596673u);

        public static readonly FormId EnchRingFortifyAttrIntelligenceGold = new(596674u);

        public static readonly FormId EnchRingFortifyAttrIntelligenceGoldSapphire = new(596675u);

        public static readonly FormId EnchRingFortifyAttrIntelligenceGoldEmerald = new(596676u);

        public static readonly FormId EnchRingFortifyAttrWillpowerJade = new(596677u);

        public static readonly FormId EnchRingFortifyAttrWillpowerJadeTopaz = new(596678u);

        public static readonly FormId EnchRingFortifyAttrWillpowerJadeRuby = new(596679u);

        /// <summary>
        /// MQMankarCamoranRobe Base, L6, L12 and L18 are 779036 to 779039 in declaration order, and
        /// WristIrons follows at 779061.
        /// </summary>
        public static readonly FormId MQMankarCamoranRobeBase = new(779036u);

        public static readonly FormId MQMankarCamoranRobeL6 = new(779037u);

        public static readonly FormId MQMankarCamoranRobeL12 = new(779038u);

        public static readonly FormId MQMankarCamoranRobeL18 = new(779039u);

        public static readonly FormId WristIrons = new(779061u);

        public static readonly FormId EnchRingFortifyAttrAgilityCopper = new(596680u);

        public static readonly FormId EnchRingFortifyAttrAgilityCopperPearl = new(596681u);

        public static readonly FormId EnchRingFortifyAttrAgilityCopperTopaz = new(596682u);

        public static readonly FormId EnchRingFortifyAttrSpeedSilver = new(596683u);

        public static readonly FormId EnchRingFortifyAttrSpeedSilverRuby = new(596684u);

        public static readonly FormId EnchRingFortifyAttrSpeedSilverSapphire = new(596685u);

        public static readonly FormId EnchRingFortifyEnduranceBrass = new(596686u);

        /// <summary>
        /// MS23RingofSunfire01 is 123130, while its 05 to 25 siblings, declared later, are 439945
        /// to 439949.
        /// </summary>
        public static readonly FormId MS23RingofSunfire01 = new(123130u);

        public static readonly FormId EnchRingFortifyEnduranceBrassPearl = new(596687u);

        public static readonly FormId EnchRingFortifyEnduranceBrassTopaz = new(596688u);

        public static readonly FormId EnchNecklaceFortifyAttrPersonalitySilver = new(596689u);

        public static readonly FormId EnchNecklaceFortifyAttrPersonalityGold = new(596690u);

        public static readonly FormId EnchNecklaceFortifyAttrPersonalityJeweled = new(596691u);

        public static readonly FormId EnchAmuletFortifyAttrLuckSilver = new(596692u);

        public static readonly FormId EnchAmuletFortifyAttrLuckGold = new(596693u);

        public static readonly FormId EnchAmuletFortifyAttrLuckJeweled = new(596694u);

        /// <summary>
        /// The three Fatigue rings all carry Topaz on Brass, Copper and Jade, at 596695, 596696 and
        /// 596697.
        /// </summary>
        public static readonly FormId EnchRingFortifyFatigueBrassTopaz = new(596695u);

        public static readonly FormId EnchRingFortifyFatigueCopperTopaz = new(596696u);

        public static readonly FormId EnchRingFortifyFatigueJadeTopaz = new(596697u);

        public static readonly FormId SEManiaUpperFinery02 = new(533973u);

        public static readonly FormId MS47AncotarsRing = new(196917u);

        public static readonly FormId SEManiaUpperFinery03 = new(533974u);

        public static readonly FormId LowerShirt01 = new(141734u);

        /// <summary>
        /// From Health to LightArmor, these rings continue at 597025 to 597057 in groups of three.
        /// Each group is a base material followed by two gem variants, except Health, where all
        /// three carry Ruby on Copper, Jade and Silver.
        /// </summary>
        public static readonly FormId EnchRingFortifyHealthCopperRuby = new(597025u);

        public static readonly FormId EnchRingFortifyHealthJadeRuby = new(597026u);

        public static readonly FormId EnchRingFortifyHealthSilverRuby = new(597027u);

        public static readonly FormId EnchRingFortifyMagickaEbony = new(597028u);

        public static readonly FormId EnchRingFortifyMagickaEbonyEmerald = new(597029u);

        public static readonly FormId EnchRingFortifyMagickaEbonyDiamond = new(597030u);

        public static readonly FormId EnchRingFortifyArmorerBrass = new(597031u);

        public static readonly FormId EnchRingFortifyArmorerBrassPearl = new(597032u);

        public static readonly FormId EnchRingFortifyArmorerBrassTopaz = new(597033u);

        public static readonly FormId EnchRingFortifyAthleticsSilver = new(597034u);

        public static readonly FormId EnchRingFortifyAthleticsSilverRuby = new(597035u);

        public static readonly FormId EnchRingFortifyAthleticsSilverSapphire = new(597036u);

        public static readonly FormId EnchRingFortifyBladeEbony = new(597037u);

        public static readonly FormId EnchRingFortifyBladeEbonyEmerald = new(597038u);

        public static readonly FormId EnchRingFortifyBladeEbonyDiamond = new(597039u);

        public static readonly FormId EnchRingFortifyBlockBrass = new(597040u);

        public static readonly FormId EnchRingFortifyBlockBrassPearl = new(597041u);

        public static readonly FormId EnchRingFortifyBlockBrassTopaz = new(597042u);

        public static readonly FormId EnchRingFortifyBluntEbony = new(597043u);

        public static readonly FormId EnchRingFortifyBluntEbonyEmerald = new(597044u);

        public static readonly FormId EnchRingFortifyBluntEbonyDiamond = new(597045u);

        public static readonly FormId EnchRingFortifyHandtoHandEbony = new(597046u);

        public static readonly FormId EnchRingFortifyHandtoHandEbonyEmerald = new(597047u);

        public static readonly FormId EnchRingFortifyHandtoHandEbonyDiamond = new(597048u);

        public static readonly FormId EnchRingFortifyHeavyArmorBrass = new(597049u);

        /// <summary>
        /// MGNecromancersAmulet01 is 83654, while its 05 to 25 siblings are 507431 to 507435.
        /// </summary>
        public static readonly FormId MGNecromancersAmulet01 = new(83654u);

        public static readonly FormId EnchRingFortifyHeavyArmorBrassPearl = new(597050u);

        public static readonly FormId EnchRingFortifyHeavyArmorBrassTopaz = new(597051u);

        public static readonly FormId EnchRingFortifyAcrobaticsSilver = new(597052u);

        public static readonly FormId EnchRingFortifyAcrobaticsSilverRuby = new(597053u);

        public static readonly FormId EnchRingFortifyAcrobaticsSilverSapphire = new(597054u);

        /// <summary>
        /// MGRobeConjurer01, 05, 10, 15, 20 and 25 are the consecutive values 477350 to 477355, in
        /// suffix order.
        /// </summary>
        public static readonly FormId MGRobeConjurer01 = new(477350u);

        public static readonly FormId MGRobeConjurer05 = new(477351u);

        public static readonly FormId MGRobeConjurer10 = new(477352u);

        public static readonly FormId MGRobeConjurer15 = new(477353u);

        public static readonly FormId MGRobeConjurer20 = new(477354u);

        public static readonly FormId MGRobeConjurer25 = new(477355u);

        public static readonly FormId EnchRingFortifyLightArmorSilver = new(597055u);

        /// <summary>
        /// SEShegorathsRegaliaPlain is 608569, higher than SEShegorathsRegalia at 582452.
        /// </summary>
        public static readonly FormId SEShegorathsRegaliaPlain = new(608569u);

        public static readonly FormId EnchRingFortifyLightArmorSilverRuby = new(597056u);

        public static readonly FormId MGManduinsAmulet = new(214984u);

        public static readonly FormId EnchRingFortifyLightArmorSilverSapphire = new(597057u);

        /// <summary>
        /// Dark05Heart01 to 30 are the consecutive values 215005 to 215011, with robe, shirt and
        /// shoe entries declared among them.
        /// </summary>
        public static readonly FormId Dark05Heart01 = new(215005u);

        public static readonly FormId Dark05Heart05 = new(215006u);

        public static readonly FormId Dark05Heart10 = new(215007u);

        public static readonly FormId LowerRobe01 = new(124927u);

        public static readonly FormId Dark05Heart15 = new(215008u);

        public static readonly FormId Dark05Heart20 = new(215009u);

        public static readonly FormId SE32RingofBurden = new(618835u);

        public static readonly FormId UpperShirt03 = new(143773u);

        public static readonly FormId Dark05Heart25 = new(215010u);

        public static readonly FormId UpperShoes03 = new(143774u);

        public static readonly FormId Dark05Heart30 = new(215011u);

        public static readonly FormId TG11WeddingRing = new(142957u);

        /// <summary>
        /// In the DL9Drothan set, Hood01 is 24534 and Robe01 is 24536. Hoods 02 to 05 take 24537 to
        /// 24540 before Robes 02 to 05 take 24541 to 24544.
        /// </summary>
        public static readonly FormId DL9DrothanHood01 = new(24534u);

        /// <summary>
        /// The RobeShield entries rise with gaps: Petty 21785, Lesser 21788, Common 21799, Greater
        /// 21801, Grand 21804.
        /// </summary>
        public static readonly FormId EnchClothingRobeShieldPetty = new(21785u);

        public static readonly FormId SE07RingRewardDCoW = new(597288u);

        public static readonly FormId DL9DrothanRobe01 = new(24536u);

        public static readonly FormId LairVileManacles = new(12714u);

        public static readonly FormId DL9DrothanHood02 = new(24537u);

        public static readonly FormId DL9DrothanHood03 = new(24538u);

        /// <summary>
        /// LowerRobe02 and LowerRobe02hood keep the robe-then-hood pattern at 1236254 and 1236255.
        /// </summary>
        public static readonly FormId LowerRobe02 = new(1236254u);

        public static readonly FormId LowerRobe02hood = new(1236255u);

        public static readonly FormId DL9DrothanHood04 = new(24539u);

        public static readonly FormId DL9DrothanHood05 = new(24540u);

        /// <summary>
        /// SE11CiirtaRobe and SE11LuminaryRobe are 620004 and 620005. The numbered Ciirta robes run
        /// 10, 15, 20, 25, 01, 30, 05 across 620032 to 620038, so 01 and 05 are not at the low end.
        /// </summary>
        public static readonly FormId SE11CiirtaRobe = new(620004u);

        public static readonly FormId SE11LuminaryRobe = new(620005u);

        public static readonly FormId SE11CiirtaRobe10 = new(620032u);

        public static readonly FormId SE11CiirtaRobe15 = new(620033u);

        public static readonly FormId SE11CiirtaRobe20 = new(620034u);

        public static readonly FormId SE11CiirtaRobe25 = new(620035u);

        public static readonly FormId SE11CiirtaRobe01 = new(620036u);

        public static readonly FormId SE11CiirtaRobe30 = new(620037u);

        public static readonly FormId SE11CiirtaRobe05 = new(620038u);

        /// <summary>
        /// MS11Litheness05 to 25 are 439880 to 439884, while MS11Litheness01 near the bottom of
        /// Clothes is 230816.
        /// </summary>
        public static readonly FormId MS11Litheness05 = new(439880u);

        public static readonly FormId MS11Litheness10 = new(439881u);

        public static readonly FormId MS11Litheness15 = new(439882u);

        public static readonly FormId MS11Litheness20 = new(439883u);

        public static readonly FormId MS11Litheness25 = new(439884u);

        public static readonly FormId DL9DrothanRobe02 = new(24541u);

        public static readonly FormId MS12RingVipereye05 = new(439892u);

        public static readonly FormId MS12RingVipereye10 = new(439893u);

        /// <summary>
        /// DBUpperShirt01 to 30 are the consecutive values 215199 to 215205, though the source
        /// breaks them up with other entries.
        /// </summary>
        public static readonly FormId DBUpperShirt01 = new(215199u);

        public static readonly FormId DBUpperShirt05 = new(215200u);

        public static readonly FormId DBUpperShirt10 = new(215201u);

        public static readonly FormId DBUpperShirt15 = new(215202u);

        public static readonly FormId DBUpperShirt20 = new(215203u);

        /// <summary>
        /// The SE07 Lordship 01 rings are 499029 for Dementia and 499030 for Mania. The 05 to 25
        /// tiers are 499045 to 499049 for Dementia and 499050 to 499054 for Mania, declared
        /// alternately.
        /// </summary>
        public static readonly FormId SE07ARingofLordshipDementia01 = new(499029u);

        public static readonly FormId SE07BRingofLordshipMania01 = new(499030u);

        public static readonly FormId MS12RingVipereye15 = new(439894u);

        public static readonly FormId DBUpperShirt25 = new(215204u);

        public static readonly FormId MS12RingVipereye20 = new(439895u);

        public static readonly FormId DBUpperShirt30 = new(215205u);

        public static readonly FormId DL9DrothanRobe03 = new(24542u);

        public static readonly FormId MS12RingVipereye25 = new(439896u);

        public static readonly FormId MiddlePants04 = new(66684u);

        public static readonly FormId DL9DrothanRobe04 = new(24543u);

        public static readonly FormId DL9DrothanRobe05 = new(24544u);

        public static readonly FormId EnchClothingRobeShieldLesser = new(21788u);

        public static readonly FormId LowerPants01 = new(141735u);

        /// <summary>
        /// NecromancerRobe, KingofWormsRobe, NecromancerHood and KingofWormsHood are 1607113 to
        /// 1607116, so both robes come before both hoods.
        /// </summary>
        public static readonly FormId NecromancerRobe = new(1607113u);

        public static readonly FormId KingofWormsRobe = new(1607114u);

        public static readonly FormId NecromancerHood = new(1607115u);

        public static readonly FormId SE07ARingofLordshipDementia05 = new(499045u);

        public static readonly FormId KingofWormsHood = new(1607116u);

        public static readonly FormId SE07ARingofLordshipDementia10 = new(499046u);

        public static readonly FormId EnchClothingRobeShieldCommon = new(21799u);

        public static readonly FormId SE07ARingofLordshipDementia15 = new(499047u);

        /// <summary>
        /// MQ15PrisonerPants and MQ15PrisonerShirt are the adjacent values 256683 and 256684.
        /// </summary>
        public static readonly FormId MQ15PrisonerPants = new(256683u);

        public static readonly FormId MQ15PrisonerShirt = new(256684u);

        public static readonly FormId EnchClothingRobeShieldGreater = new(21801u);

        public static readonly FormId SE07ARingofLordshipDementia20 = new(499048u);

        public static readonly FormId SEOrderPriestRobe = new(281669u);

        public static readonly FormId SE07ARingofLordshipDementia25 = new(499049u);

        public static readonly FormId SEDementiaUpperFinery01 = new(346509u);

        public static readonly FormId SE07BRingofLordshipMania05 = new(499050u);

        public static readonly FormId TG10SpringheelJakBoots = new(84180u);

        public static readonly FormId SE07BRingofLordshipMania10 = new(499051u);

        /// <summary>
        /// SE36EnchRingHappiness1 to 4 are 460981 to 460984, each declared between two SE07B
        /// Lordship rings.
        /// </summary>
        public static readonly FormId SE36EnchRingHappiness1 = new(460981u);

        public static readonly FormId SE07BRingofLordshipMania15 = new(499052u);

        public static readonly FormId SE36EnchRingHappiness2 = new(460982u);

        public static readonly FormId SE07BRingofLordshipMania20 = new(499053u);

        public static readonly FormId SE36EnchRingHappiness3 = new(460983u);

        public static readonly FormId SE07BRingofLordshipMania25 = new(499054u);

        public static readonly FormId SE36EnchRingHappiness4 = new(460984u);

        /// <summary>
        /// The UniqueClothing and UniqueRing entries take 827681 to 827692 in declaration order,
        /// with other rings, aprons and the Jewelry rings declared among them.
        /// </summary>
        public static readonly FormId UniqueClothingHoodDruid = new(827681u);

        public static readonly FormId UniqueClothingShirtArtisan = new(827682u);

        public static readonly FormId MS13KnightsThornMed01 = new(439926u);

        public static readonly FormId MS13KnightsThornMed20 = new(439927u);

        /// <summary>
        /// MS14RytheApron05 to 25 are 439934 to 439938, while MS14RytheApron01 is 609995.
        /// </summary>
        public static readonly FormId MS14RytheApron05 = new(439934u);

        public static readonly FormId MS14RytheApron10 = new(439935u);

        public static readonly FormId MS14RytheApron15 = new(439936u);

        public static readonly FormId MS14RytheApron20 = new(439937u);

        public static readonly FormId MS14RytheApron25 = new(439938u);

        public static readonly FormId MS23RingofSunfire05 = new(439945u);

        public static readonly FormId MS23RingofSunfire10 = new(439946u);

        public static readonly FormId MS23RingofSunfire15 = new(439947u);

        public static readonly FormId MS23RingofSunfire20 = new(439948u);

        public static readonly FormId MS23RingofSunfire25 = new(439949u);

        public static readonly FormId UniqueClothingShirtBard = new(827683u);

        public static readonly FormId UniqueClothingHoodSeer = new(827684u);

        public static readonly FormId UniqueClothingPantsSilverTongues = new(827685u);

        public static readonly FormId UniqueRingTransmuter = new(827686u);

        public static readonly FormId UniqueClothingRobeCreativity = new(827687u);

        public static readonly FormId UniqueRingWortcraft = new(827688u);

        public static readonly FormId UniqueClothingHoodGatherer = new(827689u);

        public static readonly FormId FGD07FireRing = new(622965u);

        public static readonly FormId UniqueRingUnseen = new(827690u);

        public static readonly FormId UniqueClothingBootsAthlete = new(827691u);

        /// <summary>
        /// The first six Jewelry ring values, 229393 to 229398, include Ring4Silver3Ruby in fourth
        /// place. The gem run 229399 to 229414 holds plain Ring4Silver at 229407. Necklaces follow
        /// at 229415 to 229420 and amulets at 229421 to 229426.
        /// </summary>
        public static readonly FormId JewelryRing1Brass = new(229393u);

        public static readonly FormId JewelryRing2Copper = new(229394u);

        public static readonly FormId JewelryRing3Jade = new(229395u);

        public static readonly FormId JewelryRing4Silver3Ruby = new(229396u);

        public static readonly FormId JewelryRing5Gold = new(229397u);

        public static readonly FormId JewelryRing6Ebony = new(229398u);

        public static readonly FormId UniqueClothingHoodDiplomat = new(827692u);

        public static readonly FormId JewelryRing1Brass1Pearl = new(229399u);

        public static readonly FormId JewelryRing1Brass2Topaz = new(229400u);

        public static readonly FormId JewelryRing2Copper1Pearl = new(229401u);

        /// <summary>
        /// The MGRobeApprentice values run 5, 1, 10: 820532, 820533 and 820534.
        /// </summary>
        public static readonly FormId MGRobeApprentice5 = new(820532u);

        public static readonly FormId JewelryRing2Copper2Topaz = new(229402u);

        public static readonly FormId JewelryRing2Copper3Ruby = new(229403u);

        public static readonly FormId JewelryRing3Jade2Topaz = new(229404u);

        public static readonly FormId JewelryRing3Jade3Ruby = new(229405u);

        public static readonly FormId JewelryRing3Jade4Sapphire = new(229406u);

        public static readonly FormId JewelryRing4Silver = new(229407u);

        public static readonly FormId JewelryRing4Silver4Sapphire = new(229408u);

        public static readonly FormId JewelryRing4Silver5Emerald = new(229409u);

        public static readonly FormId JewelryRing5Gold4Sapphire = new(229410u);

        public static readonly FormId DAMephalaUlfgarRing = new(126180u);

        public static readonly FormId JewelryRing5Gold5Emerald = new(229411u);

        public static readonly FormId JewelryRing5Gold6Diamond = new(229412u);

        public static readonly FormId JewelryRing6Ebony5Emerald = new(229413u);

        public static readonly FormId JewelryRing6Ebony6Diamond = new(229414u);

        public static readonly FormId JewelryNecklace1Bronze = new(229415u);

        public static readonly FormId JewelryNecklace2Copper = new(229416u);

        public static readonly FormId JewelryNecklace3Jade = new(229417u);

        public static readonly FormId JewelryNecklace4Silver = new(229418u);

        public static readonly FormId JewelryNecklace5Gold = new(229419u);

        public static readonly FormId JewelryNecklace6Jeweled = new(229420u);

        public static readonly FormId JewelryAmulet1Bronze = new(229421u);

        public static readonly FormId JewelryAmulet2Copper = new(229422u);

        public static readonly FormId JewelryAmulet3Jade = new(229423u);

        public static readonly FormId JewelryAmulet4Silver = new(229424u);

        public static readonly FormId JewelryAmulet5Gold = new(229425u);

        public static readonly FormId JewelryAmulet6Jeweled = new(229426u);

        public static readonly FormId MGRobeApprentice1 = new(820533u);

        public static readonly FormId MGRobeApprentice10 = new(820534u);

        /// <summary>
        /// RobeShieldGrand and PantsFortifyMagicka are 21804 and 21805, so the RobeShield set
        /// continues into pants here.
        /// </summary>
        public static readonly FormId EnchClothingRobeShieldGrand = new(21804u);

        public static readonly FormId EnchClothingPantsFortifyMagicka = new(21805u);

        /// <summary>
        /// The EnchClothing entries from PantsAcrobatics to PantsFortifyFatigue run from 297345 to
        /// 297362 in declaration order. They skip 297352, 297357 and 297358, and unrelated fields
        /// are declared among them.
        /// </summary>
        public static readonly FormId EnchClothingPantsAcrobatics = new(297345u);

        public static readonly FormId EnchClothingShirtlLightArmor = new(297346u);

        public static readonly FormId EnchClothingShirtMarksman = new(297347u);

        /// <summary>
        /// SE39Ring3, Ring4, Ring1 and Ring2 are declared in that order and take 491980 to 491983
        /// in that same order.
        /// </summary>
        public static readonly FormId SE39Ring3 = new(491980u);

        public static readonly FormId SE39Ring4 = new(491981u);

        public static readonly FormId SE39Ring1 = new(491982u);

        public static readonly FormId SE39Ring2 = new(491983u);

        public static readonly FormId MS14RytheApron01 = new(609995u);

        public static readonly FormId SEHaskillSuit = new(478853u);

        public static readonly FormId SE03AdventurersAmulet01 = new(521177u);

        public static readonly FormId SE03AdventurersAmulet10 = new(521178u);

        public static readonly FormId SE03AdventurersAmulet15 = new(521179u);

        public static readonly FormId SE03AdventurersAmulet20 = new(521180u);

        public static readonly FormId SE03AdventurersAmulet25 = new(521181u);

        public static readonly FormId SE03AdventurersAmulet30 = new(521182u);

        public static readonly FormId EnchClothingShirtMerchantile = new(297348u);

        public static readonly FormId EnchClothingShirtSecurity = new(297349u);

        public static readonly FormId MiddleShirt07 = new(50590u);

        public static readonly FormId FGD05AzaniRing = new(181811u);

        public static readonly FormId EnchClothingShoesSneak = new(297350u);

        public static readonly FormId SEShegorathsRegalia = new(582452u);

        public static readonly FormId EnchClothingShirtSpeechcraft = new(297351u);

        public static readonly FormId EnchClothingShirtResistDisease = new(297353u);

        public static readonly FormId EnchClothingPantsResistFire = new(297354u);

        public static readonly FormId EnchClothingShirtResistNormalWeapons = new(297355u);

        public static readonly FormId EnchClothingShirtResistPoison = new(297356u);

        public static readonly FormId MG02RingofBurden = new(189868u);

        public static readonly FormId EnchClothingShirtlShield = new(21808u);

        public static readonly FormId EnchClothingShoesWaterwalking = new(297359u);

        public static readonly FormId EnchClothingRobeChameleon = new(297360u);

        public static readonly FormId EnchClothingShoesFeather = new(297361u);

        public static readonly FormId EnchClothingPantsFortifyFatigue = new(297362u);

        /// <summary>
        /// SEHereticRobe and SEHereticHood are 337322 and 337323, and SEZealotRobe and SEZealotHood
        /// continue at 337324 and 337325.
        /// </summary>
        public static readonly FormId SEHereticRobe = new(337322u);

        public static readonly FormId SEHereticHood = new(337323u);

        public static readonly FormId SEZealotRobe = new(337324u);

        public static readonly FormId SEZealotHood = new(337325u);

        public static readonly FormId TGGrayFoxCowl = new(142977u);

        public static readonly FormId LowerShoes01 = new(141736u);

        public static readonly FormId SEDinsAmulet = new(531051u);

        public static readonly FormId LowerShirt02 = new(141738u);

        /// <summary>
        /// These Common variants and the ResistCold pants sit at 33868 to 33870, far below the
        /// 297345 to 297362 entries with similar names.
        /// </summary>
        public static readonly FormId EnchClothingShirtResistNormalWeaponsCommon = new(33868u);

        public static readonly FormId EnchClothingRobeChameleonCommon = new(33869u);

        public static readonly FormId EnchClothingPantsResistCold = new(33870u);

        /// <summary>
        /// LowerPants07, LowerShirt07 and LowerShoes07 are 165255, 165259 and 165262, declared
        /// apart from one another.
        /// </summary>
        public static readonly FormId LowerPants07 = new(165255u);

        /// <summary>
        /// SE41CircletofVerdure rises with its suffix but with gaps: 01 453204, 05 453210, 10
        /// 453211, 15 453226, 20 453229, 25 453232.
        /// </summary>
        public static readonly FormId SE41CircletofVerdure01 = new(453204u);

        public static readonly FormId SE41CircletofVerdure05 = new(453210u);

        /// <summary>
        /// The Resist rings run from 623639. The Disease set starts with its Topaz and Ruby
        /// variants because plain EnchRingResistDiseaseJade is 623709, after the named rings.
        /// </summary>
        public static readonly FormId EnchRingResistDiseaseJadeTopaz = new(623639u);

        public static readonly FormId EnchRingResistDiseaseJadeRuby = new(623640u);

        public static readonly FormId EnchRingResistFireBrass = new(623641u);

        public static readonly FormId EnchRingResistFireBrassPearl = new(623642u);

        public static readonly FormId EnchRingResistFireBrassTopaz = new(623643u);

        public static readonly FormId EnchRingResistFrostSilver = new(623644u);

        public static readonly FormId EnchRingResistFrostSilverRuby = new(623645u);

        public static readonly FormId EnchRingResistFrostSilverSapphire = new(623646u);

        public static readonly FormId EnchRingResistMagickaEbony = new(623647u);

        public static readonly FormId EnchRingResistMagickaEbonyEmerald = new(623648u);

        public static readonly FormId EnchRingResistMagickaEbonyDiamond = new(623649u);

        public static readonly FormId EnchRingResistNormalWeaponsGold = new(623650u);

        public static readonly FormId EnchRingResistNormalWeaponsGoldSapphire = new(623651u);

        public static readonly FormId EnchRingResistNormalWeaponsGoldEmerald = new(623652u);

        /// <summary>
        /// The Paralysis rings all carry Sapphire, at 623653 to 623655, and the Poison rings all
        /// carry Emerald, at 623656 to 623658, with only the metal changing.
        /// </summary>
        public static readonly FormId EnchRingResistParalysisJadeSapphire = new(623653u);

        public static readonly FormId EnchRingResistParalysisSilverSapphire = new(623654u);

        public static readonly FormId EnchRingResistParalysisGoldSapphire = new(623655u);

        public static readonly FormId EnchRingResistPoisonSilverEmerald = new(623656u);

        public static readonly FormId EnchRingResistPoisonGoldEmerald = new(623657u);

        public static readonly FormId EnchRingResistPoisonEbonyEmerald = new(623658u);

        public static readonly FormId EnchRingResistShockCopper = new(623659u);

        public static readonly FormId EnchRingResistShockCopperPearl = new(623660u);

        /// <summary>
        /// DLC06Footpads01 is 33711, and 02 to 05 are the consecutive 33713 to 33716.
        /// </summary>
        public static readonly FormId DLC06Footpads01 = new(33711u);

        public static readonly FormId DLC06Footpads02 = new(33713u);

        public static readonly FormId DLC06Footpads03 = new(33714u);

        public static readonly FormId DLC06Footpads04 = new(33715u);

        public static readonly FormId DLC06Footpads05 = new(33716u);

        /// <summary>
        /// ResistShockCopperTopaz, 623661, completes the Shock set after the Footpads entries. The
        /// Shield rings then restart the count at 623671.
        /// </summary>
        public static readonly FormId EnchRingResistShockCopperTopaz = new(623661u);

        public static readonly FormId EnchRingShieldCopper = new(623671u);

        public static readonly FormId EnchRingShieldCopperPearl = new(623672u);

        public static readonly FormId EnchRingShieldCopperTopaz = new(623673u);

        public static readonly FormId EnchRingShockShieldCopper = new(623674u);

        public static readonly FormId EnchRingShockShieldCopperPearl = new(623675u);

        public static readonly FormId EnchRingShockShieldCopperTopaz = new(623676u);

        /// <summary>
        /// The SpellAbsorption amulets are 623677 to 623679, the Waterbreathing necklaces 623680 to
        /// 623682 and the Waterwalking necklaces 623683 to 623685.
        /// </summary>
        public static readonly FormId EnchAmuletSpellAbsorptionCopper = new(623677u);

        public static readonly FormId EnchAmuletSpellAbsorptionSilver = new(623678u);

        public static readonly FormId EnchAmuletSpellAbsorptionJeweled = new(623679u);

        public static readonly FormId EnchNecklaceWaterbreathingCopper = new(623680u);

        public static readonly FormId EnchNecklaceWaterbreathingSilver = new(623681u);

        public static readonly FormId EnchNecklaceWaterbreathingJeweled = new(623682u);

        public static readonly FormId EnchNecklaceWaterwalkingBronze = new(623683u);

        public static readonly FormId EnchNecklaceWaterwalkingJade = new(623684u);

        public static readonly FormId EnchNecklaceWaterwalkingGold = new(623685u);

        /// <summary>
        /// The named rings and jewelry run from EnchRingofPerfection at 623686 to
        /// EnchRingoftheIronFist at 623704 in declaration order. They skip 623697, and FGD04, SE41
        /// and MGNecromancersAmulet entries are declared in between.
        /// </summary>
        public static readonly FormId EnchRingofPerfection = new(623686u);

        public static readonly FormId EnchRingofStamina = new(623687u);

        public static readonly FormId EnchRingofWar = new(623688u);

        public static readonly FormId FGD04ShieldRing20 = new(505765u);

        public static readonly FormId FGD04ShieldRing30 = new(505766u);

        public static readonly FormId EnchRingofTreachery = new(623689u);

        public static readonly FormId EnchRingofWizardry = new(623690u);

        public static readonly FormId EnchRingMundane = new(623691u);

        public static readonly FormId EnchRingFlame = new(623692u);

        public static readonly FormId EnchRingFrost = new(623693u);

        public static readonly FormId EnchRingStorm = new(623694u);

        public static readonly FormId EnchRingofVitality = new(623695u);

        public static readonly FormId EnchRingElemental = new(623696u);

        public static readonly FormId EnchNecklaceofSwords = new(623698u);

        public static readonly FormId EnchAmuletofAxes = new(623699u);

        public static readonly FormId EnchRingSorcerers = new(623700u);

        public static readonly FormId SE41CircletofVerdure10 = new(453211u);

        public static readonly FormId MGNecromancersAmulet05 = new(507431u);

        public static readonly FormId MGNecromancersAmulet10 = new(507432u);

        public static readonly FormId MGNecromancersAmulet15 = new(507433u);

        public static readonly FormId MGNecromancersAmulet20 = new(507434u);

        public static readonly FormId MGNecromancersAmulet25 = new(507435u);

        public static readonly FormId EnchRingofThieves = new(623701u);

        public static readonly FormId SE41CircletofVerdure15 = new(453226u);

        public static readonly FormId EnchRingofSkimming = new(623702u);

        public static readonly FormId EnchAcrobatsAmulet = new(623703u);

        public static readonly FormId EnchRingoftheIronFist = new(623704u);

        public static readonly FormId EnchAmuletReflectSpellJade = new(623707u);

        public static readonly FormId EnchAmuletReflectSpellGold = new(623708u);

        public static readonly FormId EnchRingResistDiseaseJade = new(623709u);

        /// <summary>
        /// The SE06 reward tiers 01 to 25 are 524105 to 524110 for Dementia and 524112 to 524117
        /// for Mania, one value apart between the two sets.
        /// </summary>
        public static readonly FormId SE06DementiaReward01 = new(524105u);

        public static readonly FormId SE06DementiaReward05 = new(524106u);

        public static readonly FormId SE06DementiaReward10 = new(524107u);

        public static readonly FormId SE06DementiaReward15 = new(524108u);

        public static readonly FormId SE06DementiaReward20 = new(524109u);

        public static readonly FormId SE06DementiaReward25 = new(524110u);

        public static readonly FormId SE06ManiaReward01 = new(524112u);

        public static readonly FormId SE06ManiaReward05 = new(524113u);

        public static readonly FormId SE06ManiaReward10 = new(524114u);

        public static readonly FormId SE06ManiaReward15 = new(524115u);

        public static readonly FormId SE06ManiaReward20 = new(524116u);

        public static readonly FormId SE06ManiaReward25 = new(524117u);

        public static readonly FormId SE41CircletofVerdure20 = new(453229u);

        public static readonly FormId SE41CircletofVerdure25 = new(453232u);

        public static readonly FormId LowerShirt07 = new(165259u);

        public static readonly FormId LowerShoes07 = new(165262u);

        public static readonly FormId LowerPants02 = new(141739u);

        public static readonly FormId SEManiaLowerShirt01 = new(338202u);

        public static readonly FormId SEManiaLowerPants01 = new(338204u);

        public static readonly FormId SEManiaLowerShoes01 = new(338205u);

        /// <summary>
        /// The Marksman rings at 600746 to 600748, the Mercantile necklaces at 600749 to 600751 and
        /// the plain Security ring at 600752 lead straight into the values at the top of Clothes.
        /// </summary>
        public static readonly FormId EnchRingFortifyMarksmanCopper = new(600746u);

        public static readonly FormId EnchRingFortifyMarksmanCopperPearl = new(600747u);

        public static readonly FormId EnchRingFortifyMarksmanCopperTopaz = new(600748u);

        /// <summary>
        /// MiddleShirt05 and MiddleShoes05 are the adjacent values 217786 and 217787.
        /// </summary>
        public static readonly FormId MiddleShirt05 = new(217786u);

        public static readonly FormId MiddleShoes05 = new(217787u);

        public static readonly FormId EnchNecklaceFortifyMercantileSilver = new(600749u);

        public static readonly FormId EnchNecklaceFortifyMercantileGold = new(600750u);

        public static readonly FormId EnchNecklaceFortifyMercantileJeweled = new(600751u);

        public static readonly FormId MS11Litheness01 = new(230816u);

        public static readonly FormId EnchRingFortifySecurityCopper = new(600752u);

        /// <summary>
        /// This name spells its value in hexadecimal: 0x94C2F is 9×65536 + 4×4096 + 12×256 + 2×16 +
        /// 15 = 609327, the literal passed here.
        /// </summary>
        public static readonly FormId Form_00094C2F = new(609327u);
    }
}
