/*
 * Declares the enums, five small structs and one delegate type that give names to numeric codes
 * for shop, resource, skill, tile, sound, spawn, stat, status-effect and turn handling. Most enums
 * fix both an underlying type and explicit values, so each name stays bound to its number when
 * members are added or reordered. Some enums share numbering with another, such as
 * ShopItemCategory with ServerResourceType. Look-alike pairs such as SkillTriggerType and
 * SkillUsingType don't share it, and a cast between enums carries the number, not the name. Enums
 * whose None is -1 or 255, or that lack a zero member, leave a default or zero-filled field
 * holding an unnamed value. StatUpdateFlag is the only flags enum, and the System import supplies
 * its Flags attribute.
 */
using System;

/// <summary>
/// None is 0, so a zero-initialized SellItemType reads as None; any other int cast into it keeps
/// its number but has no name.
/// </summary>
public enum SellItemType : int
{
    None    = 0,
    mon     = 1,
    equip   = 2,
}

/// <summary>
/// Byte-backed with Random at 0, so an unassigned SequenceType reads as Random rather than as an
/// unset marker.
/// </summary>
public enum SequenceType : byte
{
    Random      = 0,
    Ascending   = 1,
    Descending  = 2,
    PingPong    = 3,
    All         = 4,
}

/// <summary>
/// None is -1, not 0, so a default or zero-filled ServerResourceType holds 0, which has no member,
/// and a comparison with None won't catch it. Numbers aren't contiguous: 25, 26 and 30 are skipped,
/// and the tail jumps to 98, 99, 100 and 201. The values 2, 10, 11, 12, 14 to 19, 21, 27, 29 and
/// 100 also appear in ShopItemCategory, so a cast between the two lands on the member with the same
/// number where one exists.
/// </summary>
public enum ServerResourceType : int
{
    None                = -1,
    Cash                = 1,
    Gold                = 2,
    FriendShipPoint     = 3,
    Manastone           = 4,
    Coin                = 5,
    Stamina             = 6,
    Stamina_pvp         = 7,
    Mastery_battle      = 8,
    Mastery_util        = 9,
    Friend_max          = 10,
    Monster_max         = 11,
    Equipment_max       = 12,
    Stamina_max         = 13,
    Equipment           = 14,
    Monster             = 15,
    Costume             = 16,
    Item                = 17,
    Gene                = 18,
    Gacha               = 19,
    Shop                = 20,
    Creature            = 21,
    StaminaPotion       = 22,
    PVPPotion           = 23,
    MonthlyDelivery     = 24,
    GachaSet            = 27,
    EventCoin           = 28,
    SoulGear            = 29,
    GuildGacha          = 31,
    Mail                = 98,
    String              = 99,
    Cash_jewelry        = 100,
    LordEXP             = 201,
}

/// <summary>
/// No member is 0, so default(ServerState) is an unnamed value distinct from Success (1), and a
/// check for Success treats a never-assigned field as not successful.
/// </summary>
public enum ServerState : int
{
    Success     = 1,
    Maintenance = 2,
    FinishCBT   = 3,
    AllowUser   = 4,
}

/// <summary>
/// Plain value type: assignment copies both fields, so changing a copy leaves the original alone,
/// and a default instance has both fields at 0.
/// </summary>
public struct SetCrsExp
{
    public long crs_idx;
    public int crs_exp;
}

/// <summary>
/// Assignment copies the three field values; if GameMapTile and Character are classes, both copies
/// refer to the same tile and character objects. A default instance has skillIdx 0.
/// </summary>
public struct SetFindTarget
{
    public int skillIdx;
    public GameMapTile moveToTile;
    public Character targetCreature;
}

/// <summary>
/// Values are sparse (12 jumps to 16, then 22, 28, 31, 34, 37 and 39), so incrementing a value
/// doesn't step to the next category and the numbers can't serve as a dense array index.
/// </summary>
public enum ShopCategory : int
{
    None                        = 0,
    Jewel                       = 1,
    Gold                        = 2,
    ManaStone                   = 3,
    RandomPickItem              = 4,
    StaminaPotionItem           = 5,
    FunctionalItem              = 6,
    PackageItem                 = 7,
    ExpandEquipInven            = 8,
    ExpandMonInven              = 9,
    StaminaQuickRecovery        = 10,
    Gene                        = 11,
    ExpeditionQuickComplete     = 12,
    ExpandFriendSlot            = 16,
    Costume                     = 22,
    RechageRegionClearCount     = 28,
    MonthlyDelivery             = 31,
    Equipment                   = 34,
    Random3PickSetItem          = 37,
    Diamond                     = 39,
}

/// <summary>
/// None is -1 and the first tab is 1, so 0 is unnamed: a zero-filled field is neither None nor a
/// tab.
/// </summary>
public enum ShopContentCoinEventTabType : int
{
    None            = -1,
    Daily           = 1,
    LimitedCount    = 2,
    Etc             = 3,
}

/// <summary>
/// Same -1 and 1 layout as the coin-event tabs, with one real tab and 0 left unnamed.
/// </summary>
public enum ShopContentHornorTabType : int
{
    None    = -1,
    Honor   = 1,
}

