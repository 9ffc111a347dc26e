/*
 * Defines the protobuf-net data contracts for the data-driven ability system, along with shared
 * game enums. A DataDrivenAbility owns lists of modifiers, callbacks, perks and other records.
 * Each callback pairs a DataDrivenAbilityEvent with an action, and actions are polymorphic through
 * the ProtoInclude tags on DataDrivenAbilityActionBase, so one serialized graph can nest actions
 * inside actions. Targeters, modifier properties, modifiers and abilities each keep a base number
 * plus a perk list. Their GetPerk methods pass both, with a perk type and the caller's slot-to-int
 * dictionary, to StatFunctions.GetPerkValue. The second namespace holds enums whose numeric values
 * are what gets serialized.
 */
namespace TorlaNex.RocketBoy.Contracts.AbilitySystem
{
    using System;
    using System.Collections.Generic;
    using ProtoBuf;

    /// <summary>
    /// Has the same field layout as the apply-modifier action. On the wire the two are told apart
    /// only by their ProtoInclude tags on the base class (200 here, 100 for apply), not by their
    /// fields.
    /// </summary>
    [ProtoContract]
    public class DataDrivenAbilityActionRemoveModifier : DataDrivenAbilityActionBase
    {
        /// <summary>
        /// Tags in a subclass belong to that subclass's own nested message, so tags 1 and 2 here do
        /// not clash with tag 1 used for name on the base class.
        /// </summary>
        [ProtoMember(1)]
        public DataDrivenAbilityTargeter target { get; set; }

        [ProtoMember(2)]
        public string modifierName { get; set; }
    }

    [ProtoContract]
    public class DataDrivenAbilityActionApplyModifier : DataDrivenAbilityActionBase
    {
        [ProtoMember(1)]
        public DataDrivenAbilityTargeter target { get; set; }

        [ProtoMember(2)]
        public string modifierName { get; set; }
    }

    /// <summary>
    /// Wraps another action. Because action is typed as the base class, any registered subtype can
    /// be wrapped, including another delayed action, which gives a chain several levels deep.
    /// </summary>
    [ProtoContract]
    public class DataDrivenAbilityActionDelayedAction : DataDrivenAbilityActionBase
    {
        [ProtoMember(1)]
        public float                      delay  { get; set; }
        /// <summary>
        /// The concrete subtype survives a round trip only because the base class lists it with
        /// ProtoInclude. protobuf-net rejects an unregistered subclass here when serializing.
        /// </summary>
        [ProtoMember(2)]
        public DataDrivenAbilityActionBase action { get; set; }
    }

    [ProtoContract]
    public class DataDrivenAbilityActionLookAt : DataDrivenAbilityActionBase
    {
        [ProtoMember(1)]
        public DataDrivenAbilityTargeter lookTargeter { get; set; }

        [ProtoMember(2)]
        public float duration { get; set; }
    }

    [ProtoContract]
    public class DataDrivenAbilityActionSpawnUnit : DataDrivenAbilityActionBase
    {
        /// <summary>
        /// protobuf-net runs this constructor before filling fields and writes nothing for an empty
        /// list. Without this line, a list that was empty when saved would come back null.
        /// </summary>
        public DataDrivenAbilityActionSpawnUnit()
        {
            this.enabledAbilities = new List<int>();
        }
        
        [ProtoMember(1)]
        public int unitID { get; set; }

        [ProtoMember(2)]
        public int unitCount { get; set; }

        [ProtoMember(3)]
        public int maxConcurrentSpawned { get; set; }

        [ProtoMember(4)]
        public float spawnRadius { get; set; }

        [ProtoMember(5)]
        public float duration { get; set; }

        [ProtoMember(6)]
        public DataDrivenAbilityTargetLocation spawnCenter { get; set; }

        [ProtoMember(7)]
        [ReflectionSearchableMeta("abilityData")]
        public List<int> enabledAbilities { get; set; }
    }

