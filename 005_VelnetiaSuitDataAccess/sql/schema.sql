-- The tables that 005's SQL uses, in their plainest form (written for the MariaDB stand-in).

create table tb_user (
    UserID int not null primary key,
    UserType varchar(50),
    ExternalUserCode varchar(50),
    AccountName varchar(50),
    UserName varchar(50) not null,
    RealUserName varchar(50),
    Password varchar(100),
    HeadImage varchar(200),
    Province varchar(50),
    City varchar(50),
    Sex varchar(10),
    Birthday datetime,
    QQ varchar(50),
    MSN varchar(100),
    Email varchar(100),
    Phone varchar(50),
    Introduction varchar(500),
    IDCardType int,
    IDCardNumber varchar(50),
    RegisterTime datetime,
    Grade int,
    GradeName varchar(50),
    Integral int,
    CreateTime datetime,
    Remark varchar(500),
    UserState varchar(20),
    AppServer varchar(100),
    LatestLoginIP varchar(50),
    LatestLoginTime datetime,
    ServiceExpiration datetime,
    ServiceState varchar(20),
    SessionID varchar(100),
    SessionCode varchar(100),
    UpdateTime datetime,
    ProxyLevelID int not null default 0
);

create table tb_Setting (
    SettingID int not null primary key,
    UserID int not null,
    SettingGroup varchar(100),
    SettingKey varchar(100) not null,
    SettingValue varchar(4000),
    ProductCode varchar(50),
    CreateTime datetime,
    UpdateTime datetime,
    Remark varchar(500)
);

create table Tb_Sequence (
    TableName varchar(100) not null primary key,
    Value int not null
);

create table Tb_RequestRecord (
    ID int not null primary key,
    UserID int,
    UserName varchar(50),
    RecordKey varchar(100),
    RecordName varchar(100),
    Url varchar(500),
    IP varchar(50),
    Mac varchar(50),
    BID varchar(50),
    ServiceID varchar(50),
    ProductCode varchar(50),
    UserType varchar(50),
    ClientVersion varchar(50),
    RecordTime datetime,
    OtherArgs varchar(2000),
    Position varchar(100)
);

create table tbl_ExceptionLog (
    ID int not null auto_increment primary key,
    UserID int,
    Module varchar(100) not null,
    ExceptionType varchar(100),
    ExceptionInfo text,
    IsNeedStatistics varchar(10),
    StatisticsData varchar(2000),
    CreateTime datetime,
    Remark varchar(500)
);

create table tb_operatelog (
    OperateLogID int not null primary key,
    UserID int,
    OperateType varchar(100) not null,
    OperateInfo text,
    CreateTime datetime,
    Remark varchar(500)
);

create table tb_WatermarkCategory (
    ID int not null primary key
);

create table tb_WatermarkColor (
    ID int not null primary key
);

create table tb_WatermarkTemplate (
    ID int not null primary key,
    Color int,
    BaseTemplateId int
);

create table tb_WatermarkTemplateItem (
    ID int not null primary key,
    TemplateID int,
    BaseItemID int,
    Content varchar(2000)
);

create table tb_WatermarkRef (
    refid int not null primary key,
    name varchar(100),
    userid int,
    displayindex int,
    categoryid int,
    templateid int,
    visible bit,
    activityimgitem int,
    activitytextitem int,
    activityposition int
);
