-- Server database (head office / current server): tables, views and procedures the program names.
-- Rights: t_PosRight has one boolean column per right code, per user group (t_PosUser.F_Group).
-- Parameters: t_PosParm is one row, one column per parameter.

-- system, licence, registration
create table t_PosParm (FVIPDateNum int, F_UseOnlyCode boolean, FNeedBuyer boolean, FSourceBill boolean,
  F_Cashbox boolean, F_ChageCardCent boolean, F_DownStorage boolean, F_Expiate boolean, F_HeadCheck boolean,
  F_POSOfEnd boolean, F_VIPTowDis boolean, F_VipDis boolean, FEditCard boolean, F_ReworkDate timestamp default now());
create table t_DownTime (F_Server varchar(50));
create table t_SysScheme (F_Num varchar(10) primary key, F_Name varchar(50));
create table t_FZAccount (FID varchar(10) primary key, FName varchar(50), FDBName varchar(50), FVisible boolean);
create table t_Awoke (BuyDate timestamp, EndDate timestamp, baWake boolean, bWarn boolean, WarnDate int);
create table t_NonPayMent (Activated boolean, AcDate timestamp, iDate int, iNum int, iUsedNum int);
create table t_SysReg (F_CreateDate timestamp, F_MachineCode varchar(100), F_RegKey varchar(100));
create table t_smsReg (F_RegNo varchar(50), F_RegPsw varchar(50), F_Sign varchar(50));
create table t_SoftInfo (F_SoftName varchar(100), F_SoftSName varchar(50), F_Tel1 varchar(50), F_Tel2 varchar(50), F_Url varchar(100),
  F_Version varchar(20));
create table t_OperateLog (F_ID serial primary key, F_Date timestamp, F_ShopNum varchar(10), F_UID varchar(20), F_UName varchar(50),
  F_Form varchar(100), F_Action varchar(200));
create table t_SmsSend (F_ID serial primary key, F_SmsID numeric(18,0), F_Date timestamp, F_ShopNum varchar(10), F_UID varchar(20),
  F_Name varchar(50), F_Mobile varchar(30), F_Content varchar(500), F_Kind int, F_Flag boolean default false);
create table t_LockCheck (F_ShopNum varchar(10), F_Date timestamp);
create table t_DayCount (F_Date timestamp, F_ShopNum varchar(10), F_Tag varchar(10));
create table t_ShopInit (F_ShopNum varchar(10), F_Tag varchar(10), F_Date timestamp, F_Money numeric(18,2));
create table t_ShopInitHistory (F_ShopNum varchar(10), F_Tag varchar(10), F_Date timestamp, F_Opertor varchar(50),
  F_Money numeric(18,2), F_CommitMoney numeric(18,2), IsInit boolean);

-- users and rights
create table t_PosUserGroup (F_Group varchar(50) primary key, F_ShopNum varchar(10), F_ReworkDate timestamp default now());
create table t_PosUser (F_UID varchar(20) primary key, F_Name varchar(50), F_Group varchar(50), F_Psw varchar(50),
  F_ShopNum varchar(10), F_ReworkDate timestamp default now());
