/*
 * Gives fixed FormId values readable names: one entry directly on Items and a nested Ammunition
 * group, each a static readonly field built once from an integer literal through FormId's
 * constructor. Callers read them as Items.Gold or Items.Ammunition.Name, so each number is written
 * in one place. No field holds logic or mutable state, and readonly stops reassignment after
 * static initialization.
 */
namespace BraviLor.Relay.Common.Oblivion.Items;

public static partial class Items
{
    /// <summary>
    /// Gold belongs to Items itself, so its initializer runs with Items' static initialization,
    /// separate from the nested Ammunition type.
    /// </summary>
    public static readonly FormId Gold = new(15);

    /// <summary>
    /// As its own type, this class has its own static initialization: first use of any field here
    /// runs the initializers for all its fields, in declaration order.
    /// </summary>
    public static class Ammunition
    {
        /// <summary>
        /// Declaration order is not numeric order: 553639 is the third of the run 553637–553639,
        /// whose other two members are declared at the end of the class, so search by value rather
        /// than by position.
        /// </summary>
        public static readonly FormId DremoraArrow3Barbed = new(553639);

        /// <summary>
        /// A name's digit gives no ordering of values: Arrow4Dwarven is 142306, Arrow6Glass 142305
        /// and Arrow1Iron 96297.
        /// </summary>
        public static readonly FormId Arrow4Dwarven = new(142306);

        /// <summary>
        /// The five MadnessMagic entries hold 128170 through 128174, with the suffix falling as the
        /// value rises, so 5 pairs with 128170 and 1 with 128174.
        /// </summary>
        public static readonly FormId SE30MadnessMagicArrow5 = new(128170);

        public static readonly FormId SE30MadnessMagicArrow4 = new(128171);

        public static readonly FormId SE30MadnessMagicArrow3 = new(128172);

        public static readonly FormId SE30MadnessMagicArrow2 = new(128173);

        public static readonly FormId SE30MadnessMagicArrow1 = new(128174);

        public static readonly FormId TG11ArrowExtrication = new(142773);

        public static readonly FormId SEDarkSeducerArrow2 = new(273379);

        public static readonly FormId SEDarkSeducerArrow6 = new(273380);

        public static readonly FormId SEDarkSeducerArrow8 = new(273381);

        /// <summary>
        /// These two sit nine apart, 404740 and 404749, and well away from other Madness arrows
        /// such as 118355 or 128050, so similar names do not mean a contiguous block of values.
        /// </summary>
        public static readonly FormId SE30MadnessArrow00 = new(404740);

        public static readonly FormId SE30MadnessArrow0 = new(404749);

        public static readonly FormId SEGoldenSaintArrow1 = new(273382);

        public static readonly FormId SE30MadnessArrowB = new(598973);

        public static readonly FormId SE30MadnessArrowC = new(598974);

        public static readonly FormId SEGoldenSaintArrow5 = new(273383);

        /// <summary>
        /// Here the suffix rises with the value, 1 at 93403 up to 5 at 93407, the reverse of the
        /// MadnessMagic run above.
        /// </summary>
        public static readonly FormId SE30AmberMagicArrow1 = new(93403);

        public static readonly FormId SE30AmberMagicArrow2 = new(93404);

        public static readonly FormId SE30AmberMagicArrow3 = new(93405);

        public static readonly FormId SE30AmberMagicArrow4 = new(93406);

        public static readonly FormId SE30AmberMagicArrow5 = new(93407);

        public static readonly FormId SEGoldenSaintArrow7 = new(273384);

        public static readonly FormId Arrow2Steel = new(141761);

        /// <summary>
        /// The GKBone entries are split around the DLC06 block: 7 down to 4 take 516281–516284, 3
        /// down to 1 continue at 516285–516287, and 8 ends the run at 516288.
        /// </summary>
        public static readonly FormId SE02GKBoneArrow7 = new(516281);

        public static readonly FormId SE02GKBoneArrow6 = new(516282);

        public static readonly FormId SE02GKBoneArrow5 = new(516283);

        public static readonly FormId SE02GKBoneArrow4 = new(516284);

        /// <summary>
        /// The six DLC06 values are not consecutive: 47683 and 47686 through 47696 lie between them
        /// unused, so a new entry can't be found by adding one to a neighbour.
        /// </summary>
        public static readonly FormId DLC06EncArrow1Knockdown = new(47682);

        public static readonly FormId DLC06EncArrow1Blindness = new(47684);

        public static readonly FormId DLC06EncArrow1Light = new(47685);