    /// <summary>
    /// Not derived from DataDrivenAbilityActionBase, so it cannot be nested as an action itself. It
    /// sits in DataDrivenAbility.callbacks and links a trigger event to the action in callback.
    /// </summary>
    [ProtoContract]
    public class DataDrivenAbilityActionCallback
    {
        public DataDrivenAbilityActionCallback()
        {
            // Same reason as the other constructors: an empty extraData is not written, so this
            // keeps it non-null after deserialization.
            this.extraData = new List<string>();
        }

        [ProtoMember(1)]
        public DataDrivenAbilityEvent triggerEvent { get; set; }

        [ProtoMember(2)]
        public DataDrivenAbilityActionBase callback { get; set; }

        [ProtoMember(3)]
        public List<string> extraData { get; set; }
    }

    /// <summary>
    /// Each ProtoInclude number becomes a field number in the base message that marks which subtype
    /// follows. These numbers must stay unique, must not reuse the base's own member tag 1, and
    /// must never be renumbered or reassigned. If they change, stored data deserializes as the
    /// wrong type or fails.
    /// </summary>
    [ProtoContract]
    [ProtoInclude(100, typeof(DataDrivenAbilityActionApplyModifier))]
    [ProtoInclude(200, typeof(DataDrivenAbilityActionRemoveModifier))]
    [ProtoInclude(300, typeof(DataDrivenAbilityActionSpawnUnit))]
    [ProtoInclude(400, typeof(DataDrivenAbilityActionDelayedAction))]
    [ProtoInclude(500, typeof(DataDrivenAbilityActionLookAt))]
    [ProtoInclude(600, typeof(DataDrivenAbilityActionSetTargets))]
    [ProtoInclude(700, typeof(DataDrivenAbilityActionTeleportUnit))]
    [ProtoInclude(800, typeof(DataDrivenAbilityActionDelayedAnimationAction))]
    [ProtoInclude(900, typeof(DataDrivenAbilityActionChargeMovement))]
    [ProtoInclude(1000, typeof(DataDrivenAbilityActionCreateModifierArea))]
    [ProtoInclude(1100, typeof(DataDrivenAbilityActionDodgeUnit))]
    [ProtoInclude(1200, typeof(DataDrivenAbilityActionAnimationParameterAction))]
    [ProtoInclude(1300, typeof(DataDrivenAbilityActionAddMovementLock))]
    [ProtoInclude(1400, typeof(DataDrivenAbilityActionRemoveMovementLock))]
    [ProtoInclude(1500, typeof(DataDrivenAbilityActionDebugLog))]
    [ProtoInclude(1600, typeof(DataDrivenAbilityActionSwapSkin))]
    [ProtoInclude(1700, typeof(DataDrivenAbilityActionSwapAbility))]
    public class DataDrivenAbilityActionBase
    {
        /// <summary>
        /// Every action subtype inherits this name through the base message, whatever its own
        /// fields.
        /// </summary>
        [ProtoMember(1)] public string name { get; set; }
    }

    [ProtoContract]
    public class DataDrivenAbilityTargeter
    {
        [ProtoMember(1)]
        public DataDrivenAbilityTargetLocation center { get; set; }

        [ProtoMember(2)]
        public Team team { get; set; }

        [ProtoMember(3)]
        public DataDrivenAbilityTargetFlag targetMask { get; set; }

        [ProtoMember(4)]
        public DataDrivenAbilityTargeterSortMethod sortTargets { get; set; }

        [ProtoMember(5)]
        public int maxTargets { get; set; }

        [ProtoMember(6)]
        public bool randomTargets { get; set; }

        [ProtoMember(7)]
        public bool requiresLineOfSight { get; set; }

        [ProtoMember(8)]
        public bool lockOnTarget { get; set; }

        [ProtoMember(9)]
        public float lockOnDuration { get; set; }