/// <summary>
/// Menus start at 1 and None is -1, so 0 has no member here either.
/// </summary>
public enum ShopContentMenuType : int
{
    None        = -1,
    Honor       = 1,
    CoinEvent   = 2,
    Guild       = 3,
}

/// <summary>
/// Here 0 is a real tab (Jewel), so a zero-filled field selects Jewel; tabs run 0 to 8 and
/// EquipUnSet jumps to 21. Numbering differs from ShopUITabMenu, so a cast carries the number, not
/// the tab: (ShopUITabMenu)ShopDataTabMenu.Jewel is ShopUITabMenu.Equip, and EquipUnSet (21) has no
/// counterpart there at all.
/// </summary>
public enum ShopDataTabMenu : int
{
    None            = -1,
    Jewel           = 0,
    Gold            = 1,
    ManaStone       = 2,
    Equip           = 3,
    Special         = 4,
    Coin            = 5,
    Costume         = 6,
    Recommned       = 7,
    Functionality   = 8,
    EquipUnSet      = 21,
}

/// <summary>
/// None is 255 and no member is 0, so a byte left at its default is an unnamed tag rather than
/// None.
/// </summary>
public enum ShopIconTag : byte
{
    None    = 255,
    New     = 1,
    Hot     = 2,
    Event   = 3,
}

/// <summary>
/// Byte-backed, so only ServerResourceType numbers from 0 to 255 carry over intact. In an unchecked
/// context ServerResourceType.None (-1) casts to 255, which is Nont here, while LordEXP (201) fits
/// in a byte but has no member.
/// </summary>
public enum ShopItemCategory : byte
{
    Gold            = 2,
    FriendSlot      = 10,
    MonsterSlot     = 11,
    EquipmentSlot   = 12,
    Equipment       = 14,
    Monster         = 15,
    Costume         = 16,
    Item            = 17,
    Gene            = 18,
    Gacha           = 19,
    Create          = 21, // as ServerResourceType.Creature
    GachaSet        = 27,
    SoulGear        = 29,
    Cash            = 100,
    Nont            = 255,
}

/// <summary>
/// Values run from 0 to 40 with no gaps, so each int in that range names exactly one message and
/// None is the zero default.
/// </summary>
public enum ShopPopupMessage : int
{
    None                                = 0,
    DoYouBuyStamina                     = 1,
    BuyItem                             = 2,
    BuyCostumeWithoutFitInHero          = 3,
    CompletedItemBuy                    = 4,
    CompletedItemBuyWithMail            = 5,
    BuyJewerlyFirst                     = 6,
    BuyDailyLimitCount                  = 7,
    BuyPeriodLimitCount                 = 8,
    BuyRebirthMaterialMonster           = 9,
    CompletedCostumePutOn               = 10,
    BuyPromotionItem                    = 11,
    DoYouBuyCash                        = 12,
    NotEnoughFriendPoint                = 13,
    AddJewerly                          = 14,
    ItemNationalCount                   = 15,
    ItemNationalPrice                   = 16,
    ItemJewelPrice                      = 17,
    StaminaRechargeComplete             = 18,
    CompleteSellItem                    = 19,
    FailSelectedItems                   = 20,
    ExtendEquipInventory                = 21,
    ExtendMonInventory                  = 22,
    CompleteExtendInventory             = 23,
    CompleteExtendFriendSlot            = 24,
    CurrentCountDesc                    = 25,
    ItemPriceSale                       = 26,
    ConfirmBuyStaminPotionDesc          = 27,
    DoYouBuyGold                        = 28,
    DoYouBuyManastone                   = 29,
    DoYouBuyPVPStamina                  = 30,
    PVPStaminaChargeCompleted           = 31,
    CurrentPurchableCountDesc           = 32,
    DoBuyCashToEnterDungeon             = 33,
    DailyPurchasedItem                  = 34,
    LaboratoryPaidCollectionGold        = 35,
    LaboratoryPaidReceiptEnergy         = 36,
    LaboratoryPaidDrawManastone         = 37,
    GeneCompleteBuy                     = 38,
    AddFristBonus                       = 39,
    LaboratoryPaidGeneCultureCharge     = 40,
}

/// <summary>
/// No member is 0, so a default value is unnamed. Values rise by one from ExpeditionLevel (458752)
/// to LordMenuBattleMastery (458761), then jump to 458768 and 458769, so adding 1 to
/// LordMenuBattleMastery doesn't reach the next member.
/// </summary>
public enum ShopRecommendMoveMenu : int
{
    ExpeditionLevel             = 458752,
    FriendAddShop               = 458753,
    ShopCostume                 = 458754,
    LordCostume                 = 458755,
    CooCoo1                     = 458756,
    CooCoo2                     = 458757,
    CooCoo3                     = 458758,
    CooCoo4                     = 458759,
    CooCoo5                     = 458760,
    LordMenuBattleMastery       = 458761,
    LordMenuSupportMastgery     = 458768,
    Equipment                   = 458769,
}

/// <summary>
/// Starts at 1 and skips 6, so a zero byte and the value 6 have no name.
/// </summary>
public enum ShopSpot : byte
{
    Shop        = 1,
    Promotion   = 2,
    Package     = 3,
    NotSell     = 4,
    PromoDesc   = 5,
    Event       = 7,
    Recommand   = 8,
    CoinEvent   = 9,
}

