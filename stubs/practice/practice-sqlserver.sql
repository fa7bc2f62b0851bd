-- Stands in for the practice system's SQL Server database: the tables the HL7 SQL Server data
-- layer reads and writes, with a few rows, in the SQLite form the SQL Server stand-in serves.
-- Column types are SQL Server's (the stand-in reports them); datetimes are text
-- 'yyyy-MM-dd HH:mm:ss.fff'; text compares without case, as under SQL Server's default collation.
-- Patient [Sex]: 0 male, 1 female. [Responsible Is]: 0 the patient, 1 the patient in
-- [Responsible Party 1 Patient], 2 the Guarantor row in [Responsible Party 1 Guarantor].
-- [Repeat Basis]: 0 daily, 1 weekly, 2 monthly, 3 yearly, every [Interval] of them; a NULL
-- [Ending Date] never ends. Status 7 is a cancelled appointment.

CREATE TABLE Patient (
	[Chart Number] varchar(12) COLLATE NOCASE NOT NULL PRIMARY KEY,
	[Last Name] varchar(30) COLLATE NOCASE NOT NULL DEFAULT '',
	[First Name] varchar(20) COLLATE NOCASE NOT NULL DEFAULT '',
	[Middle Initial] varchar(1) COLLATE NOCASE NOT NULL DEFAULT '',
	[Birth Date] datetime NULL,
	[Sex] int NOT NULL DEFAULT 2,
	[Address 1] varchar(40) COLLATE NOCASE NOT NULL DEFAULT '',
	[Address 2] varchar(40) COLLATE NOCASE NOT NULL DEFAULT '',
	[City] varchar(30) COLLATE NOCASE NOT NULL DEFAULT '',
	[State] varchar(2) COLLATE NOCASE NOT NULL DEFAULT '',
	[Zip Code] varchar(10) COLLATE NOCASE NOT NULL DEFAULT '',
	[Home Phone] varchar(16) COLLATE NOCASE NOT NULL DEFAULT '',
	[Work Phone] varchar(16) COLLATE NOCASE NOT NULL DEFAULT '',
	[Social Security] varchar(11) COLLATE NOCASE NOT NULL DEFAULT '',
	[Patient Code] varchar(10) COLLATE NOCASE NOT NULL DEFAULT '',
	[Provider Code] varchar(5) COLLATE NOCASE NOT NULL DEFAULT '',
	[Ref Physician Code] varchar(5) COLLATE NOCASE NOT NULL DEFAULT '',
	[Responsible Is] int NOT NULL DEFAULT 0,
	[Responsible Party 1 Patient] varchar(12) COLLATE NOCASE NOT NULL DEFAULT '',
	[Responsible Party 1 Guarantor] varchar(12) COLLATE NOCASE NOT NULL DEFAULT '',
	[Primary Policy] varchar(20) COLLATE NOCASE NOT NULL DEFAULT '',
	[Secondary Policy] varchar(20) COLLATE NOCASE NOT NULL DEFAULT '',
	[Tertiary Policy] varchar(20) COLLATE NOCASE NOT NULL DEFAULT '',
	[Primary Auth] varchar(20) COLLATE NOCASE NOT NULL DEFAULT '',
	[Secondary Auth] varchar(20) COLLATE NOCASE NOT NULL DEFAULT '',
	[Tertiary Auth] varchar(20) COLLATE NOCASE NOT NULL DEFAULT '',
	[Primary Code] varchar(5) COLLATE NOCASE NOT NULL DEFAULT '',
	[Secondary Code] varchar(5) COLLATE NOCASE NOT NULL DEFAULT '',
	[Tertiary Code] varchar(5) COLLATE NOCASE NOT NULL DEFAULT '',
	[Primary ID] varchar(20) COLLATE NOCASE NOT NULL DEFAULT '',
	[Secondary ID] varchar(20) COLLATE NOCASE NOT NULL DEFAULT '',
	[Tertiary ID] varchar(20) COLLATE NOCASE NOT NULL DEFAULT '');