        public static readonly FormId DLC06EncArrow1DrFatigue = new(47697);

        public static readonly FormId DLC06EncArrow2DrFatigue = new(47699);

        public static readonly FormId DLC06EncArrow3DrFatigue = new(47700);

        public static readonly FormId SE02GKBoneArrow3 = new(516285);

        public static readonly FormId SE02GKBoneArrow2 = new(516286);

        public static readonly FormId SE02GKBoneArrow1 = new(516287);

        public static readonly FormId SE02GKBoneArrow8 = new(516288);

        public static readonly FormId SE08DarkSeducerArrow = new(270014);

        public static readonly FormId EncArrow2SteelDamFatigue = new(253910);

        public static readonly FormId EncArrow5ElvenDamHealth = new(253911);

        public static readonly FormId EncArrow1IronDemCreature = new(253912);

        public static readonly FormId EncArrow2SteelDemCreature = new(253913);

        public static readonly FormId EncArrow1IronDemHuman = new(253914);

        public static readonly FormId EncArrow2SteelDemHuman = new(253915);

        public static readonly FormId EncArrow4DwarvenSilence = new(253916);

        public static readonly FormId EncArrow5ElvenSilence = new(253917);

        /// <summary>
        /// The four ...Light entries declared far apart take 35404 to 35407 in a row, while
        /// EncArrow6GlassFireDamageLight at 47833 lies outside that run.
        /// </summary>
        public static readonly FormId EncArrow4DwarvenFireDamageLight = new(35404);

        public static readonly FormId SE30MadnessArrow1 = new(118355);

        public static readonly FormId SE30AmberMagicArrowA = new(599929);

        public static readonly FormId SE30AmberMagicArrowB = new(599931);

        public static readonly FormId SE30AmberMagicArrowC = new(599932);

        public static readonly FormId SE30MadnessMagicArrowA = new(599934);

        public static readonly FormId SE30MadnessMagicArrowB = new(599939);

        public static readonly FormId SE30MadnessMagicArrowC = new(599940);

        public static readonly FormId EncArrow5ElvenFireDamageLight = new(35405);

        /// <summary>
        /// The elemental EncArrow entries span 311033 to 311057 across many declarations, with a
        /// single gap: no field uses 311038, between SteelShockDamage at 311037 and
        /// SilverDamageMagic at 311039.
        /// </summary>
        public static readonly FormId EncArrow1IronFrostDamage = new(311033);

        public static readonly FormId EncArrow1IronShockDamage = new(311034);

        public static readonly FormId EncArrow2SteelFireDamage = new(311035);

        public static readonly FormId SEGoldenSaintArrow3 = new(97587);

        public static readonly FormId SEDarkSeducerArrow4 = new(106811);

        public static readonly FormId EncArrow2SteelFrostDamage = new(311036);

        public static readonly FormId Dark09RoseofSithis = new(206445);

        public static readonly FormId EncArrow2SteelShockDamage = new(311037);

        public static readonly FormId EncArrow3SilverDamageMagic = new(311039);

        public static readonly FormId SE30MadnessArrow2 = new(128050);

        public static readonly FormId SE30MadnessArrow3 = new(128051);

        public static readonly FormId SE30MadnessArrow4 = new(128052);

        public static readonly FormId SE30MadnessArrow5 = new(128053);

        public static readonly FormId EncArrow3SilverDrainMagic = new(311040);

        /// <summary>
        /// Only the first Grummite entry stands apart, at 495753; entries 2 through 5 are
        /// consecutive at 582457–582460.
        /// </summary>
        public static readonly FormId SEGrummiteArrow1 = new(495753);

        public static readonly FormId SE02BoneArrow2 = new(493791);

        public static readonly FormId SE02BoneArrow3 = new(493792);

        public static readonly FormId SE02BoneArrow4 = new(493793);

        public static readonly FormId SE02BoneArrow5 = new(493794);

        public static readonly FormId SE02BoneArrow6 = new(493795);

        public static readonly FormId SE02BoneArrow7 = new(493806);

        public static readonly FormId SE02BoneArrow8 = new(493807);

        public static readonly FormId EncArrow4DwarvenFireDamage = new(311041);

        public static readonly FormId EncArrow4DwarvenFrostDamage = new(311042);

        public static readonly FormId EncArrow4DwarvenShockDamage = new(311043);

        public static readonly FormId EncArrow5ElvenFireDamage = new(311044);

        public static readonly FormId EncArrow5ElvenFrostDamage = new(311045);

        public static readonly FormId EncArrow5ElvenShockDamage = new(311046);

