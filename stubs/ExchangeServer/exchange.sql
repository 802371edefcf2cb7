-- Stands in for the exchange's SQL Server databases ETradeServer and Server_TimeAndCell
-- (Trade_Log): the tables and columns that 001_Exchange and 004_TimeSell read and write, and seed
-- data. SQLite dialect; loaded into a fresh database at each start of ExchangeServer.exe. Text
-- columns compare case-insensitively (COLLATE NOCASE) as on the exchange's server. Dates are
-- kept as 'yyyy-MM-dd HH:mm:ss.fff' text. Passwords are kept as given (DECRYPTBYPASSPHRASE gives
-- them back). No user's subscription is valid: the login's expiry check stays in force.

CREATE TABLE user_master (
    user_id NVARCHAR(20) COLLATE NOCASE PRIMARY KEY,
    User_Name NVARCHAR(50) COLLATE NOCASE,
    password NVARCHAR(100) COLLATE NOCASE,
    device_id NVARCHAR(100) COLLATE NOCASE,
    Is_Desktop BIT,
    validityEndDate DATETIME,
    ACTIVE BIT,
    exportToExcel BIT,
    allow_tas BIT
);

CREATE TABLE delimiter_master (delimiter NVARCHAR(10) COLLATE NOCASE);

CREATE TABLE Exchange_Master (Exchange_Id INT PRIMARY KEY, Exchange_Name NVARCHAR(50) COLLATE NOCASE);

CREATE TABLE ExchangeRights_Master (user_id NVARCHAR(20) COLLATE NOCASE, Exchange_Id INT, Rights BIT);

CREATE TABLE Symbol_Master (
    Symbol_id INT PRIMARY KEY,
    Symbol_Name NVARCHAR(50) COLLATE NOCASE,
    Expire NVARCHAR(20) COLLATE NOCASE,
    Exchange_Id INT
);

-- Current rates, one row per symbol. The rate columns are text: the feed also writes words
-- such as NoFeed into them. Column names are the watch-list captions without spaces.
CREATE TABLE onlinedata (
    SymbolId INT,
    Exchange NVARCHAR(50) COLLATE NOCASE,
    Symbol NVARCHAR(50) COLLATE NOCASE,
    Last NVARCHAR(20) COLLATE NOCASE,
    BidSize NVARCHAR(20) COLLATE NOCASE,
    Bid NVARCHAR(20) COLLATE NOCASE,
    Ask NVARCHAR(20) COLLATE NOCASE,
    AskSize NVARCHAR(20) COLLATE NOCASE,
    High NVARCHAR(20) COLLATE NOCASE,
    Low NVARCHAR(20) COLLATE NOCASE,
    "Open" NVARCHAR(20) COLLATE NOCASE,
    "Close" NVARCHAR(20) COLLATE NOCASE,
    NetChange NVARCHAR(20) COLLATE NOCASE,
    Volume NVARCHAR(20) COLLATE NOCASE,
    TradeTime NVARCHAR(20) COLLATE NOCASE,
    Expire NVARCHAR(20) COLLATE NOCASE,
    PD_High NVARCHAR(20) COLLATE NOCASE,
    PD_LOW NVARCHAR(20) COLLATE NOCASE
);

-- The code inserts VALUES(watch list, user, symbol, order): exactly these four columns.
CREATE TABLE User_Onlinedata (WatchList_ID INT, Created_By NVARCHAR(20) COLLATE NOCASE, SymbolId INT, Show_order INT);

CREATE TABLE WatchList_Master (
    Watchlist INTEGER PRIMARY KEY AUTOINCREMENT,
    WatchList_name NVARCHAR(50) COLLATE NOCASE,
    USER_ID NVARCHAR(20) COLLATE NOCASE,
    IsDefault BIT,
    IsOpen BIT,
    Is_Mobile BIT
);