CREATE TABLE Guarantor (
	[Code] varchar(12) COLLATE NOCASE NOT NULL PRIMARY KEY,
	[Last Name] varchar(30) COLLATE NOCASE NOT NULL DEFAULT '',
	[First Name] varchar(20) COLLATE NOCASE NOT NULL DEFAULT '',
	[Middle Initial] varchar(1) COLLATE NOCASE NOT NULL DEFAULT '',
	[Address 1] varchar(40) COLLATE NOCASE NOT NULL DEFAULT '',
	[Address 2] varchar(40) COLLATE NOCASE NOT NULL DEFAULT '',
	[City] varchar(30) COLLATE NOCASE NOT NULL DEFAULT '',
	[State] varchar(2) COLLATE NOCASE NOT NULL DEFAULT '',
	[Zip Code] varchar(10) COLLATE NOCASE NOT NULL DEFAULT '',
	[Home Phone] varchar(16) COLLATE NOCASE NOT NULL DEFAULT '',
	[Work Phone] varchar(16) COLLATE NOCASE NOT NULL DEFAULT '');

CREATE TABLE Insurance (
	[Code] varchar(5) COLLATE NOCASE NOT NULL PRIMARY KEY,
	[Name] varchar(40) COLLATE NOCASE NOT NULL DEFAULT '',
	[Address 1] varchar(40) COLLATE NOCASE NOT NULL DEFAULT '',
	[Address 2] varchar(40) COLLATE NOCASE NOT NULL DEFAULT '',
	[City] varchar(30) COLLATE NOCASE NOT NULL DEFAULT '',
	[State] varchar(2) COLLATE NOCASE NOT NULL DEFAULT '',
	[Zip Code] varchar(10) COLLATE NOCASE NOT NULL DEFAULT '',
	[Phone] varchar(16) COLLATE NOCASE NOT NULL DEFAULT '');

CREATE TABLE Provider (
	[Code] varchar(5) COLLATE NOCASE NOT NULL PRIMARY KEY,
	[Name] varchar(40) COLLATE NOCASE NOT NULL DEFAULT '',
	[Last Name] varchar(30) COLLATE NOCASE NOT NULL DEFAULT '',
	[First Name] varchar(20) COLLATE NOCASE NOT NULL DEFAULT '',
	[Middle Initial] varchar(1) COLLATE NOCASE NOT NULL DEFAULT '');

-- referring providers
CREATE TABLE Address (
	[Code] varchar(5) COLLATE NOCASE NOT NULL PRIMARY KEY,
	[Name] varchar(40) COLLATE NOCASE NOT NULL DEFAULT '',
	[Last Name] varchar(30) COLLATE NOCASE NOT NULL DEFAULT '',
	[First Name] varchar(20) COLLATE NOCASE NOT NULL DEFAULT '',
	[Middle Initial] varchar(1) COLLATE NOCASE NOT NULL DEFAULT '');

CREATE TABLE [Authorization] (
	[Chart] varchar(12) COLLATE NOCASE NOT NULL,
	[Code] varchar(20) COLLATE NOCASE NOT NULL,
	[Start Date] datetime NULL,
	[Expiration Date] datetime NULL,
	PRIMARY KEY ([Chart], [Code]));

CREATE TABLE Resource (
	[Resource Key] int NOT NULL PRIMARY KEY,
	[Name] varchar(30) COLLATE NOCASE NOT NULL DEFAULT '');

CREATE TABLE Practice (
	[Name] varchar(40) COLLATE NOCASE NOT NULL DEFAULT '',
	[Address 1] varchar(40) COLLATE NOCASE NOT NULL DEFAULT '',
	[Phone] varchar(16) COLLATE NOCASE NOT NULL DEFAULT '');

-- [Appt Time] holds the time of day on 1900-01-01
CREATE TABLE Appointment (
	[Unique ID] int NOT NULL PRIMARY KEY,
	[Resource] int NOT NULL DEFAULT 0,
	[Appt Date] datetime NOT NULL,
	[Appt Time] datetime NULL,
	[Length] int NOT NULL DEFAULT 15,
	[Appointment] varchar(40) COLLATE NOCASE NOT NULL DEFAULT '',
	[Chart] varchar(12) COLLATE NOCASE NOT NULL DEFAULT '',
	[Provider] varchar(5) COLLATE NOCASE NOT NULL DEFAULT '',
	[Status] int NOT NULL DEFAULT 0,
	[Appointment Note] varchar(255) COLLATE NOCASE NOT NULL DEFAULT '',
	[Reason] varchar(40) COLLATE NOCASE NOT NULL DEFAULT '',
	[Create User] varchar(20) COLLATE NOCASE NOT NULL DEFAULT '');

