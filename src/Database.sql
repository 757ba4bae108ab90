-- Schema and seed data of the business-licence fee screens (SQLite, in place of the vendor's SQL server).
-- Keys of real rows are above 1: the code reads 1 or less as "none".
CREATE TABLE AppUser (UserName TEXT PRIMARY KEY, Password TEXT, IsSupervisor INTEGER);
CREATE TABLE UserRight (UserName TEXT, Path TEXT);
CREATE TABLE CDRSetting (Name TEXT PRIMARY KEY, Value INTEGER);
CREATE TABLE Contact (ContactKey INTEGER PRIMARY KEY, FirstName TEXT, MiddleName TEXT, LastName TEXT, AddressLine1 TEXT, AddressLine2 TEXT,
  City TEXT, State TEXT, PostalCode TEXT);
CREATE TABLE LicenseType (LicenseTypeKey INTEGER PRIMARY KEY, LicenseType TEXT);
CREATE TABLE License (LicenseKey INTEGER PRIMARY KEY, LicenseNumber TEXT UNIQUE, LicenseTypeKey INTEGER, StatusCode TEXT, ApplicationKey INTEGER,
  LicenseeContactKey INTEGER);
CREATE TABLE Applicant (ApplicantKey INTEGER PRIMARY KEY, ApplicationKey INTEGER, ContactKey INTEGER, IsPrimary INTEGER, IsRespAccountHolder INTEGER);
CREATE TABLE FeeGroup (Code TEXT PRIMARY KEY, Description TEXT);
CREATE TABLE FeeType (FeeTypeKey INTEGER PRIMARY KEY, FeeDescription TEXT, FeeCode TEXT, LicenseTypeKey INTEGER, FeeGroup TEXT, Value DECIMAL,
  Quantity DECIMAL, UseMinimum INTEGER, MinimumAmount DECIMAL, UseMaximum INTEGER, MaximumAmount DECIMAL, IsWaivable INTEGER, IsRefundable INTEGER,
  ForEndorsement INTEGER, BudgetNo TEXT);
CREATE TABLE Fee (ApplicationFeeKey INTEGER PRIMARY KEY, ApplicationKey INTEGER, FeeTypeKey INTEGER, FeeDescription TEXT, FeeCode TEXT, FeeGroup TEXT,
  Value DECIMAL, Quantity DECIMAL, TotalAmount DECIMAL, PaidAtCost DECIMAL DEFAULT 0, Status TEXT, IsWaived INTEGER DEFAULT 0, IsHidden INTEGER DEFAULT 0,
  Comment TEXT DEFAULT '', EndorsementKey INTEGER DEFAULT 1);
-- Status: Awaiting (confirmation), Confirmed, Voided, Reversed. Awaiting and Confirmed payments are valid.
CREATE TABLE Payment (PaymentKey INTEGER PRIMARY KEY, ApplicationKey INTEGER, Method TEXT, PaymentAmount DECIMAL, AmountConfirmed DECIMAL, Status TEXT,
  PayerContactKey INTEGER, PaymentDate TEXT, Bank TEXT DEFAULT '', IdNumber TEXT DEFAULT '', PayerName TEXT DEFAULT '', CheckNumber TEXT DEFAULT '',
  CardType TEXT DEFAULT '', CardAuth TEXT DEFAULT '', ExpireDate TEXT DEFAULT '', Comments TEXT DEFAULT '');
CREATE TABLE Allocation (PaymentKey INTEGER, ApplicationFeeKey INTEGER, Amount DECIMAL);
-- Kind: FeeRefund, OverpaymentRefund, TransferOut, TransferIn, Reversal.
CREATE TABLE FeeTransaction (TransactionKey INTEGER PRIMARY KEY, Kind TEXT, ApplicationKey INTEGER, ApplicationFeeKey INTEGER, PaymentKey INTEGER,
  Amount DECIMAL, TransactionDateTime TEXT, PayeeContactKey INTEGER, OtherApplicationKey INTEGER, Reason TEXT, AuthorizedBy TEXT, Comments TEXT, Supervisor TEXT,
  SupervisorComments TEXT);
-- What was paid on each fee by valid payments, and the confirmed share of it (all of a confirmed payment's), less its refunds.
CREATE VIEW FeeBalance AS SELECT f.*,
  IFNULL((SELECT SUM(a.Amount) FROM Allocation a JOIN Payment p ON p.PaymentKey = a.PaymentKey
    WHERE a.ApplicationFeeKey = f.ApplicationFeeKey AND p.Status IN ('Awaiting', 'Confirmed')), 0) - r.Refunded AS PaidAmount,
  IFNULL((SELECT SUM(CASE p.Status WHEN 'Confirmed' THEN a.Amount ELSE a.Amount * p.AmountConfirmed * 1.0 / p.PaymentAmount END)
    FROM Allocation a JOIN Payment p ON p.PaymentKey = a.PaymentKey
    WHERE a.ApplicationFeeKey = f.ApplicationFeeKey AND p.Status IN ('Awaiting', 'Confirmed')), 0) - r.Refunded AS ConfirmedPaid
  FROM Fee f JOIN (SELECT g.ApplicationFeeKey AS FeeKey, IFNULL((SELECT SUM(t.Amount) FROM FeeTransaction t
    WHERE t.Kind = 'FeeRefund' AND t.ApplicationFeeKey = g.ApplicationFeeKey), 0) AS Refunded FROM Fee g) r ON r.FeeKey = f.ApplicationFeeKey;

INSERT INTO AppUser VALUES ('clerk', 'clerk1', 0), ('junior', 'junior1', 0), ('super', 'super1', 1);
INSERT INTO UserRight VALUES ('clerk', 'CDR'), ('super', 'CDR'),
  ('junior', 'CDR/Business License/Application Types/General Business/License/View License/View Fees/Waive Fees'),
  ('junior', 'CDR/Business License/Status Codes/License/View License/View Fees/Waive Fees');
INSERT INTO CDRSetting VALUES ('RefundFeeRequiresApproval', 1), ('RefundOverpaymentsRequiresApproval', 1);
INSERT INTO Contact VALUES (2, 'John', 'Q', 'Smith', '12 High Street', 'Unit 4', 'Springfield', 'IL', '62701'),
  (3, 'Mary', '', 'Jones', '8 Elm Road', '', 'Springfield', 'IL', '62702'),
  (4, 'Robert', 'A', 'Brown', '300 Market Square', '', 'Shelbyville', 'IL', '62565'),
  (5, 'Carol', '', 'White', '5 River Lane', '', 'Capital City', '', '62703');
INSERT INTO LicenseType VALUES (2, 'General Business'), (3, 'Liquor');
INSERT INTO License VALUES (2, 'BL-1001', 2, 'ACTIVE', 2, 2), (3, 'BL-1002', 2, 'ACTIVE', 3, 4), (4, 'LQ-2001', 3, 'ACTIVE', 4, 5);
INSERT INTO Applicant VALUES (2, 2, 2, 1, 0), (3, 2, 3, 0, 1), (4, 3, 4, 1, 1), (5, 4, 5, 1, 1);
INSERT INTO FeeGroup VALUES ('LIC', 'Licence fees'), ('INS', 'Inspection fees'), ('MISC', 'Other fees');
INSERT INTO FeeType VALUES
  (2, 'Annual Licence Fee', 'ANN', 2, 'LIC', 150, 1, 0, 0, 0, 0, 1, 1, 0, '100-200'),
  (3, 'Inspection Fee', 'INSP', 2, 'INS', 40, 1, 1, 50, 0, 0, 1, 0, 1, '100-300'),
  (4, 'Late Penalty', 'LATE', 2, 'MISC', 25, 1, 0, 0, 1, 20, 1, 1, 0, '100-400'),
  (5, 'Application Fee', 'APP', 2, 'LIC', 75, 1, 0, 0, 0, 0, 0, 0, 0, '100-210'),
  (6, 'Sign Permit', 'SIGN', 2, 'INS', 30, 1, 0, 0, 0, 0, 1, 1, 1, '100-310'),
  (7, 'Liquor Licence Fee', 'LIQ', 3, 'LIC', 500, 1, 0, 0, 0, 0, 1, 1, 0, '200-200');
INSERT INTO Fee (ApplicationFeeKey, ApplicationKey, FeeTypeKey, FeeDescription, FeeCode, FeeGroup, Value, Quantity, TotalAmount, PaidAtCost, Status) VALUES
  (2, 2, 2, 'Annual Licence Fee', 'ANN', 'LIC', 150, 1, 150, 0, 'Invoiced'),
  (3, 2, 3, 'Inspection Fee', 'INSP', 'INS', 40, 1, 50, 0, 'Invoiced'),
  (4, 2, 6, 'Sign Permit', 'SIGN', 'INS', 30, 1, 30, 20, 'Invoiced'),
  (5, 2, 5, 'Application Fee', 'APP', 'LIC', 75, 1, 75, 0, 'Invoiced'),
  (6, 2, 6, 'Sign Permit', 'SIGN', 'INS', 30, 2, 60, 0, 'Invoiced'),
  (7, 2, 4, 'Late Penalty', 'LATE', 'MISC', 25, 1, 20, 0, 'Invoiced'),
  (8, 2, 2, 'Annual Licence Fee', 'ANN', 'LIC', 120, 1, 120, 0, 'Invoiced'),
  (9, 2, 3, 'Inspection Fee', 'INSP', 'INS', 40, 1, 50, 0, 'Invoiced'),
  (10, 2, 5, 'Application Fee', 'APP', 'LIC', 75, 1, 75, 0, 'Invoiced'),
  (11, 3, 2, 'Annual Licence Fee', 'ANN', 'LIC', 150, 1, 150, 0, 'Invoiced'),
  (12, 4, 7, 'Liquor Licence Fee', 'LIQ', 'LIC', 500, 1, 500, 0, 'Invoiced');
INSERT INTO Payment (PaymentKey, ApplicationKey, Method, PaymentAmount, AmountConfirmed, Status, PayerContactKey, PaymentDate, Bank, IdNumber, PayerName,
  CheckNumber, CardType, CardAuth, ExpireDate) VALUES
  (2, 2, 'Cash', 150, 150, 'Confirmed', 2, '2026-11-02', '', '', '', '', '', '', ''),
  (3, 2, 'Check', 100, 100, 'Confirmed', 2, '2026-11-09', 'First Bank', 'DL-55120', 'John Q Smith', '1043', '', '', ''),
  (4, 2, 'Cash', 50, 0, 'Awaiting', 2, '2026-12-01', '', '', '', '', '', '', ''),
  (5, 2, 'Check', 100, 40, 'Awaiting', 3, '2026-12-03', 'County Savings', 'DL-77031', 'Mary Jones', '2208', '', '', ''),
  (6, 2, 'Credit', 45, 0, 'Awaiting', 2, '2026-12-05', 'Union Card', '', 'John Q Smith', '', 'Visa', 'A77812', '09/28'),
  (7, 3, 'Cash', 200, 200, 'Confirmed', 4, '2026-10-20', '', '', '', '', '', '', ''),
  (8, 2, 'Check', 30, 30, 'Reversed', 2, '2026-10-01', 'First Bank', 'DL-55120', 'John Q Smith', '1001', '', '', '');
INSERT INTO FeeTransaction VALUES (2, 'Reversal', 2, 1, 8, 30, '2026-10-03 09:30:00', 1, 1, 'Check returned unpaid', 'Cashier', '', '', '');
INSERT INTO Allocation VALUES (2, 2, 150), (3, 3, 50), (3, 4, 30), (3, 6, 10), (4, 6, 50), (5, 5, 75), (6, 10, 45), (7, 11, 150);
