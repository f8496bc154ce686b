-- Demo data for the server database. Dates are relative to now() so reminders and messages stay current.
-- Shops: 0001 head office, 0002 this till's shop, 0003 a franchise shop. Logins: admin/123 (at 0002 or 0003), 1001 (cashier)/123.

-- system and licence
insert into t_PosParm (FVIPDateNum, F_UseOnlyCode, FNeedBuyer, FSourceBill, F_Cashbox, F_ChageCardCent, F_DownStorage,
  F_Expiate, F_HeadCheck, F_POSOfEnd, F_VIPTowDis, F_VipDis, FEditCard)
values (10, false, true, true, true, false, true, false, false, false, false, true, false);
insert into t_SysScheme values ('101', '标准版'), ('102', '简易版'), ('107', '连锁版');
insert into t_FZAccount values ('001', '演示帐套', 'POSDB', true);
insert into t_Awoke values (now() - interval '400 days', now() - interval '35 days', true, false, 0);
insert into t_SoftInfo values ('服装连锁零售管理系统', '门店POS', '0755-00000000', '', 'http://localhost/', '7.5');
insert into t_smsReg values ('demo', 'demo', '【演示店】');

-- shops, storages, organisation
insert into t_ShopType values ('001', '自营'), ('002', '加盟');
insert into t_Area values ('A01', '华南区');
insert into t_MatchClient values ('C001', 'C001');
insert into t_Shop (F_ShopNum, F_ShopName, F_Use, F_MClientNum, F_AreaNum, F_ShopTypeNum) values
  ('0001', '总部', true, 'C001', 'A01', '001'), ('0002', '中山路店', true, 'C001', 'A01', '001'),
  ('0003', '解放路加盟店', true, 'C001', 'A01', '002');
insert into t_ShopFlag (F_Flag, F_FlagName, F_ShopNum) values ('01', '1号收银台', '0002'), ('02', '加盟店收银台', '0003');
insert into t_StorageName (F_StorageNum, F_StorageName, F_ShopNum) values
  ('0001', '总部仓', '0001'), ('0002', '中山路店仓', '0002'), ('0003', '解放路店仓', '0003');
insert into t_DepartMent (F_DepartmentNum, F_DepartmentName) values ('01', '零售部');
insert into t_Position (F_PositionNum, F_PositionName) values ('01', '店长'), ('02', '导购');
insert into t_Employee (F_EmployeeNum, F_EmployeeName, F_ShopNum) values ('E01', '李娜', '0002'), ('E02', '王芳', '0002'), ('E03', '赵敏', '0003');
insert into t_BC values ('01', '早班'), ('02', '晚班');
insert into t_PayType values ('01', '现金'), ('02', '刷卡');
insert into t_ItemType values ('01', '费用');
insert into t_Item values ('01', '房租', '01');
insert into t_Boon (F_BoonNum, F_BoonName, F_Money) values ('Y050', '50元现金券', 50);
insert into t_Provider (F_ProviderNum, F_ProviderName) values ('P01', '广州制衣厂');
insert into t_Client (F_ClientNum, F_ClientName) values ('C001', '华南加盟客户');

-- users, groups, rights (password = first 28 chars of the uppercase hex MD5)
insert into t_PosUserGroup (F_Group, F_ShopNum) values ('管理员', '0002'), ('收银员', '0002'), ('加盟店员', '0003');
insert into t_PosUser (F_UID, F_Name, F_Group, F_Psw, F_ShopNum) values
  ('admin', 'admin', '管理员', upper(left(md5('123'), 28)), '0002'),
  ('1001', 'cashier', '收银员', upper(left(md5('123'), 28)), '0002');
insert into t_PosUserShop (F_UID, F_ShopNum, F_Selected) values
  ('admin', '0001', false), ('admin', '0002', true), ('admin', '0003', true), ('1001', '0002', true);
insert into t_PosRight (F_Group, FMode1, FDisLim1) values ('管理员', '不限定', 100), ('收银员', '限定', 1), ('加盟店员', '限定', 1);
do $$ declare c text; begin
  for c in select column_name from information_schema.columns where table_name = 't_posright' and data_type = 'boolean' loop
    execute format('update t_PosRight set %I = (F_Group = ''管理员'' or %L in
      (''fpos'', ''f3'', ''f5'', ''f8'', ''f10'', ''f35'', ''f36'', ''f38'', ''f65'', ''f_yhjmoney'', ''f_shoppayin''))', c, c);
  end loop; end $$;