CREATE TABLE [Repeat Appointment] (
	[Unique ID] int NOT NULL PRIMARY KEY,
	[Starting Date] datetime NOT NULL,
	[Ending Date] datetime NULL,
	[Appointment Time] datetime NOT NULL,
	[Repeat Basis] int NOT NULL DEFAULT 1,
	[Interval] int NOT NULL DEFAULT 1,
	[Reason] varchar(40) COLLATE NOCASE NOT NULL DEFAULT '',
	[Length] int NOT NULL DEFAULT 15,
	[Resource] int NOT NULL DEFAULT 0,
	[Note] varchar(255) COLLATE NOCASE NOT NULL DEFAULT '',
	[Chart Number] varchar(12) COLLATE NOCASE NOT NULL DEFAULT '',
	[Provider] varchar(5) COLLATE NOCASE NOT NULL DEFAULT '',
	[Create User] varchar(20) COLLATE NOCASE NOT NULL DEFAULT '',
	[Status] int NOT NULL DEFAULT 0);

-- charges posted back from HL7 (DFT) messages
CREATE TABLE [Pending Transaction] (
	[Unique ID] uniqueidentifier NOT NULL PRIMARY KEY,
	[Post] int NOT NULL DEFAULT 0,
	[Transaction Status] int NOT NULL DEFAULT 0,
	[Chart Number] varchar(12) COLLATE NOCASE NOT NULL DEFAULT '',
	[Billing] int NOT NULL DEFAULT 0,
	[Provider] varchar(5) COLLATE NOCASE NOT NULL DEFAULT '',
	[Date From] datetime NULL,
	[Diagnosis 1] varchar(8) COLLATE NOCASE NOT NULL DEFAULT '',
	[Diagnosis 2] varchar(8) COLLATE NOCASE NOT NULL DEFAULT '',
	[Diagnosis 3] varchar(8) COLLATE NOCASE NOT NULL DEFAULT '',
	[Diagnosis 4] varchar(8) COLLATE NOCASE NOT NULL DEFAULT '',
	[Diagnosis 5] varchar(8) COLLATE NOCASE NOT NULL DEFAULT '',
	[Transaction Code] varchar(10) COLLATE NOCASE NOT NULL DEFAULT '',
	[Modifier 1] varchar(2) COLLATE NOCASE NOT NULL DEFAULT '',
	[Modifier 2] varchar(2) COLLATE NOCASE NOT NULL DEFAULT '',
	[Modifier 3] varchar(2) COLLATE NOCASE NOT NULL DEFAULT '',
	[Modifier 4] varchar(2) COLLATE NOCASE NOT NULL DEFAULT '',
	[Units] float NOT NULL DEFAULT 1,
	[Procedure Order] int NOT NULL DEFAULT 0,
	[Last Name] varchar(30) COLLATE NOCASE NOT NULL DEFAULT '',
	[First Name] varchar(20) COLLATE NOCASE NOT NULL DEFAULT '',
	[Birth Date] datetime NULL,
	[Social Security] varchar(11) COLLATE NOCASE NOT NULL DEFAULT '',
	[Exception] int NOT NULL DEFAULT 0,
	[Created By Application] int NOT NULL DEFAULT 0,
	[HL7 Message ID] varchar(40) COLLATE NOCASE NOT NULL DEFAULT '',
	[Error Message] varchar(255) COLLATE NOCASE NOT NULL DEFAULT '',
	[Created Date] datetime NULL,
	[Modified Date] datetime NULL,
	[Viewed] bit NOT NULL DEFAULT 0,
	[Checksum] varchar(20) COLLATE NOCASE NOT NULL DEFAULT '',
	[Diagnosis_Code_5] varchar(8) COLLATE NOCASE NOT NULL DEFAULT '',
	[Diagnosis_Code_6] varchar(8) COLLATE NOCASE NOT NULL DEFAULT '',
	[Diagnosis_Code_7] varchar(8) COLLATE NOCASE NOT NULL DEFAULT '',
	[Diagnosis_Code_8] varchar(8) COLLATE NOCASE NOT NULL DEFAULT '');

-- changes the practice system records for HL7: EventType 0 A04, 1 A08, 2 S12; HL7MsgType 0 SIU,
-- 1 ADT; TableType 0 patient, 1 appointment, 2 repeating appointment; Status 0 not yet processed
CREATE TABLE HL7Trigger (
	[ID] varchar(32) COLLATE NOCASE NOT NULL PRIMARY KEY,
	[HL7MsgType] int NOT NULL,
	[EventType] int NOT NULL,
	[CreateDt] datetime NOT NULL,
	[CharID] varchar(15) COLLATE NOCASE NOT NULL DEFAULT '',
	[IntID] int NOT NULL DEFAULT 0,
	[CaseID] int NOT NULL DEFAULT 0,
	[TableType] int NOT NULL,
	[ErrorMsg] varchar(80) COLLATE NOCASE NULL,
	[Status] int NOT NULL DEFAULT 0,
	[LastProcessedDt] datetime NULL);

