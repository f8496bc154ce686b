-- Columns and tables the member-card, attendance and menu report forms read that server.sql does not hold,
-- and demo rows for this till's shop 0002 dated today (loaded into posdb after server.sql and server_data.sql).

-- an employee's clock password (frmDuty, frmEmpPsw): first 28 characters of the uppercase hex MD5; null = none set
alter table t_Employee add column if not exists F_KQPsw varchar(50);
-- a stored-value top-up's date, shop and operator (frmVIPFillRecordRpt; frmVIPFillMoney writes them)
alter table t_VIPMRecord add column if not exists F_Date timestamp;
alter table t_VIPMRecord add column if not exists F_ShopNum varchar(10);
alter table t_VIPMRecord add column if not exists F_Opertor varchar(50);
-- bills voided at the till (frmShowBillDel)
create table if not exists t_PosDel (F_BillNum varchar(30), F_BillDate timestamp, F_ShopNum varchar(10), F_Opertor varchar(50),
  F_Qty numeric(18,2), F_Money numeric(18,2));
-- a shop's takings target per month (frmTargetAnly)
create table if not exists t_ShopTarget (F_ShopNum varchar(10), F_Year int, F_Month int, F_Money numeric(18,2));

-- demo: E01's clock password is 123; a top-up, a voided bill, a hand-in, the day's salesman shares, a promotion used,
-- the day start and a handover, a day-end message, a customer record, older goods received (payables age),
-- this month's and last month's targets, and a goods size out of stock
update t_Employee set F_KQPsw = upper(left(md5('123'), 28)) where F_EmployeeNum = 'E01';
insert into t_VIPMRecord (F_BillNum, F_VIPNum, F_Money, F_Date, F_ShopNum, F_Opertor)
  values ('0002' || to_char(now(), 'YY') || 'CZ' || to_char(now(), 'MMDD') || '0001', '8000002', 500, current_date + interval '11 hours',
  '0002', 'cashier');
insert into t_PosDel values ('0002' || to_char(now(), 'YY') || 'LS' || to_char(now(), 'MMDD') || '0099', current_date + interval '9 hours 30 minutes',
  '0002', 'cashier', 1, 99);
insert into t_PosShare select F_BillNum, '李娜', F_Money from t_Pos where F_BillNum like '0002%';
insert into t_PosProm (F_BillNum, FAID) select F_BillNum, 1 from t_Pos where F_BillNum like '0002%LS%0001';
insert into t_ShopInitHistory values ('0002', '01', current_date + interval '8 hours', 'cashier', 500, 0, true),
  ('0002', '01', current_date + interval '14 hours', 'cashier', 500, 1200, false);
insert into t_SmsSend (F_SmsID, F_Date, F_ShopNum, F_UID, F_Name, F_Mobile, F_Content, F_Kind, F_Flag)
  select coalesce(max(F_SmsID), 0) + 1, date_trunc('minute', now()), '0002', '1001', '店长', '13900000000',
  '中山路店今日营业额539元，共2单。', 1, true from t_SmsSend;
insert into t_PayInInfo (F_Id, F_BillDate, F_ShopNum, F_Cash, F_Card, F_OutMoney, F_Money, F_Remark, F_BillMan)
  select coalesce(max(F_Id), 0) + 1, current_date + interval '15 hours', '0002', 198, 341, 0, 539, '今日营业款', 'admin' from t_PayInInfo;
insert into t_BuyInfo (F_ID, F_ShopNum, F_BillDate, F_Remark)
  select coalesce(max(F_ID), 0) + 1, '0002', current_date + interval '10 hours', '顾客询问牛仔裤 L 码' from t_BuyInfo;
insert into t_StockIn (F_BillNum, F_BillDate, F_ShopNum, F_ProviderNum, F_Buyer, F_Qty, F_Money, F_Remark)
  select '000002JH8001', current_date - 45, '0002', min(F_ProviderNum), '采购员', 30, 1500, '演示' from t_Provider union all
  select '000002JH8002', current_date - 100, '0002', min(F_ProviderNum), '采购员', 10, 800, '演示' from t_Provider;
insert into t_ShopTarget values ('0002', extract(year from now())::int, extract(month from now())::int, 50000),
  ('0002', extract(year from now() - interval '1 month')::int, extract(month from now() - interval '1 month')::int, 40000);
insert into t_StorageGoodsDetail (F_ShopNum, F_StorageNum, F_GoodsNum, F_SizeNum, F_Num) values ('0002', '0002', 'A1009', '02', 0);