        [ProtoMember(10)]
        public float accuracyOffset { get; set; }

        [ProtoMember(11)]
        public float minimumDistance { get; set; }

        [ProtoMember(12)]
        public DataDrivenAbilityTargeterShape targeterShape { get; set; }

        [ProtoMember(13)]
        public List<DataDrivenAbilityPerk> targeterAbilityPerks { get; set; }

        /// <summary>
        /// Keeps targeterAbilityPerks non-null when a serialized targeter had an empty perk list,
        /// because the perk methods pass it straight to StatFunctions.
        /// </summary>
        public DataDrivenAbilityTargeter()
        {
            this.targeterAbilityPerks = new List<DataDrivenAbilityPerk>();
        }

        /// <summary>
        ///     Get the max targets for a this targeter with the specified perks
        /// </summary>
        public int GetPerkMaxTargets(Dictionary<AbilityPerkSlot, int> perks)
        {
            // StatFunctions returns a float, and the cast truncates toward zero. For example, 2.9
            // becomes 2 and -0.5 becomes 0.
            return (int) StatFunctions.GetPerkValue(this.maxTargets, AbilityPerkType.MaxTargets,
                this.targeterAbilityPerks, perks);
        }

        /// <summary>
        ///     Returns the chance that this particular target will be hit a second time via this targeter
        /// </summary>
        public int GetPerkRehitChance(Dictionary<AbilityPerkSlot, int> perks)
        {
            // Starts from a base of 0 rather than a stored field, since the targeter keeps no
            // rehit field. Whatever the perks yield is truncated to int, as with max targets.
            return (int) StatFunctions.GetPerkValue(0, AbilityPerkType.RehitChance, this.targeterAbilityPerks, perks);
        }
    }

    [ProtoContract]
    public class DataDrivenAbilityModifierProperty
    {
        public DataDrivenAbilityModifierProperty()
        {
            // Ensures propertyAbilityPerks exists even when deserialized data carried no perks,
            // since GetPerkValue passes it on directly.
            this.propertyAbilityPerks = new List<DataDrivenAbilityPerk>();
        }

        [ProtoMember(1)]
        public UnitStatType type { get; set; }

        [ProtoMember(2)]
        public StatApplyType applyType { get; set; }

        [ProtoMember(3)]
        public float value { get; set; }

        [ProtoMember(4)]
        public bool isPassive { get; set; }

        [ProtoMember(5)]
        public bool isBuff { get; set; }

        [ProtoMember(6)]
        public bool isDebuff { get; set; }

        [ProtoMember(7)]
        public bool isPurgable { get; set; }

        [ProtoMember(8)]
        public List<DataDrivenAbilityPerk> propertyAbilityPerks { get; set; }

        /// <summary>
        ///     Get the perk value for the specified ability perk data struct
        /// </summary>
        public float GetPerkValue(Dictionary<AbilityPerkSlot, int> perks)
        {
            // Unlike the targeter methods, returns the float without casting, so fractional values
            // such as 0.25 are kept.
            return StatFunctions.GetPerkValue(this.value, AbilityPerkType.Value, this.propertyAbilityPerks, perks);
        }
    }

    [ProtoContract]
    public class DataDrivenAbilityModifier
    {
        /// <summary>
        /// Both lists start empty so that properties and modifierAbilityPerks are non-null for
        /// modifiers deserialized without them.
        /// </summary>
        public DataDrivenAbilityModifier()
        {
            this.properties = new List<DataDrivenAbilityModifierProperty>();
            this.modifierAbilityPerks = new List<DataDrivenAbilityPerk>();
        }

        [ProtoMember(1)]
        public string name { get; set; }

        [ProtoMember(2)]
        public float duration { get; set; }

        [ProtoMember(3)]
        public float tickRate { get; set; }

        [ProtoMember(4)]
        public List<DataDrivenAbilityModifierProperty> properties { get; set; }

