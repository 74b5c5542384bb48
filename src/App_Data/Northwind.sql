CREATE TABLE "Orders" ("OrderID" int PRIMARY KEY, "CustomerID" text, "EmployeeID" int, "OrderDate" timestamp, "Freight" numeric,
    "ShipName" text, "ShipAddress" text, "ShipCity" text, "ShipRegion" text, "ShipPostalCode" text, "ShipCountry" text);
INSERT INTO "Orders" VALUES
(10248,'VINET',5,'1996-07-04',32.38,'Vins et alcools Chevalier','59 rue de l''Abbaye','Reims',NULL,'51100','France'),
(10249,'TOMSP',6,'1996-07-05',11.61,'Toms Spezialitäten','Luisenstr. 48','Münster',NULL,'44087','Germany'),
(10250,'HANAR',4,'1996-07-08',65.83,'Hanari Carnes','Rua do Paço, 67','Rio de Janeiro','RJ','05454-876','Brazil'),
(10251,'VICTE',3,'1996-07-08',41.34,'Victuailles en stock','2, rue du Commerce','Lyon',NULL,'69004','France'),
(10252,'SUPRD',4,'1996-07-09',51.30,'Suprêmes délices','Boulevard Tirou, 255','Charleroi',NULL,'B-6000','Belgium'),
(10253,'HANAR',3,'1996-07-10',58.17,'Hanari Carnes','Rua do Paço, 67','Rio de Janeiro','RJ','05454-876','Brazil'),
(10255,'RICSU',9,'1996-07-12',148.33,'Richter Supermarkt','Starenweg 5','Genève',NULL,'1204','Switzerland'),
(10256,'WELLI',3,'1996-07-15',13.97,'Wellington Importadora','Rua do Mercado, 12','Resende','SP','08737-363','Brazil'),
(10258,'ERNSH',1,'1996-07-17',140.51,'Ernst Handel','Kirchgasse 6','Graz',NULL,'8010','Austria');
