-- The game-data file that ClientSqllite.OpenDb opens (UpdateDataBase.dbName), in its plainest working form:
-- every table the client reads or writes, empty, plus the rows the code needs before any sync.
-- The DT_* tables are filled by the table sync (UpdateDataBase): rows go in by position (INSERT ... VALUES),
-- so each table's column order is the order of its row in Updata_DataBase_Global.cs; column names are the
-- ones the client reads. Numbers are INTEGER (lookups compare them with quoted text), texts TEXT
-- (DT_TskInf.ResourceType too: it is read with GetChar). The Player makes the .db file from this text.

CREATE TABLE DT_TskInf (
    ID INTEGER NOT NULL,
    Name TEXT NOT NULL,
    Description TEXT NOT NULL,
    Type INTEGER NOT NULL,
    Tip INTEGER NOT NULL,
    MansionLevel INTEGER NOT NULL,
    AutomaticAccept INTEGER NOT NULL,
    ResourceType TEXT NOT NULL,
    ResourceCount INTEGER NOT NULL,
    RewardsID INTEGER NOT NULL
);

CREATE TABLE DT_DlyTskInf (
    ID INTEGER NOT NULL,
    Name TEXT NOT NULL,
    Description TEXT NOT NULL,
    Type INTEGER NOT NULL,
    MansionLevel INTEGER NOT NULL,
    CompleteTypes INTEGER NOT NULL,
    CompleteCount INTEGER NOT NULL,
    ResourceType INTEGER NOT NULL,
    ResourceCount INTEGER NOT NULL,
    RewardsID INTEGER NOT NULL
);

CREATE TABLE DT_AchvmntTskInf (
    ID INTEGER NOT NULL,
    Name TEXT NOT NULL,
    Description TEXT NOT NULL,
    CompleteTypes INTEGER NOT NULL,
    ResourceType INTEGER NOT NULL,
    ResourceCount INTEGER NOT NULL,
    RewardsID INTEGER NOT NULL
);

CREATE TABLE DT_CmpltTpInf (
    ID INTEGER NOT NULL,
    Explain TEXT NOT NULL,
    AssociationList TEXT NOT NULL,
    AssociationColumns TEXT NOT NULL,
    JudgmentType INTEGER NOT NULL,
    JudgmentValue INTEGER NOT NULL,
    ExecutiveScript TEXT NOT NULL
);

CREATE TABLE DT_EqpmntInf (
    ID INTEGER NOT NULL,
    Name TEXT NOT NULL,
    Type INTEGER NOT NULL,
    Quality INTEGER NOT NULL,
    Durability INTEGER NOT NULL,
    CharacterLevel INTEGER NOT NULL,
    Level INTEGER NOT NULL,
    ProfessionLimit INTEGER NOT NULL,
    PowerTrough INTEGER NOT NULL,
    BrainsTrough INTEGER NOT NULL,
    CriticalTrough INTEGER NOT NULL,
    AgileTrough INTEGER NOT NULL,
    HitTrough INTEGER NOT NULL,
    ArmorTrough INTEGER NOT NULL,
    DodgeTrough INTEGER NOT NULL,
    EnduranceTrough INTEGER NOT NULL,
    PVPStrenghtTrough INTEGER NOT NULL,
    PVPTenacityTrough INTEGER NOT NULL,
    Bind INTEGER NOT NULL,
    GainCost TEXT NOT NULL,
    SalePrice TEXT NOT NULL,
    Effects TEXT NOT NULL,
    Description TEXT NOT NULL,
    Duration INTEGER NOT NULL,
    MinDamage INTEGER NOT NULL,
    MaxDamage INTEGER NOT NULL,
    Speed INTEGER NOT NULL,
    Life INTEGER NOT NULL,
    Power INTEGER NOT NULL,
    MethodInjury INTEGER NOT NULL,
    Intelligence INTEGER NOT NULL,
    Crit INTEGER NOT NULL,
    Agile INTEGER NOT NULL,
    Hit INTEGER NOT NULL,
    Armor INTEGER NOT NULL,
    Dodge INTEGER NOT NULL,
    Endurance INTEGER NOT NULL,
    Toughness INTEGER NOT NULL,
    LceInjury INTEGER NOT NULL,
    FireInjury INTEGER NOT NULL,
    WindLnjury INTEGER NOT NULL,
    ToLnjury INTEGER NOT NULL,
    Resistance INTEGER NOT NULL,
    LceResistance INTEGER NOT NULL,
    FireResistance INTEGER NOT NULL,
    WindResistance INTEGER NOT NULL,
    ToResistance INTEGER NOT NULL,
    ProficientIn INTEGER NOT NULL,
    Addition TEXT NOT NULL,
    Explain TEXT NOT NULL,
    ImageId INTEGER NOT NULL
);

