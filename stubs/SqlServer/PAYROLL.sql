-- Seed data of the SQL Server stand-in's database PAYROLL: only the tables and columns that
-- FE_Client_Efficiency's query reads. Dates are stored as yyyy-mm-dd hh:mm:ss.fff text, the form in
-- which the stand-in passes datetime parameters, so the range on the batch end date is inclusive.
CREATE TABLE PY7EMPLOYEES (PY7EMPLOYEESID INTEGER, USERDEFINEDID TEXT, EMPLOYEENAME TEXT);
INSERT INTO PY7EMPLOYEES VALUES (1, 'E001', 'Ann Archer'), (2, 'E002', 'Bob Baker'), (3, 'E003', 'Cy Cole');

CREATE TABLE PY7ATTRIBUTETYPES (ATTRIBUTETYPESID INTEGER, DESCRIPTION TEXT);
INSERT INTO PY7ATTRIBUTETYPES VALUES (1, 'Standard Piece Rate Per Hour'), (2, 'Union Code');

-- RATETYPE 3 hourly, 4 piece rate, 1 salary (left out by the query).
CREATE TABLE PY7COMPTYPES (PY7COMPTYPESID INTEGER, USERDEFINEDID TEXT, RATETYPE INTEGER, DESCRIPTION TEXT);
INSERT INTO PY7COMPTYPES VALUES (10, 'HR', 3, 'Hourly Pay'), (20, 'PC', 4, 'Piece Count'),
  (30, 'PX', 4, 'Piece Extra'), (40, 'SAL', 1, 'Salary');

-- PX has no standard rate: its only attribute is of another type.
CREATE TABLE PY7COMPTYPESATTRIBUTES (PARENTID INTEGER, ATTRIBUTETYPESID INTEGER, TEXT TEXT);
INSERT INTO PY7COMPTYPESATTRIBUTES VALUES (10, 1, '15.00'), (20, 1, '12.50'), (30, 2, 'U7'), (40, 1, '20.00');

CREATE TABLE PY7TIMEBATCH (PY7TIMEBATCHID INTEGER, STARTDATE TEXT, ENDDATE TEXT);
INSERT INTO PY7TIMEBATCH VALUES (100, '2026-10-26 00:00:00.000', '2026-11-01 00:00:00.000'),
  (101, '2026-11-02 00:00:00.000', '2026-11-08 00:00:00.000'),
  (102, '2026-11-09 00:00:00.000', '2026-11-15 00:00:00.000'),
  (103, '2026-11-16 00:00:00.000', '2026-11-22 00:00:00.000'),
  (104, '2026-11-23 00:00:00.000', '2026-11-29 00:00:00.000');

CREATE TABLE PY7TIMEBATCHENTRY (PY7TIMEBATCHID INTEGER, PY7EMPLOYEESID INTEGER, PY7COMPENSATIONTYPESID INTEGER,
  NUMUNITS REAL, RATE REAL, TOTALAMOUNT REAL, COMMENTS TEXT);
INSERT INTO PY7TIMEBATCHENTRY VALUES
  (100, 1, 10, 9, 0, 0, 'week before'),
  (101, 1, 10, 8, 0, 0, 'shift'),
  (101, 1, 20, 10, 0.5, 5, 'lot A'),
  (101, 1, 20, 20, 0.5, 10, 'lot A'),
  (101, 2, 30, 6, 12, 72, 'extra'),
  (102, 2, 10, 7.5, 0, 0, 'shift'),
  (102, 3, 40, 40, 20, 800, 'salary'),
  (103, 2, 20, 5, 0.5, 2.5, 'week after'),
  -- An entry saved without units, read after a row of the batch has been written.
  (104, 1, 30, 4, 12, 48, 'extra'),
  (104, 2, 10, NULL, 0, 0, 'no units');