create table t_PosUserShop (F_UID varchar(20), F_ShopNum varchar(10), F_Selected boolean, F_ReworkDate timestamp default now());
create table t_PosRight (F_Group varchar(50) primary key, FMode1 varchar(10), FDisLim1 numeric(18,2),
  F3 boolean, F5 boolean, F8 boolean, F9 boolean, F10 boolean, F13 boolean, F14 boolean, F17 boolean, F18 boolean,
  F19 boolean, F20 boolean, F21 boolean, F24 boolean, F25 boolean, F28 boolean, F32 boolean, F33 boolean, F35 boolean,
  F36 boolean, F37 boolean, F38 boolean, F39 boolean, F41 boolean, F42 boolean, F45 boolean, F46 boolean, F61 boolean,
  F62 boolean, F63 boolean, F65 boolean, F66 boolean, F74 boolean, F77 boolean, F117 boolean, F120 boolean,
  F123 boolean, F125 boolean, F133 boolean, F134 boolean, F136 boolean, F140 boolean, FAccountFH boolean,
  FBuyInfo boolean, FBuyInfoRpt boolean, FChageCardCent boolean, FChageCardStatus boolean, FChageCardType boolean,
  FCheckBegEnd boolean, FCheckInput boolean, FComCheck boolean, FDateInOut boolean, FEmpScheme boolean,
  FExchangeOrder boolean, FFullValue boolean, FMatchAccount boolean, FMatchClient boolean, FMatchOrderUn boolean,
  FOrderMoneyDel boolean, FPOS boolean, FPatchCard boolean, FPosDayEndSms boolean, FPosFormatDown boolean,
  FPosFormatUpdate boolean, FPosSysSet boolean, FPrepare boolean, FPromSaleInfo boolean, FStockRptAge boolean,
  FStyleInOut boolean, FTarget boolean, FVIPBuild boolean, FVIPDateAWake boolean, FVIPFillRecord boolean,
  FZeroStore boolean, F_EditCard boolean, F_ShopPayIn boolean, F_ShopPayInRep boolean, F_YhjMoney boolean,
  F_ReworkDate timestamp default now());
create table t_RightForm (F_Name varchar(50) primary key, F_Caption varchar(50), F_ReworkDate timestamp default now());
create table t_RightFormDetail (F_Name varchar(50), F_ColName varchar(50), F_Caption varchar(50), F_ReworkDate timestamp default now());
create table t_RightFormDetailOfUser (F_Name varchar(50), F_ColName varchar(50), F_UserNum varchar(20), F_ReworkDate timestamp default now());

-- shops and organisation
create table t_Shop (F_ShopNum varchar(10) primary key, F_ShopName varchar(50), F_Tel varchar(30), F_Use boolean, F_MClientNum varchar(20),
  F_AreaNum varchar(10), F_ShopTypeNum varchar(10), F_ReworkDate timestamp default now());
create table t_ShopFlag (F_Flag varchar(10), F_FlagName varchar(50), F_ShopNum varchar(10), F_ReworkDate timestamp default now());
create table t_ShopType (F_ShopTypeNum varchar(10), F_ShopTypeName varchar(50));
create table t_MatchClient (F_MClientNum varchar(20), F_PClientNum varchar(20));
create table t_Area (F_AreaNum varchar(10), F_AreaName varchar(50), F_ReworkDate timestamp default now());
create table t_DepartMent (F_DepartmentNum varchar(10), F_DepartmentName varchar(50), F_ReworkDate timestamp default now());
create table t_Position (F_PositionNum varchar(10), F_PositionName varchar(50), F_ReworkDate timestamp default now());
create table t_StorageName (F_StorageNum varchar(10), F_StorageName varchar(50), F_ShopNum varchar(10), F_ReworkDate timestamp default now());
create table t_Employee (F_EmployeeNum varchar(20), F_EmployeeName varchar(50), F_ShopNum varchar(10), F_ReworkDate timestamp default now());

