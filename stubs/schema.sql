-- Tables of the ReaderUtils stand-in (stubs/ReaderUtils.cs): the heartbeat and the data sources.
CREATE TABLE IF NOT EXISTS agent_status (
   module VARCHAR(64) NOT NULL PRIMARY KEY,
   ok TINYINT(1) NOT NULL,
   message VARCHAR(255),
   minutes INT NOT NULL DEFAULT 0,
   updated DATETIME
);

CREATE TABLE IF NOT EXISTS data_source (
   id INT AUTO_INCREMENT PRIMARY KEY,
   name VARCHAR(100) NOT NULL,
   shortName VARCHAR(50),
   type VARCHAR(20),
   url VARCHAR(255),
   description VARCHAR(255)
);