        [ProtoMember(5)]
        public List<DataDrivenAbilityPerk> modifierAbilityPerks { get; set; }

        /// <summary>
        ///     Get the perk duration for the specified ability perk data struct
        /// </summary>
        public float GetPerkDuration(Dictionary<AbilityPerkSlot, int> perks)
        {
            // Scales the modifier's own duration through its own perk list, separately from any
            // property-level perks inside properties.
            return StatFunctions.GetPerkValue(this.duration, AbilityPerkType.Duration, this.modifierAbilityPerks, perks);
        }
    }

    [ProtoContract]
    public class DataDrivenAbility
    {
        public DataDrivenAbility()
        {
            // vfxPrefabOverride starts at -1 rather than 0. Because this constructor runs before
            // deserialization, -1 remains whenever the field is absent from the data. The list
            // initializations keep empty collections non-null after a round trip.
            this.vfxPrefabOverride = -1;
            this.modifiers = new List<DataDrivenAbilityModifier>();
            this.callbacks = new List<DataDrivenAbilityActionCallback>();
            this.synergyAbilities = new List<DataDrivenAbilitySynergy>();
            this.specialData = new List<DataDrivenAbilitySpecialData>();
            this.eligibilityRequirements = new List<DataDrivenAbilityEligibility>();
            this.abilityPerks = new List<DataDrivenAbilityPerk>();
        }

        [ProtoMember(1)]
        public int id { get; set; }

        [ProtoMember(2)]
        public string name { get; set; }

        [ProtoMember(3)]
        public DataDrivenAbilityBehavior behaviors { get; set; }

        [ProtoMember(4)]
        public DataDrivenUnitAbilityUITemplate userInterfaceTemplate { get; set; }

        [ProtoMember(5)]
        [ReflectionHeader("For AI, this targeter should represent the desired agro shape")]
        public DataDrivenAbilityTargeter defaultTargeter { get; set; }

        [ProtoMember(6)]
        public DataDrivenAbilityUnitAction unitAction { get; set; }

        [ProtoMember(7)]
        public float abilityCooldown { get; set; }

        [ProtoMember(8)]
        public bool autoTargetedAbility { get; set; }

        [ProtoMember(9)]
        public int priorityOffset { get; set; }

        [ProtoMember(10)]
        public float agroDistanceOffset { get; set; }

        [ProtoMember(11)]
        public int vfxPrefabOverride { get; set; }

        [ProtoMember(12)]
        public List<DataDrivenAbilityEligibility> eligibilityRequirements { get; set; }

        [ProtoMember(13)]
        public List<DataDrivenAbilityActionCallback> callbacks { get; set; }

        [ProtoMember(14)]
        public List<DataDrivenAbilityModifier> modifiers { get; set; }

        [ProtoMember(15)]
        public List<DataDrivenAbilitySynergy> synergyAbilities { get; set; }

        [ProtoMember(16)]
        public List<DataDrivenAbilitySpecialData> specialData { get; set; }

        [ProtoMember(17)]
        public List<DataDrivenAbilityPerk> abilityPerks { get; set; }

        /// <inheritdoc />
        public override string ToString()
        {
            // Formats as id then name, so id 12 with name "Fireball" gives "12: Fireball". A null
            // name leaves the text after the colon empty.
            return string.Format("{0}: {1}", this.id, this.name);
        }

        /// <summary>
        ///     Get the perk cooldown for the specified ability perk data struct
        /// </summary>
        public float GetPerkCooldown(Dictionary<AbilityPerkSlot, int> perks)
        {
            // Uses the ability-level abilityPerks with the Cooldown perk type. Modifier and
            // targeter perk lists play no part here.
            return StatFunctions.GetPerkValue(this.abilityCooldown, AbilityPerkType.Cooldown, this.abilityPerks, perks);
        }