-- goods
create table t_SizeGroup (F_SizeGroupNum varchar(10), F_SizeGroupName varchar(50), F_ReworkDate timestamp default now());
create table t_Size (F_SizeNum varchar(10), F_SizeName varchar(20), F_SizeGroupNum varchar(10), F_ReworkDate timestamp default now());
create table t_SizeTmp (F_SizeNum varchar(10), F_SizeName varchar(20), F_SizeGroupNum varchar(10));
create table t_Unit (F_UnitNum varchar(10), F_UnitName varchar(20), F_ReworkDate timestamp default now());
create table t_Boon (F_BoonNum varchar(20), F_BoonName varchar(50), F_Money numeric(18,2), F_ReworkDate timestamp default now());
create table t_PayType (F_PayTypeNum varchar(10), F_PayTypeName varchar(50));
create table t_ItemType (F_ItemTypeNum varchar(10), F_ItemTypeName varchar(50));
create table t_Item (F_ItemNum varchar(10), F_ItemName varchar(50), F_ItemTypeNum varchar(10));
create table t_BC (F_BCNum varchar(10), F_BCName varchar(50));
create table t_Provider (F_ProviderNum varchar(20), F_ProviderName varchar(50), F_ReworkDate timestamp default now());
create table t_Client (F_ClientNum varchar(20), F_ClientName varchar(50), F_ReworkDate timestamp default now());
create table t_Style (F_StyleNum varchar(20), F_StyleName varchar(50), F_ReworkDate timestamp default now());
create table t_Color (F_ColorNum varchar(10), F_ColorName varchar(50), F_ReworkDate timestamp default now());
create table t_Brand (F_BrandNum varchar(10), F_BrandName varchar(50), F_ReworkDate timestamp default now());
create table t_TypeParent (F_TypeParentNum varchar(10), F_TypeParentName varchar(50), F_ReworkDate timestamp default now());
create table t_TypeGroup (F_TypeGroupNum varchar(10), F_TypeGroupName varchar(50), F_ReworkDate timestamp default now());
create table t_Type (F_TypeNum varchar(10), F_TypeName varchar(50), F_ReworkDate timestamp default now());
create table t_TypeTmp (F_TypeNum varchar(10), F_TypeName varchar(50));
create table t_Goods (F_GoodsNum varchar(20) primary key, F_GoodsName varchar(100), F_BrandNum varchar(10),
  F_TypeParentNum varchar(10), F_TypeGroupNum varchar(10), F_TypeNum varchar(10), F_StyleNum varchar(20),
  F_UnitNum varchar(10), F_ColorNum varchar(10), F_SizeGroupNum varchar(10), F_Dec boolean, F_Other varchar(100),
  F_Use boolean, F_ReworkDate timestamp default now());
create table t_Goods_deleted (F_GoodsNum varchar(20), F_ReworkDate timestamp default now());
create table t_GoodsDetail (F_GoodsNum varchar(20), F_SizeNum varchar(10), F_Entry varchar(30), F_ReworkDate timestamp default now());
create table t_GoodsPrice (F_GoodsNum varchar(20), F_ShopNum varchar(10), F_Price numeric(18,2), F_CostPrice numeric(18,2),
  F_VIPPrice numeric(18,2), F_ReworkDate timestamp default now());
create table t_GoodsOnlyCode (F_OnlyCode varchar(30), F_GoodsNum varchar(20), F_SizeNum varchar(10), F_ShopNum varchar(10),
  F_ReworkDate timestamp default now());
create table t_StorageGoodsDetail (F_ShopNum varchar(10), F_StorageNum varchar(10), F_GoodsNum varchar(20),
  F_SizeNum varchar(10), F_Num numeric(18,2), F_ReworkDate timestamp default now());
create table t_StorageCheckMain (YYMM varchar(6), F_ShopNum varchar(10));
create table t_StorageCheck (F_Date timestamp, F_GoodsNum varchar(20), F_ShopNum varchar(10), F_StorageNum varchar(10),
  F_SizeNum varchar(10), F_Num numeric(18,2), YYMM varchar(6), F_Price numeric(18,2));

-- members
create table t_VIPType (F_VIPTypeNum varchar(10) primary key, F_VIPType varchar(50), F_Discount numeric(18,2),
  F_FullValue int, F_UDYEAR int, F_UDCent numeric(18,2), F_UDVIPTypeNum varchar(10), F_MoneyOfCent numeric(18,2),
  F_ReworkDate timestamp default now());
