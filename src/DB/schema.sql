-- Schema of ApplicationGestionSA: loading it again empties every table.
CREATE DATABASE IF NOT EXISTS gestionsa CHARACTER SET utf8mb4 COLLATE utf8mb4_unicode_ci;
USE gestionsa;

DROP TABLE IF EXISTS medicament, form, centremedical, mogataa, wilaya, users;

CREATE TABLE users (
    email VARCHAR(255) PRIMARY KEY,
    password VARCHAR(255) NOT NULL
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE wilaya (
    id INT PRIMARY KEY,
    descriptionFr VARCHAR(100) NOT NULL,
    descriptionAr VARCHAR(100) NOT NULL
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE mogataa (
    id INT PRIMARY KEY,
    idWilaya INT NOT NULL,
    descriptionFr VARCHAR(100) NOT NULL,
    descriptionAr VARCHAR(100) NOT NULL
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE centremedical (
    id INT AUTO_INCREMENT PRIMARY KEY,
    description VARCHAR(255) NOT NULL,
    idMogataa INT NOT NULL
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE form (
    id INT PRIMARY KEY,
    name VARCHAR(100) NOT NULL
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE medicament (
    id INT AUTO_INCREMENT PRIMARY KEY,
    description VARCHAR(255) NOT NULL,
    idForm INT NOT NULL,
    format VARCHAR(100) NOT NULL,
    image VARCHAR(500) NOT NULL
) DEFAULT CHARSET = utf8mb4;

-- GetMogataa takes the wilaya combo's index and adds 1: wilayas are numbered 1, 2, 3 in order.
INSERT INTO wilaya (id, descriptionFr, descriptionAr) VALUES
    (1, 'Hodh Ech Chargui', 'الحوض الشرقي'),
    (2, 'Hodh El Gharbi', 'الحوض الغربي'),
    (3, 'Assaba', 'لعصابة');

INSERT INTO mogataa (id, idWilaya, descriptionFr, descriptionAr) VALUES
    (1, 1, 'Néma', 'النعمة'),
    (2, 1, 'Amourj', 'امورج'),
    (3, 1, 'Bassiknou', 'باسكنو'),
    (4, 2, 'Aïoun', 'لعيون'),
    (5, 2, 'Tintane', 'تنتان'),
    (6, 2, 'Kobenni', 'كوبني'),
    (7, 3, 'Kiffa', 'كيفة'),
    (8, 3, 'Guerou', 'كرو'),
    (9, 3, 'Kankossa', 'كنكوصة');

INSERT INTO form (id, name) VALUES
    (1, 'Comprimé'),
    (2, 'Gélule'),
    (3, 'Sirop'),
    (4, 'Injectable'),
    (5, 'Pommade');