        /// <summary>
        /// Static initializers run in textual order, so this field and Hash must be declared above
        /// EventComparer. If they were declared below it, Comparers.Create would receive null
        /// delegates.
        /// </summary>
        [NonSerialized]
        private static Func<DataDrivenAbilityEvent, DataDrivenAbilityEvent, bool> Comparer =
            (x, y) => { return x == y; };

        /// <summary>
        /// Hashes by the enum's underlying int. Two events that are == therefore always get the
        /// same hash, which keeps this consistent with Comparer.
        /// </summary>
        [NonSerialized] private static Func<DataDrivenAbilityEvent, int> Hash = x => (int) x;

        /// <summary>
        /// Built once, during static initialization, from the two delegates above. It gives
        /// collections keyed by DataDrivenAbilityEvent a comparer based on plain value equality.
        /// </summary>
        [NonSerialized]
        public static IEqualityComparer<DataDrivenAbilityEvent> EventComparer =
            Comparers.Create(Comparer, Hash);
    }
}
namespace TorlaNex.RocketBoy.Contracts
{
    using System;
    using System.Collections.Generic;
    using AbilitySystem;
    using ProtoBuf;

    /// <summary>
    /// ProtoEnum members without explicit values are numbered by position: UnitAbility is 0 and
    /// Generic is 4. Inserting a member shifts every later value in stored data.
    /// </summary>
    [ProtoContract]
    public enum AbilityCategory
    {
        [ProtoEnum]
        UnitAbility,
        [ProtoEnum]
        UnitTrait,
        [ProtoEnum]
        Boost,
        [ProtoEnum]
        Item,
        [ProtoEnum]
        Generic
    }

    /// <summary>
    /// These are the keys of the Dictionary&lt;AbilityPerkSlot, int&gt; passed to every GetPerk
    /// method above, with values 0, 1 and 2.
    /// </summary>
    [ProtoContract]
    public enum AbilityPerkSlot
    {
        [ProtoEnum]
        PerkSlot_0,
        [ProtoEnum]
        PerkSlot_1,
        [ProtoEnum]
        PerkSlot_2
    }

    /// <summary>
    /// The GetPerk methods above pass Cooldown, Value, Duration, MaxTargets and RehitChance. The
    /// numbers follow declaration order, from Cooldown at 0 to AdditionalStat at 6.
    /// </summary>
    [ProtoContract]
    public enum AbilityPerkType
    {
        [ProtoEnum]
        Cooldown,
        [ProtoEnum]
        Value,
        [ProtoEnum]
        Duration,
        [ProtoEnum]
        Size,
        [ProtoEnum]
        MaxTargets,
        [ProtoEnum]
        RehitChance,
        [ProtoEnum]
        AdditionalStat
    }

    /// <summary>
    /// Carries no ProtoContract attribute. Error has value 0, so a default-initialized variable of
    /// this type reads as Error, and OK is 4.
    /// </summary>
    public enum AuthenticationResponseCode
    {
        Error,
        Banned,
        AccountDoesNotExist,
        BadAuthentication,
        OK
    }

    /// <summary>
    /// Values run by position from Device at 0 to ThirdParty_Amazon at 6. New members are safe only
    /// when appended at the end.
    /// </summary>
    [ProtoContract]
    public enum AuthenticationType
    {
        [ProtoEnum]
        Device,
        [ProtoEnum]
        UsernamePass,
        [ProtoEnum]
        LinkCode,
        [ProtoEnum]
        ThirdParty_Google,
        [ProtoEnum]
        ThirdParty_Facebook,
        [ProtoEnum]
        ThirdParty_GameCenter,
        [ProtoEnum]
        ThirdParty_Amazon
    }

    [ProtoContract]
    public enum ChatRoomType
    {
        [ProtoEnum]
        Global,
        [ProtoEnum]
        Mission,
        [ProtoEnum]
        Private
    }