create table t_VIPClient (F_VIPNum varchar(20) primary key, F_VIPName varchar(50), F_VIPTypeNum varchar(10),
  F_Tel varchar(30), F_Adr varchar(100), F_BornDate timestamp, F_BeginDate timestamp, F_EndDate timestamp,
  F_OverDate timestamp, F_Flag int, F_SendShop varchar(10), F_Cent numeric(18,2), F_VIPMoney numeric(18,2),
  F_Money numeric(18,2), F_latelyBuy timestamp, F_Photo bytea, F_Sign bytea, F_ReworkDate timestamp default now());
create table t_VIPCent (F_Date timestamp, F_VIPNum varchar(20), F_Cent numeric(18,2), F_Remark varchar(200));
create table t_VIPMRecord (F_BillNum varchar(30), F_VIPNum varchar(20), F_Money numeric(18,2));

-- promotions (rule columns as frmPos/PromSale read them)
create table t_PromSale (FAID int primary key, FName varchar(100), FBeginDate timestamp, FEndDate timestamp,
  FUse boolean default false, FPromCon int, FPromMode int, FUseClient int, FManyPromSale boolean default false, FOnlyDay boolean default false, FDay varchar(7),
  FOnlyTime boolean default false, FBeginTime varchar(8), FEndTime varchar(8),
  FCon1Qty numeric(18,2), FCon1Flag int, FCon2Money numeric(18,2), FCon3Qty numeric(18,2), FCon4Cent numeric(18,2),
  FCon5VIPDis boolean default false, FCon6Flag int, FCon6VIPPrice boolean default false, FCon6NewPrice boolean default false, FOtherMode int, FOtherGoods int,
  FMode1GID varchar(20), FMode1Qty numeric(18,2), FMode1Check boolean default false, FMode1VIPDis boolean default false,
  FMode2GID varchar(20), FMode2Qty numeric(18,2), FMode2Check boolean default false, FMode2VIPDis boolean default false, FMode2Flag int,
  FMode2Dis numeric(18,2), FMode2Price numeric(18,2), FMode3Dis numeric(18,2),
  FMode3Chk1 boolean default false, FMode3Chk2 boolean default false, FMode3Chk3 boolean default false, FMode3Qty1 numeric(18,2), FMode3Qty2 numeric(18,2),
  FMode3Qty3 numeric(18,2), FMode3Money1 numeric(18,2), FMode3Money2 numeric(18,2), FMode3Money3 numeric(18,2),
  FMode3Type1 int, FMode3Type2 int, FMode3Type3 int, FMode4Price numeric(18,2), FMode5Money numeric(18,2),
  FMode5Chk2 boolean default false, FMode5Chk3 boolean default false, FMode5Qty2 numeric(18,2), FMode5Qty3 numeric(18,2),
  FMode5Money2 numeric(18,2), FMode5Money3 numeric(18,2), FMode5VIPDis boolean default false, FMode6Money numeric(18,2),
  FMode6Check boolean default false, FMode7Money numeric(18,2), FMode7Check boolean default false, FMode7VIPDis boolean default false,
  F_ReworkDate timestamp default now());
create table t_PromSaleDept (FAID int, FShopNum varchar(10));
create table t_PromSaleGoods (FAID int, FGoodsNum varchar(20));
create table t_PromMode1Goods (FAID int, FGoodsNum varchar(20));
create table t_PromOtherGoods (FAID int, FGoodsNum varchar(20));
create table t_PromSale5Goods (FAID int, FGoodsNum varchar(20), F_Price numeric(18,2));
create table t_PromSale6Goods (FAID int, FGoodsNum varchar(20), F_NewPrice numeric(18,2));
create table t_PromSale_deleted (FAID int, F_ReworkDate timestamp default now());