INSERT INTO Practice VALUES ('Riverside Family Clinic', '120 Main Street', '(555)555-0100');

INSERT INTO Resource VALUES (1, 'Exam Room 1'), (2, 'Therapy Room');

INSERT INTO Provider VALUES
	('DR1', 'Alan B Carter MD', 'Carter', 'Alan', 'B'),
	('DR2', 'Helen Ortiz PT', 'Ortiz', 'Helen', '');

INSERT INTO Address VALUES ('REF1', 'Paul Nguyen MD', 'Nguyen', 'Paul', 'T');

INSERT INTO Insurance VALUES
	('LHP01', 'Lakeside Health Plan', 'PO Box 4400', 'Claims Dept', 'Springfield', 'IL', '62701', '(555)555-0400'),
	('PMI02', 'Prairie Mutual Insurance', '88 Commerce Drive', '', 'Peoria', 'IL', '61602', '(555)555-0500');

INSERT INTO Guarantor VALUES ('BROWNRO', 'Brown', 'Robert', 'J', '45 Oak Avenue', 'Apt 2', 'Springfield', 'IL', '62704', '(555)555-0133', '(555)555-0134');

INSERT INTO Patient VALUES
	('SMITHJO0', 'Smith', 'John', 'A', '1970-04-12 00:00:00.000', 0, '12 Elm Street', '', 'Springfield', 'IL', '62701', '(555)555-0111', '(555)555-0112', '321-54-9876', 'A', 'DR1', 'REF1', 0, '', '', 'W123456789', '', '', 'AUTH1', '', '', 'LHP01', '', '', 'LHP-GOLD', '', ''),
	('SMITHMA0', 'Smith', 'Mary', 'E', '2010-09-03 00:00:00.000', 1, '12 Elm Street', '', 'Springfield', 'IL', '62701', '(555)555-0111', '', '', 'A', 'DR1', '', 1, 'SMITHJO0', '', 'W123456789', '', '', '', '', '', 'LHP01', '', '', 'LHP-GOLD', '', ''),
	('BROWNLI0', 'Brown', 'Linda', 'K', '1985-01-20 00:00:00.000', 1, '45 Oak Avenue', 'Apt 2', 'Springfield', 'IL', '62704', '(555)555-0133', '', '456-78-1234', 'A', 'DR2', 'REF1', 2, '', 'BROWNRO', 'PM7788001', 'W555000111', '', '', '', '', 'PMI02', 'LHP01', '', 'PMI-BASIC', 'LHP-GOLD', '');

INSERT INTO [Authorization] VALUES ('SMITHJO0', 'AUTH1', '2025-01-01 00:00:00.000', '2025-12-31 00:00:00.000');

INSERT INTO Appointment VALUES
	(1, 1, '2025-06-02 00:00:00.000', '1900-01-01 10:30:00.000', 30, 'Office visit', 'SMITHJO0', 'DR1', 0, 'Bring insurance card', 'Follow-up', 'FRONTDESK'),
	(2, 1, '2025-06-04 00:00:00.000', '1900-01-01 15:00:00.000', 15, 'Vaccination', 'SMITHMA0', 'DR1', 7, 'Cancelled by parent', 'Flu shot', 'FRONTDESK');

INSERT INTO [Repeat Appointment] VALUES
	(101, '2025-06-03 00:00:00.000', NULL, '1900-01-01 09:00:00.000', 1, 1, 'Physical therapy', 45, 2, 'Weekly therapy', 'BROWNLI0', 'DR2', 'FRONTDESK', 0),
	(102, '2025-01-15 00:00:00.000', '2025-04-15 00:00:00.000', '1900-01-01 11:00:00.000', 2, 1, 'Blood pressure check', 15, 1, 'Monthly check', 'SMITHJO0', 'DR1', 'FRONTDESK', 0);

INSERT INTO HL7Trigger VALUES
	('A1F0C2D3E4B5968778695A4B3C2D1E0F', 1, 0, '2025-05-30 08:15:00.000', 'SMITHJO0', 0, 0, 0, NULL, 0, NULL),
	('B2E1D3C4F5A6978879605B4C3D2E1F00', 0, 2, '2025-05-30 08:20:00.000', '', 1, 0, 1, NULL, 0, NULL),
	('C3D2E4F5A6B7089980716C5D4E3F2011', 0, 2, '2025-05-30 08:25:00.000', '', 101, 0, 2, NULL, 0, NULL);