-- One row per watch list: symbol ids, captions, widths and positions as comma-separated lists.
CREATE TABLE WorkSpace (
    WatchList_ID INT,
    Symbol_Name NVARCHAR(4000) COLLATE NOCASE,
    Header_Name NVARCHAR(4000) COLLATE NOCASE,
    Symbol_Width NVARCHAR(4000) COLLATE NOCASE,
    Symbol_Position NVARCHAR(4000) COLLATE NOCASE,
    W_Visible NVARCHAR(10) COLLATE NOCASE,
    W_Header NVARCHAR(10) COLLATE NOCASE,
    W_Left NVARCHAR(10) COLLATE NOCASE,
    W_Top NVARCHAR(10) COLLATE NOCASE,
    W_Width NVARCHAR(10) COLLATE NOCASE,
    W_Height NVARCHAR(10) COLLATE NOCASE,
    Created_By NVARCHAR(20) COLLATE NOCASE,
    Created_On DATETIME
);

-- Colours are Win32 colour numbers.
CREATE TABLE Color_Master (
    WatchList_ID INT,
    btnGridColor INT,
    Background INT,
    upBackColor INT,
    downBackColor INT,
    upForeColor INT,
    downForeColor INT,
    RowColor INT,
    AlternateRowColor INT,
    NormalUpColor INT,
    NormalDownColor INT,
    UnchangedColor INT,
    ForeColor INT,
    ShowGrid BIT,
    AllowSort BIT,
    Create_By NVARCHAR(20) COLLATE NOCASE
);

CREATE TABLE Font_Master (
    WatchList_ID INT,
    FontBold BIT,
    FontSize INT,
    FontName NVARCHAR(100) COLLATE NOCASE,
    Create_By NVARCHAR(20) COLLATE NOCASE
);

CREATE TABLE alert_history (
    alert_no INTEGER PRIMARY KEY AUTOINCREMENT,
    alert_date DATETIME,
    symbol_name NVARCHAR(100) COLLATE NOCASE,
    symbol_id INT,
    Price FLOAT,
    status NVARCHAR(20) COLLATE NOCASE,
    user_id NVARCHAR(20) COLLATE NOCASE,
    alert_type NVARCHAR(20) COLLATE NOCASE,
    remarks NVARCHAR(500) COLLATE NOCASE,
    Lot NVARCHAR(20) COLLATE NOCASE,
    field NVARCHAR(10) COLLATE NOCASE,
    CloserType NVARCHAR(10) COLLATE NOCASE,
    condition NVARCHAR(10) COLLATE NOCASE,
    exchange NVARCHAR(50) COLLATE NOCASE,
    Created_On DATETIME
);

-- Watch-list columns: Caption as shown (USP_SEL_SYMBOL lists them in RowNo order), Header the
-- column name without spaces (USP_SEL_Header), RowNo the number a live tick names its field by.
CREATE TABLE Header_Master (RowNo INT PRIMARY KEY, Header NVARCHAR(50) COLLATE NOCASE, Caption NVARCHAR(50) COLLATE NOCASE);

-- Server_TimeAndCell.dbo.Trade_Log: every tick of every symbol.
CREATE TABLE Trade_Log (
    Log_date DATETIME,
    Symbol_id INT,
    LTP FLOAT,
    bid_Qty INT,
    BID FLOAT,
    Ask_Qty INT,
    ASK FLOAT,
    "OPEN" FLOAT,
    HIGH FLOAT,
    LOW FLOAT,
    "CLOSE" FLOAT
);

-- The stand-in's procedures: each EXEC runs its statements in seq order, with the call's
-- arguments bound as @p1, @p2, ...
CREATE TABLE procedures (name NVARCHAR(100) COLLATE NOCASE, seq INT, body NVARCHAR(4000));

