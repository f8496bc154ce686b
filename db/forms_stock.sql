-- Tables and columns the purchasing, transfer, replenishment and stock-count forms read that server.sql does not hold,
-- and demo rows dated today for every shop (loaded into posdb after server.sql and server_data.sql).

alter table t_Exchange add column if not exists F_OutStorage varchar(10);
alter table t_Exchange add column if not exists F_InStorage varchar(10);
alter table t_ExchangeDetail add column if not exists F_Price numeric(18,2);
alter table t_LockCheck add column if not exists F_Opertor varchar(50);

-- purchasing: orders, goods received, returns, return requests, payments
create table if not exists t_StockOrder (F_BillNum varchar(30) primary key, F_BillDate timestamp, F_ShopNum varchar(10),
  F_ProviderNum varchar(20), F_Buyer varchar(50), F_Qty numeric(18,2), F_Money numeric(18,2), F_Remark varchar(200));
create table if not exists t_StockIn (like t_StockOrder including all);
create table if not exists t_StockBack (like t_StockOrder including all);
create table if not exists t_StockBackInput (like t_StockOrder including all);
alter table t_StockBackInput add column if not exists F_GoodsNum varchar(20);
alter table t_StockBackInput add column if not exists F_SizeNum varchar(10);
create table if not exists t_StockPay (F_BillNum varchar(30) primary key, F_BillDate timestamp, F_ShopNum varchar(10),
  F_ProviderNum varchar(20), F_Money numeric(18,2), F_Remark varchar(200));
-- payments for deliveries; other income and expense
create table if not exists t_ExchangeIncome (F_BillNum varchar(30) primary key, F_BillDate timestamp, F_ShopNum varchar(10),
  F_Money numeric(18,2), F_Remark varchar(200));
create table if not exists t_OtherAccept (F_BillNum varchar(30) primary key, F_BillDate timestamp, F_ShopNum varchar(10),
  F_ItemNum varchar(10), F_Money numeric(18,2), F_Remark varchar(200));
-- stock count: counted lines entered (F_Flag = merged) and the count sheet (book stock F_Num, counted F_CheckNum)
create table if not exists t_CheckInput (F_BillNum varchar(30), F_BillDate timestamp, F_ShopNum varchar(10),
  F_StorageNum varchar(10), F_GoodsNum varchar(20), F_SizeNum varchar(10), F_Qty numeric(18,2), F_Opertor varchar(50),
  F_Flag boolean default false);
create table if not exists t_CheckStock (F_ShopNum varchar(10), F_StorageNum varchar(10), F_GoodsNum varchar(20),
  F_SizeNum varchar(10), F_Num numeric(18,2), F_CheckNum numeric(18,2), F_Date timestamp);

-- demo rows: for each shop s, another shop o, its storages, one goods size and the day's date
insert into t_Provider (F_ProviderNum, F_ProviderName) select 'P001', '演示供应商' where not exists (select 1 from t_Provider);
insert into t_ItemType (F_ItemTypeNum, F_ItemTypeName) select * from (values ('01', '收入'), ('02', '支出')) v
  where not exists (select 1 from t_ItemType);
insert into t_Item (F_ItemNum, F_ItemName, F_ItemTypeNum) select * from (values ('0101', '其它收入', '01'), ('0201', '水电费', '02')) v
  where not exists (select 1 from t_Item);

create temp table demo as
select s.F_ShopNum s, coalesce((select min(F_ShopNum) from t_Shop where F_ShopNum <> s.F_ShopNum), s.F_ShopNum) o,
  right('000000' || s.F_ShopNum, 6) b,
  (select min(F_StorageNum) from t_StorageName where F_ShopNum = s.F_ShopNum) st,
  (select max(F_StorageNum) from t_StorageName where F_ShopNum = s.F_ShopNum) st2,
  d.F_GoodsNum g, d.F_SizeNum z, coalesce((select max(F_Price) from t_GoodsPrice where F_GoodsNum = d.F_GoodsNum), 100) p,
  (select min(F_ProviderNum) from t_Provider) pv, (select min(F_ItemNum) from t_Item) it,
  date_trunc('day', now()) + interval '9 hours' t
from t_Shop s, (select F_GoodsNum, min(F_SizeNum) F_SizeNum from t_GoodsDetail group by F_GoodsNum order by F_GoodsNum limit 1) d;

