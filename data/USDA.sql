-- The tables that the program's queries read, with a small sample of USDA SR figures.
-- Nutrient values are per 100 g; Gm_Wgt is the grams in one unit of Msre_Desc.
CREATE TABLE FD_GROUP (FdGrp_Cd TEXT PRIMARY KEY, FdGrp_Desc TEXT NOT NULL);
CREATE TABLE FOOD_DES (NDB_No INTEGER PRIMARY KEY, FdGrp_Cd TEXT NOT NULL, Long_Desc TEXT NOT NULL, ManufacName TEXT);
CREATE TABLE NUTR_DEF (Nutr_No INTEGER PRIMARY KEY, Units TEXT NOT NULL, Tagname TEXT, NutrDesc TEXT NOT NULL, Num_Dec INTEGER NOT NULL, SR_Order INTEGER NOT NULL);
CREATE TABLE NUT_DATA (NDB_No INTEGER NOT NULL, Nutr_No INTEGER NOT NULL, Nutr_Val REAL NOT NULL, PRIMARY KEY (NDB_No, Nutr_No));
CREATE TABLE HIDE (Nutr_No INTEGER PRIMARY KEY);
CREATE TABLE WEIGHT (NDB_No INTEGER NOT NULL, Seq INTEGER NOT NULL, Amount REAL NOT NULL, Msre_Desc TEXT NOT NULL, Gm_Wgt REAL NOT NULL, Converted INTEGER, PRIMARY KEY (NDB_No, Seq));
CREATE TABLE METRIC (NDB_No INTEGER NOT NULL, Seq INTEGER NOT NULL, Amount REAL NOT NULL, Msre_Desc TEXT NOT NULL, Gm_Wgt REAL NOT NULL, PRIMARY KEY (NDB_No, Seq));
CREATE TABLE CONFIG (Key TEXT PRIMARY KEY, Data TEXT NOT NULL);

INSERT INTO CONFIG VALUES ('EvvaRo Version', '3'), ('USDA Version', '28');

INSERT INTO FD_GROUP VALUES
 ('0100', 'Dairy and Egg Products'),
 ('0800', 'Breakfast Cereals'),
 ('0900', 'Fruits and Fruit Juices'),
 ('1100', 'Vegetables and Vegetable Products'),
 ('1400', 'Beverages'),
 ('1800', 'Baked Products');

INSERT INTO FOOD_DES VALUES
 (1077, '0100', 'Milk, whole, 3.25% milkfat, with added vitamin D', NULL),
 (8002, '0800', 'Cereals ready-to-eat, KELLOGG, KELLOGG''S APPLE JACKS', 'Kellogg, Co.'),
 (9003, '0900', 'Apples, raw, with skin', NULL),
 (9016, '0900', 'Apple juice, canned or bottled, unsweetened, without added ascorbic acid', NULL),
 (9019, '0900', 'Applesauce, canned, unsweetened, without added ascorbic acid', NULL),
 (9266, '0900', 'Pineapple, raw, all varieties', NULL),
 (11124, '1100', 'Carrots, raw', NULL),
 (14003, '1400', 'Alcoholic beverage, beer, regular, all', NULL),
 (18301, '1800', 'Pie, apple, commercially prepared, enriched flour', NULL);

INSERT INTO NUTR_DEF VALUES
 (255, 'g', 'WATER', 'Water', 2, 100),
 (208, 'kcal', 'ENERC_KCAL', 'Energy', 0, 300),
 (268, 'kJ', 'ENERC_KJ', 'Energy', 0, 400),
 (203, 'g', 'PROCNT', 'Protein', 2, 600),
 (204, 'g', 'FAT', 'Total lipid (fat)', 2, 800),
 (205, 'g', 'CHOCDF', 'Carbohydrate, by difference', 2, 1100),
 (291, 'g', 'FIBTG', 'Fiber, total dietary', 1, 1200),
 (269, 'g', 'SUGAR', 'Sugars, total', 2, 1500),
 (301, 'mg', 'CA', 'Calcium, Ca', 0, 5300),
 (303, 'mg', 'FE', 'Iron, Fe', 2, 5400),
 (306, 'mg', 'K', 'Potassium, K', 0, 5700),
 (401, 'mg', 'VITC', 'Vitamin C, total ascorbic acid', 1, 6300),
 (320, 'µg', 'VITA_RAE', 'Vitamin A, RAE', 0, 7420),
 (221, 'g', 'ALC', 'Alcohol, ethyl', 1, 18200);