INSERT INTO procedures VALUES
('USP_SEL_SYMBOL', 1, 'SELECT group_concat(Caption, '','') AS Columns FROM (SELECT Caption FROM Header_Master ORDER BY RowNo)'),
('USP_SEL_Header', 1, 'SELECT RowNo, Header FROM Header_Master ORDER BY RowNo'),
-- Insert_AddAlert date, symbol name, symbol id, price, status, user, alert type, remarks, lot,
-- field, closer type (Today|Week), condition, exchange, alert no, action (1 add, 2 change).
('Insert_AddAlert', 1, 'INSERT INTO alert_history (alert_date, symbol_name, symbol_id, Price, status, user_id, alert_type, remarks, Lot, field, CloserType, condition, exchange, Created_On)
    SELECT @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, strftime(''%Y-%m-%d %H:%M:%f'', ''now'', ''localtime'') WHERE @p15 = ''1'''),
('Insert_AddAlert', 2, 'UPDATE alert_history SET alert_date = @p1, Price = @p4, status = @p5, remarks = @p8, Lot = @p9, field = @p10, CloserType = @p11, condition = @p12
    WHERE alert_no = @p14 AND @p15 = ''2''');

-- Seed data ---------------------------------------------------------------------------------

INSERT INTO delimiter_master VALUES ('!!');

INSERT INTO Exchange_Master VALUES (1, 'METALS'), (2, 'ENERGY');

INSERT INTO Symbol_Master VALUES
(1, 'GOLD', '26/06/2026', 1),
(2, 'SILVER', '29/07/2026', 1),
(3, 'COPPER', '28/08/2026', 1),
(4, 'CRUDE', '19/06/2026', 2),
(5, 'NATGAS', '26/06/2026', 2),
(6, 'HEATOIL', '30/06/2026', 2);

-- Orders: symbol groups with their rate step, each symbol's group, the users' clients and their
-- orders (Processed/Cancel 'Yes' or 'No'), dated relative to the start as the order book's
-- Processed and Today views show today's orders.
CREATE TABLE SymbolGroup_Master (GroupId INT PRIMARY KEY, GroupName NVARCHAR(50) COLLATE NOCASE, RateIncrementby FLOAT);
ALTER TABLE Symbol_Master ADD COLUMN Group_Id INT;
CREATE TABLE ClientClient_Master (ClientClientId INT PRIMARY KEY, ClientClientName NVARCHAR(50) COLLATE NOCASE, user_id NVARCHAR(20) COLLATE NOCASE);
CREATE TABLE Trade_Master (
    Order_No INT PRIMARY KEY, user_id NVARCHAR(20) COLLATE NOCASE, Order_dt DATETIME, Order_ex_dt DATETIME, ClientClientId INT, ItemId INT,
    Rate FLOAT, Qty INT, Process_Rate FLOAT, Process_Qty INT, Balance_Qty INT, Amount FLOAT, Processed_Amt FLOAT,
    Trade_Type NVARCHAR(1) COLLATE NOCASE, Processed NVARCHAR(3) COLLATE NOCASE, Cancel NVARCHAR(3) COLLATE NOCASE,
    Validity NVARCHAR(20) COLLATE NOCASE, Lot_type NVARCHAR(2) COLLATE NOCASE, Order_Type NVARCHAR(2) COLLATE NOCASE, Remarks NVARCHAR(25) COLLATE NOCASE
);
INSERT INTO SymbolGroup_Master VALUES (1, 'PRECIOUS', 0.01), (2, 'BASE', 0.0005), (3, 'OIL', 0.01), (4, 'GAS', 0.001);
UPDATE Symbol_Master SET Group_Id = CASE Symbol_id WHEN 1 THEN 1 WHEN 2 THEN 1 WHEN 3 THEN 2 WHEN 5 THEN 4 ELSE 3 END;
INSERT INTO ClientClient_Master VALUES (1, 'ALPHA TRADERS', '101'), (2, 'BETA METALS', '101'), (3, 'GAMMA FUELS', '102');
INSERT INTO Trade_Master
SELECT t.column1, t.column2, date('now', 'localtime', t.column3) || ' ' || t.column4, CASE WHEN t.column15 = 'Yes' THEN date('now', 'localtime', t.column3) || ' ' || t.column4 END,
       t.column5, t.column6, t.column7, t.column8, t.column9, t.column10, t.column8 - t.column10, t.column11, t.column11,
       t.column12, t.column15, t.column13, 'Day', 'RL', t.column14, ''
