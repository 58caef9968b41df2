-- The database of the school office site: tables and columns as the pages' SQL names them.
CREATE DATABASE IF NOT EXISTS dorronia CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'dorronia'@'localhost' IDENTIFIED BY 'dorronia';
CREATE USER IF NOT EXISTS 'dorronia'@'127.0.0.1' IDENTIFIED BY 'dorronia';
GRANT ALL PRIVILEGES ON dorronia.* TO 'dorronia'@'localhost';
GRANT ALL PRIVILEGES ON dorronia.* TO 'dorronia'@'127.0.0.1';
USE dorronia;

CREATE TABLE IF NOT EXISTS user_master (
  user_id VARCHAR(50) NOT NULL PRIMARY KEY,
  password VARCHAR(100) NOT NULL,
  name VARCHAR(100),
  role VARCHAR(50),
  email_id VARCHAR(100)
);

CREATE OR REPLACE VIEW users_info AS
  SELECT user_id, name AS disp_name, password, email_id FROM user_master;

CREATE TABLE IF NOT EXISTS student_details (
  slno VARCHAR(10) NOT NULL PRIMARY KEY,
  stdNm VARCHAR(100),
  stdadd VARCHAR(200),
  village VARCHAR(100),
  grmpnch VARCHAR(100),
  contnum VARCHAR(20),
  applidt DATE,
  appliedfor VARCHAR(50),
  admissionfeespaid DECIMAL(12,2),
  monthamtpaid VARCHAR(20),
  yearamtpaid VARCHAR(4),
  monthlypaidamt DECIMAL(12,2),
  specialcontripaidmt DECIMAL(12,2),
  discontdfrm DATE,
  ins_dt DATETIME,
  upd_dt DATETIME
);

CREATE TABLE IF NOT EXISTS staff_details (
  slno VARCHAR(10) NOT NULL PRIMARY KEY,
  Nmstaff VARCHAR(100),
  staffcategory VARCHAR(50),
  engmntdt DATE,
  jobdetails VARCHAR(200),
  address VARCHAR(200),
  staffcontctno VARCHAR(20),
  Subject VARCHAR(50),
  ins_dt DATETIME,
  upd_dt DATETIME
);

CREATE TABLE IF NOT EXISTS monthly_fees (
  slno VARCHAR(10) NOT NULL PRIMARY KEY,
  slno_stdNm VARCHAR(10),
  stdNm VARCHAR(100),
  monthlyfeespaiddt DATE,
  monthamtpaid VARCHAR(20),
  yearamtpaid VARCHAR(4),
  monthlypaidamt DECIMAL(12,2),
  specialcontripaidamt DECIMAL(12,2),
  ins_dt DATETIME
);

CREATE TABLE IF NOT EXISTS remuneration_details (
  slno VARCHAR(10) NOT NULL PRIMARY KEY,
  id_Nmstaff VARCHAR(10),
  Nmstaff VARCHAR(100),
  remuneration DECIMAL(12,2),
  remunerationdt DATE,
  monthamtpaid VARCHAR(20),
  yearamtpaid VARCHAR(4),
  modeofpayment VARCHAR(50),
  transactionno VARCHAR(50),
  ins_dt DATETIME
);

CREATE TABLE IF NOT EXISTS survey_details (
  obj_code VARCHAR(50),
  pic_code VARCHAR(60),
  file_name VARCHAR(100)
);
