-- Demo promotions for each promotion condition and action (shop 0002, valid now), loaded into posdb after the
-- other forms*.sql. They work on their own goods (P2001-P2003) and member (8000010), so other sales keep
-- only promotions 1-3.
insert into t_Goods (F_GoodsNum, F_GoodsName, F_BrandNum, F_TypeParentNum, F_TypeGroupNum, F_TypeNum, F_StyleNum,
  F_UnitNum, F_ColorNum, F_SizeGroupNum, F_Dec, F_Other, F_Use) values
  ('P2001', '促销衬衫', 'B01', '01', '01', '01', 'S01', '01', '01', '01', false, '', true),
  ('P2002', '促销袜子', 'B01', '01', '01', '01', 'S01', '01', '01', '01', false, '', true),
  ('P2003', '促销短裤', 'B01', '01', '02', '02', 'S01', '01', '01', '01', false, '', true);
insert into t_GoodsDetail (F_GoodsNum, F_SizeNum, F_Entry) values
  ('P2001', '02', '6920010002'), ('P2002', '02', '6920020002'), ('P2003', '02', '6920030002');
insert into t_GoodsPrice (F_GoodsNum, F_ShopNum, F_Price, F_CostPrice, F_VIPPrice)
  select g, F_ShopNum, p, c, null from (values ('P2001', 100, 40), ('P2002', 10, 4), ('P2003', 80, 30)) x(g, p, c), t_Shop;
insert into t_StorageGoodsDetail (F_ShopNum, F_StorageNum, F_GoodsNum, F_SizeNum, F_Num)
  select '0002', '0002', F_GoodsNum, F_SizeNum, 50 from t_GoodsDetail where F_GoodsNum like 'P200_';
-- a member with 20000 points (condition 4)
insert into t_VIPClient (F_VIPNum, F_VIPName, F_VIPTypeNum, F_Tel, F_Adr, F_BeginDate, F_EndDate, F_Flag, F_SendShop,
  F_Cent, F_VIPMoney, F_Money) values
  ('8000010', '钱七', '01', '13800000010', '中山路10号', now() - interval '100 days', now() + interval '1 year', 1, '0002', 20000, 0, 0);

-- 10 P2001 two pieces: 70 each (1→4); 11 buy P2003: one pair of socks P2002 for 5 (1→2);
-- 12 members only: P2003 for 40 (5); 13 P2001 with P2003: the cheaper one free (6);
-- 14 20 pieces 15 off, 25 pieces 40 off (3→5); 15 20000 points: a 50 gift (4→7)
insert into t_PromSale (FAID, FName, FBeginDate, FEndDate, FUse, FPromCon, FPromMode, FUseClient, FManyPromSale,
  FOnlyDay, FOnlyTime, FCon1Qty, FCon1Flag, FCon3Qty, FCon4Cent, FCon5VIPDis, FCon6Flag, FOtherMode, FOtherGoods,
  FMode2Qty, FMode2Check, FMode2VIPDis, FMode2Flag, FMode2Price, FMode4Price, FMode5Money, FMode5Chk2, FMode5Qty2,
  FMode5Money2, FMode7Money, FMode7Check, FMode7VIPDis) values
  (10, '促销衬衫两件每件70', now() - interval '1 day', now() + interval '30 days', true, 1, 4, null, false, false, false,
   2, 0, null, null, false, 0, 0, 0, null, false, false, 0, null, 70, null, false, null, null, null, false, false),
  (11, '买短裤5元换购袜子', now() - interval '1 day', now() + interval '30 days', true, 1, 2, null, false, false, false,
   1, 0, null, null, false, 0, 0, 0, 1, false, false, 0, 5, null, null, false, null, null, null, false, false),
  (12, '会员短裤40元', now() - interval '1 day', now() + interval '30 days', true, 5, 4, 1, false, false, false,
   null, 0, null, null, false, 0, 0, 0, null, false, false, 0, null, null, null, false, null, null, null, false, false),
  (13, '衬衫短裤买一送一', now() - interval '1 day', now() + interval '30 days', true, 6, 1, null, false, false, false,
   null, 0, null, null, false, 1, 0, 0, null, false, false, 0, null, null, null, false, null, null, null, false, false),
  (14, '满20件减15满25件减40', now() - interval '1 day', now() + interval '30 days', true, 3, 5, null, false, false, false,
   null, 0, 20, null, false, 0, 0, 0, null, false, false, 0, null, null, 15, true, 25, 40, null, false, false),
  (15, '积分满20000送50', now() - interval '1 day', now() + interval '30 days', true, 4, 7, null, true, false, false,
   null, 0, null, 20000, false, 0, 0, 0, null, false, false, 0, null, null, null, false, null, null, 50, false, false);
insert into t_PromSaleDept select FAID, '0002' from t_PromSale where FAID between 10 and 15;
insert into t_PromSaleGoods values (10, 'P2001'), (11, 'P2003');
insert into t_PromMode1Goods values (11, 'P2002');
insert into t_PromSale5Goods values (12, 'P2003', 40);
insert into t_PromSale6Goods values (13, 'P2001', null), (13, 'P2003', null);
