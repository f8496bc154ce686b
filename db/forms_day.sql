-- Day end (frmDayEnd): the day's takings of the shop by payment kind, kept with the t_DayCount row.
-- Only additions to existing tables, so the till's local store can take this file as well.
alter table t_DayCount add column if not exists F_Opertor varchar(50), add column if not exists F_BillCount int,
  add column if not exists F_Money numeric(18,2), add column if not exists F_CashMoney numeric(18,2),
  add column if not exists F_CardMoney numeric(18,2), add column if not exists F_FullMoney numeric(18,2),
  add column if not exists F_YhjMoney numeric(18,2), add column if not exists F_OwnMoney numeric(18,2),
  add column if not exists F_OrderMoney numeric(18,2);
