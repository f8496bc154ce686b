-- The till's local store (PosData.mdb): copies of the server tables (same shapes, see server.sql) plus the tables
-- only the till keeps.
\ir server.sql

-- last download: a positional row (Aid, F_Time, date, shop, 3 x server name)
drop table t_DownTime;
create table t_DownTime (Aid int, F_Time timestamp, F_Date timestamp, F_ShopNum varchar(10), F_Server1 varchar(50),
  F_Server2 varchar(50), F_Server3 varchar(50));
-- keys of downloaded rows, for the join-deletes of incremental downloads
create table t_TmpNum (F_Num varchar(50));
create table t_TmpNum2 (F1 varchar(50), F2 varchar(50));
create table t_TmpNum3 (F1 varchar(50), F2 varchar(50), F3 varchar(50));
create table t_TmpNum4 (F1 varchar(50), F2 varchar(50), F3 varchar(50), F4 varchar(50));
create table t_GoodsTmp (F_GoodsNum varchar(20));
create table t_PromSaleTmp (FAID int);
-- last offline bill number per day
create table t_Bill (F_BillDate timestamp, F_BillNum varchar(30));
-- report layouts kept on the till
create table t_Report (FType varchar(50), FName varchar(100), FReport bytea, FDefault boolean);

-- deleting goods or a promotion deletes their rows (as the file's cascade-delete relationships do)
create function del_goods() returns trigger language plpgsql as $$
begin
  delete from t_GoodsDetail where F_GoodsNum = old.F_GoodsNum;
  delete from t_GoodsPrice where F_GoodsNum = old.F_GoodsNum;
  return old;
end $$;
create trigger t_Goods_del after delete on t_Goods for each row execute function del_goods();
create function del_promsale() returns trigger language plpgsql as $$
begin
  delete from t_PromSaleDept where FAID = old.FAID;
  delete from t_PromSaleGoods where FAID = old.FAID;
  delete from t_PromMode1Goods where FAID = old.FAID;
  delete from t_PromOtherGoods where FAID = old.FAID;
  delete from t_PromSale5Goods where FAID = old.FAID;
  delete from t_PromSale6Goods where FAID = old.FAID;
  return old;
end $$;
create trigger t_PromSale_del after delete on t_PromSale for each row execute function del_promsale();