FROM (VALUES (1001, '101', '-1 day', '10:05:12.000', 0, 1, 2320.00, 2, 2320.00, 2, 4640.00, 'B', 'No', 'NO', 'Yes'),
             (1002, '101', '+0 day', '09:45:30.000', 0, 1, 2326.80, 1, 2326.80, 1, 2326.80, 'B', 'No', 'NO', 'Yes'),
             (1003, '101', '+0 day', '10:20:05.000', 0, 2, 29.70, 5, 0, 0, 0, 'S', 'No', 'NO', 'No'),
             (1004, '101', '+0 day', '11:10:44.000', 0, 4, 78.50, 10, 0, 0, 0, 'S', 'Yes', 'DO', 'No'),
             (1005, '101', '+0 day', '12:00:00.000', 1, 3, 4.4700, 3, 0, 0, 0, 'B', 'No', 'DO', 'No'),
             (1006, '102', '+0 day', '09:30:00.000', 3, 4, 78.10, 4, 78.10, 4, 312.40, 'S', 'No', 'DO', 'Yes')) t;

INSERT INTO onlinedata VALUES
(1, 'METALS', 'GOLD', '2331.40', '5', '2331.30', '2331.50', '7', '2340.10', '2318.60', '2320.00', '2325.20', '6.20', '15420', '14:32:05', '26/06/2026', '2338.00', '2312.40'),
(2, 'METALS', 'SILVER', '29.615', '12', '29.610', '29.620', '9', '29.880', '29.350', '29.400', '29.450', '0.165', '8230', '14:31:58', '29/07/2026', '29.750', '29.300'),
(3, 'METALS', 'COPPER', '4.4720', '20', '4.4710', '4.4730', '18', '4.5010', '4.4500', '4.4600', '4.4650', '0.0070', '6110', '14:32:01', '28/08/2026', '4.4900', '4.4380'),
(4, 'ENERGY', 'CRUDE', '78.45', '30', '78.44', '78.46', '25', '79.10', '77.90', '78.00', '78.05', '0.40', '30120', '14:32:04', '19/06/2026', '78.90', '77.60'),
(5, 'ENERGY', 'NATGAS', '2.731', '15', '2.730', '2.732', '11', '2.790', '2.690', '2.700', '2.705', '0.026', '12050', '14:31:55', '26/06/2026', '2.760', '2.680'),
(6, 'ENERGY', 'HEATOIL', '2.4512', '8', '2.4505', '2.4520', '6', '2.4700', '2.4300', '2.4400', '2.4410', '0.0102', '4020', '14:31:50', '30/06/2026', '2.4650', '2.4280');

INSERT INTO Header_Master VALUES
(0, 'Exchange', 'Exchange'),
(1, 'Symbol', 'Symbol'),
(2, 'Last', 'Last'),
(3, 'BidSize', 'Bid Size'),
(4, 'Bid', 'Bid'),
(5, 'Ask', 'Ask'),
(6, 'AskSize', 'Ask Size'),
(7, 'High', 'High'),
(8, 'Low', 'Low'),
(9, 'Open', 'Open'),
(10, 'Close', 'Close'),
(11, 'NetChange', 'Net Change'),
(12, 'Volume', 'Volume'),
(13, 'TradeTime', 'Trade Time'),
(14, 'Expire', 'Expire'),
(15, 'PD_High', 'PD_High'),
(16, 'PD_LOW', 'PD_LOW');