/// <summary>
/// Tabs run from 0 to 7 and Count is 8, the number of real tabs, so a loop from 0 while below Count
/// visits each tab once and never reaches None (-1).
/// </summary>
public enum ShopUITabMenu : int
{
    None            = -1,
    Equip           = 0,
    Coin            = 1,
    Costume         = 2,
    Special         = 3,
    Jewel           = 4,
    Gold            = 5,
    Functionality   = 6,
    Recommend       = 7,
    Count           = 8,
}

/// <summary>
/// Neither member is 0, so a default value is unnamed; members are declared with the larger value
/// first.
/// </summary>
public enum ShortAttendanceType : int
{
    eightDayType    = 8,
    fourDayType     = 4,
}

public enum ShowGuildMessageType : byte
{
    None            = 0,
    EliminateMember = 1,
}

/// <summary>
/// Contiguous from 0 to 6, so a zero byte reads as Damage.
/// </summary>
public enum SkillAffectedType : byte
{
    Damage      = 0,
    Heal        = 1,
    DamageNHeal = 2,
    Buff        = 3,
    Debuff      = 4,
    Utility     = 5,
    Passive     = 6,
}

/// <summary>
/// Ordinary shares 0 with Normal, so the two can't both appear as case labels in one switch, and
/// Enum.ToString or GetName on 0 may return either name.
/// </summary>
public enum SkillAttackType : int
{
    Normal      = 0,
    CoOperative = 1,
    Passive     = 2,
    Counter     = 3,
    LordSkill   = 4,
    Ordinary    = Normal,   // the battle rules' name for an ordinary (normal) attack
}

/// <summary>
/// None is 255 while APConst is 0, so a zero-filled byte reads as APConst, not as unset; members 0
/// to 16 have no gaps.
/// </summary>
public enum SkillEffectParamType : byte
{
    None                = 255,
    APConst             = 0,
    RegenMp             = 1,
    MovingRange         = 2,
    DefenceConst        = 3,
    CriticalRate        = 4,
    DodgeRate           = 5,
    Mastery             = 6,
    MaxHp               = 7,
    MaxMp               = 8,
    SkillCostPoint      = 9,
    CriticalDamageRate  = 10,
    Aggro               = 11,
    APRate              = 12,
    HRConst             = 13,
    CARConst            = 14,
    CADRConst           = 15,
    DefenceRate         = 16,
}

/// <summary>
/// Members run from 0 to 13 without gaps, and a zero byte reads as SameAsSkillTarget. The
/// caster-side values 1 to 6 and target-side values 7 to 12 are in the same order, so adding 6 maps
/// one to its counterpart: CasterAllyRock (5) plus 6 is TargetAllyRock (11).
/// CasterAllyWithoutCaster (13) has no target-side partner.
/// </summary>
public enum SkillEffectTargetType : byte
{
    SameAsSkillTarget       = 0,
    Caster                  = 1,
    CasterAlly              = 2,
    CasterEnemy             = 3,
    CasterAllyScissors      = 4,
    CasterAllyRock          = 5,
    CasterAllyPaper         = 6,
    Target                  = 7,
    TargetAlly              = 8,
    TargetEnemy             = 9,
    TargetAllyScissors      = 10,
    TargetAllyRock          = 11,
    TargetAllyPaper         = 12,
    CasterAllyWithoutCaster = 13,
}

