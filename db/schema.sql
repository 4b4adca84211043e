-- Tables that src/Repositories reads and writes.
CREATE TABLE IF NOT EXISTS contact_contact (
    ContactID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    RealName VARCHAR(255),
    Email VARCHAR(255),
    Content TEXT,
    CreatedTime DATETIME
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE IF NOT EXISTS system_information (
    Title VARCHAR(255),
    Keywords VARCHAR(255),
    Description TEXT,
    CopyRight TEXT,
    CompanyAddress TEXT,
    isOpen BIT(1)
) DEFAULT CHARSET = utf8mb4;