        public static readonly FormId EncArrow6GlassFireDamage = new(311047);

        public static readonly FormId EncArrow6GlassFrostDamage = new(311048);

        public static readonly FormId EncArrow6GlassShockDamage = new(311049);

        public static readonly FormId EncArrow7EbonyFireDamage = new(311050);

        public static readonly FormId EncArrow7EbonyFrostDamage = new(311051);

        public static readonly FormId EncArrow7EbonyShockDamage = new(311052);

        /// <summary>
        /// Plain Amber 1–5 take 93310–93314, exactly 93 below the AmberMagic entries with the same
        /// suffix, for example 93310 + 93 = 93403 for suffix 1.
        /// </summary>
        public static readonly FormId SE30AmberArrow1 = new(93310);

        public static readonly FormId SE30AmberArrow2 = new(93311);

        public static readonly FormId SE30AmberArrow3 = new(93312);

        public static readonly FormId SE30AmberArrow4 = new(93313);

        public static readonly FormId SE30AmberArrow5 = new(93314);

        public static readonly FormId EncArrow2SteelFrenzyArea = new(245607);

        public static readonly FormId EncArrowHatredsSoulTrap = new(85683);

        /// <summary>
        /// The seven ...Area entries from 841023 to 841029 form one consecutive run, while
        /// EncArrow2SteelFrenzyArea at 245607 lies outside it.
        /// </summary>
        public static readonly FormId EncArrow3SilverFireArea = new(841023);

        public static readonly FormId SE02BoneArrow1 = new(79270);

        public static readonly FormId EncArrow4DwarvenFrostArea = new(841024);

        public static readonly FormId EncArrow5ElvenShockArea = new(841025);

        public static readonly FormId EncArrow6GlassFireArea = new(841026);

        public static readonly FormId EncArrow7EbonyShockArea = new(841027);

        public static readonly FormId Arrow8Daedric = new(126931);

        public static readonly FormId Arrow3Silver = new(126932);

        public static readonly FormId Arrow7Ebony = new(126933);

        public static readonly FormId EncArrow8DaedricSilenceArea = new(841028);

        public static readonly FormId EncArrow5ElvenFrostArea = new(841029);

        public static readonly FormId EncArrow8DaedricFireDamage = new(311053);

        public static readonly FormId EncArrow8DaedricFrostDamage = new(311054);

        public static readonly FormId EncArrow8DaedricShockDamage = new(311055);

        public static readonly FormId EncArrow1IronFireDamage = new(311056);

        public static readonly FormId EncArrow3SilverDispel = new(311057);

        public static readonly FormId SEGrummiteArrow2 = new(582457);

        public static readonly FormId SE30AmberArrowA = new(598619);

        public static readonly FormId EncArrow3SilverWithering = new(248684);

        public static readonly FormId SEGrummiteArrow3 = new(582458);

        public static readonly FormId SEGrummiteArrow4 = new(582459);

        public static readonly FormId SEGrummiteArrow5 = new(582460);

        public static readonly FormId EncArrow2SteelFireDamageLight = new(35406);

        public static readonly FormId EncArrow1IronLight = new(35407);

        public static readonly FormId SE08GoldenSaintArrow = new(270015);

        public static readonly FormId SE32ArrowSteel = new(77090);

        public static readonly FormId TestMarkAEArrow = new(834645);

        public static readonly FormId EncArrow6GlassFireDamageLight = new(47833);

        public static readonly FormId SE30AmberArrowB = new(598727);

        /// <summary>
        /// The eight base Arrow1–Arrow8 entries spread over four groups of values: 96297 alone,
        /// 126931–126933, 141760–141761 and 142305–142306.
        /// </summary>
        public static readonly FormId Arrow1Iron = new(96297);

        public static readonly FormId SE30AmberArrowC = new(598730);

        public static readonly FormId SE30MadnessArrowA = new(598753);

        public static readonly FormId Arrow5Elven = new(141760);

        public static readonly FormId Arrow6Glass = new(142305);

        /// <summary>
        /// At 1414774 this is the largest value in the class, above 2^20 = 1048576, while every
        /// other field stays at or below 841029 and the smallest is Gold's 15.
        /// </summary>
        public static readonly FormId EncArrow6GlassDamageMagicka = new(1414774);

        public static readonly FormId DremoraArrow1Field = new(553637);

        /// <summary>
        /// The Dremora run ends here at 553638, with 553637 just above and 553639 declared at the
        /// top of the class.
        /// </summary>
        public static readonly FormId DremoraArrow2Broadhead = new(553638);
    }
}
