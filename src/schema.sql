create table HQ_Repair (NO_STORE varchar(10), RP_TYPE nvarchar(50), RP_STATUS nvarchar(20), RP_EXPIRY datetime, CREATE_DT datetime);
create table POS_storedat (NO_STORE varchar(10), NM_STORE nvarchar(50));
create table SYS_USER (USER_ID varchar(20), NO_STORE varchar(10), NO_STORE_HQ varchar(10));
create table SYS_USERMENU (USER_ID varchar(20), MENU_ID varchar(20));
