-- Schema of the empty mobile upload database (IxreRio.Mobile.sdf), which MobileDA.BuildUploadDb
-- fills: the tables and columns it writes. Here the file is SQLite (see SqlCeProviderFactory.cs);
-- rebuild it with: sqlite3 IxreRio.Mobile.sdf < IxreRio.Mobile.sql
CREATE TABLE users (ID INTEGER PRIMARY KEY, username TEXT, userpassword TEXT, lockedout INTEGER,
  canadmin INTEGER, canretiresamples INTEGER, canbookout INTEGER, canbookin INTEGER, canmove INTEGER,
  canportable INTEGER);
CREATE TABLE projects (ID INTEGER PRIMARY KEY, projecttitle TEXT);
CREATE TABLE projectusers (ID INTEGER PRIMARY KEY, userid INTEGER, projectid INTEGER);
CREATE TABLE samplefields (ID INTEGER PRIMARY KEY, projectid INTEGER, sqlcolumnname TEXT, displayname TEXT,
  displayorderindex INTEGER, showinlist INTEGER, userfieldinuse INTEGER, userfieldmandatory INTEGER);
CREATE TABLE locations (ID INTEGER PRIMARY KEY, locationid TEXT, location TEXT, longlocation TEXT,
  externalref TEXT, base TEXT, parent INTEGER, locationtype INTEGER, boxcolumns INTEGER, boxrows INTEGER,
  boxcolsequencing INTEGER, boxrowsequencing INTEGER);
CREATE TABLE samples (ID INTEGER PRIMARY KEY, samplenumber TEXT, locationid INTEGER, projectid INTEGER,
  sublocation TEXT, sampletype TEXT, batchnumber TEXT, externalref TEXT, mass REAL, measurement TEXT,
  reagent REAL, introdatetime DATETIME, bookinout INTEGER, bookinouttext TEXT, lastbookin DATETIME,
  lastbookout DATETIME, notes TEXT, parent TEXT, retired INTEGER, disposed INTEGER,
  user01 TEXT, user02 TEXT, user03 TEXT, user04 TEXT, user05 TEXT, user06 TEXT, user07 TEXT, user08 TEXT,
  user09 TEXT, user10 TEXT, user11 TEXT, user12 TEXT, user13 TEXT, user14 TEXT, user15 TEXT,
  user16 REAL, user17 REAL, user18 REAL, user19 DATETIME, user20 DATETIME);
CREATE TABLE reasons (ID INTEGER PRIMARY KEY, type INTEGER, text TEXT);
CREATE TABLE audits (ID INTEGER PRIMARY KEY, description TEXT, rootlocationid INTEGER, rootlonglocation TEXT,
  includesubs INTEGER, locksamples INTEGER, status INTEGER);
CREATE TABLE auditlocations (ID INTEGER PRIMARY KEY, auditid INTEGER, locationid INTEGER, longlocation TEXT,
  done INTEGER);
CREATE TABLE settings (ID INTEGER PRIMARY KEY, retirein INTEGER, disposein INTEGER,
  requirebookoutreason INTEGER, requiredisposalreason INTEGER);