insert into t_RightForm (F_Name, F_Caption) values ('frmPos', '前台销售');
insert into t_RightFormDetail (F_Name, F_ColName, F_Caption) values ('frmPos', 'F_CostPrice', '成本价');
insert into t_RightFormDetailOfUser (F_Name, F_ColName, F_UserNum) values ('frmPos', 'F_CostPrice', '1001');

-- goods
insert into t_SizeGroup (F_SizeGroupNum, F_SizeGroupName) values ('01', '上装尺码');
insert into t_Size (F_SizeNum, F_SizeName, F_SizeGroupNum) values ('01', 'S', '01'), ('02', 'M', '01'), ('03', 'L', '01'), ('04', 'XL', '01');
insert into t_SizeTmp select F_SizeNum, F_SizeName, F_SizeGroupNum from t_Size;
insert into t_Unit (F_UnitNum, F_UnitName) values ('01', '件'), ('02', '条');
insert into t_Brand (F_BrandNum, F_BrandName) values ('B01', '城市衣橱');
insert into t_TypeParent (F_TypeParentNum, F_TypeParentName) values ('01', '男装');
insert into t_TypeGroup (F_TypeGroupNum, F_TypeGroupName) values ('01', '上装'), ('02', '下装');
insert into t_Type (F_TypeNum, F_TypeName) values ('01', 'T恤'), ('02', '牛仔裤'), ('03', '外套');
insert into t_TypeTmp select F_TypeNum, F_TypeName from t_Type;
insert into t_Style (F_StyleNum, F_StyleName) values ('S01', '休闲'), ('S02', '商务');
insert into t_Color (F_ColorNum, F_ColorName) values ('01', '白色'), ('02', '蓝色'), ('03', '黑色');
insert into t_Goods (F_GoodsNum, F_GoodsName, F_BrandNum, F_TypeParentNum, F_TypeGroupNum, F_TypeNum, F_StyleNum,
  F_UnitNum, F_ColorNum, F_SizeGroupNum, F_Dec, F_Other, F_Use) values
  ('A1001', '纯棉圆领T恤', 'B01', '01', '01', '01', 'S01', '01', '01', '01', false, '', true),
  ('A1002', '直筒牛仔裤', 'B01', '01', '02', '02', 'S01', '02', '02', '01', false, '', true),
  ('A1003', '商务夹克外套', 'B01', '01', '01', '03', 'S02', '01', '03', '01', false, '', true),
  ('A1009', '停用旧款衬衫', 'B01', '01', '01', '01', 'S02', '01', '01', '01', false, '', false);
insert into t_Goods_deleted (F_GoodsNum) values ('A0999');
insert into t_GoodsDetail (F_GoodsNum, F_SizeNum, F_Entry)
  select g.g, z.F_SizeNum, '6900' || substr(g.g, 2) || z.F_SizeNum from (values ('A1001'), ('A1002'), ('A1003')) g(g), t_Size z
  where not (g.g = 'A1002' and z.F_SizeNum in ('01', '04')) and not (g.g = 'A1003' and z.F_SizeNum = '01');
insert into t_GoodsPrice (F_GoodsNum, F_ShopNum, F_Price, F_CostPrice, F_VIPPrice)
  select g, F_ShopNum, p, c, v from (values ('A1001', 99, 40, 89), ('A1002', 199, 80, 179), ('A1003', 399, 160, 359),
  ('A1009', 129, 50, 119)) x(g, p, c, v), t_Shop;
insert into t_GoodsOnlyCode (F_OnlyCode, F_GoodsNum, F_SizeNum, F_ShopNum) values ('U0002A100302001', 'A1003', '02', '0002');
insert into t_StorageGoodsDetail (F_ShopNum, F_StorageNum, F_GoodsNum, F_SizeNum, F_Num)
  select n.F_ShopNum, n.F_StorageNum, d.F_GoodsNum, d.F_SizeNum, case n.F_ShopNum when '0001' then 100 else 20 end
  from t_GoodsDetail d, t_StorageName n;