/// <summary>
/// None is 255 and 0 is Damage, so a default value reads as Damage. Value 31 is unused; the numbers
/// run to 148 and can all fit in a byte, so any new member must stay at or below 254.
/// </summary>
public enum SkillEffectType : byte
{
    None                                = 255,
    Damage                              = 0,
    Heal                                = 1,
    DamageAndHeal                       = 2,
    DamageDividing                      = 3,
    HitTheWall                          = 4,
    DotDamage                           = 5,
    NoAttack                            = 6,
    Invincible                          = 7,
    Stun                                = 8,
    Confusion                           = 9,
    Charmed                             = 10,
    RecallParty                         = 11,
    MoveDown                            = 12,
    MoveUp                              = 13,
    Agrro                               = 14,
    CRUpConst                           = 15,
    DamageGrade                         = 16,
    APUpConst                           = 17,
    APDownConst                         = 18,
    ReplaceAttacked                     = 19,
    DrainHpBuff                         = 20,
    DrainByTarget                       = 21,
    Weakness                            = 22,
    DRUpConst                           = 23,
    ReflectionDamage                    = 24,
    DamageUpWithTargetNum               = 25,
    HPUpConst                           = 26,
    CriticalDamageUp                    = 27,
    DamageDependsOnMaxHp                = 28,
    DGRUpConst                          = 29,
    HealDependsOnMaxHp                  = 30,
    CastBuff                            = 32,
    DRDownConst                         = 33,
    CRDownConst                         = 34,
    SuddenDeath                         = 35,
    IgnoreDefenceRateBuff               = 36,
    ReplaceAttackedTarget               = 37,
    HotHeal                             = 38,
    DespellAll                          = 39,
    DespellBuff                         = 40,
    DespellDebuff                       = 41,
    PositionSwap                        = 42,
    APUpWithMovingConstBuff             = 43,
    RecoverMana                         = 44,
    BurnMana                            = 45,
    ManaCostUpRate                      = 46,
    MotRecover                          = 47,
    ExtraExp                            = 48,
    ExtraGold                           = 49,
    HotHealDependsOnMaxHp               = 50,
    DamageUpWithTargetNumBuff           = 51,
    SuddenDeathBuff                     = 52,
    DGRDownConst                        = 53,
    IgnoreDefenceRate                   = 54,
    DrainHp                             = 55,
    StatUp                              = 56,
    StatDown                            = 57,
    APUpRate                            = 58,
    APDownRate                          = 59,
    DirectionFactorUp                   = 60,
    JobFactorUp                         = 61,
    DamageRateUpWithMovingType          = 62,
    IgnoreDamageOfMovingType            = 63,
    RecoverManaByRate                   = 64,
    MotRecoverByRate                    = 65,
    FinalDamageUpByRate                 = 66,
    FinalDamageUp                       = 67,
    FinalDamageUpByRateBuff             = 68,
    FinalDamageUpBuff                   = 69,
    CRUpConstUtility                    = 70,
    CriticalDamageUpUtility             = 71,
    DamageDependsOnMaxHpUtility         = 72,
    APUpWithMovingRateBuff              = 73,
    APUpWithMovingConstUtility          = 74,
    APUpWithMovingRateUtility           = 75,
    CastOtherSkillWhenTimingPassive     = 76,
    ChargeLordGaugeUtility              = 77,
    DamageDependsOnCurHp                = 78,
    DamageDependsOnCurHpUtility         = 79,
    HRUpConst                           = 80,
    HRUpConstUtility                    = 81,
    HRDownConst                         = 82,
    CARUpConst                          = 83,
    CARDownConst                        = 84,
    CADRUpConst                         = 85,
    CADRDownConst                       = 86,
    HPUpRate                            = 87,
    MPUpConst                           = 88,
    MPUpRate                            = 89,
    MasteryUpConst                      = 90,
    MasteryUpRate                       = 91,
    MasteryDownConst                    = 92,
    MasteryDownRate                     = 93,
    NormalHitDamageTakenUpRate          = 94,
    NormalHitDamageTakenDownRate        = 95,
    CriticalHitDamageTakenUpRate        = 96,
    CriticalHitDamageTakenDownRate      = 97,
    ExtraMovingType                     = 98,
    Charge                              = 99,
    RemoveCharge                        = 100,
    Provoked                            = 101,
    Sleep                               = 102,
    SummonObject                        = 103,
    ManaCostDownRate                    = 104,
    Protection                          = 105,
    FixedDamage                         = 106,
    MaxDamageLimit                      = 107,
    IgnoreDamageIfSkillRangeIsLT        = 108,
    IgnoreDamageIfSkillRangeIsGTE       = 109,
    IgnoreDamageOfEffectRangeType       = 110,
    IgnoreDamageOfNotEffectRangeType    = 111,
    IgnoreDamageOfCombatType            = 112,
    IgnoreDamageOfJobType               = 113,
    CRUpWithMovingConstBuff             = 114,
    CDRUpWithMovingConstBuff            = 115,
    DespellAllWithNum                   = 116,
    DespellBuffWithNum                  = 117,
    DespellDebuffWithNum                = 118,
    RushMove                            = 119,
    RushMoveBeforeHit                   = 120,
    PullTarget                          = 121,
    PushTarget                          = 122,
    DecreaseHealRate                    = 123,
    IgnoreDamageOfNotCombatType         = 124,
    IgnoreDamageOfNotJobType            = 125,
    Revive                              = 126,
    RegistDebuff                        = 127,
    IgnoreHellfireDamage                = 128,
    LordGaugeFreeze                     = 129,
    DummyFx                             = 130,
    DRUpRate                            = 131,
    DRDownRate                          = 132,
    HPRegen                             = 133,
    HPDownRate                          = 134,
    GuildScoreBonus                     = 135,
    APUpByCurrentHpPercent              = 136,
    DRUpByCurrentHpPercent              = 137,
    APUpByMaxHpPercent                  = 138,
    DRUpByMaxHpPercent                  = 139,
    DamageDependsOnMaxHpPassive         = 140,
    DamageDependsOnCurrentHpPassive     = 141,
    AllHitDamageTakenDownRate           = 142,
    /// <summary>
    /// Every later member has an explicit value, so this alias doesn't shift Hostage (143) or
    /// anything after it. It can't sit beside PositionSwap as a separate case label, and ToString
    /// on 42 may return either name.
    /// </summary>
    SwapPosition                        = PositionSwap,    // the battle rules' name for PositionSwap
    Hostage                             = 143,
    Hostaged                            = 144,
    CallEachScript                      = 145,
    DodgeContinuously                   = 146,
    EvasionHR                           = 147,
    Exprified                           = 148,
}

/// <summary>
/// Any method that takes four floats and returns a float can be assigned, so the resulting curve
/// depends entirely on which method the caller supplies for the time, start, change and duration
/// arguments.
/// </summary>
public delegate float SkillMoveActionFunc(float time, float start, float change, float duration);

