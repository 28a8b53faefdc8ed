-- 本地视频库数据库 (db/database.db)：sqlite3 database.db < database.sql
-- 列的声明类型决定 System.Data.SQLite 读出的 CLR 类型：GUID→Guid, INT→Int32, BIGINT→Int64,
-- DECIMAL→Decimal, DATETIME→DateTime, BLOB→byte[], VARCHAR→string

PRAGMA page_size = 1024;

-- 本地视频
CREATE TABLE LocalVideo (
    VideoID     GUID PRIMARY KEY NOT NULL,
    VideoName   VARCHAR(200),
    VideoPath   VARCHAR(500),
    FileName    VARCHAR(200),
    SourceFile  VARCHAR(500),
    FileSize    BIGINT,
    TimeLength  INT,
    CheckSum    BLOB,
    VideoType   VARCHAR(10),
    AddTime     DATETIME
);

-- 上传课件
CREATE TABLE UploadWare (
    WareID        GUID PRIMARY KEY NOT NULL,
    WareName      VARCHAR(200),
    WarePrice     DECIMAL(10,2),
    WareSortID    INT,
    WareIntroText VARCHAR(4000),
    UploadStatus  INT,
    RemoteWareID  INT,
    UserName      VARCHAR(100)
);

-- 上传课件的视频
CREATE TABLE UploadWareDetail (
    WareID         GUID NOT NULL,
    VideoID        GUID NOT NULL,
    UploadStep     INT,
    RemoteFileName VARCHAR(200),
    IsDownLoading  INT,
    IsWatchOnline  INT,
    PRIMARY KEY (WareID, VideoID)
);

-- 视频转换任务 (State: N 新建, P 转换中, Y 完成)
CREATE TABLE VideoConvertTask (
    TaskID     GUID PRIMARY KEY NOT NULL,
    SourceFile VARCHAR(500),
    TargetPath VARCHAR(500),
    State      VARCHAR(1)
);

-- 课程分类 (SortPID 0 为一级分类)
CREATE TABLE VideoSort (
    SortID   INT PRIMARY KEY NOT NULL,
    SortName VARCHAR(100),
    SortPID  INT
);

INSERT INTO VideoSort (SortID, SortName, SortPID) VALUES
    (1, '中小学', 0),
    (2, '外语', 0),
    (3, '计算机', 0),
    (4, '职业技能', 0),
    (101, '小学', 1),
    (102, '初中', 1),
    (103, '高中', 1),
    (201, '英语', 2),
    (202, '日语', 2),
    (203, '韩语', 2),
    (301, '办公软件', 3),
    (302, '程序设计', 3),
    (303, '平面设计', 3),
    (401, '会计', 4),
    (402, '建筑', 4),
    (403, '医药', 4);