    /// <summary>
    /// Eight members numbered 0 to 7 in declaration order. The trailing comma after Stopped adds no
    /// member.
    /// </summary>
    [ProtoContract]
    public enum ConnectionState
    {
        [ProtoEnum]
        Connecting,
        [ProtoEnum]
        Connected,
        [ProtoEnum]
        Disconnecting,
        [ProtoEnum]
        Disconnected,
        [ProtoEnum]
        Starting,
        [ProtoEnum]
        Started,
        [ProtoEnum]
        Stopping,
        [ProtoEnum]
        Stopped,
    }

    /// <summary>
    /// Members without explicit values number on from the previous one. Founder is 0, Mystery_Tier0
    /// is 1, Mystery_Tier1 is 2 and Mystery_Tier2 is 3.
    /// </summary>
    [ProtoContract]
    public enum CrateType
    {
        [ProtoEnum]
        Founder,
        [ProtoEnum]
        Mystery_Tier0,
        [ProtoEnum]
        Mystery_Tier1,
        [ProtoEnum]
        Mystery_Tier2 = 3
    }

    /// <summary>
    /// Soft, PremiumSoft and Hard are 0, 1 and 2. RewardedAdvertisement is fixed at 99, so a member
    /// added after Hard without a value would take 3 rather than 100.
    /// </summary>
    [ProtoContract]
    public enum CurrencyType
    {
        [ProtoEnum]
        Soft,
        [ProtoEnum]
        PremiumSoft,
        [ProtoEnum]
        Hard,
        [ProtoEnum]
        RewardedAdvertisement = 99
    }

    [ProtoContract]
    public enum DisplayedStats
    {
        [ProtoEnum]
        Power,
        [ProtoEnum]
        Dexterity,
        [ProtoEnum]
        Luck,
        [ProtoEnum]
        Health,
        [ProtoEnum]
        Stamina,
        [ProtoEnum]
        Defense
    }

    /// <summary>
    /// Values are single bits, so slots can be combined. For example, Weapon | Boots is 1 + 8 = 9.
    /// No member is 0, so a zero value has no name.
    /// </summary>
    [ProtoContract]
    [Flags]
    public enum EquipmentSlotType
    {
        [ProtoEnum]
        Weapon     = 1,
        [ProtoEnum]
        Backpack   = 2,
        [ProtoEnum]
        Belt       = 4,
        [ProtoEnum]
        Boots      = 8,
        [ProtoEnum]
        Armor      = 16,
        [ProtoEnum]
        PartyAura  = 32
    }

    /// <summary>
    /// Nineteen members numbered 0 to 18 by position, with FreeRewardBoostOffer last at 18.
    /// Appending keeps existing values stable, while inserting shifts them.
    /// </summary>
    [ProtoContract]
    public enum FunnelEvent
    {
        [ProtoEnum]
        Booted,
        [ProtoEnum]
        Authenticated,
        [ProtoEnum]
        EnteredShop,
        [ProtoEnum]
        BoughtItem,
        [ProtoEnum]
        SoldItem,
        [ProtoEnum]
        QueuedMission,
        [ProtoEnum]
        EnteredMission,
        [ProtoEnum]
        FinishedMission,
        [ProtoEnum]
        StartedIAP,
        [ProtoEnum]
        CompletedIAP,
        [ProtoEnum]
        Tutorial_Intro,
        [ProtoEnum]
        Tutorial_Loot,
        [ProtoEnum]
        Tutorial_EquipItem,
        [ProtoEnum]
        Tutorial_PlayMission,
        [ProtoEnum]
        StarterPack_Offered,
        [ProtoEnum]
        StarterPack_Purchased,
        [ProtoEnum]
        AdventurersPack_Purchased,
        [ProtoEnum]
        Tutorial_LandingMenu,
        [ProtoEnum]
        FreeRewardBoostOffer,
    }

