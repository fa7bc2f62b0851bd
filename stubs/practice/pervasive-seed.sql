-- Stands in for a Concept practice's own data as the Pervasive data layer (009) reads it over
-- ODBC: patients (MSPAT), guarantors and insured parties (MSINSRD), insurance plans (LBPLAN),
-- patient coverage (MSPATINS), attending (LBPROVDR) and referring (LBRFPROV) providers, and the
-- HL7Trigger table the practice system fills. Columns follow the column enums in
-- CPatientDemographics, in their order, then the ones its queries find rows by: the patient's
-- account (PatientAccount, the same value as PatientNumber) and, for coverage, its order
-- (SubmisOrder). Loaded into SQLite by setup-pervasive.sh and the tests.

CREATE TABLE MSPAT (
	PatientNumber VARCHAR(12) PRIMARY KEY, LastName VARCHAR(30), FirstName VARCHAR(30), MiddleInitial VARCHAR(1),
	DateOfBirth DATE, DateOfDeath DATE, Sex SMALLINT, Address1 VARCHAR(40), Address2 VARCHAR(40), City VARCHAR(30),
	State VARCHAR(2), ZIPOne VARCHAR(10), HomePhone VARCHAR(14), OfficePhone VARCHAR(14), Marital SMALLINT,
	PrimaryResourceCode VARCHAR(12), SecondaryResourceCode VARCHAR(12), SSNumber VARCHAR(11), GuarantorAccount VARCHAR(12),
	PublicationTime TIMESTAMP, StartClassCode VARCHAR(6), RELIGION VARCHAR(6), RACE VARCHAR(6), OccupCode VARCHAR(6),
	PatientAccount VARCHAR(12));

CREATE TABLE MSINSRD (
	GuarantorCode VARCHAR(12) PRIMARY KEY, LastName VARCHAR(30), FirstName VARCHAR(30), MiddleInitial VARCHAR(1),
	StreetAddress VARCHAR(40), StreetAddress2 VARCHAR(40), City VARCHAR(30), State VARCHAR(2), ZipCode VARCHAR(10),
	HomePhone VARCHAR(14), OfficePhone VARCHAR(14), SSNumber VARCHAR(11), Sex SMALLINT, DateOfBirth DATE,
	RelationToPolicyholderCode VARCHAR(6), RelationToPolicyholderName VARCHAR(30), EMPLOYERCODE VARCHAR(12),
	EMPLOYERNAME VARCHAR(40), EMPLOYERSTREETADDRESS VARCHAR(40), EMPLOYERSTREETADDRESS2 VARCHAR(40), EMPLOYERCITY VARCHAR(30),
	EMPLOYERSTATE VARCHAR(2), EMPLOYERZIPCODE VARCHAR(10), EMPLOYERSOCIALSEC VARCHAR(11), EMPLOYERPHONE VARCHAR(14));

CREATE TABLE LBPLAN (
	PlanCode VARCHAR(12) PRIMARY KEY, PlanName VARCHAR(40), PlanStreetAddress VARCHAR(40), PlanStreetAddress2 VARCHAR(40),
	PlanCity VARCHAR(30), PlanState VARCHAR(2), PlanZipCode VARCHAR(10), PlanPhone VARCHAR(14), ContactName VARCHAR(30),
	PLANTYPE VARCHAR(6), ANSISPECIALCODE VARCHAR(6), LOCALSPECIALCODE VARCHAR(6));

CREATE TABLE MSPATINS (
	SubmissionOrder SMALLINT, PatientNumber VARCHAR(12), PlanCode VARCHAR(12), GroupNumber VARCHAR(20), EffectiveDate DATE,
	ExpirationDate DATE, GroupName VARCHAR(40), GuarantorCode VARCHAR(12), PolicyNumber VARCHAR(20), CHKLIST VARCHAR(6),
	MISC1 VARCHAR(20), MISC2 VARCHAR(20), MISC3 VARCHAR(20), MISC4 VARCHAR(20), MISC5 VARCHAR(20),
	PatientAccount VARCHAR(12), SubmisOrder SMALLINT);

CREATE TABLE LBPROVDR (
	ProviderCode VARCHAR(12) PRIMARY KEY, LastName VARCHAR(30), FirstName VARCHAR(30), MiddleName VARCHAR(30), SSNumber VARCHAR(11),
	Sex SMALLINT, UPINNumber VARCHAR(10), LicenseNumber VARCHAR(20), ApplicationDate DATE, HospitalPrivileges VARCHAR(20),
	BillSpecialty VARCHAR(6), ReferSpecialty VARCHAR(6), PhysicianType VARCHAR(6), StreetAddress VARCHAR(40),
	StreetAddress2 VARCHAR(40), City VARCHAR(30), State VARCHAR(2), ZipCode VARCHAR(10), Email VARCHAR(60),
	VendorNumber VARCHAR(20), ClearinghouseCode VARCHAR(20), NPINUMBER VARCHAR(10));

