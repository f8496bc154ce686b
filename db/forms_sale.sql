-- Columns and demo rows the sale's dialogs need that server.sql / server_data.sql do not hold (loaded into posdb after them).

-- a stored-value top-up record (frmVIPFillMoney): when, where and by whom
alter table t_VIPMRecord add column if not exists F_Date timestamp;
alter table t_VIPMRecord add column if not exists F_ShopNum varchar(10);
alter table t_VIPMRecord add column if not exists F_Opertor varchar(50);

-- numbered cash vouchers (frmFavSend / frmFavBack); Q0004 was already taken back at a sale
insert into t_Boon (F_BoonNum, F_BoonName, F_Money) values
  ('Q0001', '50元现金券', 50), ('Q0002', '50元现金券', 50), ('Q0003', '50元现金券', 50), ('Q0004', '50元现金券', 50),
  ('Q0101', '100元现金券', 100), ('Q0102', '100元现金券', 100);
insert into t_UseBoon (F_BoonNum, F_Money, F_Flag) values ('Q0004', 50, 1);

-- promotion 3: spend 500, one gift (T-shirt or jeans) picked by the cashier (frmSaleGoods)
insert into t_PromSale (FAID, FName, FBeginDate, FEndDate, FUse, FPromCon, FPromMode, FManyPromSale, FOnlyDay, FOnlyTime,
  FCon1Qty, FCon1Flag, FCon2Money, FCon6Flag, FOtherMode, FOtherGoods, FMode1Qty, FMode1Check, FMode1VIPDis, FMode2Flag) values
  (3, '满500送T恤或牛仔裤', now() - interval '7 days', now() + interval '30 days', true, 2, 1, true, false, false,
   null, 0, 500, 0, 0, 0, 1, false, false, 0);
insert into t_PromSaleDept values (3, '0002');
insert into t_PromMode1Goods values (3, 'A1001'), (3, 'A1002');
