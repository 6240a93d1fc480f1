CREATE TABLE shopcategoryinfo (
    ShopCategoryID int NOT NULL PRIMARY KEY,
    ShopCategoryDesp varchar(100) NOT NULL,
    Deleted tinyint NOT NULL DEFAULT 0
);