/// <summary>
/// Rush is 0, so a default move type is Rush.
/// </summary>
public enum SkillMoveType : int
{
    Rush    = 0,
    Pull    = 1,
    Push    = 2,
}

public enum SkillNeededPointType : byte
{
    None    = 0,
    MP      = 1,
    HP      = 2,
    /// <summary>
    /// Both is 3, the bitwise OR of MP (1) and HP (2). The enum isn't marked Flags, but
    /// Enum.HasFlag still tests bits, so Both.HasFlag(MP) and Both.HasFlag(HP) are true, and
    /// HasFlag(None) is true for every value.
    /// </summary>
    Both    = 3,
}

public enum SkillTargetKindType : byte
{
    Attack  = 0,
    Cast    = 1,
    /// <summary>
    /// Max equals the number of members before it (Attack and Cast), so it works as a count, and
    /// any value at or above Max is not a kind.
    /// </summary>
    Max     = 2,
}

public enum SkillTargetTileType : byte
{
    EmptyTile   = 0,
    AttackTile  = 1,
    CastTile    = 2,
    Caster      = 3,
    Target      = 4,
    /// <summary>
    /// Max is 5, one past Target (4), so it equals the count of the five tile types before it.
    /// </summary>
    Max         = 5,
}

/// <summary>
/// Zero is Caster, so an unassigned target type reads as the caster rather than as no target.
/// </summary>
public enum SkillTargetType : byte
{
    Caster              = 0,
    Oppoenent           = 1,
    Party               = 2,
    PartyWithoutCaster  = 3,
    Tile                = 4,
    AllWithoutCaster    = 5,
    All                 = 6,
}

/// <summary>
/// Values 1 to 4 match SkillTooltipTargetTableType, so a cast keeps SkillEffectTable1 to
/// SkillEffectTable4. They differ only at 0, which is None here and SkillDataSelf there.
/// </summary>
public enum SkillTooltipTargetOtherSkillTableType : byte
{
    None                = 0,
    SkillEffectTable1   = 1,
    SkillEffectTable2   = 2,
    SkillEffectTable3   = 3,
    SkillEffectTable4   = 4,
}

public enum SkillTooltipTargetTableType : byte
{
    SkillDataSelf       = 0,
    SkillEffectTable1   = 1,
    SkillEffectTable2   = 2,
    SkillEffectTable3   = 3,
    SkillEffectTable4   = 4,
}

/// <summary>
/// Member names are lowercase with underscores. Enum.ToString returns them as written, e.g.
/// effect_chance, and Enum.Parse without ignoreCase accepts only that exact spelling.
/// </summary>
public enum SkillTooptipColumnType : byte
{
    effect_chance   = 0,
    turn_end        = 1,
    precon_value    = 2,
    effect_value    = 3,
    max_parameter   = 4,
}

/// <summary>
/// Passive and Active are 1 and 2 here but 0 and 1 in SkillUsingType, so a numeric cast shifts
/// meaning. (SkillUsingType)SkillTriggerType.Passive gives Active, and SkillTriggerType.Active (2)
/// becomes an unnamed SkillUsingType; SameAsUsingType (0) has no counterpart.
/// </summary>
public enum SkillTriggerType : byte
{
    SameAsUsingType = 0,
    Passive         = 1,
    Active          = 2,
}

public enum SkillTypeWithState : byte
{
    Live    = 0,
    Death   = 1,
}

public enum SkillUsingType : byte
{
    Passive = 0,
    Active  = 1,
}

public enum SkipStateInWhere : byte
{
    None        = 0,
    InBattle    = 1,
    InUI        = 2,
}

/// <summary>
/// Count is 5, one past GuildRaidMercenary (4), so a loop from 0 while below Count covers the five
/// inventories.
/// </summary>
public enum SmallInventoryType : int
{
    Mercenary                   = 0,
    ExpeditionCreature          = 1,
    FriendExpeditionMercenary   = 2,
    DungeonMercenary            = 3,
    GuildRaidMercenary          = 4,
    Count                       = 5,
}

/// <summary>
/// No member is 0 and None is 3, so a default value is neither a compose mode nor None.
/// </summary>
public enum SmeltMaterialComposeType : int
{
    SmeltMaterialMix        = 1,
    SmeltMaterialDismantle  = 2,
    None                    = 3,
}

/// <summary>
/// Values group by tens: 11 to 15, 21 to 25 and 31 to 35, each running Row through Special.
/// Dividing by 10 gives the group (1, 2 or 3) and the remainder gives the position 1 to 5. None is
/// 36, so that same arithmetic places it in group 3 at position 6, and a zero byte has no name.
/// </summary>
public enum SmeltMaterialType : byte
{
    RowOrichalcon           = 11,
    MediumOrichalcon        = 12,
    HighOrichaIcon          = 13,
    BestHighOrichalcon      = 14,
    SpecialHighOrichalcon   = 15,
    RowAdamantium           = 21,
    MediumAdamantium        = 22,
    HighAdamantium          = 23,
    BestHighAdamantium      = 24,
    SpecialAdamantium       = 25,
    RowMithril              = 31,
    MediumMithril           = 32,
    HighMithril             = 33,
    BestHighMithril         = 34,
    SpecialMithril          = 35,
    None                    = 36,
}

