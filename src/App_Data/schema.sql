CREATE DATABASE IF NOT EXISTS pos CHARACTER SET utf8;
CREATE USER IF NOT EXISTS 'pos'@'localhost' IDENTIFIED BY 'pos';
GRANT SELECT ON pos.* TO 'pos'@'localhost';
USE pos;
CREATE TABLE IF NOT EXISTS detail_redeem_coupon (RedeemID INT, ProductCode VARCHAR(50), ProductName VARCHAR(200), ExpireDate DATE);
CREATE TABLE IF NOT EXISTS detail_redeem_product (RedeemID INT, ProductCode VARCHAR(50), ProductGroup VARCHAR(100), ProductDept VARCHAR(100), ProductName VARCHAR(200));