insert into t_StockOrder select b || 'CD9001', t, s, pv, '采购员', 20, 20 * p * 0.5, '演示' from demo on conflict do nothing;
insert into t_StockIn select b || 'JH9001', t, s, pv, '采购员', 20, 20 * p * 0.5, '演示' from demo on conflict do nothing;
insert into t_StockBack select b || 'TH9001', t, s, pv, '采购员', 2, 2 * p * 0.5, '演示' from demo on conflict do nothing;
insert into t_StockBackInput select b || 'TS9001', t, s, pv, null, 1, p * 0.5, '演示' from demo on conflict do nothing;
insert into t_StockPay select b || 'FK9001', t, s, pv, 5 * p, '演示' from demo on conflict do nothing;
insert into t_ExchangeIncome select b || 'SK9001', t, s, 3 * p, '演示' from demo on conflict do nothing;
insert into t_OtherAccept select b || 'SZ9001', t, s, it, 200, '演示' from demo on conflict do nothing;

-- transfers: 9001 in (not received), 9002 out (not finished, ships part of request EO9001), 9003 in (received), 9004 a move
insert into t_Exchange (F_BillNum, F_Flag, F_Type, F_Finish, F_OffFlag, F_HeadCheck, F_OutShop, F_InShop, F_BillDate, F_OutStorage, F_InStorage)
select b || 'DB9001', 1, 0, false, false, true, o, s, t, null, st from demo union all
select b || 'DB9002', 1, 0, false, false, true, s, o, t, st, null from demo union all
select b || 'DB9003', 1, 0, true, false, true, o, s, t - interval '1 day', null, st from demo union all
select b || 'YC9004', 1, 1, true, false, true, s, s, t, st, st2 from demo on conflict do nothing;
insert into t_ExchangeDetail (F_BillNum, F_GoodsNum, F_SizeNum, F_Qty, F_LinkBill, F_Price)
select b || 'DB9001', g, z, 3, null, p from demo union all
select b || 'DB9002', g, z, 4, b || 'EO9001', p from demo union all
select b || 'DB9003', g, z, 5, b || 'EO9002', p from demo union all
select b || 'YC9004', g, z, 1, null, p from demo;
-- requests and notices: EO9001 delivery request to ship from s, EO9002 replenishment request of s, TZ9003 notice to s
insert into t_ExchangeOrder (F_BillNum, F_BillType, F_Flag, F_OffFlag, F_EndFlag, F_OutShop, F_InShop, F_OutStorage, F_InStorage, F_BillDate)
select b || 'EO9001', '001', 1, false, false, s, o, st, null, t from demo union all
select b || 'EO9002', '003', 1, false, false, o, s, null, st, t from demo union all
select b || 'TZ9003', '002', 0, false, false, o, s, null, st, t from demo on conflict do nothing;
insert into t_ExchangeOrderDetail (F_BillNum, F_GoodsNum, F_SizeNum, F_Num)
select b || 'EO9001', g, z, 10 from demo union all
select b || 'EO9002', g, z, 8 from demo union all
select b || 'TZ9003', g, z, 6 from demo;

-- stock count: a count sheet from the stock and counted lines not yet merged
insert into t_CheckStock select F_ShopNum, F_StorageNum, F_GoodsNum, F_SizeNum, F_Num, 0, (select t from demo limit 1)
  from t_StorageGoodsDetail;
insert into t_CheckInput select b || 'PD9001', t, s, st, g, z, 2, '演示', false from demo;

-- a sale above the stock, for 补货分析
alter table demo add column q numeric(18,2);
update demo set q = coalesce((select sum(F_Num) from t_StorageGoodsDetail x where x.F_ShopNum = s and x.F_GoodsNum = g and x.F_SizeNum = z), 0) + 2;
insert into t_Pos (F_BillNum, F_BillDate, F_Opertor, F_PayMode, F_Discount, F_Money, F_CashMoney, F_FactMoney)
select s || 'LS9001', t, '演示', '现金', 100, p * q, p * q, p * q from demo on conflict do nothing;
insert into t_PosDetail (F_Aid, F_BillNum, F_StorageNum, F_GoodsNum, F_SizeNum, F_Discount, F_OldPrice, F_Price, F_Qty, F_Money)
select 1, s || 'LS9001', st, g, z, 100, p, p, q, p * q from demo;

drop table demo;
