INSERT INTO MarketItems (BranchID, BranchName_EN, BranchName_Ar, Name_En, Name_Ar, Code, ItemBarCode, ItemSubGroupId, ItemSubGroupName_EN, ItemSubGroupName_AR, ItemSubGroupOrderBy, OrderBy, Status, Inactive) VALUES
(100, 'Main Branch', 'الفرع الرئيسي', 'Milk', 'حليب', 'D-01', '6001', 1, 'Dairy', 'ألبان', 1, 2, 1, 0),
(100, 'Main Branch', 'الفرع الرئيسي', 'Cheese', 'جبن', 'D-02', '6002', 1, 'Dairy', 'ألبان', 1, 1, 1, NULL),
(100, 'Main Branch', 'الفرع الرئيسي', 'Yogurt', 'زبادي', 'D-03', '6003', 1, 'Dairy', 'ألبان', 1, 3, 1, 1),
(100, 'Main Branch', 'الفرع الرئيسي', 'Butter', 'زبدة', 'D-04', '6004', 1, 'Dairy', 'ألبان', 1, 4, 0, 0),
(100, 'Main Branch', 'الفرع الرئيسي', 'Bread', 'خبز', 'B-01', '7001', 2, 'Bakery', 'مخبوزات', 2, 1, 1, 0),
(100, 'Main Branch', 'الفرع الرئيسي', 'Apple', 'تفاح', 'F-01', '8001', 3, 'Fruit', 'فواكه', NULL, NULL, 1, 0),
(200, 'North Branch', 'فرع الشمال', 'Rice', 'أرز', 'G-01', '9001', 4, 'Grains', 'حبوب', 1, 1, 1, 0);