    /// <summary>
    /// Numbered by position from Booting at 0 to MissionEndedError at 15. The four mission-end
    /// states occupy 12 through 15.
    /// </summary>
    [ProtoContract]
    public enum GameState
    {
        [ProtoEnum]
        Booting,
        [ProtoEnum]
        ConnectingToServer,
        [ProtoEnum]
        VerifyDevice,
        [ProtoEnum]
        Authenticate,
        [ProtoEnum]
        MenusLoading,
        [ProtoEnum]
        Menus,
        [ProtoEnum]
        Matchmaking,
        [ProtoEnum]
        MissionLoading,
        [ProtoEnum]
        MissionGenerating,
        [ProtoEnum]
        MissionWaitingToReady,
        [ProtoEnum]
        MissionPlayingIntro,
        [ProtoEnum]
        MissionRunning,
        [ProtoEnum]
        MissionEndedPlayersLeft,
        [ProtoEnum]
        MissionEndedPlayersFailed,
        [ProtoEnum]
        MissionEndedPlayersCompleted,
        [ProtoEnum]
        MissionEndedError

    } //GameState-Enum------

    /// <summary>
    /// Tier names match their values, with Tier0 at 0 through Tier5 at 5.
    /// </summary>
    [ProtoContract]
    public enum ItemRarity
    {
        [ProtoEnum]
        Tier0,
        [ProtoEnum]
        Tier1,
        [ProtoEnum]
        Tier2,
        [ProtoEnum]
        Tier3,
        [ProtoEnum]
        Tier4,
        [ProtoEnum]
        Tier5
    }


    /// <summary>
    /// Eleven members numbered 0 to 10, from Unit to LootTable. Reordering changes the stored
    /// meaning of existing data.
    /// </summary>
    [ProtoContract]
    public enum ItemType
    {
        [ProtoEnum]
        Unit,
        [ProtoEnum]
        Skin,
        [ProtoEnum]
        Mission,
        [ProtoEnum]
        PremiumRevive,
        [ProtoEnum]
        ItemCrate,
        [ProtoEnum]
        LootedItem,
        [ProtoEnum]
        Medallion,
        [ProtoEnum]
        PartyAura,
        [ProtoEnum]
        Currency,
        [ProtoEnum]
        RewardBoost,
        [ProtoEnum]
        LootTable
    }

    /// <summary>
    /// Backed by byte rather than int, so values must stay within 0 to 255. The current six members
    /// use 0 to 5.
    /// </summary>
    [ProtoContract]
    public enum LeaderboardType : byte
    {
        [ProtoEnum]
        ClassKills,
        [ProtoEnum]
        UnitKills,
        [ProtoEnum]
        MissionsCompleted,
        [ProtoEnum]
        LootCollected,
        [ProtoEnum]
        TokensCollected,
        [ProtoEnum]
        PvP
    }

    [ProtoContract]
    public enum LevelDifficulty
    {
        [ProtoEnum]
        Easy,
        [ProtoEnum]
        Medium,
        [ProtoEnum]
        Hard
    }

    [ProtoContract]
    public enum MessageProtocol
    {
        /// <summary>
        /// TCP is 0 and UDP is 1, so the default value of this enum is TCP.
        /// </summary>
        [ProtoEnum] TCP,
        [ProtoEnum] UDP
    }

    /// <summary>
    /// Nine sources numbered 0 to 8, from Completion to TimeBonus. A new source appended at the end
    /// would take 9.
    /// </summary>
    [ProtoContract]
    public enum MissionRewardSource
    {
        [ProtoEnum]
        Completion,
        [ProtoEnum]
        Failure,
        [ProtoEnum]
        Kill,
        [ProtoEnum]
        BossKill,
        [ProtoEnum]
        WormholeBonus,
        [ProtoEnum]
        RewardBoost,
        [ProtoEnum]
        BalancedParty,
        [ProtoEnum]
        Looted,
        [ProtoEnum]
        TimeBonus
    }
}