-- receipt layout and report formats
create table t_PosPrint (F_ShopNum varchar(10) primary key, F_VipNum boolean, F_Cash boolean, F_Card boolean, F_Bc boolean,
  F_Fact boolean, F_Odd boolean, F_Deposit boolean, F_Cent boolean, F_Cent2 boolean, F_Yhj boolean, F_UID boolean,
  F_SaleMan boolean, F_CentToMoney boolean, F_Discount boolean, F_OddMent boolean, F_VIPType boolean,
  F_FullMoney boolean, F_Other1Money boolean, F_Other2Money boolean, F_Boon boolean, F_PayMode boolean,
  F_OtherMoney boolean, F_OwnMoney boolean, F_OrderBill boolean, F_Memo boolean, F_FullMoneyYe boolean,
  F_VIPName boolean, F_VIPTel boolean, F_VIPAdr boolean, F_Remark varchar(100));
create table t_PosPrintRemark (F_Order serial primary key, F_Remark varchar(200));
create table t_ReportTmp (FType varchar(50), FName varchar(100), FReport bytea, FDefault boolean);
create table t_PosBillFormat (F_Name varchar(100), F_Stream bytea);
create table t_LocalSet (F_FileName varchar(100), F_Stream bytea);

-- sales
create table t_Pos (F_BillNum varchar(30) primary key, F_BillDate timestamp, F_Opertor varchar(50), F_PayMode varchar(20),
  F_Discount numeric(18,2), F_Money numeric(18,2), F_CashMoney numeric(18,2), F_CardMoney numeric(18,2),
  F_OwnMoney numeric(18,2), F_OddMent numeric(18,2), F_FactMoney numeric(18,2), F_DifMoney numeric(18,2),
  F_YhjMoney numeric(18,2), F_FullMoney numeric(18,2), F_OrderMoney numeric(18,2), F_OrderBill varchar(30),
  F_VIPNum varchar(20), F_Boon varchar(100), F_OtherMoney numeric(18,2), F_Other1Money numeric(18,2),
  F_Other2Money numeric(18,2), F_VIPType varchar(10), F_Bc varchar(30), F_CentToMoney numeric(18,2), F_Memo varchar(200));
create table t_PosDetail (F_Aid int, F_BillNum varchar(30), F_StorageNum varchar(10), F_GoodsNum varchar(20),
  F_GoodsName varchar(100), F_SizeNum varchar(10), F_Discount numeric(18,2), F_OldPrice numeric(18,2),
  F_Price numeric(18,2), F_CostPrice numeric(18,2), F_Qty int, F_Money numeric(18,2), F_mlMoney numeric(18,2),
  F_SaleMan varchar(50), F_Opertor varchar(50), F_Remark varchar(200), F_Flag varchar(20), F_ManQty numeric(18,2),
  F_VIPDis numeric(18,2), F_VIPNum varchar(20), F_dzr varchar(50), F_OnlyCode varchar(30), F_NoCent boolean);
create table t_PosProm (Aid serial primary key, F_BillNum varchar(30), FAID int);
create table t_PosShare (F_BillNum varchar(30), F_SaleMan varchar(50), F_Money numeric(18,2));
create table t_UseBoon (F_BoonNum varchar(20), F_BillNum varchar(30), F_Money numeric(18,2), F_Flag int);
create table t_PosOrderBill (F_BillNum varchar(30) primary key, F_BillDate timestamp, F_Money numeric(18,2),
  F_VIPNum varchar(20), F_Opertor varchar(50), F_Finish boolean);
create table t_PosOrderBillDetail (F_BillNum varchar(30), F_GoodsNum varchar(20), F_SizeNum varchar(10), F_Qty int);
create table t_PayInInfo (F_Id numeric(18,0) primary key, F_BillDate timestamp, F_ShopNum varchar(10), F_Cash numeric(18,2),
  F_Card numeric(18,2), F_OutMoney numeric(18,2), F_Money numeric(18,2), F_Remark varchar(200), F_BillMan varchar(50),
  F_PayInDate timestamp);
create table t_BuyInfo (F_ID numeric(18,0) primary key, F_ShopNum varchar(10), F_BillDate timestamp, F_Remark varchar(200));
create table t_Duty (F_ShopNum varchar(10), F_UID varchar(20), F_Date timestamp, F_Type varchar(10));

