CREATE DATABASE IF NOT EXISTS mzcommon;
CREATE USER IF NOT EXISTS 'mzcommon'@'localhost' IDENTIFIED BY 'mzcommon';
CREATE USER IF NOT EXISTS 'mzcommon'@'127.0.0.1' IDENTIFIED BY 'mzcommon';
GRANT ALL ON mzcommon.* TO 'mzcommon'@'localhost';
GRANT ALL ON mzcommon.* TO 'mzcommon'@'127.0.0.1';
