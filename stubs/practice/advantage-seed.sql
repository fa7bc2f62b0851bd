-- Stand-in data for the practice-management system on Advantage: the Medisoft-side tables that
-- HL7.DataLayer.AdvantageDL reads and writes, and HL7Trigger, which the practice system fills.
-- SQLite SQL, loaded by setup-advantage.sh (and by the tests).
CREATE TABLE MWPAT ([Chart Number] CHAR(8), [Last Name] CHAR(25), [First Name] CHAR(15), [Middle Initial] CHAR(1),
	[Street 1] CHAR(30), [Street 2] CHAR(30), City CHAR(20), State CHAR(2), [Zip Code] CHAR(10), [Phone 1] CHAR(14),
	[Phone 2] CHAR(14), [Social Security Number] CHAR(11), [Patient ID #2] CHAR(15), Sex CHAR(7), [Date of Birth] DATE,
	[Assigned Provider] CHAR(5));
INSERT INTO MWPAT VALUES ('DOEJO000', 'Doe', 'John', 'Q', '12 Main St', 'Apt 4', 'Springfield', 'IL', '62701', '2175550101', '2175550102', '123-45-6789', '', 'Male', '1970-04-15', 'DR1');
INSERT INTO MWPAT VALUES ('DOEJA000', 'Doe', 'Jane', '', '12 Main St', '', 'Springfield', 'IL', '62701', '2175550101', '', '987-65-4321', '', 'Female', '1972-09-30', 'DR1');

CREATE TABLE MWCAS ([Chart Number] CHAR(8), [Case Number] INTEGER, Guarantor CHAR(8),
	[Insurance Carrier #1] CHAR(5), [Insurance Carrier #2] CHAR(5), [Insurance Carrier #3] CHAR(5),
	[Policy Number #1] CHAR(20), [Policy Number #2] CHAR(20), [Policy Number #3] CHAR(20),
	[Policy #1 Start Date] DATE, [Policy #2 Start Date] DATE, [Policy #3 Start Date] DATE,
	[Policy #1 End Date] DATE, [Policy #2 End Date] DATE, [Policy #3 End Date] DATE,
	[Group Number #1] CHAR(15), [Group Number #2] CHAR(15), [Group Number #3] CHAR(15),
	[Date Modified] TIMESTAMP, [Referring Provider] CHAR(5), [Assigned Provider] CHAR(5), Facility CHAR(5));
INSERT INTO MWCAS VALUES ('DOEJO000', 1, 'DOEJA000', 'BCBS', 'AETNA', '', 'BC1234567', 'AE7654321', '', '2026-01-01', '2026-01-01', NULL, '2026-12-31', NULL, NULL, 'GRP100', 'GRP200', '', '2026-11-02 09:30:00', 'RF1', 'DR1', 'CLIN');
INSERT INTO MWCAS VALUES ('DOEJA000', 2, 'DOEJA000', 'BCBS', '', '', 'BC7654321', '', '', '2026-01-01', NULL, NULL, NULL, NULL, NULL, 'GRP100', '', '', '2026-10-05 11:00:00', '', 'DR1', '');

CREATE TABLE MWINS (Code CHAR(5), Name CHAR(30), [Street 1] CHAR(30), [Street 2] CHAR(30), City CHAR(20), State CHAR(2),
	[Zip Code] CHAR(10), Phone CHAR(14), Contact CHAR(25));
INSERT INTO MWINS VALUES ('BCBS', 'Blue Shield of Illinois', '300 E Randolph St', '', 'Chicago', 'IL', '60601', '8005550111', 'Claims Desk');
INSERT INTO MWINS VALUES ('AETNA', 'Aetna', '151 Farmington Ave', '', 'Hartford', 'CT', '06156', '8005550122', 'Provider Services');

CREATE TABLE MWPHY (Code CHAR(5), [Last Name] CHAR(25), [First Name] CHAR(15), [Middle Initial] CHAR(1), Credentials CHAR(5));
INSERT INTO MWPHY VALUES ('DR1', 'Smith', 'Alice', 'B', 'MD');
CREATE TABLE MWRPH (Code CHAR(5), [Last Name] CHAR(25), [First Name] CHAR(15), [Middle Initial] CHAR(1), Credentials CHAR(5));
INSERT INTO MWRPH VALUES ('RF1', 'Jones', 'Robert', 'C', 'DO');

-- Case Default: 1 takes the most recently modified case.
CREATE TABLE MWOPT ([Case Default] INTEGER);
INSERT INTO MWOPT VALUES (1);

CREATE TABLE MWADD (Code CHAR(5), Name CHAR(30), [Street 1] CHAR(30), Phone CHAR(14));
INSERT INTO MWADD VALUES ('CLIN', 'Springfield Clinic', '800 N First St', '2175550199');

CREATE TABLE OHAPP (ID INTEGER, Date DATE, [Start Time] TIME, Length INTEGER, Provider CHAR(5), [Chart Number] CHAR(8),
	[Reason Code] CHAR(5), Note CHAR(60), [User Code] CHAR(25), [Case Number] INTEGER);
INSERT INTO OHAPP VALUES (101, '2026-12-14', '09:15:00', 30, 'DR1', 'DOEJO000', 'NP', 'New patient visit', 'Front Desk', 1);

CREATE TABLE OHRPT (ID INTEGER, [Start Date] DATE, [End Date] DATE, Time TIME, Length INTEGER, [Chart Number] CHAR(8),
	Provider CHAR(5), Resource CHAR(5), [Reason Code] CHAR(5), Note CHAR(60), Unit CHAR(10), Skips INTEGER, Day CHAR(14),
	[User Code] CHAR(25));
INSERT INTO OHRPT VALUES (201, '2026-12-01', '2027-03-31', '10:30:00', 15, 'DOEJA000', 'DR1', '', 'FU', 'Weekly follow-up', 'Weekly', 1, 'MoWe', 'Front Desk');

CREATE TABLE OHEXC ([Recurring Number] INTEGER, Date DATE);
INSERT INTO OHEXC VALUES (201, '2026-12-16');

CREATE TABLE OHRSN (Code CHAR(5), Description CHAR(40));
INSERT INTO OHRSN VALUES ('NP', 'New patient');
INSERT INTO OHRSN VALUES ('FU', 'Follow-up');

CREATE TABLE MWUTC (ID CHAR(32), Checked SHORT, Selected SHORT, ChartNumber CHAR(8), ServiceCode INTEGER, Provider CHAR(5),
	DateFrom TIMESTAMP, Diagnosis1 CHAR(8), Diagnosis2 CHAR(8), Diagnosis3 CHAR(8), Diagnosis4 CHAR(8), TranCode CHAR(10),
	Mod1 CHAR(2), Mod2 CHAR(2), Mod3 CHAR(2), Mod4 CHAR(2), Units DOUBLE, Fee DOUBLE, LastName CHAR(25), FirstName CHAR(15),
	BirthDate TIMESTAMP, SocSecurity CHAR(11), PartyType INTEGER, Facility CHAR(5), Action INTEGER, DateTimeOfService INTEGER,
	HL7Ident CHAR(30), RecordSource CHAR(10), DateTimeEntered TIMESTAMP, DateTimePosted TIMESTAMP, HasRequestSent SHORT,
	OutComeNotificationSent SHORT, MD5 CHAR(20), Diagnosis5 CHAR(8), Diagnosis6 CHAR(8), Diagnosis7 CHAR(8), Diagnosis8 CHAR(8));

CREATE TABLE HL7Trigger (ID CHAR(32), HL7MsgType INTEGER, EventType INTEGER, CreateDt TIMESTAMP, CharID CHAR(50),
	IntID INTEGER, CaseID INTEGER, TableType INTEGER, ErrorMsg CHAR(255), Status INTEGER, LastProcessedDt TIMESTAMP);
INSERT INTO HL7Trigger VALUES ('5E1D2C3B4A5F60718293A4B5C6D7E8F9', 1, 0, '2026-12-10 08:00:00', 'DOEJO000', 0, 1, 0, NULL, 0, NULL);