insert into t_StorageCheckMain values (to_char(now() - interval '1 month', 'YYYYMM'), '0002');
insert into t_StorageCheck select date_trunc('month', now()) - interval '1 month', F_GoodsNum, F_ShopNum, F_StorageNum,
  F_SizeNum, F_Num, to_char(now() - interval '1 month', 'YYYYMM'), 99 from t_StorageGoodsDetail where F_ShopNum = '0002';

-- members: 8000001 birthday in 3 days; 8000002 stored-value card ending in 5 days; 8000003 6000 points;
-- 8000004 stored-value card expired with money left
insert into t_VIPType (F_VIPTypeNum, F_VIPType, F_Discount, F_FullValue, F_UDYEAR, F_UDCent, F_UDVIPTypeNum, F_MoneyOfCent) values
  ('01', '普通卡', 95, 0, 12, 5000, '02', 1), ('02', '金卡', 90, 0, 0, 0, null, 1), ('03', '储值卡', 100, 1, 0, 0, null, 1);
insert into t_VIPClient (F_VIPNum, F_VIPName, F_VIPTypeNum, F_Tel, F_Adr, F_BornDate, F_BeginDate, F_EndDate, F_OverDate,
  F_Flag, F_SendShop, F_Cent, F_VIPMoney, F_Money, F_latelyBuy) values
  ('8000001', '张三', '01', '13800000001', '中山路1号', current_date + 3 - interval '30 years', now() - interval '200 days',
   now() + interval '1 year', null, 1, '0002', 1200, 0, 3500, now() - interval '20 days'),
  ('8000002', '李四', '03', '13800000002', '中山路2号', '1985-03-15', now() - interval '360 days', now() + interval '5 days',
   now() + interval '5 days', 1, '0002', 300, 500, 1800, now() - interval '5 days'),
  ('8000003', '王五', '02', '13800000003', '解放路3号', '1978-07-20', now() - interval '700 days', now() + interval '2 years',
   null, 1, '0003', 6000, 0, 12000, now() - interval '2 days'),
  ('8000004', '赵六', '03', '13800000004', '解放路4号', '1990-11-02', now() - interval '800 days', now() - interval '10 days',
   now() - interval '10 days', 1, '0002', 50, 200, 900, now() - interval '90 days');

-- promotions: 1 = two or more T-shirts (A1001) at 80%; 2 = spend 300, 30 off the receipt
insert into t_PromSale (FAID, FName, FBeginDate, FEndDate, FUse, FPromCon, FPromMode, FManyPromSale, FOnlyDay, FOnlyTime,
  FCon1Qty, FCon1Flag, FCon2Money, FCon6Flag, FOtherMode, FOtherGoods, FMode2Flag, FMode3Dis, FMode6Money, FMode6Check) values
  (1, 'T恤两件8折', now() - interval '7 days', now() + interval '30 days', true, 1, 3, false, false, false, 2, 0, null, 0, 0, 0, 0, 80, null, false),
  (2, '满300减30', now() - interval '7 days', now() + interval '30 days', true, 2, 6, true, false, false, null, 0, 300, 0, 0, 0, 0, null, 30, false);
insert into t_PromSaleDept values (1, '0001'), (1, '0002'), (2, '0002');
insert into t_PromSaleGoods values (1, 'A1001');
insert into t_PromSale_deleted (FAID) values (9);

-- receipt layout
insert into t_PosPrint values ('0002', true, true, true, true, true, true, true, true, false, true, true, true, false, true,
  true, true, true, false, false, false, true, false, false, true, false, true, true, false, false, '谢谢惠顾，欢迎再次光临！');
insert into t_PosPrintRemark (F_Remark) values ('商品售出七天内凭小票可退换'), ('会员消费满1元积1分');