/// <summary>
/// Starts at 1, so a default value is unnamed.
/// </summary>
public enum SoulGearChoiceType : int
{
    EnableSummon    = 1,
    Tutorial        = 2,
    ReservedUpdate  = 3,
    Purchase        = 4,
}

/// <summary>
/// Contiguous from 0 to 9, so a zero value reads as ShowHero.
/// </summary>
public enum SoulGearEvent : int
{
    ShowHero                = 0,
    HideHero                = 1,
    SelectSoulGear          = 2,
    PutSoulGearOnServer     = 3,
    PutSoulGearOffServer    = 4,
    SuccessGradeUp          = 5,
    FailGradeUp             = 6,
    TrySummonSoulGer        = 7,
    SummonSoulGear          = 8,
    SkipTutorial            = 9,
}

/// <summary>
/// Zero is GetSummmonItem and None is 3, so a default value reads as a real action rather than as
/// None.
/// </summary>
public enum SoulGearGoodsGetType : int
{
    GetSummmonItem  = 0,
    SummonSoulGear  = 1,
    GradeUpSoulGear = 2,
    None            = 3,
}

public enum SoulGearParts : byte
{
    Weapon  = 1,
    Wing    = 2,
    /// <summary>
    /// Count shares 2 with Wing, so ToString on 2 may return either name. Because parts start at 1,
    /// a loop from 1 up to and including Count visits both.
    /// </summary>
    Count   = 2,
}

public enum SoulGearTemplateMode : int
{
    Normal          = 0,
    EachMeterial    = 1,
}

/// <summary>
/// Contiguous from 0 to 6, with BGM as the zero default.
/// </summary>
public enum SoundDirectoryType : int
{
    BGM             = 0,
    TItleBGM        = 1,
    UIEffect        = 2,
    Skill           = 3,
    SFXOfCommon     = 4,
    UIEffectDefine  = 5,
    Voice           = 6,
}

public enum SoundEffectEventActionType : int
{
    ShowDirecting   = 0,
}

public enum SoundEventType : byte
{
    BGM     = 0,
    EFFECT  = 1,
}

/// <summary>
/// Scenes run from 0 to 13 and None is last at 14, so a zero byte reads as Title.
/// </summary>
public enum SoundSceneType : byte
{
    Title               = 0,
    Lobby               = 1,
    WorldMap            = 2,
    DungeonBattle       = 3,
    DungeonStart        = 4,
    DungeonEnd          = 5,
    MissionFail         = 6,
    MissionSuccess      = 7,
    CollectionMeneu     = 8,
    Intro               = 9,
    Ending              = 10,
    WorldMapInfinity    = 11,
    GuildLobby          = 12,
    GuildRaid           = 13,
    None                = 14,
}

public enum SpawnAttackType : byte
{
    None            = 0,
    InclusionAlly   = 1,
}

/// <summary>
/// Contiguous from 0 to 6, with None at 0.
/// </summary>
public enum SpawnMoveType : byte
{
    None                            = 0,
    IgnoreItem                      = 1,
    IgnoreSkillTile                 = 2,
    OnlyTarget                      = 3,
    OnlyHasHealSkill                = 4,
    OccupySkillTilesForInfinity     = 5,
    IgnoreSkillItemTile             = 6,
}

/// <summary>
/// Skill0 to Skill2 are 2 to 4, so subtracting Skill0 yields 0, 1 and 2; None and SkillAll sit
/// below that range.
/// </summary>
public enum SpawnSkillSeqType : byte
{
    None        = 0,
    SkillAll    = 1,
    Skill0      = 2,
    Skill1      = 3,
    Skill2      = 4,
}

public enum SpawnTeleport : int
{
    None        = 0,
    Teleport    = 1,
}

/// <summary>
/// None is 5, after the real types, so a zero byte reads as NormalOptionType.
/// </summary>
public enum SpawnType : byte
{
    NormalOptionType        = 0,
    MoveTelport             = 1,
    SpecialChallengeType    = 2,
    InfinityDungeonType     = 3,
    GuildRaidtype           = 4,
    None                    = 5,
}

public enum SpawningCameraActionType : int
{
    None                    = 0,
    MoveToSpawningObject    = 1,
    MoveToSpecificTile      = 2,
}

public enum SpecificObjectType : int
{
    GameStage   = 0,
    GameCamera  = 1,
    None        = 2,
}

/// <summary>
/// Real types run from 0 to 11 and None is 255, so a zero byte reads as Player.
/// </summary>
public enum StageObjectType : byte
{
    Player              = 0,
    Monster             = 1,
    Npc                 = 2,
    MapObject           = 3,
    MapItem             = 4,
    SummondPlayer       = 5,
    LordCharacter       = 6,
    TutorialPlayer      = 7,
    NpcPlayer           = 8,
    NpcLordCharacter    = 9,
    PVPMonster          = 10,
    GuildLorder         = 11,
    None                = 255,
}

