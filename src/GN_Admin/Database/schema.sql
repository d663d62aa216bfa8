-- GN-Administrator's database: the tables and columns that the program uses, and the rows a first
-- start needs. Plain SQL for the SQLite file behind the SQL Server stand-in (stubs/). ID columns
-- are INT (they read back as Int32) and get their value on insert from a trigger.

CREATE TABLE toolSysUzytkownicy (
    ID INT PRIMARY KEY,
    Login NVARCHAR(50) NOT NULL UNIQUE,
    Nazwa NVARCHAR(100),
    LoginNT NVARCHAR(100),
    Typ NVARCHAR(1) NOT NULL DEFAULT 'U',        -- A administrator, S serwis, other: user
    Aktywny BIT NOT NULL DEFAULT 1,
    OdGodz INT NOT NULL DEFAULT 0,               -- hours of access, from and to
    DoGodz INT NOT NULL DEFAULT 24,
    DniTygodnia INT NOT NULL DEFAULT 254,        -- 128 Nd, 64 Pn, 32 Wt, 16 Sr, 8 Cz, 4 Pt, 2 Sb
    Haslo NVARCHAR(64),                          -- SHA-256 of the password, hexadecimal
    KsefLoginThumb NVARCHAR(64),
    KsefLoginCert NTEXT,
    KsefOfflineThumb NVARCHAR(64),
    KsefOfflineCert NTEXT
);
CREATE TRIGGER toolSysUzytkownicy_ID AFTER INSERT ON toolSysUzytkownicy WHEN NEW.ID IS NULL
BEGIN UPDATE toolSysUzytkownicy SET ID = (SELECT IFNULL(MAX(ID), 0) + 1 FROM toolSysUzytkownicy) WHERE rowid = NEW.rowid; END;

CREATE TABLE toolSysLicencja (
    IDMod INT PRIMARY KEY,
    NazwaMod NVARCHAR(50) NOT NULL UNIQUE,
    NrLicencji NVARCHAR(50),
    LiczbaLic INT NOT NULL DEFAULT 1,
    TypLic NVARCHAR(1),                          -- U unlimited, L limited in time, D demo
    DataLic DATETIME,
    NazwaWlasc NVARCHAR(200),
    AdresWlasc NVARCHAR(200),
    IDAktywacji NVARCHAR(50),
    TypSzczLic INT NOT NULL DEFAULT 0,
    SumaKontrLic INT,
    SumaKontrWl INT
);
CREATE TRIGGER toolSysLicencja_ID AFTER INSERT ON toolSysLicencja WHEN NEW.IDMod IS NULL
BEGIN UPDATE toolSysLicencja SET IDMod = (SELECT IFNULL(MAX(IDMod), 0) + 1 FROM toolSysLicencja) WHERE rowid = NEW.rowid; END;

CREATE TABLE toolSysAppsAccess (
    ID INT PRIMARY KEY,
    IDLog INT NOT NULL,                          -- toolSysUzytkownicy.ID
    IDMod INT NOT NULL,                          -- toolSysLicencja.IDMod
    SubModID INT,
    Dostep BIT NOT NULL DEFAULT 1
);
CREATE TRIGGER toolSysAppsAccess_ID AFTER INSERT ON toolSysAppsAccess WHEN NEW.ID IS NULL
BEGIN UPDATE toolSysAppsAccess SET ID = (SELECT IFNULL(MAX(ID), 0) + 1 FROM toolSysAppsAccess) WHERE rowid = NEW.rowid; END;

CREATE TABLE toolSysAppsRights (
    IDLog INT NOT NULL,
    IDMod INT NOT NULL,
    Nazwa NVARCHAR(100) NOT NULL,
    Prawo BIT NOT NULL DEFAULT 0,
    Typ NVARCHAR(20)
);

CREATE TABLE toolSysJK (Login NVARCHAR(50) NOT NULL, JK INT NOT NULL, IDMod INT NOT NULL);
CREATE TABLE fksJednKalk (JK INT PRIMARY KEY, Nazwa NVARCHAR(100));
CREATE TABLE toolSysMagazyn (Login NVARCHAR(50) NOT NULL, NrMag INT NOT NULL, IDMod INT NOT NULL);
CREATE TABLE tslMagazyn (Nr_Mag INT PRIMARY KEY, Nazwa NVARCHAR(100));
CREATE TABLE toolSysKasa (Login NVARCHAR(50) NOT NULL, UID_Kasa NVARCHAR(36) NOT NULL, IDMod INT NOT NULL);
CREATE TABLE tslKasa (UID NVARCHAR(36) PRIMARY KEY, NrKasy INT, Nazwa NVARCHAR(100));

CREATE TABLE toolSysMenu (IDMod INT NOT NULL, IDMenu INT NOT NULL, Lp INT, Nazwa NVARCHAR(100), Poziom INT, PRIMARY KEY (IDMod, IDMenu));
CREATE TABLE toolSysMenuUz (IDMod INT NOT NULL, IDMenu INT NOT NULL, Login NVARCHAR(50) NOT NULL, Typ INT NOT NULL DEFAULT 0);

-- System variables (FormSettingStore.GetSysVarsText / SetSysVarsText).
CREATE TABLE toolSysZmienne (
    Sekcja NVARCHAR(50) NOT NULL,
    Aplikacja NVARCHAR(50) NOT NULL,
    Klucz NVARCHAR(50) NOT NULL,
    Opis NVARCHAR(200),
    Wartosc NVARCHAR(4000),
    PRIMARY KEY (Sekcja, Aplikacja, Klucz)
);

-- One row per running login (CommonInfo.EnsureSessionId / ResetSessionId).
CREATE TABLE toolSysSesje (
    IDSesji NVARCHAR(36) PRIMARY KEY,
    Login NVARCHAR(50) NOT NULL,
    Komputer NVARCHAR(100),
    Program NVARCHAR(50),
    DataStart DATETIME NOT NULL
);

-- The administrator account of the first start: login ADMIN, password admin.
INSERT INTO toolSysUzytkownicy (Login, Nazwa, Typ, Aktywny, Haslo)
VALUES ('ADMIN', 'Administrator', 'A', 1, '8c6976e5b5410415bde908bd4dee15dfb167a9c873fc4bb8a81f6f2ab448a918');