-- transfers and delivery requests
create table t_Exchange (F_BillNum varchar(30) primary key, F_Flag int, F_Type int, F_Finish boolean, F_OffFlag boolean,
  F_HeadCheck boolean, F_OutShop varchar(10), F_InShop varchar(10), F_BillDate timestamp);
create table t_ExchangeDetail (F_BillNum varchar(30), F_GoodsNum varchar(20), F_SizeNum varchar(10), F_Qty numeric(18,2),
  F_LinkBill varchar(30));
create table t_ExchangeOrder (F_BillNum varchar(30) primary key, F_BillType varchar(3), F_Flag int, F_OffFlag boolean,
  F_EndFlag boolean, F_OutShop varchar(10), F_InShop varchar(10), F_OutStorage varchar(10), F_InStorage varchar(10),
  F_BillDate timestamp);
create table t_ExchangeOrderDetail (F_BillNum varchar(30), F_GoodsNum varchar(20), F_SizeNum varchar(10), F_Num numeric(18,2));

-- messages
create table t_Message (F_MessageNum numeric(18,0) primary key, F_ShopNum varchar(10), F_Message varchar(2000),
  F_Date timestamp, F_Send varchar(50), F_MainPoint varchar(200), F_EndDate timestamp);
create table t_MessageDetail (F_MessageNum numeric(18,0) references t_Message on delete cascade, F_ShopNum varchar(10));

-- views
create view v_tGoods as
select g.F_GoodsNum, g.F_GoodsName, g.F_Dec, g.F_Other, g.F_SizeGroupNum, b.F_BrandName, p.F_TypeParentName as F_TypeParent,
  tg.F_TypeGroupName as F_TypeGroup, t.F_TypeName, s.F_StyleName, u.F_UnitName, c.F_ColorName
from t_Goods g left join t_Brand b on b.F_BrandNum = g.F_BrandNum
  left join t_TypeParent p on p.F_TypeParentNum = g.F_TypeParentNum
  left join t_TypeGroup tg on tg.F_TypeGroupNum = g.F_TypeGroupNum left join t_Type t on t.F_TypeNum = g.F_TypeNum
  left join t_Style s on s.F_StyleNum = g.F_StyleNum left join t_Unit u on u.F_UnitNum = g.F_UnitNum
  left join t_Color c on c.F_ColorNum = g.F_ColorNum;
create view V_VipInfo as
select a.*, b.F_VIPType from t_VIPClient a left join t_VIPType b on a.F_VIPTypeNum = b.F_VIPTypeNum;
create view V_GoodsInfo as
select a.F_ShopNum, a.F_StorageNum, a.F_GoodsNum, g.F_GoodsName, a.F_SizeNum, a.F_Num
from t_StorageGoodsDetail a left join t_Goods g on g.F_GoodsNum = a.F_GoodsNum;

-- procedures
-- one page (1-based) of a table ordered by a key column list
create function GetRecordByPage(pagesize int, pageindex int, fields varchar, tablename varchar, orderkey varchar, wheresql varchar)
returns refcursor language plpgsql as $$
declare c refcursor;
begin
  open c for execute 'select ' || fields || ' from ' || tablename
    || case when coalesce(wheresql, '') = '' then '' else ' where ' || wheresql end
    || ' order by ' || orderkey || ' limit ' || pagesize || ' offset ' || (pageindex - 1) * pagesize;
  return c;
end $$;

-- one page (1-based) of a query ordered by a key column list
create function GetRecordByPageEx(pagesize int, pageindex int, sqltext varchar, orderkey varchar)
returns refcursor language plpgsql as $$
declare c refcursor;
begin
  open c for execute 'select * from (' || sqltext || ') t order by ' || orderkey
    || ' limit ' || pagesize || ' offset ' || (pageindex - 1) * pagesize;
  return c;