-- server only (local_data.sql sets "local" and loads this file for the till's copies of the master data)
\if :{?local}
\else
insert into t_DownTime values ('localhost');
insert into t_VIPCent values (now() - interval '20 days', '8000001', -100, '积分兑换');

-- sales of today (stock moved by sp_UpdateStorage), a deposit order, hand-in, attendance
insert into t_Pos (F_BillNum, F_BillDate, F_Opertor, F_PayMode, F_Discount, F_Money, F_CashMoney, F_CardMoney, F_OwnMoney,
  F_OddMent, F_FactMoney, F_DifMoney, F_YhjMoney, F_FullMoney, F_OrderMoney, F_OrderBill, F_VIPNum, F_OtherMoney,
  F_Other1Money, F_Other2Money, F_VIPType, F_CentToMoney) values
  ('0002' || to_char(now(), 'YY') || 'LS' || to_char(now(), 'MMDD') || '0001', current_date + interval '9 hours', 'cashier',
   '现金', 100, 198, 200, 0, 0, 0, 200, 2, 0, 0, 0, '', '', 0, 0, 0, '', 0),
  ('0002' || to_char(now(), 'YY') || 'LS' || to_char(now(), 'MMDD') || '0002', current_date + interval '10 hours', 'cashier',
   '现金', 100, 341, 0, 341, 0, 0, 0, 0, 0, 0, 0, '', '8000001', 0, 0, 0, '01', 0);
insert into t_PosDetail (F_Aid, F_BillNum, F_StorageNum, F_GoodsNum, F_GoodsName, F_SizeNum, F_Discount, F_OldPrice, F_Price,
  F_CostPrice, F_Qty, F_Money, F_mlMoney, F_SaleMan, F_Opertor, F_Flag, F_ManQty, F_VIPDis, F_VIPNum, F_NoCent)
select x.a, '0002' || to_char(now(), 'YY') || 'LS' || to_char(now(), 'MMDD') || x.b, '0002', x.g, x.n, x.s, 100, x.p, x.p, x.c,
  x.q, x.m, 0, '李娜', 'cashier', '正常', 0, x.v, x.vip, false
from (values (1, '0001', 'A1001', '纯棉圆领T恤', '02', 99, 40, 2, 198, 100, ''),
             (1, '0002', 'A1002', '直筒牛仔裤', '03', 199, 80, 1, 189, 95, '8000001'),
             (2, '0002', 'A1001', '纯棉圆领T恤', '03', 99, 40, 1, 152, 95, '8000001')) x(a, b, g, n, s, p, c, q, m, v, vip);
do $$ begin perform sp_UpdateStorage('LS', F_BillNum) from t_Pos; end $$;
insert into t_PosOrderBill values ('0002' || to_char(now(), 'YY') || 'DJ' || to_char(now(), 'MMDD') || '0001',
  current_date, 100, '8000002', 'cashier', false);
insert into t_PosOrderBillDetail select F_BillNum, 'A1003', '03', 1 from t_PosOrderBill;
insert into t_PayInInfo (F_Id, F_BillDate, F_ShopNum, F_Cash, F_Card, F_OutMoney, F_Money, F_Remark, F_BillMan) values
  (1, current_date - 1, '0002', 1500, 800, 0, 2300, '昨日营业款', 'admin');
insert into t_BuyInfo values (1, '0002', current_date - 2, '顾客预订外套 XL');
insert into t_Duty values ('0002', 'admin', current_date + interval '8 hours 55 minutes', '上班'),
  ('0002', '1001', current_date + interval '8 hours 58 minutes', '上班');

-- reminders: a transfer in not received, a transfer out not finished, a delivery request without transfer
-- or delivery notice, a delivery notice to confirm
insert into t_Exchange values
  ('000126DB0001', 1, 0, false, false, true, '0001', '0002', current_date - 1),
  ('000226DB0002', 1, 0, false, false, true, '0002', '0003', current_date - 1),
  ('000226DB0003', 1, 0, true, false, true, '0002', '0003', current_date - 3);
insert into t_ExchangeDetail values ('000126DB0001', 'A1002', '02', 10, ''), ('000226DB0002', 'A1001', '01', 3, ''),
  ('000226DB0003', 'A1001', '02', 2, '000226EO0001');
insert into t_ExchangeOrder values
  ('000226EO0001', '001', 1, false, false, '0002', '0003', '0002', '0003', current_date - 4),
  ('000126PS0001', '002', 0, false, false, '0001', '0002', '0001', '0002', current_date - 1);
insert into t_ExchangeOrderDetail values ('000226EO0001', 'A1001', '02', 5), ('000126PS0001', 'A1003', '03', 4);

-- messages from head office to this shop, dated today
insert into t_Message values
  (1, '0001', '本周末全场T恤两件8折，请各店做好陈列。', current_date, 'admin', '周末促销通知', '1900-01-01'),
  (2, '0001', '请于本月底前完成季度盘点。', current_date, 'admin', '盘点安排', current_date + 7);
insert into t_MessageDetail values (1, '0002'), (1, '0003'), (2, '0002');
\endif
