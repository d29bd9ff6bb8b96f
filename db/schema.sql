-- The elc_* tables the reader writes, and the content groups (sr_users_hub) it reads.
CREATE TABLE IF NOT EXISTS elc_type (
   id INT AUTO_INCREMENT PRIMARY KEY,
   name VARCHAR(100) NOT NULL,
   useParties TINYINT(1) NOT NULL DEFAULT 0,
   useOffices TINYINT(1) NOT NULL DEFAULT 0,
   useAreas TINYINT(1) NOT NULL DEFAULT 0,
   usePosition TINYINT(1) NOT NULL DEFAULT 0,
   areaLabel VARCHAR(50)
);

CREATE TABLE IF NOT EXISTS elc_event (
   ID INT AUTO_INCREMENT PRIMARY KEY,
   name VARCHAR(255) NOT NULL,
   nameShort VARCHAR(255),
   date DATE,
   typeID INT,
   sourceID INT,
   hubID INT NULL
);

CREATE TABLE IF NOT EXISTS elc_office (
   id INT AUTO_INCREMENT PRIMARY KEY,
   name VARCHAR(255) NOT NULL,
   nameShort VARCHAR(255)
);

CREATE TABLE IF NOT EXISTS elc_area (
   id INT AUTO_INCREMENT PRIMARY KEY,
   name VARCHAR(255) NOT NULL,
   nameShort VARCHAR(255),
   code VARCHAR(20)
);

CREATE TABLE IF NOT EXISTS elc_party (
   id INT AUTO_INCREMENT PRIMARY KEY,
   name VARCHAR(100) NOT NULL,
   nameShort VARCHAR(50)
);

CREATE TABLE IF NOT EXISTS elc_candidate (
   ID INT AUTO_INCREMENT PRIMARY KEY,
   firstName VARCHAR(100),
   lastName VARCHAR(100),
   partyID INT
);

CREATE TABLE IF NOT EXISTS elc_contest (
   ID INT AUTO_INCREMENT PRIMARY KEY,
   datafeedID INT NULL,
   datafeedChar VARCHAR(50) NULL,
   eventID INT NOT NULL,
   officeID INT,
   areaID INT,
   positions INT NOT NULL DEFAULT 1,
   pollsTotal INT NOT NULL DEFAULT 0,
   pollsReported INT NOT NULL DEFAULT 0,
   votesPercent DOUBLE NULL,
   pollsClose DATETIME NULL,
   manual TINYINT(1) NOT NULL DEFAULT 0,
   parentID INT NULL
);

CREATE TABLE IF NOT EXISTS elc_choice (
   ID INT AUTO_INCREMENT PRIMARY KEY,
   datafeedChar VARCHAR(50) NULL,
   contestID INT NOT NULL,
   candidateID INT NULL,
   incumbent TINYINT(1) NOT NULL DEFAULT 0,
   votes INT NOT NULL DEFAULT 0,
   elected TINYINT(1) NOT NULL DEFAULT 0,
   acclaimed TINYINT(1) NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS sr_users_hub (
   ID INT AUTO_INCREMENT PRIMARY KEY,
   hub_name VARCHAR(100) NOT NULL
);