/// <summary>
/// Causes 0 to 14 are contiguous and Cheat jumps to 255, leaving 15 to 254 unnamed.
/// </summary>
public enum StatChangeCauseKind : byte
{
    Unknown                 = 0,
    StartGame               = 1,
    RestoreGame             = 2,
    ContinueDB              = 3,
    SkillCastCost           = 4,
    SkillCast               = 5,
    TakeCastenSkill         = 6,
    StatusEffect            = 7,
    TakeLordSkill           = 8,
    MovingTypeOnTile        = 9,
    AutoRegen               = 10,
    PotentialWithInCreature = 11,
    PotentialWithInEquip    = 12,
    OrgCharacterTagIn       = 13,
    Reraise                 = 14,
    Cheat                   = 255,
}

public enum StatDisplayType : int
{
    None    = 0,
    Phase1  = 1,
    Phase2  = 2,
    Phase3  = 3,
    Phase4  = 4,
}

public enum StatRiseType : int
{
    ComposeMenu         = 0,
    CombatPowerPlus     = 1,
    CombatPowerMinus    = 2,
}

public enum StatUpDownType : int
{
    Up      = 0,
    Stay    = 1,
    Down    = 2,
    None    = 3,
}

/// <summary>
/// Each named bit is a distinct power of two, so members combine with |. For example, HP | Level is
/// 5, and (flags &amp; StatUpdateFlag.MP) != 0 tests one bit. ALL sets all 32 bits, including
/// unnamed ones, so the four named bits together (15) don't equal ALL and fail HasFlag(ALL). With
/// no zero member, an empty set prints as 0.
/// </summary>
[Flags]
public enum StatUpdateFlag : uint
{
    HP      = 1u,
    MP      = 2u,
    Level   = 4u,
    EXP     = 8u,
    ALL     = 0xFFFFFFFFu,
}

/// <summary>
/// Not a flags enum: BuffAndDebuff (4) and All (5) are separate numbers, not unions, and Buff |
/// Debuff gives 1, which is Debuff.
/// </summary>
public enum StatusEffectContainerType : int
{
    Buff            = 0,
    Debuff          = 1,
    Passive         = 2,
    ByTile          = 3,
    BuffAndDebuff   = 4,
    All             = 5,
}

public enum StatusEffectEventType : int
{
    Affect  = 0,
    Remove  = 1,
}

/// <summary>
/// Buff 0 and Debuff 1 match StatusEffectContainerType, so a cast between the two keeps the name.
/// </summary>
public enum StatusEffectType : byte
{
    Buff    = 0,
    Debuff  = 1,
}

/// <summary>
/// Zero is data, so an unassigned store type reads as data.
/// </summary>
public enum StoreType : int
{
    data    = 0,
    google  = 1,
    apple   = 2,
}

public enum StronWayCotent : byte
{
    Popupdesc       = 0,
    Poupcheckmark   = 1,
    Menucontent     = 2,
    None            = 3,
}

/// <summary>
/// A default instance has limitLevel and characterID at 0.
/// </summary>
public struct SubMissionClearInfo
{
    public int limitLevel;
    public JobType jobType;
    public int characterID;
}

/// <summary>
/// Succeed is 1 and Failed is 2 here, while SubMissionResultType has Success 0 and Fail 1. A cast
/// from this enum to that one turns Succeed into Fail and None into Success.
/// </summary>
public enum SubMissionJudge : byte
{
    None    = 0,
    Succeed = 1,
    Failed  = 2,
}

public enum SubMissionResultType : byte
{
    Success = 0,
    Fail    = 1,
}

public enum SubScenarioBackgroundType : int
{
    None                = 0,
    OutsideBackground   = 1,
    InteriorBackground  = 2,
}

public enum SubScenarioEvent : int
{
    Read    = 0,
    Reawrd  = 1,
}

public enum SubSceneItemType : int
{
    None        = 0,
    Creature    = 1,
    Costume     = 2,
}

public enum SupportPrioritySelect : byte
{
    Boss    = 0,
    Near    = 1,
}

/// <summary>
/// Values are sparse (1, 5, 10, 11), so a loop that increments a value passes through unnamed
/// numbers.
/// </summary>
public enum SupportType : byte
{
    None            = 0,
    RecoveryMp      = 1,
    RemoveDebuff    = 5,
    Heal            = 10,
    Other           = 11,
}

/// <summary>
/// Max is 3, one past Mission, so it counts the three icons.
/// </summary>
public enum SystemNotificationIcon : int
{
    Trophy          = 0,
    FriendshipPoint = 1,
    Mission         = 2,
    Max             = 3,
}

public enum TagDirType : int
{
    PlayerToMercenary   = 0,
    MercenaryToPlayer   = 1,
}

public enum TagEventType : int
{
    MercenaryCharacterTagIn     = 0,
    MercenaryCharacterTagOut    = 1,
    MercenaryCharacterEndTurn   = 2,
}

public enum TagExecutionType : int
{
    Manual      = 0,
    Reserved    = 1,
    TurnOver    = 2,
    Die         = 3,
}

/// <summary>
/// Contiguous from 0 to 14, with Center as the zero default.
/// </summary>
public enum TextPlacement : byte
{
    Center              = 0,
    Left                = 1,
    Right               = 2,
    LeftUpper           = 3,
    RightUpper          = 4,
    LeftBottom          = 5,
    RightBottom         = 6,
    ObjectUpper         = 7,
    ObjectBottom        = 8,
    ObjectRight         = 9,
    ObjectLeft          = 10,
    ObjectLeftUpper     = 11,
    ObjectLeftBottom    = 12,
    ObjectRightUpper    = 13,
    ObjectRightBottom   = 14,
}