CREATE TABLE LBRFPROV (
	ProviderCode VARCHAR(12) PRIMARY KEY, LastName VARCHAR(30), FirstName VARCHAR(30), MiddleName VARCHAR(30), SSNumber VARCHAR(11),
	Sex SMALLINT, UPINNumber VARCHAR(10), LicenseNumber VARCHAR(20), ApplicationDate DATE, HospitalPrivileges VARCHAR(20),
	BillSpecialty VARCHAR(6), ReferSpecialty VARCHAR(6), PhysicianType VARCHAR(6), StreetAddress VARCHAR(40),
	StreetAddress2 VARCHAR(40), City VARCHAR(30), State VARCHAR(2), ZipCode VARCHAR(10), Email VARCHAR(60),
	VendorNumber VARCHAR(20), ClearinghouseCode VARCHAR(20), NPINUMBER VARCHAR(10));

CREATE TABLE HL7Trigger (
	ID VARCHAR(32) PRIMARY KEY, HL7MsgType INTEGER NOT NULL, EventType INTEGER NOT NULL, CreateDt TIMESTAMP NOT NULL,
	CharID VARCHAR(32), IntID INTEGER, CaseID INTEGER, TableType INTEGER NOT NULL, ErrorMsg VARCHAR(80),
	Status INTEGER NOT NULL, LastProcessedDt TIMESTAMP);

INSERT INTO LBPROVDR VALUES ('DR1', 'Smith', 'John', 'A', '111-22-3333', 2, 'A12345', 'LIC100', '2001-05-01', '', 'FP', '', 'MD',
	'10 Main St', '', 'Springfield', 'IL', '62701', 'jsmith@example.org', '', '', '1234567890');
INSERT INTO LBRFPROV VALUES ('RF1', 'Jones', 'Mary', 'B', '222-33-4444', 1, 'B54321', 'LIC200', '2003-09-15', '', '', 'CA', 'MD',
	'20 Oak Ave', '', 'Springfield', 'IL', '62702', 'mjones@example.org', '', '', '0987654321');

INSERT INTO MSINSRD VALUES ('G1', 'Doe', 'Richard', 'T', '5 Elm St', 'Apt 2', 'Springfield', 'IL', '62704', '2175550100', '',
	'333-44-5555', 2, '1960-02-03', '01', 'Self', '', '', '', '', '', '', '', '', '');

INSERT INTO LBPLAN VALUES ('BC01', 'Blue Plan', 'PO Box 100', '', 'Chicago', 'IL', '60601', '3125550111', 'Claims Desk', 'C', '', '');
INSERT INTO LBPLAN VALUES ('MC01', 'Medicare', 'PO Box 200', '', 'Chicago', 'IL', '60602', '3125550122', 'Provider Line', 'M', '', '');

INSERT INTO MSPAT VALUES ('P1001', 'Doe', 'Jane', 'Q', '1985-06-15', NULL, 1, '5 Elm St', 'Apt 2', 'Springfield', 'IL', '62704',
	'2175550100', '2175550199', 2, 'DR1', 'RF1', '444-55-6666', 'G1', NULL, '', '', '', '', 'P1001');
INSERT INTO MSPAT VALUES ('P1002', 'Doe', 'Richard', 'T', '1960-02-03', NULL, 2, '5 Elm St', 'Apt 2', 'Springfield', 'IL', '62704',
	'2175550100', '', 2, 'DR1', 'DR1', '333-44-5555', 'G1', NULL, '', '', '', '', 'P1002');

-- P1001: primary and secondary coverage active, a third one expired.
INSERT INTO MSPATINS VALUES (1, 'P1001', 'BC01', 'GRP100', '2020-01-01', NULL, 'Acme Works', 'G1', 'POL123', '', '', '', '', '', '', 'P1001', 1);
INSERT INTO MSPATINS VALUES (2, 'P1001', 'MC01', 'GRP200', '2021-01-01', '2099-12-31', 'Federal', 'G1', 'POL456', '', '', '', '', '', '', 'P1001', 2);
INSERT INTO MSPATINS VALUES (3, 'P1001', 'BC01', 'GRP300', '2010-01-01', '2012-12-31', 'Old Group', 'G1', 'POL789', '', '', '', '', '', '', 'P1001', 3);
INSERT INTO MSPATINS VALUES (1, 'P1002', 'BC01', 'GRP100', '2020-01-01', NULL, 'Acme Works', 'G1', 'POL124', '', '', '', '', '', '', 'P1002', 1);

-- HL7MsgType 1 = ADT, EventType 0 = A04 and 1 = A08, TableType 0 = patient, Status 0 = ready and 1 = processed.
INSERT INTO HL7Trigger VALUES ('T0001', 1, 0, '2024-01-15 09:30:00', 'P1001', 0, -1, 0, NULL, 0, NULL);
INSERT INTO HL7Trigger VALUES ('T0002', 1, 1, '2024-01-16 10:00:00', 'P1002', 0, -1, 0, NULL, 1, '2024-01-16 10:05:00');
