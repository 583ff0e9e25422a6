CREATE TABLE MarketItems (
    BranchID int NOT NULL,
    BranchName_EN nvarchar(200) NULL,
    BranchName_Ar nvarchar(200) NULL,
    Name_En nvarchar(200) NULL,
    Name_Ar nvarchar(200) NULL,
    Code nvarchar(50) NULL,
    ItemBarCode nvarchar(50) NULL,
    ItemSubGroupId int NULL,
    ItemSubGroupName_EN nvarchar(200) NULL,
    ItemSubGroupName_AR nvarchar(200) NULL,
    ItemSubGroupOrderBy int NULL,
    OrderBy int NULL,
    Status int NOT NULL,
    Inactive bit NULL
);