CREATE TABLE DT_Occupation (
    OccupationId INTEGER NOT NULL,
    OccupationName TEXT NOT NULL,
    OccupationDescrib TEXT NOT NULL
);

CREATE TABLE DT_Talent (
    TalentId INTEGER NOT NULL,
    OccupationId INTEGER NOT NULL,
    TalentName TEXT NOT NULL,
    TalentDescrib TEXT NOT NULL
);

CREATE TABLE DT_SkllDtl (
    SkillId INTEGER NOT NULL,
    OccupationId INTEGER NOT NULL,
    SkillName TEXT NOT NULL,
    SkillLevel INTEGER NOT NULL,
    NeedPlayerLevel INTEGER NOT NULL,
    Tuition INTEGER NOT NULL,
    MPCost INTEGER NOT NULL,
    Draggable INTEGER NOT NULL,
    SkillType INTEGER NOT NULL,
    TalentId INTEGER NOT NULL,
    Effect INTEGER NOT NULL,
    Guide INTEGER NOT NULL,
    CDTime INTEGER NOT NULL,
    Describ TEXT NOT NULL,
    SkillAction INTEGER NOT NULL,
    SkillMove INTEGER NOT NULL
);

CREATE TABLE DT_LvlPrprtyDtl (
    OccupationId INTEGER NOT NULL,
    Level INTEGER NOT NULL,
    Hp INTEGER NOT NULL,
    Mp INTEGER NOT NULL,
    MaxDamage INTEGER NOT NULL,
    MinDamage INTEGER NOT NULL,
    Speel INTEGER NOT NULL,
    Stenth INTEGER NOT NULL,
    MagicHurt INTEGER NOT NULL,
    Brains INTEGER NOT NULL,
    Critical INTEGER NOT NULL,
    Agile INTEGER NOT NULL,
    Target INTEGER NOT NULL,
    Armor INTEGER NOT NULL,
    Dodge INTEGER NOT NULL,
    Endurance INTEGER NOT NULL,
    Tenacity INTEGER NOT NULL,
    Strength INTEGER NOT NULL,
    IceHurt INTEGER NOT NULL,
    FireHurt INTEGER NOT NULL,
    WindHurt INTEGER NOT NULL,
    SoilHurt INTEGER NOT NULL,
    IceResistance INTEGER NOT NULL,
    FireResistance INTEGER NOT NULL,
    WindResistance INTEGER NOT NULL,
    SoilResistance INTEGER NOT NULL,
    SkillfulAt INTEGER NOT NULL,
    NeedExperience INTEGER NOT NULL
);