INSERT INTO HIDE VALUES (303);

-- Columns: Water, kcal, kJ, Protein, Fat, Carbohydrate, Fibre, Sugars, Ca, Fe, K, Vitamin C, Vitamin A
CREATE TEMP TABLE SR (NDB_No, W, KC, KJ, P, F, C, FB, S, CA, FE, K, VC, VA);
INSERT INTO SR VALUES
 (1077, 88.13, 61, 255, 3.15, 3.25, 4.80, 0.0, 5.05, 113, 0.03, 132, 0.0, 46),
 (8002, 3.00, 384, 1607, 3.80, 3.10, 88.70, 3.3, 42.60, 13, 13.10, 107, 46.4, 431),
 (9003, 85.56, 52, 218, 0.26, 0.17, 13.81, 2.4, 10.39, 6, 0.12, 107, 4.6, 3),
 (9016, 88.24, 46, 192, 0.10, 0.13, 11.30, 0.2, 9.62, 8, 0.12, 101, 0.9, 0),
 (9019, 88.35, 42, 176, 0.17, 0.10, 11.29, 1.1, 9.39, 4, 0.23, 74, 0.5, 1),
 (9266, 86.00, 50, 209, 0.54, 0.12, 13.12, 1.4, 9.85, 13, 0.29, 109, 47.8, 3),
 (11124, 88.29, 41, 173, 0.93, 0.24, 9.58, 2.8, 4.74, 33, 0.30, 320, 5.9, 835),
 (14003, 91.96, 43, 180, 0.46, 0.00, 3.55, 0.0, 0.00, 4, 0.02, 27, 0.0, 0),
 (18301, 51.50, 237, 992, 1.90, 11.00, 34.00, 1.6, 15.53, 11, 0.44, 65, 1.7, 13);
INSERT INTO NUT_DATA
 SELECT NDB_No, 255, W FROM SR UNION ALL SELECT NDB_No, 208, KC FROM SR UNION ALL
 SELECT NDB_No, 268, KJ FROM SR UNION ALL SELECT NDB_No, 203, P FROM SR UNION ALL
 SELECT NDB_No, 204, F FROM SR UNION ALL SELECT NDB_No, 205, C FROM SR UNION ALL
 SELECT NDB_No, 291, FB FROM SR UNION ALL SELECT NDB_No, 269, S FROM SR UNION ALL
 SELECT NDB_No, 301, CA FROM SR UNION ALL SELECT NDB_No, 303, FE FROM SR UNION ALL
 SELECT NDB_No, 306, K FROM SR UNION ALL SELECT NDB_No, 401, VC FROM SR UNION ALL
 SELECT NDB_No, 320, VA FROM SR;
DROP TABLE SR;
INSERT INTO NUT_DATA VALUES (14003, 221, 3.9);

-- Converted marks an American unit converted from a metric one: left out when only Metric is on.
INSERT INTO WEIGHT VALUES
 (1077, 1, 1, 'cup', 244, NULL),
 (1077, 2, 1, 'fl oz', 30.5, 1),
 (8002, 1, 1, 'cup (1 NLEA serving)', 28, NULL),
 (9003, 1, 1, 'cup, quartered or chopped', 125, NULL),
 (9003, 2, 1, 'medium (3" dia)', 182, NULL),
 (9003, 3, 1, 'oz', 28.35, 1),
 (9016, 1, 1, 'cup', 248, NULL),
 (9016, 2, 1, 'fl oz', 31, 1),
 (9019, 1, 1, 'cup', 244, NULL),
 (9266, 1, 1, 'cup, chunks', 165, NULL),
 (11124, 1, 1, 'medium', 61, NULL),
 (14003, 1, 1, 'can or bottle (12 fl oz)', 356, NULL),
 (18301, 1, 1, 'piece (1/8 of 9" dia)', 125, NULL);

INSERT INTO METRIC VALUES
 (1077, 5, 250, 'ml', 1.03),
 (9003, 5, 1, 'kg', 1000),
 (9016, 5, 250, 'ml', 1.04),
 (14003, 5, 330, 'ml', 1.01);