end $$;

-- moves stock for a bill: 'LS' = sale bill (t_PosDetail); the shop is the bill number's first 4 characters
-- a sale bill (LS) also takes the member's stored value and adds the member's spending and points, as the
-- till does itself when offline
create function sp_UpdateStorage(billtype varchar, billnum varchar) returns void language plpgsql as $$
declare r record; p record;
begin
  if billtype <> 'LS' then return; end if;
  select a.F_VIPNum, coalesce(a.F_Money, 0) + coalesce(a.F_OrderMoney, 0) as val, coalesce(a.F_FullMoney, 0) as full,
         coalesce(t.F_MoneyOfCent, 0) as rate into p
    from t_Pos a join t_VIPClient c on c.F_VIPNum = a.F_VIPNum left join t_VIPType t on t.F_VIPTypeNum = c.F_VIPTypeNum
   where a.F_BillNum = billnum;
  if found then
    if p.full <> 0 then
      update t_VIPClient set F_VIPMoney = coalesce(F_VIPMoney, 0) - p.full where F_VIPNum = p.F_VIPNum;
      insert into t_VIPMRecord (F_BillNum, F_VIPNum, F_Money) values (billnum, p.F_VIPNum, p.full);
    end if;
    if p.rate <> 0 then
      update t_VIPClient set F_Money = coalesce(F_Money, 0) + p.val, F_Cent = coalesce(F_Cent, 0) + p.val / p.rate,
             F_ReworkDate = now(), F_latelyBuy = now() where F_VIPNum = p.F_VIPNum;
    end if;
  end if;
  for r in select d.F_StorageNum, d.F_GoodsNum, d.F_SizeNum, sum(d.F_Qty) as qty from t_PosDetail d
           where d.F_BillNum = billnum group by d.F_StorageNum, d.F_GoodsNum, d.F_SizeNum loop
    update t_StorageGoodsDetail set F_Num = coalesce(F_Num, 0) - r.qty, F_ReworkDate = now()
     where F_ShopNum = left(billnum, 4) and F_StorageNum = r.F_StorageNum and F_GoodsNum = r.F_GoodsNum
       and F_SizeNum = r.F_SizeNum;
    if not found then
      insert into t_StorageGoodsDetail (F_ShopNum, F_StorageNum, F_GoodsNum, F_SizeNum, F_Num)
      values (left(billnum, 4), r.F_StorageNum, r.F_GoodsNum, r.F_SizeNum, -r.qty);
    end if;
  end loop;
end $$;

-- sales per goods of a shop in a period
create function sp_DayReport(shopid varchar, startdate varchar, enddate varchar) returns refcursor language plpgsql as $$
declare c refcursor;
begin
  open c for
    select d.F_GoodsNum, d.F_GoodsName, sum(d.F_Qty) as F_Qty, sum(d.F_Money) as F_Money, count(distinct a.F_BillNum) as F_BillCount
    from t_Pos a inner join t_PosDetail d on a.F_BillNum = d.F_BillNum
    where left(a.F_BillNum, 4) = shopid and a.F_BillDate between startdate::timestamp and enddate::timestamp
    group by d.F_GoodsNum, d.F_GoodsName order by d.F_GoodsNum;
  return c;
end $$;

-- attendance punches of a shop's employees in a period (uid: the user asking)
create function sp_KQDetail(startdate varchar, enddate varchar, shopid varchar, uid varchar) returns refcursor language plpgsql as $$
declare c refcursor;
begin
  open c for
    select a.F_Date, a.F_UID, e.F_EmployeeName as F_Name, a.F_Type, a.F_ShopNum
    from t_Duty a left join t_Employee e on e.F_EmployeeNum = a.F_UID
    where a.F_ShopNum = shopid
      and a.F_Date between startdate::timestamp and enddate::timestamp
    order by a.F_Date;
  return c;
end $$;