CREATE TABLE DT_AILvlPrprtyDtl (
    MonsterId INTEGER NOT NULL,
    MonsterName TEXT NOT NULL,
    Level INTEGER NOT NULL,
    Hp INTEGER NOT NULL,
    Mp INTEGER NOT NULL,
    MaxDamage INTEGER NOT NULL,
    MinDamage INTEGER NOT NULL,
    Speel INTEGER NOT NULL,
    Stenth INTEGER NOT NULL,
    MagicHurt INTEGER NOT NULL,
    Brains INTEGER NOT NULL,
    Critical INTEGER NOT NULL,
    Agile INTEGER NOT NULL,
    Target INTEGER NOT NULL,
    Armor INTEGER NOT NULL,
    Dodge INTEGER NOT NULL,
    Endurance INTEGER NOT NULL,
    IceHurt INTEGER NOT NULL,
    FireHurt INTEGER NOT NULL,
    WindHurt INTEGER NOT NULL,
    SoilHurt INTEGER NOT NULL,
    IceResistance INTEGER NOT NULL,
    FireResistance INTEGER NOT NULL,
    WindResistance INTEGER NOT NULL,
    SoilResistance INTEGER NOT NULL,
    Target1 INTEGER NOT NULL,
    Target2 INTEGER NOT NULL,
    Target3 INTEGER NOT NULL,
    Skills1 INTEGER NOT NULL,
    Skills2 INTEGER NOT NULL,
    Skills3 INTEGER NOT NULL,
    Skills4 INTEGER NOT NULL,
    Skills5 INTEGER NOT NULL
);

CREATE TABLE DT_DngnsInf (
    ID INTEGER NOT NULL,
    Name TEXT NOT NULL,
    Description TEXT NOT NULL,
    Reset TEXT NOT NULL,
    AverageLevel INTEGER NOT NULL,
    MansionLevel INTEGER NOT NULL,
    ResetDate INTEGER NOT NULL
);

CREATE TABLE DT_CstmsPssInf (
    ID INTEGER NOT NULL,
    Name TEXT NOT NULL,
    Type INTEGER NOT NULL,
    Count INTEGER NOT NULL,
    Information TEXT NOT NULL,
    Stamina INTEGER NOT NULL,
    Energy INTEGER NOT NULL,
    DropCount INTEGER NOT NULL,
    EquipmentInfo TEXT NOT NULL,
    MonsterNum INTEGER NOT NULL,
    MonsterList TEXT NOT NULL,
    DuplicateID INTEGER NOT NULL,
    GradeDescription TEXT NOT NULL,
    Proportion INTEGER NOT NULL
);

CREATE TABLE DT_CDInf (
    ID INTEGER NOT NULL,
    CDName TEXT NOT NULL,
    TimeLimit INTEGER NOT NULL,
    TimeCount INTEGER NOT NULL,
    ListCount INTEGER NOT NULL,
    AddCount INTEGER NOT NULL,
    ShareRatio INTEGER NOT NULL
);

CREATE TABLE DT_GftInf (
    Level INTEGER NOT NULL,
    OnlineTime INTEGER NOT NULL,
    ResourceType INTEGER NOT NULL,
    ResourceCount INTEGER NOT NULL
);

CREATE TABLE DT_MnsnInf (
    Level INTEGER NOT NULL,
    Silvers INTEGER NOT NULL,
    CDTime INTEGER NOT NULL,
    TaskID INTEGER NOT NULL,
    CountMax INTEGER NOT NULL
);

CREATE TABLE DT_TrsyInf (
    Level INTEGER NOT NULL,
    Silvers INTEGER NOT NULL,
    TimeCount INTEGER NOT NULL,
    GetNumber INTEGER NOT NULL
);

CREATE TABLE DT_CllgInf (
    Level INTEGER NOT NULL,
    Silvers INTEGER NOT NULL,
    CDTime INTEGER NOT NULL,
    AddSkills INTEGER NOT NULL,
    AddSpecialization INTEGER NOT NULL,
    AddTalent INTEGER NOT NULL
);

CREATE TABLE DT_ArnInf (
    Level INTEGER NOT NULL,
    Silvers INTEGER NOT NULL,
    CDTime INTEGER NOT NULL,
    ConsumptionEnergy INTEGER NOT NULL,
    AddExp INTEGER NOT NULL
);