public enum TextWindowType : byte
{
    MiniDialogue    = 0,
    EmptyDialogue   = 1,
}

/// <summary>
/// MaxNum is 11, but NonMovableTileInMovingRange is 12, above it, so a loop from 0 while below
/// MaxNum skips that member; None is 255 and a zero byte reads as MovableTile.
/// </summary>
public enum TileAttribute : byte
{
    None                        = 255,
    MovableTile                 = 0,
    NonMovableTile              = 1,
    CastableTile                = 2,
    CastableTileWithAlly        = 3,
    CastableTileWithEnemy       = 4,
    AffectedTile                = 5,
    AffectedTileWithAlly        = 6,
    AffectedTileWithEnemy       = 7,
    SelectedObject              = 8,
    LockonObject                = 9,
    TransparentTile             = 10,
    MaxNum                      = 11,
    NonMovableTileInMovingRange = 12,
}

public enum TileComponentType : int
{
    Tile        = 0,
    Ground      = 1,
    Decoration  = 2,
}

public enum TileHeightType : byte
{
    Normal  = 0,
    Up      = 1,
    Down    = 2,
}

public enum TileLineType : byte
{
    MovableTile     = 0,
    CastableTile    = 1,
    AffectableTile  = 2,
    /// <summary>
    /// MaxNum is 3, one past AffectableTile, so it counts the three line types.
    /// </summary>
    MaxNum          = 3,
}

public enum TileLockBuffer : byte
{
    None    = 0,
    Lock    = 1,
    UnLock  = 2,
}

/// <summary>
/// Zero is None and 1 is Moveable, while 2 to 7 are the other outcomes, so a test for == Moveable
/// rejects None and each of the six.
/// </summary>
public enum TileMoveableType : byte
{
    None                = 0,
    Moveable            = 1,
    HasOtherCharacter   = 2,
    DiffHeight          = 3,
    HasUpperTile        = 4,
    FarWay              = 5,
    BoudaryTile         = 6,
    NotLand             = 7,
}

/// <summary>
/// Plain value type: assignment copies all three ints, so editing a copy leaves the stored point
/// unchanged.
/// </summary>
public struct TilePoint
{
    public int ptA;
    public int ptB;
    public int ptY;
}

public enum TileProperty : byte
{
    Movable             = 0,
    MapObjcetMovable    = 1,
    UnableToSpawn       = 2,
    /// <summary>
    /// MaxNum is 3, the count of the three properties before it.
    /// </summary>
    MaxNum              = 3,
}

public enum TilePropertyEvent : byte
{
    None        = 0,
    HasItem     = 1,
    HasSwitch   = 2,
    /// <summary>
    /// MaxNum is 3 and counts None along with the two events, unlike TileProperty, where every
    /// counted member is a property.
    /// </summary>
    MaxNum      = 3,
}

/// <summary>
/// Contiguous from 0 to 20, with CombatPower as the zero default.
/// </summary>
public enum TipMessage : int
{
    CombatPower             = 0,
    HeroEquipment           = 1,
    EquipmentMenu           = 2,
    EquipmentDisAssembly    = 3,
    EquipmentDivert         = 4,
    RebirthMaterial         = 5,
    Potential               = 6,
    EXPCompose              = 7,
    Rebirth                 = 8,
    PVP                     = 9,
    Dimension               = 10,
    LostIsland              = 11,
    Expedition              = 12,
    StrategyType            = 13,
    StrategyDirection       = 14,
    StrategyTile            = 15,
    StrategyCoop            = 16,
    SkillLevelUp            = 17,
    InfinityDungeon         = 18,
    GuildRaidDungeon        = 19,
    EquipmentTranscend      = 20,
}

/// <summary>
/// A default instance has phaseidx 0 and IsOccurTrigger false.
/// </summary>
public struct TriggerExcute
{
    public int phaseidx;
    public bool IsOccurTrigger;
}

/// <summary>
/// States come in pairs, each even Wait value followed by its odd Undo partner. Value ^ 1 switches
/// between partners, and value &amp; ~1 gives the Wait state: WaitCampEndTurn (6) ^ 1 is
/// UndoCampEndTurn (7), and 7 &amp; ~1 is 6.
/// </summary>
public enum TurnControlState : byte
{
    WaitForEndEvent                     = 0,
    UndoForEndEvent                     = 1,
    WaitPlayerCampAnhilated             = 2,
    UndoPlayerCampAnhilated             = 3,
    WaitMemberEndTurnForEvent           = 4,
    UndoMemberEndTurnForEvent           = 5,
    WaitCampEndTurn                     = 6,
    UndoCampEndTurn                     = 7,
    WaitMemberMapObjectActionState      = 8,
    UndoWaitMemberMapObjectActionState  = 9,
    WaitCampTurnForMapObject            = 10,
    UndoCampTurnForMapObject            = 11,
    WaitMercenaryTagEvent               = 12,
    UndoMercenaryTagEvent               = 13,
    WaitDirectingMememberEndTurn        = 14,
    UndoDirectingMememberEndTurn        = 15,
}