-- Users: subscription ended (desktop, active, two watch lists); suspended; mobile only. The
-- login checks expiry before the desktop flag, so the mobile-only user's subscription runs to
-- today, and the desktop check refuses it. No desktop user has a subscription that runs on.
INSERT INTO user_master VALUES
('101', 'expired', 'Expired#101', NULL, 1, '2024-12-31 00:00:00.000', 1, 1, 1),
('102', 'suspended', 'Suspended#102', NULL, 1, '2024-12-31 00:00:00.000', 0, 0, 0),
('103', 'mobile', 'Mobile#103', NULL, 0, date('now', 'localtime') || ' 00:00:00.000', 1, 0, 0);

INSERT INTO ExchangeRights_Master VALUES
('101', 1, 1), ('101', 2, 1),
('102', 1, 1), ('102', 2, 0),
('103', 1, 1), ('103', 2, 1);

INSERT INTO WatchList_Master (Watchlist, WatchList_name, USER_ID, IsDefault, IsOpen, Is_Mobile) VALUES
(1, 'Metals', '101', 1, 0, 0),
(2, 'Energy', '101', 0, 1, 0);

INSERT INTO WorkSpace VALUES
(1, '1,2,3', 'Symbol,Last,Bid,Ask,High,Low,Close,PD_High,PD_LOW,Expire', '80,80,90,90,90,90,90,90,90,90,100', '0,1,2,3,4,5,6,7,8,9,10',
 'Yes', 'Yes', '0', '0', '900', '200', '101', '2024-12-01 09:00:00.000'),
(2, '4,5,6', 'Symbol,Last,Bid Size,Bid,Ask,Ask Size,Volume,Trade Time', '80,80,90,70,90,90,70,90,90', '0,1,2,3,4,5,6,7,8',
 'Yes', 'Yes', '0', '210', '720', '200', '101', '2024-12-01 09:00:00.000');

INSERT INTO User_Onlinedata VALUES
(1, '101', 1, 0), (1, '101', 2, 1), (1, '101', 3, 2),
(2, '101', 4, 0), (2, '101', 5, 1), (2, '101', 6, 2);

INSERT INTO Color_Master VALUES (1, 16777215, 0, 10240, 90, 16777215, 16777215, 2368548, 0, 32768, 255, 16777215, 16777215, 1, 0, '101');

INSERT INTO Font_Master VALUES (1, 0, 9, 'Tahoma', '101');

-- Ticks of GOLD and CRUDE yesterday and today (dates relative to the start).
INSERT INTO Trade_Log
SELECT date('now', 'localtime', d.column1) || ' ' || t.column1, t.column2,
       round(t.column3 * d.column2, 4), t.column4, round(t.column5 * d.column2, 4), t.column6, round(t.column7 * d.column2, 4),
       round(t.column8 * d.column2, 4), round(t.column9 * d.column2, 4), round(t.column10 * d.column2, 4), round(t.column11 * d.column2, 4)
FROM (VALUES ('-1 day', 0.995), ('+0 day', 1.0)) d,
     (VALUES ('09:30:00.120', 1, 2320.10, 5, 2320.00, 4, 2320.20, 2320.00, 2320.10, 2320.00, NULL),
             ('10:15:42.503', 1, 2326.80, 3, 2326.70, 6, 2326.90, 2320.00, 2327.00, 2318.60, NULL),
             ('12:05:10.007', 1, 2335.20, 7, 2335.10, 2, 2335.30, 2320.00, 2340.10, 2318.60, NULL),
             ('14:32:05.250', 1, 2331.40, 5, 2331.30, 7, 2331.50, 2320.00, 2340.10, 2318.60, 2325.20),
             ('09:30:00.310', 4, 78.02, 30, 78.01, 25, 78.03, 78.00, 78.02, 78.00, NULL),
             ('11:20:33.777', 4, 78.90, 12, 78.89, 14, 78.91, 78.00, 79.10, 77.90, NULL),
             ('13:01:09.420', 4, 78.21, 20, 78.20, 22, 78.22, 78.00, 79.10, 77.90, NULL),
             ('14:32:04.901', 4, 78.45, 30, 78.44, 25, 78.46, 78.00, 79.10, 77.90, 78.05)) t;