CREATE TABLE DT_StrInf (
    Level INTEGER NOT NULL,
    Silvers INTEGER NOT NULL,
    CDTime INTEGER NOT NULL,
    MosaicLevelMax INTEGER NOT NULL
);

CREATE TABLE DT_MarketInf (
    Level INTEGER NOT NULL,
    Silvers INTEGER NOT NULL,
    CDTime INTEGER NOT NULL,
    PurchaseLimit INTEGER NOT NULL,
    AmountLimit INTEGER NOT NULL
);

CREATE TABLE DT_Altinf (
    Level INTEGER NOT NULL,
    Silvers INTEGER NOT NULL,
    TimeCount INTEGER NOT NULL,
    UpperLimit INTEGER NOT NULL,
    ImmediatelyMagic INTEGER NOT NULL,
    EverydayNumber INTEGER NOT NULL
);

CREATE TABLE DT_RpttnInf (
    ID INTEGER NOT NULL,
    Name TEXT NOT NULL,
    FactionID INTEGER NOT NULL,
    Description TEXT NOT NULL,
    InitialValue INTEGER NOT NULL,
    UpperLimit INTEGER NOT NULL,
    GetDescription TEXT NOT NULL
);

CREATE TABLE DT_GvrnmntInf (
    Level INTEGER NOT NULL,
    Name TEXT NOT NULL,
    MansionLevel INTEGER NOT NULL,
    Glory INTEGER NOT NULL,
    ImmediatelySivers INTEGER NOT NULL,
    EverydaySivers INTEGER NOT NULL
);

CREATE TABLE DT_ThWldInf (
    ID INTEGER NOT NULL,
    Name TEXT NOT NULL,
    Level INTEGER NOT NULL,
    CountryID INTEGER NOT NULL
);

CREATE TABLE DT_WrhsInf (   -- never read: names as DT_BldInf, filled from the same dwCount, dwPrice
    Num INTEGER NOT NULL,
    Golds INTEGER NOT NULL
);

CREATE TABLE DT_BldInf (
    Num INTEGER NOT NULL,
    Golds INTEGER NOT NULL
);

CREATE TABLE DT_UseGold (
    Id INTEGER NOT NULL,
    Num INTEGER NOT NULL
);

CREATE TABLE DT_VrsnInf (
    Id INTEGER NOT NULL PRIMARY KEY,
    Version INTEGER NOT NULL
);
CREATE TABLE TBL_GameSetting (
    Music REAL NOT NULL,
    Volumn REAL NOT NULL,
    IsMusic INTEGER NOT NULL
);
CREATE TABLE TBL_PlyMail (   -- the deleted mails that were read (Email.cs writes and lists them)
    PId INTEGER NOT NULL,
    SendId INTEGER NOT NULL,
    szPlayerName TEXT NOT NULL,
    Title TEXT NOT NULL,
    Content TEXT NOT NULL,
    Type INTEGER NOT NULL,
    State INTEGER NOT NULL,
    SendType INTEGER NOT NULL,
    LinkFlag INTEGER NOT NULL,
    Status INTEGER NOT NULL,
    SendTime TEXT NOT NULL
);

-- One version row per sync table, Id = its sub-code 1..27 in UpdateDataBase's order; the client pairs the
-- rows with the server's versions by position. Version 0: no table has been fetched yet.
INSERT INTO DT_VrsnInf (Id, Version) VALUES (1, 0), (2, 0), (3, 0), (4, 0), (5, 0), (6, 0), (7, 0), (8, 0), (9, 0),
    (10, 0), (11, 0), (12, 0), (13, 0), (14, 0), (15, 0), (16, 0), (17, 0), (18, 0), (19, 0), (20, 0), (21, 0),
    (22, 0), (23, 0), (24, 0), (25, 0), (26, 0), (27, 0);

-- The sound settings: one row, read at start and updated by the settings screen (ButtonChange's "sound on" values).
INSERT INTO TBL_GameSetting (Music, Volumn, IsMusic) VALUES (0.5, 0.5, 0);
